/*
 * Enterprise-owned resource record with Id, Name, a nullable ParentId and a TempPath string.
 */
namespace TeamWork.Core.Entities
{
    public class AppResource
    {
        public string? TempPath { get; set; }
        public int? Id { get; set; }
        public string? Name { get; set; }
        public int? EnterpriseId { get; set; }
        public int? ParentId { get; set; }
    }
}
