using TeamApp.Models.Helpers;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// A location of the instance, as listed by employee/alllistlocs.
    /// </summary>
    public class EmployeeLocation : ValueItem
    {
    }

    /// <summary>
    /// A coworker at a location, with the ways to reach them.
    /// </summary>
    public class Coworker
    {
        public string Name { get; set; }
        public string Crew { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Email { get; set; }
    }
}
