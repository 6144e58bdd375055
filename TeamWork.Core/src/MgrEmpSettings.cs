/*
 * Extends Emp with the settings a manager edits for an employee: key dates, clock and card ids,
 * notes, scheduling limits, swap permissions, time-entry defaults, crew, rotation, pay rate,
 * style, geo location and labor pools. Most limits are nullable, so each stays null when unset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace TeamWork.Core
{
    public class MgrEmpSettings : Emp
    {
        public DateTime? SeniorityDate { get; set; }
        public DateTime? HireDate { get; set; }
        public DateTime? TermDate { get; set; }
        public DateTime? BirthDate { get; set; }

        public string IVRPinCode { get; set; }
        public string CardId { get; set; }
        public string BioId { get; set; }
        public string Notes { get; set; }

        public float? MinHours { get; set; }

        public float? DesiredHours { get; set; }
        public float? MaxHours { get; set; }
        public short? MaxDays { get; set; }
        public short? MaxShiftsPerDay { get; set; }

        public float? MaxHoursPerDay { get; set; }
        public int? MaxConsecutiveDays { get; set; }

        public int? Rank { get; set; }
        /// <summary>
        /// Unlike the nullable limits above, these three range values are plain numbers and default
        /// to 0 when not set.
        /// </summary>
        public double RangeMaxHours { get; set; }
        public int RangeMaxDays { get; set; }
        public int RangeMaxShiftsPerDay { get; set; }

        public bool? AllowSwap { get; set; }
        public bool? AllowSwapLocal { get; set; }
        public bool ApplySwapEverywhere { get; set; }

        public string DefaultTimeZone { get; set; }
        public int? DefaultTimeCode { get; set; }
        public string DefaultTimeActivity { get; set; }

        public DateTime? OrgHireDate { get; set; }

        public string Crew { get; set; }
        public int? RotationId { get; set; }
        public decimal? PayRate { get; set; }
        public int? StyleId { get; set; }
        public string GeoLocation { get; set; }

        /// <summary>
        /// Ids of the employee's labor pools. The list is null until assigned.
        /// </summary>
        public List<int> LaborPoolIds { get; set; }
    }
}
