/*
 * Extends BaseShift with clock-on and clock-off times and the clock location and client strings.
 */
using System;

namespace TeamWork.Core
{
    public class TimeAndShift : BaseShift
    {
        public TimeAndShift()
        {
        }

        public DateTime? ClockOn { get; set; }
        public DateTime? ClockOff { get; set; }

        public string ClockLocation { get; set; }
        public string ClockClient { get; set; }
    }
}
