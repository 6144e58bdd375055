/*
 * Records who made a change and what kind of change it was, and holds audit history for display.
 * AuditInfo takes the acting user's id and a short user-type code from a session, based on the
 * portal the session reports. AuditRow describes one audit entry: who made it, when, the action,
 * its reasons, and a list of AuditChange before/after values for each field.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class AuditInfo
    {
        public AuditInfo()
        {

        }

        /// <summary>
        /// The portal checks run in sequence, so a later match overwrites an earlier one. A session
        /// that matches no flag leaves UpdateUserId at 0 and UpdateUserType null. Each cast is
        /// direct, so the session must implement the interface that matches each flag it reports.
        /// </summary>
        public AuditInfo(ISession session, string action)
        {
            if (session.IsEmployeePortal)
            {
                this.UpdateUserId = ((IEmployeeSession)session).EnterpriseEmployeeId;
                this.UpdateUserType = "emp";
            }

            if (session.IsUserPortal || session.IsEnterprisePortal)
            {
                this.UpdateUserId = ((IUserSession)session).EnterpriseUserId;
                this.UpdateUserType = "mgr";
            }

            if (session.IsClientPortal)
            {
                this.UpdateUserId = ((IClientSession)session).ClientId;
                this.UpdateUserType = "cli";
            }

            this.UpdateAction = action;
        }


        public string UpdateUserType { get; set; }
        public int UpdateUserId { get; set; }
        public string UpdateAction { get; set; }
    }
    public class AuditRow
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add reasons and changes right
        /// away.
        /// </summary>
        public AuditRow()
        {
            this.Reasons = new List<string>();

            this.Changes = new List<AuditChange>();
        }

        public string FullName { get; set; }
        public string UserType { get; set; }

        public DateTime? Updated { get; set; }

        public string UpdateAction { get; set; }

        public List<string> Reasons { get; set; }

        public List<AuditChange> Changes { get; set; }
    }

    public class AuditChange
    {
        public string Field { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }
}
