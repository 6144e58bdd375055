namespace TeamWork.Core.Policies
{
    /// <summary>
    /// Used to send data from overtime run to Policy processing
    /// </summary>
    public class EmployeeOvertimeHistory
    {
        /// <summary>
        /// EmployeeId and DefaultLocationId are plain ints and default to 0 when not set.
        /// </summary>
        public int EmployeeId { get; set; }

        public int DefaultLocationId { get; set; }

        public string LocationState { get; set; }

        public string EmployeeState { get; set; }

        public DateRange Dates { get; set; }

        /// <summary>
        /// Used by policy service for coverting back for online version of uiwork, not real employee history id
        /// </summary>
        public int? Id { get; set; }
    }
}
