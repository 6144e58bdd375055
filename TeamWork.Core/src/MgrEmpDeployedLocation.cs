/*
 * One location an employee is deployed to. It holds the business identity, default, editable and
 * swap flags, distance, preference, pay rate, hire and termination dates, and a count of future
 * shifts.
 */
using System;
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
    public class MgrEmpDeployedLocation
    {
        public int Id { get; set; }

        public int BusinessId { get; set; }

        public string BusinessName { get; set; }

        public string BusinessCode { get; set; }

        public bool? IsDefault { get; set; }

        public bool? IsEditable { get; set; }

        public bool? AllowSwap { get; set; }

        /// <summary>
        /// Stores no unit. As a float? it can be passed to ConvertDistance, which needs the source
        /// unit code given separately.
        /// </summary>
        public float? Distance { get; set; }

        public int? Preference { get; set; }

        public decimal? PayRate { get; set; }

        public DateTime? HireDate { get; set; }

        public DateTime? TermDate { get; set; }

        public bool CanEdit { get; set; }

        public bool? CanInactivate { get; set; }

        public int? FutureShiftsCount { get; set; }
    }
}
