/*
 * UI configuration for mass-adding time entries: date, on and off times, break hours, hours,
 * notes, alert, save action, and policy and employee lists. The constructor creates every member.
 */
namespace TeamWork.Modules.Time.UI
{
    public class TimeMassAddConfig : TimeConfigBase
    {
        /// <summary>
        /// OnDate uses UIItemDate, while the other fields are plain UIItem.
        /// </summary>
        public UIItemDate OnDate { get; set; }
        public UIItem OnTime { get; set; }
        public UIItem OffTime { get; set; }
        public UIItem BreakHours { get; set; }
        public UIItem Hours { get; set; }
        public UIItem ManagerNotes { get; set; }
        public UIItem Alert { get; set; }
        public UIAction SaveAction { get; set; }
        public UIList Policy { get; set; }
        public UIList Employee { get; set; }

        /// <summary>
        /// Allocates every property, so a fresh config has no null members. A new property needs
        /// the same line here or it stays null.
        /// </summary>
        public TimeMassAddConfig()
        {
            OnDate = new UIItemDate();
            OnTime = new UIItem();
            OffTime = new UIItem();
            BreakHours = new UIItem();
            Hours = new UIItem();
            ManagerNotes = new UIItem();
            Alert = new UIItem();
            SaveAction = new UIAction();
            Policy = new UIList();
            Employee = new UIList();
        }
    }
}
