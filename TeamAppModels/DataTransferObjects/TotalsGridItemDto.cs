namespace TeamApp.Models.DataTransferObjects
{
    /// <summary>
    /// One row of the totals grid: shifts and hours at a location for a date.
    /// </summary>
    public class TotalsGridItemDto
    {
        public string Location { get; set; }
        public DateTime DateValue { get; set; }
        public int ItemCount { get; set; }
        public double Hours { get; set; }
    }
}
