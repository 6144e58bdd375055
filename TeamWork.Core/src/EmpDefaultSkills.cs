/*
 * Pairs an employee with a station and a client, carrying each one's id and display name.
 */
namespace TeamWork.Core
{
	public class EmpDefaultSkills
	{
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }

		public int StationId { get; set; }
        public string StationName { get; set; }

		public int ClientId { get; set; }
        public string ClientName { get; set; }
	}
}
