using TeamApp.Services.Interfaces;
using TeamApp.Services.Services;
using TeamApp.State.User;

namespace TeamApp.Services.Wrappers;

/// <summary>
/// Class: TeamWorkApiWrapper
/// Purpose:
///		This class acts a a wrapper for the API and each of its individual services.
/// </summary>
public class TeamWorkApiWrapper : ITeamWorkApiWrapper
{
	/// <summary>
	/// Each service is created on first use and then reused for the life of this wrapper.
	/// </summary>
	private readonly UserState _userState;

	private IAttendanceService? _attendanceService;
	private ILeaveService? _leaveService;
	private IShiftService? _shiftService;
	private IUserService? _userService;
	private IClockService? _clockService;
	private ICardService? _cardService;
	private IPushNotificationService? _pushNotificationService;
	private IEmployeeService? _employeeService;

	/// <summary>
	/// Function: TeamWorkApiWrapper()
	/// Purpose:
	/// </summary>
	/// <param name="userState"></param>
	public TeamWorkApiWrapper(UserState userState)
	{
		_userState = userState;
	}

	/// <summary>
	///		Field: AttendanceService
	///		Purpose: This is the Attendance Service.
	///	</summary>
	public IAttendanceService AttendanceService
	{
		// The lazy check has no lock, so two threads that reach it at once can each create an
		// instance, and the last one assigned is kept.
		get
		{
			if (_attendanceService == null)
			{
				// Each service gets the same UserState, so a session set by one service is seen by
				// all the others.
				_attendanceService = new AttendanceService(_userState);
			}

			return _attendanceService;
		}
	}


	/// <summary>
	///		Field: LeaveService
	///		Purpose: This is the Leave Service.
	///	</summary>
	public ILeaveService LeaveService
	{
		get
		{
			if (_leaveService == null)
			{
				_leaveService = new LeaveService(_userState);
			}

			return _leaveService;
		}
	}

	/// <summary>
	///		Field: ShiftService
	///		Purpose: This is the Shift Service.
	///	</summary>
	public IShiftService ShiftService
	{
		get
		{
			if (_shiftService == null)
			{
				_shiftService = new ShiftService(_userState);
			}

			return _shiftService;
		}
	}

	/// <summary>
	///		Field: UserService
	///		Purpose: This is the User Service.
	///	</summary>
	public IUserService UserService
	{
		get
		{
			if (_userService == null)
			{
				// This is the UserService in TeamApp.Services.Services, which is not the
				// UserService class in TeamApp.Services.
				_userService = new Services.UserService(_userState);
			}

			return _userService;
		}
	}

	/// <summary>
	///		Field: ClockService
	///		Purpose: This is the Clock Service.
	/// </summary>
	public IClockService ClockService
	{
		get
		{
			if (_clockService == null)
			{
				_clockService = new ClockService(_userState);
			}

			return _clockService;
		}
	}

	/// <summary>
	/// Field: CardService
	/// Purpose: This is the Card Service.
	/// </summary>
	public ICardService CardService
	{
		get
		{
			if (_cardService == null)
			{
				_cardService = new CardService(_userState);
			}

			return _cardService;
		}
	}

	/// <summary>
	/// Field: PushNotificationService
	/// Purpose: This is the Push Notification Service.
	/// </summary>
	public IPushNotificationService PushNotificationService
	{
		get
		{
			if (_pushNotificationService == null)
			{
				_pushNotificationService = new PushNotificationService(_userState);
			}

			return _pushNotificationService;
		}
	}

	/// <summary>
	/// Field: EmployeeService
	/// Purpose: This is the Manage Employee Service.
	/// </summary>
	public IEmployeeService EmployeeService
	{
		get
		{
			if (_employeeService == null)
			{
				_employeeService = new EmployeeService(_userState);
			}

			return _employeeService;
		}
	}
}
