/*
 * Declares the account and employee-profile operations, all asynchronous through Feedback except
 * Logout, which is synchronous and returns nothing. Because it extends IWrapperBase, every
 * implementation also exposes a settable UserState.
 */
using TeamApp.Models.Helpers;
using TeamWork.Core;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamWork.Client.MAUI.Data.Base;
using TeamWork.Models;
using TeamApp.Data;

namespace TeamApp.Services.Interfaces;
public interface IUserService : IWrapperBase
{
    /// <summary>
    /// Only SelectedDate is required: CurrentView defaults to "day" and all ten Show flags default
    /// to false, so a call that sets none passes false for every section.
    /// </summary>
    Task<Feedback<HomeArray>> GetHomeContent(string SelectedDate, string CurrentView = "day",
                                            bool ShowSchedule = false, bool ShowTime = false, bool ShowAvailability = false, bool ShowDaysOff = false,
                                            bool ShowEvents = false, bool ShowMessages = false, bool ShowTasks = false, bool ShowAppointments = false,
                                            bool ShowSwapCount = false, bool ShowSwapShifts = false);
    Task<Feedback<TeamLoginResponse>> Login(UserLoginViewModel viewModel);
    Task<Feedback> LoginViaSSO(string SessionId, string SessionKey, string ServerKey);
    Task<Feedback> ResetPassword(string newPassword, string oldPassword);
    Task<Feedback<TeamLoginResponse>> CheckForAccountToken();
    Task<Feedback<Instance>> CheckSSOState(string ServerKey);
    void Logout();
    Task<Feedback<ICollection<ValueItem>>> GetEmployeeLocListAsync();
    Task<Feedback<EmpSettings>> GetEmployeeProfileSettingsAsync();
    Task<Feedback> PutEmployeeProfileSettingsAsync(EmpSettings empSettings);
}
