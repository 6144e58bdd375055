/*
 * Subscriber record scoped to an enterprise, with name, token and description strings.
 */
namespace TeamWork.Core.Entities
{
    public class AppSubscriber
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public string? Name { get; set; }
        public string? Token { get; set; }
        public string? Description { get; set; }
    }
}
