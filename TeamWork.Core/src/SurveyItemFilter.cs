namespace TeamWork.Core
{
    /// <summary>
    /// A filter on one survey item.
    /// </summary>
    public class SurveyItemFilter
    {
        public int ItemId { get; set; }
        public string Name { get; set; }
        public string DataField { get; set; }
        public string Condition { get; set; }
        public bool IsNumeric { get; set; }
        public string Value { get; set; }
    }
}
