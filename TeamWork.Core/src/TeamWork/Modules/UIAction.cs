namespace TeamWork.Modules
{
    /// <summary>
    /// An action control that adds nothing to the Enabled and Visible flags.
    /// </summary>
    public class UIAction : UIBase
    {
        public UIAction() : base() { }

    }
}
