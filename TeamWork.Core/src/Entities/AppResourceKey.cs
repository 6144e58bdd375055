/*
 * Resource key tied to an area, an element and a type, with override and parent settings plus
 * extra name and default-text fields.
 */
namespace TeamWork.Core.Entities
{
    public class AppResourceKey
    {
        public int? Id { get; set; }
        public int? AreaId { get; set; }
        public int? ElementId { get; set; }
        public string? Key { get; set; }
        public int? ParentId { get; set; }
        public bool? CanOverride { get; set; }
        public int? TypeId { get; set; }
        // ==========
        public string? AreaName { get; set; }
        public string? ElementName { get; set; }
        /// <summary>
        /// String concatenation turns a null name into empty text, so a null AreaName with
        /// ElementName "Label" gives "-Label"; the result is never null.
        /// </summary>
        public string ClassName { get { return AreaName + "-" + ElementName; } }
        public string? DefaultText { get; set; }
        public string? DefaultSource { get; set; }
        public int? DefaultResourceId { get; set; }
        public int? DefaultLocaleId { get; set; }
        public string? DefaultLocaleKey { get; set; }
        public string? ValueText { get; set; }
        // ==========
    }
}
