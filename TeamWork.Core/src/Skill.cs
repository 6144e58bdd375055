/*
 * Links an employee to a station at a location with a float skill level, as a BaseItem, along with
 * the names shown for each.
 */
namespace TeamWork.Core
{
    public class Skill : BaseItem
    {
        public float Level { get; set; }
        public int StationId { get; set; }
        public int EmployeeId { get; set; }
        public int LocationId { get;  set; }
        public  string FullName { get; set; }
        public string Station { get; set; }
        public string Location { get; set; }
        public string Crew { get;  set; }
    }
}
