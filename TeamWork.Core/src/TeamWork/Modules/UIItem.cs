namespace TeamWork.Modules
{
    /// <summary>
    /// Adds a Required flag to the Enabled and Visible settings.
    /// </summary>
    public class UIItem : UIBase
    {
        public bool Required { get; set; }
    }
}
