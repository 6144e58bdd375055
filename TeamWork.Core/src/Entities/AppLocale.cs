/*
 * Holds one locale record with Id, Key, Name and a nullable ParentId.
 */
namespace TeamWork.Core.Entities
{
    public class AppLocale
    {
        public int? Id { get; set; }
        public string? Key { get; set; }
        public string? Name { get; set; }
        public int? ParentId { get; set; }
    }
}
