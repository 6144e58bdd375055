/*
 * Holds a start and end DateTime and, on construction, moves the end forward so that it is not
 * before the start, rolling onto the next day when needed. Every constructor except the start-only
 * one goes through SetSlots, while the Start and End setters write the fields directly and skip
 * that step. Intersection compares this range with a TimeSlot and returns the shared part as a new
 * slot, or null when there is none.
 */
using System;

namespace TeamWork.Core
{
    public class AvailTimeSlot
    {
        private int? _dayId;
        private DateTime _start;

        private DateTime _end;

        public AvailTimeSlot()
        {

        }
        /// <summary>
        /// Unparseable start text falls back to today's midnight and unparseable end text to
        /// tomorrow's midnight, before normalisation.
        /// </summary>
        public AvailTimeSlot(string startTime, string endTime)
        {
            DateTime start;
            bool isParseable = DateTime.TryParse(startTime, out start);
            if (!isParseable)
                start = DateTime.Now.Date;

            DateTime end;
            isParseable = DateTime.TryParse(endTime, out end);
            if (!isParseable)
                end = DateTime.Now.Date.AddDays(1);
            
            SetSlots(start, end);
        }

        /// <summary>
        /// Ends at midnight after the start's date and does not call SetSlots, so a MinValue start
        /// is kept as given.
        /// </summary>
        public AvailTimeSlot(DateTime startSlot)
        {

            this._start = startSlot;
            this._end = startSlot.Date.AddDays(1);
        }

        public AvailTimeSlot(DateTime startSlot, DateTime endSlot)
        {
            SetSlots(startSlot, endSlot);
        }

        public AvailTimeSlot(DateTime startSlot, DateTime endSlot, int dayId)
        {
            this.DayId = dayId;
            SetSlots(startSlot, endSlot);
        }


        /// <summary>
        /// When the start is after the end, only the end is moved; otherwise MinValue sides are
        /// filled in.
        /// </summary>
        private void SetSlots(DateTime startSlot, DateTime endSlot)
        {
            if (startSlot > endSlot)
            {
                if (startSlot.Date > endSlot.Date)
                {
                    // With the end on an earlier date, an end time of day before the start's goes
                    // to the day after the start. For example, 10:00pm with 6:00am becomes 6:00am
                    // the next day; otherwise the end goes to the start's own day, as 9:00am with
                    // 5:00pm becomes 5:00pm that day.
                    if (startSlot.TimeOfDay > endSlot.TimeOfDay)
                    {
                        endSlot = startSlot.Date.AddDays(1) + endSlot.TimeOfDay;
                     }
                    else
                    {
                        endSlot = startSlot.Date + endSlot.TimeOfDay;
                    }

                }
                else
                {
                    // Same date with the end earlier in the day: one day is added, so 10:00pm to
                    // 6:00am ends at 6:00am the next day.
                    endSlot = endSlot.AddDays(1);
                }
            }
            else
            {
                // An unset (MinValue) start becomes today's midnight, and an unset end becomes one
                // day after the start. An equal start and end stays a zero-length range.
                if (startSlot == DateTime.MinValue)
                {
                    startSlot = DateTime.Now.Date;
                }
                if (endSlot == DateTime.MinValue)
                {
                    endSlot = startSlot.AddDays(1);
                }
            }

            this._start = startSlot;
            this._end = endSlot;
            
        }
        public int? DayId
        {
            get
            {
                return this._dayId;
            }
            set
            {
                _dayId = value;
            }
        }
        /// <summary>
        /// Setting Start or End here bypasses SetSlots, so no rollover happens.
        /// </summary>
        public DateTime Start
        {
            get
            {
                return this._start;
            }
            set
            {
                this._start = value;
            }
        }

        public DateTime End
        {
            get
            {
                return this._end;
            }
            set
            {
                this._end = value;
            }
        }

        /// <summary>
        /// Minutes and Hours are plain differences and turn negative if End is set before Start
        /// through the setters.
        /// </summary>
        public double Minutes
        {
            get
            {
                return ((this._end - this._start).TotalMinutes);
            }
        }

        public double Hours
        {
            get
            {
                return ((this._end - this._start).TotalHours);
            }
        }

        /// <summary>
        /// If this range starts first or at the same time, the overlap runs from the other start to
        /// the earlier end; otherwise it runs from this start to the earlier end. Ranges that only
        /// touch give null. For example, 9:00-17:00 with 12:00-20:00 gives 12:00-17:00, built
        /// through SetSlots.
        /// </summary>
        public AvailTimeSlot Intersection(TimeSlot compareTo)
        {
            if (this.Start <= compareTo.Start)
            {
                if (compareTo.Start >= this.End)
                    return null;
                return new AvailTimeSlot(compareTo.Start, compareTo.End < this.End ? compareTo.End : this.End);
            }
            else
            {
                if (this.Start >= compareTo.End)
                    return null;
                return new AvailTimeSlot(this.Start, compareTo.End < this.End ? compareTo.End : this.End);
            }
        }
    }

}
