namespace TeamWork.Core.Entities
{
    /// <summary>
    /// The data needed to remind an employee of a shift: mobile number, names, location, station,
    /// client and shift start. Several of these fields may be null.
    /// </summary>
    public class ShiftRemind
    {
        public int? EnterpriseId { get; set; }
        public int? EmployeeId { get; set; }
        public string Mobile { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
        public string Location { get; set; }
        public string? Station { get; set; }
        public string Client { get; set; }
        public DateTime ShiftStart { get; set; }

        public int? ShiftId { get; set; }

    }
}
