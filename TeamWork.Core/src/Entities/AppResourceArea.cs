/*
 * Simple named area record holding only a nullable Id and Name.
 */
namespace TeamWork.Core.Entities
{
    public class AppResourceArea
    {
        public int? Id { get; set; }
        public string? Name { get; set; }
    }
}
