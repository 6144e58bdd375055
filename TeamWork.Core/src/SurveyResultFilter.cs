/*
 * Holds criteria for selecting survey results. The SetDates overloads fill a local date window and
 * its UTC equivalent from the session's time zone, and SetItemFilters turns export columns that
 * carry a filter operator into SurveyItemFilter entries. SurveyId is a plain int, so it is 0
 * unless set.
 */
using System;
using System.Collections.Generic;
using TeamWork.Core.Entities;

namespace TeamWork.Core
{
    public class SurveyResultFilter
    {
        public int SurveyId { get; set; }
        public int? EmployeeId { get; set; }
        public int? UserId { get; set; }
        public int? ClientId { get; set; }
        public int? JobPostingId { get; set; }
        public int? ApplicationStatusCode { get; set; }

        public string DateType { get; set; }

        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }

        public DateTime? MinUtc { get; set; }
        public DateTime? MaxUtc { get; set; }

        public List<SurveyItemFilter> Items { get; set; }

        /// <summary>
        /// MinDate is the first day of the period containing date, and MaxDate is the last day of
        /// the period reached after advancing units - 1 periods. Both use the session's first day
        /// of week. session must not be null.
        /// </summary>
        public void SetDates(DateTime date, string range, int units, ISession session)
        {
            MinDate = DateTimeUtility.FirstDayOf(date, range, session.FirstDayOfWeek);
            var end = DateTimeUtility.AddUnits(date, range, units - 1);
            MaxDate = DateTimeUtility.LastDayOf(end, range, session.FirstDayOfWeek);
            var zone = session.TimeZoneLocal;
            // ConvertTimeToUtc throws if a date's Kind is Local or Utc and does not match zone, or
            // if the date falls in the zone's skipped hour.
            MinUtc = TimeZoneInfo.ConvertTimeToUtc(MinDate.Value, zone);
            MaxUtc = TimeZoneInfo.ConvertTimeToUtc(MaxDate.Value, zone);
            // This moves MaxUtc to the last second of the local end day. For example, if local
            // midnight converts to 05:00 UTC, MaxUtc becomes 04:59:59 UTC on the following day, so
            // the window covers the whole of MaxDate.
            MaxUtc = MaxUtc.Value.AddDays(1).AddSeconds(-1);
        }
        /// <summary>
        /// Uses the two given dates with their time of day dropped, without widening to period
        /// bounds, then converts them to UTC the same way.
        /// </summary>
        public void SetDates(DateTime date, DateTime date2, ISession session)
        {
            MinDate = date.Date;
            MaxDate = date2.Date;
            var zone = session.TimeZoneLocal;
            MinUtc = TimeZoneInfo.ConvertTimeToUtc(MinDate.Value, zone);
            MaxUtc = TimeZoneInfo.ConvertTimeToUtc(MaxDate.Value, zone);
            MaxUtc = MaxUtc.Value.AddDays(1).AddSeconds(-1);
        }
        /// <summary>
        /// Rebuilds Items from scratch, adding one filter per column with a non-empty FilterOp.
        /// Other columns are skipped, so Items may end up empty. FilterVal is trimmed
        /// unconditionally, so it must be non-null for every filtered column.
        /// </summary>
        public void SetItemFilters(List<SurveyExportColumn> xcols)
        {
            Items = new List<SurveyItemFilter>();
            foreach (var xcol in xcols)
            {
                if (!string.IsNullOrEmpty(xcol.FilterOp))
                {
                    var itemFilter = new SurveyItemFilter();
                    itemFilter.ItemId = xcol.ItemId.GetValueOrDefault();
                    itemFilter.Name = xcol.ItemName;
                    itemFilter.DataField = xcol.DataField;
                    itemFilter.Condition = xcol.FilterOp;
                    // IsNumeric is judged on the trimmed text before quotes are stripped.
                    itemFilter.IsNumeric = ValueUtility.IsNumeric(xcol.FilterVal.Trim());
                    if (!string.IsNullOrEmpty(xcol.FilterVal.Trim()))
                    {
                        // Strips surrounding single or double quotes, so "'abc'" becomes abc.
                        // Value stays unset when the trimmed text is empty.
                        var val = xcol.FilterVal.Trim().Trim(new char[] { '\'', '\"' });
                        itemFilter.Value = val;
                    }
                    Items.Add(itemFilter);
                }
            }
        }
    }
}
