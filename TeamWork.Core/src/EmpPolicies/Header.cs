/*
 * Policy header, item and component records. A PolicyHeader lists its PolicyItem components, and a
 * PolicyItem lists the headers it belongs to, so the two can reference each other.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class PolicyHeader
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string ExternalCode { get; set; }
        public string Description { get; set; }
        public bool? Disabled { get; set; }
        public int? PolicyType { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// No constructor creates this list, so it is null until assigned.
        /// </summary>
        public IList<PolicyItem> Components { get; set; }
    }

    public class PolicyItem
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int? TypeId { get; set; }
        public IList<PolicyHeader> Policies { get; set; }
        public IList<ComponentVersion> Versions { get; set; }
    }

    public class Component
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Versions is likewise null until assigned.
        /// </summary>
        public IList<ComponentVersion> Versions { get; set; }
    }
}
