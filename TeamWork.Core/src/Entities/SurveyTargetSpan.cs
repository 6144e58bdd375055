/*
 * Describes a named span of a survey target with head-count limits; its hours are stored in Hours
 * as a comma-separated list of ints. FirstHour and HoursList read that string, and SetHour edits
 * the parsed list and writes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core.Entities
{
    public class SurveyTargetSpan
    {
        public int? Id { get; set; }
        public int? SurveyTargetId { get; set; }
        public string Name { get; set; }
        public string Fn { get; set; }
        public string Hours { get; set; }
        public double? MinHeads { get; set; }
        public double? MaxHeads { get; set; }

        public int FirstHour
        {
            get
            {
                // With Hours "8,9,10" only "8" is converted; empty or null Hours gives 24.
                if (!string.IsNullOrEmpty(Hours))
                {
                    return ValueUtility.ConvertTo<int>(Hours.Split(',')[0], 24);
                }
                return 24;
            }
        }

        public List<int> HoursList
        {
            get
            {
                // The "-1," prefix keeps the string parseable when Hours is null or empty.
                // Example: "8,9" becomes [-1,8,9], and removing -1 leaves [8,9].
                var hrs = "-1," + Hours;
                hrs = hrs.Trim(',');
                var list = hrs.Split(',').Select(int.Parse).ToList();
                list.Remove(-1);
                return list.ToList();
            }
        }

        /// <summary>
        /// Hours outside 0–23 are ignored. Adding sorts the list, so Hours "9,7" with 8 included
        /// becomes "7,8,9", while a removal keeps the existing order.
        /// </summary>
        public void SetHour(int hour, bool include)
        {
            if (hour < 0 || hour > 23)
                return;

            var list = HoursList;

            if (include && !list.Contains(hour))
            {
                list.Add(hour);
                list.Sort();
            }
            if (!include && list.Contains(hour))
            {
                list.Remove(hour);
            }
            Hours = string.Join(",", list);
        }

        public double? Heads { get; set; }
    }
}
