using System.Collections.Generic;
using Newtonsoft.Json;

namespace TeamWork.Core
{
    /// <summary>
    /// Shift query for templates. Template days are selected by DayIdList, not by dates.
    /// </summary>
    public class TemplateShiftFilter : BaseShiftFilter
    {
        public TemplateShiftFilter()
        {
        }

        public int? TemplateId { get; set; }
        /// <summary>
        /// Same purpose as ScheduleShiftFilter.RouteClientId. It is declared separately because
        /// BaseShiftFilter does not carry it.
        /// </summary>
        public int? RouteClientId {  get; set; }

        // DayIdList Note
        // If only 1 DayId is listed, assume that the user meant the beginning day.
        // If more than 1 is defined, ignore those with user defined dates.
        public List<int> DayIdList { get; set; }
    }
}
