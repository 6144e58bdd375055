/*
 * Text value for one key, resource and locale, with extra area, element, locale and text-key name
 * fields.
 */
namespace TeamWork.Core.Entities
{
    public class AppResourceText
    {
        public int? Id { get; set; }
        public int? ResourceId { get; set; }
        public int? KeyId { get; set; }
        public int? LocaleId { get; set; }
        public string? Value { get; set; }
        // ==========
        public string? AreaName { get; set; }
        public string? ElementName { get; set; }
        /// <summary>
        /// Built on each read from AreaName and ElementName; with both null it returns just "-".
        /// </summary>
        public string ClassName { get { return AreaName + "-" + ElementName; } }
        public string? LocaleName { get; set; }
        public string? LocaleKey { get; set; }
        public string? TextKey { get; set; }
        // ==========
    }
}
