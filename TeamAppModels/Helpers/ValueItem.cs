namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// An id with the text shown for it in a list.
    /// </summary>
    public class ValueItem
    {
        public int Id { get; set; }
        public string Value { get; set; }
    }
}
