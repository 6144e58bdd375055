/*
 * Property bag for an availability template: owner id, local and date-based flags, a type, an
 * optional date span, a minimum start hour, its AvailDay list, optional desired hours and a
 * read-only flag.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class AvailTemplate : BaseItem
    {
        public int BusinessId { get; set; }
        public bool IsLocal { get; set; }
        public bool IsDateBased {get;set;}
        public string Type {get;set;}
        public DateTime? DateStart {get;set;}
        public DateTime? DateEnd {get;set;}
        public int MinStartHour {get;set;}//start of this day set of allowed availability start times.
        
        public List<AvailDay> Days {get;set;}
        public float? DesiredHours{ get; set; }
        public bool ReadOnly { get; set; }
    }
	
}
