/*
 * UI configuration for mass-updating time entries. OnDate, OnTime, OffTime and BreakHours each
 * pair with a matching Select item, while Status, ManagerNotes and Alert have no pair.
 */
namespace TeamWork.Modules.Time.UI
{
    public class TimeMassUpdateConfig : TimeConfigBase
    {
        /// <summary>
        /// Unlike the mass-add config, there are no Hours, Policy or Employee members here.
        /// </summary>
        public UIItemDate OnDate { get; set; }
        public UIItem OnDateSelect { get; set; }
        public UIItem OnTime { get; set; }
        public UIItem OnTimeSelect { get; set; }
        public UIItem OffTime { get; set; }
        public UIItem OffTimeSelect { get; set; }
        public UIItem BreakHours { get; set; }
        public UIItem BreakHoursSelect { get; set; }
        public UIItem Status { get; set; }
        public UIItem ManagerNotes { get; set; }
        public UIItem Alert { get; set; }
        public UIAction SaveAction { get; set; }

        /// <summary>
        /// Creates all twelve properties, so none are null after construction. A property added
        /// without a line here stays null.
        /// </summary>
        public TimeMassUpdateConfig()
        {
            OnDate = new UIItemDate();
            OnTime = new UIItem();
            OffTime = new UIItem();
            BreakHours = new UIItem();
            OnDateSelect = new UIItem();
            OnTimeSelect = new UIItem();
            OffTimeSelect = new UIItem();
            BreakHoursSelect = new UIItem();
            Status = new UIItem();
            ManagerNotes = new UIItem();
            Alert = new UIItem();
            SaveAction = new UIAction();
        }
    }
}
