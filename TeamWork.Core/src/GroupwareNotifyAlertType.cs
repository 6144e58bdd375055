/*
 * Alert kinds for groupware notifications, with explicit values 0 to 4.
 */
namespace TeamWork.Core
{
    public enum GroupwareNotifyAlertType
    {
        SwapShiftClaimed=0,
        SwapShiftAvailable=1,
        LeaveEntryChanged=2,
        EventChanged=3,
        InvoiceStatusChanged=4,
    }
}
