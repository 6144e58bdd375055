/*
 * Extends Emp with a nullable Level and an edit flag, and implements ISkilled.
 */
using TeamWork.Core.Interface;

namespace TeamWork.Core
{
	public class MgrEmpDeployedEmp : Emp, ISkilled
    {
		public float? Level { get; set; }

		public bool CanEdit { get; set; }
    }
}
