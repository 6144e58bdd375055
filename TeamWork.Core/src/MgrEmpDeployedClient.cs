/*
 * Extends Client with a nullable Level and an edit flag, and implements ISkilled.
 */
using TeamWork.Core.Interface;
using TeamWork.Core.Entities;

namespace TeamWork.Core
{
	public class MgrEmpDeployedClient : Client, ISkilled
    {
		public float? Level { get; set; }

		public bool CanEdit { get; set; }
	}
}
