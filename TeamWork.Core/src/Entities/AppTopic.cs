/*
 * Topic record with a name and description, tied to an area and an enterprise.
 */
namespace TeamWork.Core.Entities
{
    public class AppTopic
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
        public int? AreaId { get; set; }
        public int? EnterpriseId { get; set; }
        public string? Description { get; set; }
    }
}
