/*
 * Turns availability text of semicolon-separated start-end ranges into a 2-by-n array of minutes
 * after midnight, with row 0 for starts and row 1 for ends, and back into short lowercase text.
 * Cleaning parses either the ranges or the gaps between them, clamps the columns to optional
 * times, may merge overlapping neighbours and then formats them. A blank or unreadable side
 * becomes 0 or 1440 and is printed open. Hour totals and the overlap of two availability strings
 * use the same parse step.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class AvailTools
    {
        #region "PUBLIC METHODS"
        public AvailTools()
        {
        }

        /// <summary>
        /// Forward, unmerged and unbounded.
        /// </summary>
        public string CleanTimes(string times)
        {
            return CleanTimes(times, false);
        }
        /// <summary>
        /// Only neighbouring columns are compared, in input order. When a range's end strictly
        /// passes the next start, the range takes the later end and the next column is zeroed to
        /// 0-0 so that formatting skips it. For example, 600-900 and 840-960 become 600-960 and
        /// 0-0.
        /// </summary>
        private void MergeOverlappingTimes(ref int[,] timeArray)
        {
            for (int c = 0; c <= timeArray.GetUpperBound(1); c++)
            {
                if (c < timeArray.GetUpperBound(1))
                {
                    if (timeArray[1, c] > timeArray[0, c + 1])
                    {
                        if (timeArray[1, c + 1] > timeArray[1, c])
                            timeArray[1, c] = timeArray[1, c + 1];
                        timeArray[0, c + 1] = 0;
                        timeArray[1, c + 1] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// No gaps and no bounds; the flag alone decides merging.
        /// </summary>
        public string CleanTimes(string times, bool mergeOverlap)
        {
            return CleanTimes(times, mergeOverlap, false, null, null);
        }

        /// <summary>
        /// Bounds contribute only their hour and minute.
        /// </summary>
        public string CleanTimes(string times, bool mergeOverlap, DateTime? lowerBoundTime, DateTime? upperBoundTime, string timeFormatter = "h:mmtt")
        {
            return CleanTimes(times, mergeOverlap, false, lowerBoundTime, upperBoundTime, timeFormatter);
        }

        /// <summary>
        /// Writes the free time around the ranges, merged and unbounded. If a single 1:00pm-3:00pm
        /// range parses as 780-900, the gaps 0-780 and 900-1440 come out as -1pm;3pm-;.
        /// </summary>
        public string ReverseTimes(string times)
        {
            return CleanTimes(times, true, true, null, null);
        }
        /// <summary>
        /// Parses and reformats the times into a standard 12-hour format.
        /// </summary>
        public string CleanTimes(string times, bool mergeOverlap, bool reverse, DateTime? lowerBoundTime, DateTime? upperBoundTime, string timeFormatter = "h:mmtt")
        {
            string retval = times;

            // Null and empty input come back exactly as passed.
            if (!string.IsNullOrEmpty(retval))
            {
                int[,] timeArray;
                // When reversing, the gap columns are what get clamped, merged and printed.
                if (reverse)
                    timeArray = GetOffArray(times);
                else
                    timeArray = GetOnArray(times);

                //check lower and upper bound
                ApplyBounds(timeArray, lowerBoundTime, upperBoundTime);

                //check for overlapping times
                if (mergeOverlap)
                    MergeOverlappingTimes(ref timeArray);

                // Clamping runs before merging, and formatting runs last, so columns that clamping
                // or merging left with equal values vanish from the output.
                retval = GetTimesString(timeArray, timeFormatter);


            }
            return retval;
        }


        /// <summary>
        /// Adjust the integer ranges to match a supposed min/max range beginning and end.
        /// </summary>
        private void ApplyBounds(int[,] TimeSlotArray, DateTime? lowerTime, DateTime? upperTime)
        {
            // With no bounds the method returns at once. A single bound leaves the other side at 0
            // or 1440.
            if (!lowerTime.HasValue && !upperTime.HasValue)
                return;

            int lowerBoundInt = 0;
            if (lowerTime.HasValue)
            {
                lowerBoundInt = (lowerTime.Value.Hour * 60) + lowerTime.Value.Minute;
            }

            int upperBoundInt = 1440; //max number of minutes in the 24 hour day.
            if (upperTime.HasValue)
            {
                upperBoundInt = (upperTime.Value.Hour * 60) + upperTime.Value.Minute;
                // A midnight upper bound, 0 minutes, would otherwise clamp everything to 0.
                if (upperBoundInt == 0)
                    upperBoundInt = 1440; //midnight as an upper bound means end of day.
            }

            //handle wrapping (12 am or 12pm represented as 1200, 
            if (upperBoundInt < lowerBoundInt)
            {
                // An upper time before the lower time is treated as the next day, then capped at
                // 1440. For example, bounds of 8:00pm (1200) and 2:00am (120) end as 1200-1440.
                upperBoundInt += 1440;
            }
            if (upperBoundInt > 1440)
            {
                upperBoundInt = 1440;
            }

            // Starts and ends are clamped separately. With bounds 9:00am-5:00pm, a 7:00am-11:00am
            // range (420-660) becomes 540-660, and one lying fully outside collapses to equal
            // values and is not printed.
            for (int c = 0; c <= TimeSlotArray.GetUpperBound(1); c++)
            {
                if (TimeSlotArray[0, c] < lowerBoundInt)
                    TimeSlotArray[0, c] = lowerBoundInt;
                if (TimeSlotArray[0, c] > upperBoundInt)
                    TimeSlotArray[0, c] = upperBoundInt;

                if (TimeSlotArray[1, c] < lowerBoundInt)
                    TimeSlotArray[1, c] = lowerBoundInt;
                if (TimeSlotArray[1, c] > upperBoundInt)
                    TimeSlotArray[1, c] = upperBoundInt;
            }
        }

        /// <summary>
        /// Converts the integer lists to a usable AvailTime string
        /// </summary>
        private string GetTimesString(int[,] onArray, string timeFormatter = "h:mmtt")
        {
            string retval = "";
            // Minutes are added to a fixed midnight only to get formatted clock times.
            DateTime baseDate = Convert.ToDateTime("2000-01-01 12:00AM");
            for (int c = 0; c <= onArray.GetUpperBound(1); c++)
            {
                // Equal start and end, including a merged-away 0-0 column, writes nothing.
                if (onArray[0, c] != onArray[1, c] && !(onArray[0, c] == 0 && onArray[1, c] == 0))
                {
                    // A start of 0 is written as an open start after any text already built.
                    if (onArray[0, c] > 0)
                        retval = retval + baseDate.AddMinutes(onArray[0, c]).ToString(timeFormatter).ToLower() + "-";
                    else
                        retval = retval + "-";
                    // A 1440 end prints as an open end: 480-1440 builds 8:00am--;, which the
                    // replacements reduce to 8am-;.
                    if (onArray[1, c] == (24 * 60))
                        retval = retval + "-;";
                    else
                        retval = retval + baseDate.AddMinutes(onArray[1, c]).ToString(timeFormatter).ToLower() + ";";
                }
            }
            // First the double dash from an open end is folded. Then ':00' is removed so 8:00am
            // prints as 8am but 8:15am is kept.
            retval = retval.Replace("--", "-");
            retval = retval.Replace(":00", "");
            // Only when the whole result is a single open range, the 0-1440 column, does it become
            // empty text.
            if (retval == "-;")
                retval = "";
            return retval;
        }
        /// <summary>
        /// Converts the integer lists to a usable AvailTime string
        /// </summary>
        private string GetTimesString(List<AvailSlot> onSlots)
        {
            // Uses the same rules as the array form on AvailSlot items, with the format fixed to
            // h:mmtt.
            string retval = "";
            DateTime baseDate = Convert.ToDateTime("2000-01-01 12:00AM");
            foreach (AvailSlot s in onSlots)
            {
                if (s.Start != s.End && !(s.Start == 0 && s.End == 0))
                {
                    if (s.Start > 0)
                        retval = retval + baseDate.AddMinutes(s.Start).ToString("h:mmtt").ToLower() + "-";
                    else
                        retval = retval + "-";
                    if (s.End == (24 * 60))
                        retval = retval + "-;";
                    else
                        retval = retval + baseDate.AddMinutes(s.End).ToString("h:mmtt").ToLower() + ";";
                }
            }
            retval = retval.Replace("--", "-");
            retval = retval.Replace(":00", "");
            if (retval == "-;")
                retval = "";
            return retval;
        }
        /// <summary>
        /// One slot per parsed column in input order; empty text gives one 0-1440 slot.
        /// </summary>
        public List<AvailSlot> GetAvailSlotsOn(string times)
        {
            int[,] timeArray = GetOnArray(times);
            var mySlots = new List<AvailSlot>();
            for (int c = 0; c <= timeArray.GetUpperBound(1); c++)
            {
                var s = new AvailSlot(timeArray[0, c], timeArray[1, c]);
                mySlots.Add(s);
            }
            return mySlots;
        }

        /// <summary>
        /// Spaces are removed first, so spaced and unspaced input parse alike. Dashes are then
        /// padded and trimmed off after the split.
        /// </summary>
        public int[,] GetOnArray(string times)
        {
            if (times == null)
                times = "";
            //Remove spaces
            string myTimes = times.Replace(" ", "");
            //Remove double semicolons
            myTimes = myTimes.Replace(";;", ";");
            //Put spacing around dashes (if none exists)
            myTimes = myTimes.Replace("-", " - ");
            //remove a trailing semicolon
            if (myTimes.Length > 0)
            {
                // Without this, a trailing semicolon would leave an empty last piece that parses
                // as 0-1440.
                if (myTimes.Substring(myTimes.Length - 1, 1) == ";")
                    myTimes = myTimes.Substring(0, myTimes.Length - 1);
            }


            // Split never returns an empty array, so empty text still produces one whole-day
            // column.
            string[] pairs = myTimes.Split(';');
            string[] pair;
            string start;
            string end;
            int[,] retval = new int[,] { { -1 }, { -1 } };
            if (pairs.Length > 0)
            {

                retval = new int[2, pairs.Length];
                for (int c = 0; c < pairs.Length; c++)
                {
                    // Pieces that do not split into exactly two parts get null sides and become
                    // 0-1440.
                    pair = pairs[c].Split('-');
                    if (pair.Length == 2)
                    {
                        start = pair[0].Trim();
                        end = pair[1].Trim();
                    }
                    else
                    {
                        start = null;
                        end = null;
                    }
                    retval[0, c] = GetMinuteIndex(start);
                    retval[1, c] = GetMinuteIndex(end);

                    // Unreadable or blank starts become 0 and ends become 1440. So '-3pm' runs
                    // from 0 and '3pm-' runs to 1440.
                    if (retval[0, c] == -1)
                        retval[0, c] = 0;
                    if (retval[1, c] == -1)
                        retval[1, c] = 24 * 60;
                }
            }

            return retval;
        }
        /// <summary>
        /// The number of gaps is the number of ranges plus one, each from the previous range's end
        /// to the next range's start, in input order.
        /// </summary>
        public int[,] GetOffArray(string times)
        {
            int[,] onArray = GetOnArray(times);
            // There is one more gap than there are ranges; the first gap starts at 0, which is
            // later printed as an open start.
            int[,] offArray = new int[onArray.GetUpperBound(0) + 1, onArray.GetUpperBound(1) + 2];
            // The first gap starts at 0.
            int startSlot = 0;

            for (int c = 0; c <= onArray.GetUpperBound(1); c++)
            {
                offArray[0, c] = startSlot;
                offArray[1, c] = onArray[0, c];
                // This range's end opens the following gap.
                startSlot = onArray[1, c];
            }
            // The final gap closes at 1440.
            offArray[0, onArray.GetUpperBound(1) + 1] = startSlot;
            offArray[1, onArray.GetUpperBound(1) + 1] = 24 * 60;

            return offArray;

        }
        /// <summary>
        /// Gives minutes after midnight from the parsed time, ignoring date and seconds, or -1 for
        /// null, empty or unreadable text. Convert.ToDateTime follows the current culture; '7:45am'
        /// gives 7*60+45 = 465.
        /// </summary>
        public int GetMinuteIndex(string time)
        {
            int retval = -1;
            if (!string.IsNullOrEmpty(time))
            {
                try
                {
                    DateTime d = Convert.ToDateTime(time);
                    retval = (d.Hour * 60) + d.Minute;
                }
                catch
                {
                    retval = -1;
                }
            }
            return retval;
        }

        /// <summary>
        /// Adds up all parsed ranges with no merging. For example, 480-720 plus 780-1020 gives 480
        /// minutes, or 8.0 hours.
        /// </summary>
        public float GetHours(string times)
        {
            int[,] intArray = GetOnArray(times);
            int count = 0;
            for (int c = 0; c <= intArray.GetUpperBound(1); c++)
            {
                if (intArray[1, c] > intArray[0, c])
                {
                    count += (intArray[1, c] - intArray[0, c]);
                }
                else
                {
                    // An end not after the start counts to midnight: 11pm-12am parses as 1380-0
                    // and adds 60 minutes, and equal values land here too.
                    count += (1440 - intArray[0, c]);
                }
            }
            return Convert.ToSingle(count) / 60;
        }

        /// <summary>
        /// Both inputs become slot lists, so an empty string counts as one whole-day slot.
        /// </summary>
        public string IntersectTimes(string times1, string times2)
        {
            List<AvailSlot> Slots1 = GetAvailSlotsOn(times1);
            List<AvailSlot> Slots2 = GetAvailSlotsOn(times2);
            var mergeSlots = IntersectRanges(Slots1, Slots2);
            // With no overlaps the formatter is not called and empty text is returned.
            if (mergeSlots.Count == 0)
                return "";
            else
                return GetTimesString(mergeSlots);
        }

        /// <summary>
        /// Checks each pair across the two lists and keeps every non-null overlap in nested loop
        /// order, without sorting or merging.
        /// </summary>
        private List<AvailSlot> IntersectRanges(List<AvailSlot> rangeList1, List<AvailSlot> rangeList2)
        {
            var intersect = new List<AvailSlot>();
            foreach (var slot1 in rangeList1)
            {
                foreach (var slot2 in rangeList2)
                {
                    var overlap = slot1.Intersection(slot2);
                    if (overlap != null)
                    {
                        intersect.Add(overlap);
                    }
                }
            }
            return intersect;
        }
        #endregion
    }

}
