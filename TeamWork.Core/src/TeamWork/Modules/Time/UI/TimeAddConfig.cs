namespace TeamWork.Modules.Time.UI
{
    /// <summary>
    /// Settings for a form that adds a time entry. Each field is a UIItem with Enabled, Visible and
    /// Required flags. OnDate also carries date bounds, and SaveAction controls the save action.
    /// </summary>
    public class TimeAddConfig : TimeConfigBase
    {
        public UIItem Source { get; set; }
        public UIItem EmpName { get; set; }
        public UIItemDate OnDate { get; set; }
        public UIItem OnTime { get; set; }
        public UIItem OffTime { get; set; }
        public UIItem BreakHours { get; set; }
        public UIItem Hours { get; set; }
        public UIItem Notes { get; set; }
        public UIItem Alert { get; set; }
        public UIAction SaveAction { get; set; }

        /// <summary>
        /// Creates every member so that callers can set flags without checking for null. New items
        /// have all flags false, so each field starts hidden, disabled and optional.
        /// </summary>
        public TimeAddConfig()
        {
            Source = new UIItem();
            EmpName = new UIItem();
            OnDate = new UIItemDate();
            OnTime = new UIItem();
            OffTime = new UIItem();
            BreakHours = new UIItem();
            Hours = new UIItem();
            Notes = new UIItem();
            Alert = new UIItem();
            SaveAction = new UIAction();
        }
    }
}
