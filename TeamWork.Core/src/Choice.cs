namespace TeamWork.Core
{
    /// <summary>
    /// A numbered option in a pick list.
    /// </summary>
    public class Choice
    {
        public int Value { get; set; }
        public string Name { get; set; }
    }
}
