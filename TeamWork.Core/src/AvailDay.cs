/*
 * Property bag for one day of availability: the raw times text, a preferred window, a rating, hour
 * figures and parsed AvailTime slots, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class AvailDay : BaseItem
    {
        public int DayIndex { get; set; }
        public bool Enabled {get;set;}
        public string AvailTimes{get;set;}
        public DateTime? PrefStart{get;set;}
        public DateTime? PrefEnd{get;set;}
        public int Rating{get;set;}
        public double Hours {get;set;}
        public double PrefHours{get;set;}
        public List<AvailTime> TimeSlots {get;set;}
        public int RangeId { get; set; }
    }

}
