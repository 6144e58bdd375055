using TeamWork.Core.Interface;
using TeamWork.Core.Enums;

namespace TeamWork.Core.Models
{
    public class LeaveRequestChecks
    {
        private ISession _session;

        /// <summary>
        /// The session is used only by CanGrantOverQuota. All checks start as successes and Quotas
        /// starts empty.
        /// </summary>
        public LeaveRequestChecks(ISession session)
        {
            _session = session;
            Calendar = new BaseCheck();
            Bank = new BaseCheck();
            Quotas = new List<BaseCheck>();
            Limit = new BaseCheck();
            Time = new BaseCheck();
        }

        /// <summary>
        /// Tells if the employee has access to the requested leave type and all the budget checks are OK
        /// </summary>
        public bool AllOk { get { return Calendar.Success && Bank.Success && !CheckFail && Limit.Success && Time.Success; } }

        /// <summary>
        /// Tells if the employee has access to the logged in user
        /// </summary>
        public BaseCheck Calendar { get; set; }

        /// <summary>
        /// Tells if we have enough hours in the bank to place the request or if hours will go negative
        /// </summary>
        public BaseCheck Bank { get; set; }

        /// <summary>
        /// True as soon as any quota check fails. An empty list gives false.
        /// </summary>
        public bool CheckFail
        {
            get
            {
                foreach (BaseCheck c in Quotas)
                {
                    if (c.Fail)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Tells if we have exceeded any quotas for the leave type grouping
        /// </summary>
        public List<BaseCheck> Quotas { get; set; }

        /// <summary>
        /// Tells if we have exceeded the limit period for the employee, only if enforcing the limit period
        /// </summary>
        public BaseCheck Limit { get; set; }

        /// <summary>
        /// Tells if there is a conflict with the time on the request and that already in the time settings for the employee (clocked time)
        /// </summary>
        public BaseCheck Time { get; set; } //Tells if there is time already

        /// <summary>
        /// Not created in the constructor, so it may be null.
        /// </summary>
        public IList<LeaveType> LeaveTypes { get; set; }

        /// <summary>
        /// If Entity have FOR_NEGATIVE OR user has permission to grant over quota we allow it
        /// </summary>
        public bool CanGrantOverQuota { get { return Bank.Success || _session.HasFeature(Feature.LeaveGrantNegativeBalance); } }
    }
}
