using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core
{
    /// <summary>
    /// A class for maintianing settings that pertain to Bidding.
    /// </summary>
    public class BidSettings
    {
        /// <summary>
        /// Plain settings holder with no validation; the Rank1 to Rank4 pairs and their Order
        /// fields are free strings, so their allowed values are set by the code that reads them.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public int? Weeks { get; set; }
        public string AssignmentMode { get; set; }
        public string RankMethod { get; set; }
        public string Rank1 { get; set; }
        public string Rank1Order { get; set; }
        public string Rank2 { get; set; }
        public string Rank2Order { get; set; }
        public string Rank3 { get; set; }
        public string Rank3Order { get; set; }
        public string Rank4 { get; set; }
        public string Rank4Order { get; set; }
        public bool AllowFullView { get; set; }
        public bool AllowSimulation { get; set; }
        public bool AllowBuddyBidding { get; set; }
        public bool AllowProxyBidding { get; set; }
        public bool AllowShadowBidding { get; set; }
        public bool AllowManagerBidding { get; set; }
        public bool AllowSelfAssign { get; set; }
        public bool VacationWeeksOnly { get; set; }
        public bool VacationSelectRound { get; set; }
        public bool VacationHideCapacity { get; set; }
        public bool VacationHideRemaining { get; set; }
        public bool DateListOnly { get; set; }
        /// <summary>
        /// The Vacation fields and this limit hold leave-bid rules as given; nothing here checks
        /// quotas or ranges.
        /// </summary>
        public int MaxOverlappingDays { get; set; }
        public string VacationHourCalculation { get; set; }
        public float VacationHoursPerDay { get; set; }
        public float VacationDaysPerWeek { get; set; }
        public string VacationBidSource { get; set; }
        public string WorkHoursPattern { get; set; }
        public bool VacEnforceQuotaHours { get; set; }
        public bool VacEnforceQuotaDays { get; set; }
        public bool VacEnforceQuotaWeeks { get; set; }
        public bool RequireSkills { get; set; }
        public bool RequireCredentials { get; set; }
        public bool ForceCredentialCoverage { get; set; }
        public bool EmpItemRanks { get; set; }
        public bool EmpItemAlternates { get; set; }
        public bool EmpItemValues { get; set; }
        public ValueStatement EmpItemFilter { get; set; }
        public string SchAttributeName { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        /// <summary>
        /// No initializer, so this stays null until a caller assigns it.
        /// </summary>
        public List<BaseItem> TourBidList { get; set; }
    }

    /// <summary>
    /// Represents the dates and time ranges for an "open shift bid"
    /// </summary>
    public class BidSlotSettings
    {
        /// <summary>
        /// The first date that will be included in the shift slots
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// The end or last date that will be included in the shift slots.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The start time for the first shift of the first date.
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// The last time for the last shift on the last date.
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// The ranking integer for the first shift in the range
        /// </summary>
        public int? StartRank { get; set; }

        /// <summary>
        /// The ranking integer for the last shift in the range
        /// </summary>
        public int? EndRank { get; set; }

        /// <summary>
        /// The number of minutes between each shift, also known as "step size"
        /// </summary>
        public int? StepMinutes { get; set; }

        /// <summary>
        /// A time, in minutes, when the start time of a shift will "step over" to the next day.
        /// </summary>
        public int? EndAfterMinutes { get; set; }

        /// <summary>
        /// Indicates whether the slots should be saved to the database.
        /// </summary>
        public bool SaveSlots { get; set; }


        // READ-ONLY PROPERTIES
        /// <summary>
        /// Derived from StartDate and StartTime; the starting point for slot creation
        /// </summary>
        public DateTime FirstSlot
        {
            get
            {
                // Throws InvalidOperationException when StartDate is null, so callers must set
                // StartDate before reading FirstSlot or calling GetSlots.
                DateTime retval = this.StartDate.Value.Date;
                if (StartTime.HasValue)
                {
                    // Only the hour and minute of StartTime are used; its date and seconds are
                    // dropped, so a StartTime of 07:30:45 on any day gives a first slot at 07:30
                    // on StartDate.
                    retval = retval.AddHours(StartTime.Value.Hour);
                    retval = retval.AddMinutes(StartTime.Value.Minute);
                }
                return retval;
            }
        }
        /// <summary>
        /// Creates a datetime "slot" for shift creation based on supplied settings
        /// </summary>
        public List<DateTime> GetSlots(int count)
        {
            // Returns exactly count slots, starting with FirstSlot; a count of zero or less gives
            // an empty list, and StepMinutes must be set or the first step throws.
            DateTime nextSlot = FirstSlot;
            List<DateTime> myList = new List<DateTime>();
            
            for (int c = 0; c < count; c++)
            {
               myList.Add(nextSlot);
               // Slots are spaced StepMinutes apart; with a 07:00 start and a step of 30, the
               // slots run 07:00, 07:30, 08:00 and so on.
               nextSlot = nextSlot.AddMinutes(StepMinutes.Value);

               //check to see if the time-of-day has exceeded the end time
               if (EndTime.HasValue)
               {
                    // The end time is rebuilt on the date of the slot just added, then compared
                    // with the next slot, so a step past midnight also rolls over.
                    DateTime endTime = myList[c].Date.AddHours(EndTime.Value.Hour).AddMinutes(EndTime.Value.Minute);
                    if (nextSlot > endTime)
                    {
                        // When the check passes, the next slot moves to midnight of the day after
                        // the slot just added, plus the StartTime hour and minute if StartTime is
                        // set.
                        nextSlot = myList[c].Date.AddDays(1);
                        if (StartTime.HasValue)
                            nextSlot = nextSlot.AddHours(StartTime.Value.Hour).AddMinutes(StartTime.Value.Minute);
                    }

               }
            }
            return myList;
        }


    }
}
