using TeamApp.Models.Enums;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// A span of dates: from Start, either to End or a number of Units of the Range.
    /// </summary>
    public class DateFilter
    {
        public DateTime Start { get; set; }
        public DateTime? End { get; set; }
        public int Units { get; set; }
        public DateRangeType Range { get; set; }
    }
}
