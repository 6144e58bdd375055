/*
 * Keeps a start and end time with start never after end, and cuts lists of such ranges into equal
 * slots of a fixed length. A start after the cutoff can be given to drop earlier slots.
 */
namespace TeamWork.Core.Bidding
{
    public class DateTimeSlot
    {
        DateTime d1;
        DateTime d2;
        /// <summary>
        /// Swaps the arguments when they are given in reverse order, so (10:00, 9:00) is stored as
        /// Start 9:00 and End 10:00.
        /// </summary>
        public DateTimeSlot(DateTime start, DateTime end)
        {
            if (end < start) // enforce range
            {
                this.d1 = end;
                this.d2 = start;
            }
            else
            {
                this.d1 = start;
                this.d2 = end;
            }
        }
        public DateTime Start { get { return d1; } }
        public DateTime End { get { return d2; } }

        /// <summary>
        /// Example: the range 9:00–10:45 with 30-minute slots gives 9:00–9:30, 9:30–10:00 and
        /// 10:00–10:30. With startOnOrAfter 9:15, the 9:00 slot is left out.
        /// </summary>
        public static List<DateTimeSlot> CalcTimeSlots(List<DateTimeSlot> ranges, int minutesPerSlot, DateTime? startOnOrAfter)
        {
            List<DateTimeSlot> newRanges = new List<DateTimeSlot>();
            foreach (DateTimeSlot dtr in ranges)
                for (DateTime dtStart = dtr.Start; dtStart < dtr.End; dtStart = dtStart.AddMinutes(minutesPerSlot))
                {
                    if (startOnOrAfter == null || dtStart >= startOnOrAfter.Value)
                    {
                        DateTime dtEnd = dtStart.AddMinutes(minutesPerSlot);
                        // A slot that would run past the range end is dropped, so the 10:30–11:00
                        // slot in the range 9:00–10:45 is never made.
                        if (dtEnd <= dtr.End)
                        {
                            DateTimeSlot newSlot = new DateTimeSlot(dtStart, dtEnd);
                            newRanges.Add(newSlot);
                        }
                    }
                }
            return newRanges;
        }
    }
}
