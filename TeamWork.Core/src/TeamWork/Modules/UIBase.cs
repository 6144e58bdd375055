namespace TeamWork.Modules
{
    /// <summary>
    /// Base UI settings: the Enabled and Visible flags, both false by default.
    /// </summary>
    public class UIBase
    {
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
    }
}
