namespace TeamWork.Core
{
    /// <summary>
    /// An employee a shift can be swapped to.
    /// </summary>
    public class SwapEmployee
    {
        public int? EmployeeId { get; set; }
        public int? LocalEmployeeId { get; set; }
        public string FullName { get; set; }
    }
}
