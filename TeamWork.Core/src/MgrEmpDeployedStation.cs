/*
 * One station an employee is deployed to, with its business, a nullable Level and an edit flag. It
 * implements ISkilled.
 */
using TeamWork.Core.Interface;

namespace TeamWork.Core
{
	public class MgrEmpDeployedStation : ISkilled
	{
		public int? Id { get; set; }

		public string StationName { get; set; }

		public int? BusinessId { get; set; }

		public string BusinessName { get; set; }

		public float? Level { get; set; }

		public bool CanEdit { get; set; }
	}
}
