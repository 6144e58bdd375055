namespace TeamWork.Core.Time
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains all the info about a TimeAdjustment Header
    /// </summary>
    public class AdjustmentHeader
    {
        /// <summary>
        /// Id of the TimeAdjustment Header
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name of the associated Employee
        /// </summary>
        public string EmployeeName { get; set; }

        /// <summary>
        /// Name of the associated Location or multiple location when Employee is associated with multiple locations.
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Name of the associated TimeAdjustment User
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Updated DateTime of the TimeAdjustment
        /// </summary>
        public DateTime? Updated { get; set; }

        /// <summary>
        /// Start date of the Original or Before Pay Period
        /// </summary>
        public DateTime? PayPeriodOriginalDate 
        { 
            get 
            {
                // Null when PayPeriodOriginal is not set.
                return PayPeriodOriginal?.Start;
            }
        }

        /// <summary>
        /// Start date of the Export or After Pay Period
        /// </summary>
        public DateTime? ExportPayPeriodDate
        {
            get
            {
                // Returns null both when ExportPayPeriod is missing and when its Start is unset.
                if (ExportPayPeriod?.Start.HasValue ?? false){
                    return ExportPayPeriod.Start;
                }
                return null;
            }
        }

        /// <summary>
        /// Original or Before Pay Period Information
        /// </summary>
        public PayPeriod PayPeriodOriginal { get; set; }

        /// <summary>
        /// Export or After Pay Period Information
        /// </summary>
        public PayPeriod ExportPayPeriod { get; set; }

        /// <summary>
        /// Difference in Hours
        /// </summary>
        public decimal DiffHours { get; set; }

        /// <summary>
        /// Number of Changes
        /// </summary>
        public int Changes { get; set; }

        /// <summary>
        /// Before and after pairs of timecard entries in this adjustment.
        /// </summary>
        public IList<TimePair> Time { get; set; }

        /// <summary>
        /// Hour summaries by date, hour type and category.
        /// </summary>
        public IList<TimeHour> TimeHours { get; set; }

        /// <summary>
        /// Pay Period related info
        /// </summary>
        public class PayPeriod
        {
            /// <summary>
            /// Pay Period Id
            /// </summary>
            public int? Id { get; set; }

            /// <summary>
            /// Pay Period Start Date
            /// </summary>
            public DateTime? Start { get; set; }

            /// <summary>
            /// Pay Period End Date
            /// </summary>
            public DateTime? End { get; set; }

            /// <summary>
            /// Pay Group Name
            /// </summary>
            public string Group { get; set; }
        }

        /// <summary>
        /// Timecard related info
        /// </summary>
        public class TimePair
        {
            public int Id { get; set; }

            public int? EmployeeId { get; set; }

            /// <summary>
            /// TimeAdjustment Type
            /// </summary>
            public string Type { get; set; }

            /// <summary>
            /// Timecard TimeAdjustment Before details
            /// </summary>
            public TimeEntry Before { get; set; }

            /// <summary>
            /// Timecard TimeAdjustment After details
            /// </summary>
            public TimeEntry After { get; set; }
        }

        /// <summary>
        /// Timecard related info
        /// </summary>
        public class TimeEntry
        {
            /// <summary>
            /// TimeAdjustment Id
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Timecard Date
            /// </summary>
            public DateTime Date { get; set; }

            /// <summary>
            /// Timecard Project
            /// </summary>
            public string Project { get; set; }

            /// <summary>
            /// Timecard Task
            /// </summary>
            public string Task { get; set; }

            /// <summary>
            /// Timecard Activity
            /// </summary>
            public string Activity { get; set; }

            /// <summary>
            /// Timecard Hours
            /// </summary>
            public decimal Hours { get; set; }

            /// <summary>
            /// Timecard BreakHours
            /// </summary>
            public decimal BreakHours { get; set; }

            /// <summary>
            /// Timecard Enabled
            /// </summary>
            public bool Enabled { get; set; }
        }

        /// <summary>
        /// Hour summary info
        /// </summary>
        public class TimeHour
        {
            public int Id { get; set; }

            /// <summary>
            /// Summary Date
            /// </summary>
            public DateTime Date { get; set; }

            /// <summary>
            /// Summary Hours
            /// </summary>
            public decimal Hours { get; set; }

            /// <summary>
            /// Summary Hour Type Enum
            /// </summary>
            public HourType HourType { get; set; }

            /// <summary>
            /// Summary Category Enum
            /// </summary>
            public Category Category { get; set; }

            /// <summary>
            /// Summary Type
            /// </summary>
            public string Type { get; set; }
        }
    }
}
