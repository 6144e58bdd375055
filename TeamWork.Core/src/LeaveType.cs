/*
 * Describes a leave type on top of BaseItem, with codes, behavior flags, optional task and accrual
 * links with their codes, and style data.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class LeaveType : BaseItem
    {
        public string Code { get; set; }
        public string ExternalId { get; set; }
        public bool Scheduled { get; set; }
        public bool Blackout { get; set; }
        public bool AutoApprove { get; set; }
        public int? TaskId { get; set; }
        public int? AccrualId { get; set; }
        public string ProjectCode { get; set; }
        public string TaskCode { get; set; }
        public string AccrualType { get; set; }
        public bool VisibleToAll { get; set; }

        public int? StyleId { get; set; }
        /// <summary>
        /// Declared as IList and never created here, so it stays null until assigned, even when
        /// StyleId is set.
        /// </summary>
        public IList<ClientStyle> Styles { get; set; }
    }
}
