namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// An entry of a drop-down list: the text shown and the number it stands for.
    /// </summary>
    public class SelectListItem
    {
        public string Text { get; set; }
        public int Value { get; set; }
    }
}
