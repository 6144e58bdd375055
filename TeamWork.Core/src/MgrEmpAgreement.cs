/*
 * Describes one agreement row for an employee. It holds nullable ids and names for the policy,
 * agreement type and position, an optional display date range, and whether the row can be deleted.
 */
using System;

namespace TeamWork.Core
{
    public class MgrEmpAgreement
    {
        public int? Id { get; set; }

        public string FullName { get; set; }

        public int? PolicyId { get; set; }

        public string PolicyName { get; set; }

        public int? AgreementId { get; set; }

        public string AgreementTypeName { get; set; }

        public int? PositionId { get; set; }

        public string PositionName { get; set; }

        public DateTime? StartDateDisplay { get; set; }

        public DateTime? EndDateDisplay { get; set; }

        public bool CanDelete { get; set; }
    }

}
