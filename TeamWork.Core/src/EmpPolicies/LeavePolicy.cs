/*
 * Leave request settings; the constructor gives only CanRequest a default, which is true.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class LeavePolicy : PolicyComponent
    {
        public LeavePolicy()
        {
            CanRequest = true;
        }

        public bool? LeaveDiffs { get; set; }

        /// <summary>
        /// Neither leave type list is created here, so both are null until assigned.
        /// </summary>
        public IList<int> RequestLeaveTypes { get; set; }

        public IList<int> ManagerLeaveTypes { get; set; }

        public bool? LimitManagersLeaveTypes { get; set; }

        public bool? CanRequest { get; set; }
        public bool? CanCancel { get; set; }
        public bool? UseLocation { get; set; }
    }
}
