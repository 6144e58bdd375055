/*
 * Holds one owner's notification choices within a business. It records which reports, schedules
 * and alerts to send, on which of seven numbered days, through which channels, and the contact
 * email and mobile number.
 */
namespace TeamWork.Core
{
    public class NotifySettings : BaseItem
    {
        public int BusinessId { get; set; }
        public int OwnerId { get; set; }
        public int OwnerTypeId { get; set; }
        public bool SendReport { get; set; }
        /// <summary>
        /// Seven separate flags numbered 1 to 7, and this class does not map the numbers to
        /// weekdays.
        /// </summary>
        public bool SendOnDay1 { get; set; }
        public bool SendOnDay2 { get; set; }
        public bool SendOnDay3 { get; set; }
        public bool SendOnDay4 { get; set; }
        public bool SendOnDay5 { get; set; }
        public bool SendOnDay6 { get; set; }
        public bool SendOnDay7 { get; set; }
        public bool SendSchedule { get; set; }
        public bool SendCalendar { get; set; }
        public bool SendSwapboard { get; set; }
        /// <summary>
        /// Stored apart from the day flags, and nothing here keeps it equal to the count of true
        /// flags.
        /// </summary>
        public int SendDayCount { get; set; }


        public bool SendLeaveChangeAlerts { get; set; }
        public bool SendShiftChangeAlerts { get; set; }
        public bool SendEventChangeAlerts { get; set; }

        public bool SendInvoiceStatusChanges { get; set; }
        public bool SendSwapAlerts { get; set; }
        public bool SendSummary { get; set; }
        public bool SendSwap { get; set; }
        /// <summary>
        /// A short, so the largest value is 32767, and null means no reminder value is set.
        /// </summary>
        public short? ShiftReminderMinutes { get; set; }
        public bool ViaEmail { get; set; }
        public bool ViaText { get; set; }
        public bool ViaPush { get; set; }
        /// <summary>
        /// Kept apart from ViaText, and the class does not require one when the other is set.
        /// </summary>
        public bool OptInText { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
    }
}
