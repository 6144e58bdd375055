/*
 * Resource type record holding a nullable Id and a Name.
 */
namespace TeamWork.Core.Entities
{
    public class AppResourceType
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
    }
}
