namespace TeamWork.Core
{
    /// <summary>
    /// A yes or no option in a pick list.
    /// </summary>
    public class ChoiceBool
    {
        public bool Value { get; set; }
        public string Name { get; set; }
    }
}
