/*
 * Groups eight service interfaces behind get-only properties, so one injected object reaches every
 * service, which callers can read but not replace.
 */
using TeamApp.Helpers.Static;
using TeamApp.Services.Interfaces;

namespace TeamApp.Services.Wrappers;

public interface ITeamWorkApiWrapper
{
    IAttendanceService AttendanceService { get; }
    ILeaveService LeaveService { get; }
    IShiftService ShiftService { get; }
    IUserService UserService { get; }
    IClockService ClockService { get; }
    ICardService CardService { get; }
    IPushNotificationService PushNotificationService { get; }
    IEmployeeService EmployeeService { get; }
}
