/*
 * Groups chosen templates and weeks as BaseItem lists, with a flag for applying days off.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ScheduleTemplates
    {
        public List<BaseItem> Templates { get; set; }
        public List<BaseItem> Weeks { get; set; }
        public bool ApplyDaysOff { get; set; }
    }
}
