namespace TeamWork.Core
{
    /// <summary>
    /// An option in a pick list keyed by a code.
    /// </summary>
    public class ChoiceCode
    {
        public string Value { get; set; }
        public string Name { get; set; }
    }
}
