/*
 * A pay group component that carries only a nullable Id, which is null until set.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class PayGroupPolicy : PolicyComponent
    {
        public int? Id { get; set; }
    }
}
