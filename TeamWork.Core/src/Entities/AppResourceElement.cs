/*
 * Named element record, just a nullable Id and a Name string.
 */
namespace TeamWork.Core.Entities
{
    public class AppResourceElement
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
    }
}
