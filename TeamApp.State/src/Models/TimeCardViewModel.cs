/*
 * Display model for one time-card day, holding its shift and entry lines plus day and week totals,
 * as filled by TimeCardState.
 */
using System;
using System.Collections.Generic;
using TeamWork.Core;

namespace TeamApp.State.Models
{
    public class TimeCardViewModel
    {
        public DateTime CardDate { get; set; }
        /// <summary>
        /// Year, month and day digits only, so cards on the same date share an Id whatever their
        /// time.
        /// </summary>
        public string Id => CardDate.ToString("yyyyMMdd");
        public bool CanAdd { get; set; }
        public List<TimeCardEntries> Shifts { get; set; }
        public List<TimeCardEntries> Entries { get; set; }
        public double PlanTotal { get; set; }
        public float ActualTotal { get; set; }
        public double WeekPlanTotal { get; set; }
        public float WeekActualTotal { get; set; }
    }

	public class TimeCardEntries : BaseValue
	{
		public string? Key { get; set; }
		public string DisplayTitle { get; set;}
		public bool HasMatchingEntry { get; set; }
	}
}
