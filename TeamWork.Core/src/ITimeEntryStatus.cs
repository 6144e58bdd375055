/*
 * Describes a time entry's approval and pay-sheet state: employee, folder and pay-sheet approval
 * dates that stay null until set, lock and completion flags, and StatusText, which builds a string
 * from three override and correction switches.
 */
using System;
namespace TeamWork.Core
{
    public interface ITimeEntryStatus
    {
        bool CanEditApprovedEnterprise { get; }
        bool CanEditApprovedLocation { get; }
        DateTime? EmployeeApprovedDate { get; set; }
        DateTime? FolderApprovedDate { get; set; }
        bool Islocked { get; }
        bool PayPeriodComplete { get; set; }
        string PaySheetApproveByName { get; set; }
        DateTime? PaySheetApprovedDate { get; set; }
        int? PaySheetId { get; set; }
        bool PaySheetIsApproved { get; set; }
        bool PaySheetIsEnterpriseLocked { get; set; }
        bool PaySheetIsLocked { get; set; }

        string StatusText(bool overrideEnterprise, bool overrideLocation, bool allowPayPeriodCorrection);
    }
}
