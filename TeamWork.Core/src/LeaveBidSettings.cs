/*
 * Plain data types for leave bidding. LeaveBidDates carries an optional tour, leave type and date
 * span. LeaveBidChoice holds one employee's leave bid choice with preference numbers, the selected
 * and allowed dates, permission and display flags, and lookup lists of rounds and leave types.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class LeaveBidDates
    {
        public int? TourId { get; set; }
        public int? LeaveTypeId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
    public class LeaveBidChoice
    {
        public LeaveBidChoice()
        {
            // Only DateList starts as an empty list. DateRanges, Rounds and LeaveTypes stay null
            // until assigned, so readers must check them.
            this.DateList = new List<BaseItem3>();
        }
        public int Id { get; set; }
        public int? EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public int? LeaveTypeId { get; set; }
        public short? Preference { get; set; }
        public short? Alternate { get; set; }
        public string PrefText { get; set; }
        public DateTime? AssignedDate { get; set; }
        public int? RoundId { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowEdit { get; set; }
        public bool CanAssign { get; set; }
        public DateTime? SelStart { get; set; }
        public DateTime? SelEnd { get; set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public bool ShowAvail { get; set; }
        public bool ShowOptions { get; set; }
        public bool ShowRules { get; set; }
        public bool ShowGranted { get; set; }
        public bool DateListOnly { get; set; }
        public IEnumerable<LeaveBidDates> DateRanges { get; set; }
        public IEnumerable<BaseItem3> DateList { get; set; }


        public List<BaseItem> Rounds { get; set; }
        public List<BaseItem> LeaveTypes { get; set; }
    }

}
