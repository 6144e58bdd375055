/*
 * Carries the inputs and results of one auto-fill run on a schedule. It holds ids, week dates,
 * optional station and labor pool filters, float tuning values and flags for how employees are
 * picked, next to a log, shift and filled counts and a process code.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ScheduleAutoFill
    {
        public int BusinessId { get; set; }
        public int ScheduleId { get; set; }
        public int UserId { get; set; }
        public List<DateTime> WeekDates { get; set; }
        public int? PrimeTime { get; set; }
        public int? StationId { get; set; }
        public int? LaborPoolId { get; set; }
        public bool DefaultEmployeesOnly { get; set; }
        public float PrefOverlap { get; set; }  
        public float ExtraEmpHours { get; set; }
        public string Log { get; set; }
        public int Shifts { get; set; }
        public int Filled { get; set; }
        public int TargetWeekIndex { get; set; }
        public int? FillId { get; set; }
        public string ProcessCode { get; set; }
        public bool FillByRankedEmps { get; set; }
        public bool TargetMinHours { get; set; }
        public bool TargetDesiredHours { get; set; }
    }
}
