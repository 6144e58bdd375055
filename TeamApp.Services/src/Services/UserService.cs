using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;
using TeamApp.Data;
using TeamApp.Models;
using TeamApp.Models.Enums;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;
using AvailableNotification = TeamApp.State.Models.AvailableNotification;
using Feedback = TeamApp.Models.Helpers.Feedback;
using HomeArray = TeamApp.Models.Helpers.HomeArray;

namespace TeamApp.Services.Services;

/// <summary>
/// Account service that signs the employee in, restores a saved session and loads their
/// configuration and preferences into the shared UserState. Every request URL is built from
/// UserState.AuthenticationInfo.BaseUrl, so the server must be resolved first.
/// </summary>
public class UserService : IUserService, IWrapperBase
{
    public UserState UserState { get; set; }

    public UserService(UserState userState)
    {
        UserState = userState;
    }

    /// <summary>
    /// The flags are sent as "True"/"False" by bool interpolation, and SelectedDate and CurrentView
    /// go into the query unescaped, so callers must pass URL-safe values.
    /// </summary>
    public async Task<Feedback<HomeArray>> GetHomeContent(string SelectedDate, string CurrentView = "day",
        bool ShowSchedule = false,
        bool ShowTime = false,
        bool ShowAvailability = false,
        bool ShowDaysOff = false,
        bool ShowEvents = false,
        bool ShowMessages = false,
        bool ShowTasks = false,
        bool ShowAppointments = false,
        bool ShowSwapCount = false,
        bool ShowSwapShifts = false)
    {
        var enpoint = $"employee/calendar/GetArrays?" +
                      $"selectedDate={SelectedDate}&"+
                      $"currentView={CurrentView}&"+
                      $"showSchedule={ShowSchedule}&"+
                      $"showTime={ShowTime}&"+
                      $"showAvailability={ShowAvailability}&"+
                      $"showDaysOff={ShowDaysOff}&"+
                      $"showEvents={ShowEvents}&"+
                      $"showMessages={ShowMessages}&"+
                      $"showTasks={ShowTasks}&"+
                      $"showAppointments={ShowAppointments}&"+
                      $"showSwapCount={ShowSwapCount}&"+
                      $"showSwapShifts={ShowSwapShifts}";
        
        
        // GetApiUrl joins BaseUrl and the endpoint with no separator, so BaseUrl must end with a
        // slash for the path to be valid.
        var url = GetApiUrl(enpoint);
        var rest = new RestService(UserState);
        return await rest.GetAllAsync<HomeArray>(url);
    }

    /// <summary>
    ///     Check to see if app currently has a session stored in local storage.
    /// </summary>
    /// <returns>a Feedback class with the isSuccessful Boolean set.</returns>
    public async Task<Feedback<TeamLoginResponse>> CheckForAccountToken()
    {
        var result = new Feedback<TeamLoginResponse>();
        // There are three outcomes: no stored token gives Missing with an empty message, a stored
        // token that reads back as null gives a Warning, and anything else is handed to
        // LoginViaToken.
        if (await SecureTokenExists())
        {
            var savedCreds = await GetSecureToken();
            if (savedCreds != null)
            {
                result = await LoginViaToken(savedCreds);
            }
            else
            {
                result = new Feedback<TeamLoginResponse>
                {
                    Success = false,
                    Type = FeedbackType.Warning,
                    Message = "Session has expired."
                };
            }
        }
        else
        {
            result = new Feedback<TeamLoginResponse>
            {
                Success = false,
                Message = "",
                Type = FeedbackType.Missing
            };
        }

        return result;
    }

    /// <summary>
    ///     Attempts to login an employee via username and password.
    /// </summary>
    /// <param name="viewModel"></param>
    /// <returns>Boolean/isSuccessful and Message.</returns>
    public async Task<Feedback<TeamLoginResponse>> Login(UserLoginViewModel viewModel)
    {
        var fb = new Feedback<TeamLoginResponse>();
        // The server is resolved before the URL is built; otherwise GetApiUrl would use whatever
        // BaseUrl was left in state. A key that matches no server stops the login there.
        if (!await SetLoginState(viewModel.ServerKey))
        {
            UserState.UserLoggedOut();
            return fb.ERROR(new TeamLoginResponse(), "Instance could not be found.");
        }
        var url = GetApiUrl("ops/auth");
        // GetAuth copies the code, username and password from UserState, so the view model's
        // credentials are put there first.
        UserState.AuthenticationInfo.Code = viewModel.CompanyLocationCode;
        UserState.AuthenticationInfo.User = viewModel.Username;
        UserState.AuthenticationInfo.Pswd = viewModel.Password;
        var auth = GetAuth("empmobile");
        auth.ApiUrl = url;
        auth.InstanceKey = viewModel.ServerKey;
        var rest = new RestService(UserState);

        fb = await rest.PostAsync<TeamLoginResponse, GenericAuth>(url, auth);

        if (fb.Success)
        {
            // The session must be in state before the config and preferences calls, because each
            // RestService is built from UserState.
            UserState.SessionInfo.SessionId = fb.Data.Response.SessionId;
            UserState.SessionInfo.APIToken = fb.Data.Response.APIToken;
            UserState.SessionInfo.Started = DateTime.UtcNow;
            UserState.UserLoggedIn();
            await SecureStorage.Default.SetAsync("_ServerKey", viewModel.ServerKey);
            await GetEmployeeConfigAsync();
            await GetEmployeePreferencesAsync();
            // The auth saved here still holds the password it was built with, which lets
            // LoginViaToken replay a password login later.
            await SetSecureToken(auth);
        }
        else
        {
            UserState.UserLoggedOut();
            // A failed login clears the stored token as well as the in-memory session and
            // password, so the next launch will not retry bad credentials.
            RemoveSecureToken();
        }
        return fb;
    }

    /// <summary>
    ///     Logs employee in via login token or sso tokens
    /// </summary>
    /// <param name="genAuth"></param>
    /// <returns></returns>
    private async Task<Feedback<TeamLoginResponse>> LoginViaToken(GenericAuth? genAuth)
    {
        var fb = new Feedback<TeamLoginResponse>();
        var feedback = new Feedback();

        // A token with no password but with a session id, API token and instance key is treated as
        // single sign-on. A full username, password, portal and code set is replayed as a password
        // login, and anything else counts as expired.
        if (genAuth != null && string.IsNullOrEmpty(genAuth.Request.Password)
                            && !string.IsNullOrEmpty(genAuth.SessionId) && !string.IsNullOrEmpty(genAuth.ApiToken)
                            && !string.IsNullOrEmpty(genAuth.InstanceKey))
        {
            feedback = await LoginViaSSO(genAuth.SessionId, genAuth.ApiToken, genAuth.InstanceKey);
            fb = new Feedback<TeamLoginResponse>
            {
                Message = feedback.Message, Success = feedback.Success, Type = feedback.Type
            };
        }
        else if (genAuth != null && genAuth.Request != null &&
                 !string.IsNullOrEmpty(genAuth.Request.Username) &&
                 !string.IsNullOrEmpty(genAuth.Request.Password) &&
                 !string.IsNullOrEmpty(genAuth.Request.Portal) &&
                 !string.IsNullOrEmpty(genAuth.Request.Code))
        {
            await SetLoginState(genAuth.InstanceKey);
            var rest = new RestService(UserState);
            // This posts to the ApiUrl that was saved with the token, not one rebuilt from the
            // server that was just resolved.
            fb = await rest.PostAsync<TeamLoginResponse, GenericAuth>(genAuth.ApiUrl, genAuth);
            if (fb.Success)
            {
                UserState.SessionInfo.SessionId = fb.Data.Response.SessionId;
                UserState.SessionInfo.APIToken = fb.Data.Response.APIToken;
                UserState.SessionInfo.Started = DateTime.UtcNow;
                UserState.UserLoggedIn();
                // Unlike Login, this branch does not save the token again after success.
                await SecureStorage.Default.SetAsync("_ServerKey", genAuth.InstanceKey);
                await GetEmployeeConfigAsync();
                await GetEmployeePreferencesAsync();
            }
            else
            {
                UserState.UserLoggedOut();
                RemoveSecureToken();
            }
        }
        else
        {
            fb = new Feedback<TeamLoginResponse>
            {
                Success = false,
                Data = null,
                Message = "Session expired.",
                Type = FeedbackType.Warning
            };
        }


        return fb;
    }

    /// <summary>
    ///     Logs an employee in via a SSO (SessionId and ApiToken). This usually comes back from an
    ///     authentication request.
    /// </summary>
    /// <returns></returns>
    public async Task<Feedback> LoginViaSSO(string SessionId, string SessionKey, string ServerKey)
    {
        var fb = new Feedback();
        await SetLoginState(ServerKey);
        var url = GetApiUrl("ops/auth");
        var auth = GetAuth("empmobile");
        auth.ApiUrl = url;
        auth.InstanceKey = ServerKey;
        // The result starts as OK and is switched to a warning only if the config request fails.
        fb = fb.OK("Success!");
        UserState.SessionInfo.SessionId = SessionId;
        UserState.SessionInfo.APIToken = SessionKey;
        auth.SessionId = SessionId;
        auth.ApiToken = SessionKey;
        auth.InstanceKey = ServerKey;
        UserState.SessionInfo.Started = DateTime.UtcNow;
        // The SSO tokens are not checked on their own; a successful employee-config call is what
        // proves they are valid. The user is marked logged in only after it succeeds.
        if (!(await GetEmployeeConfigAsync()).Success)
        {
            UserState.UserLoggedOut();
            RemoveSecureToken();
            fb.Success = false;
            fb.Message = "Session has expired.";
            fb.Type = FeedbackType.Warning;
        }
        else
        {
            UserState.UserLoggedIn();
            await GetEmployeePreferencesAsync();
            await SetSecureToken(auth);
        }

        return fb;
    }

    /// <summary>
    ///     Update a employee's password.
    /// </summary>
    /// <param name="newPassword"></param>
    /// <param name="oldPassword"></param>
    /// <returns></returns>
    public async Task<Feedback> ResetPassword(string newPassword, string oldPassword)
    {
        var fb = new Feedback();
        // Both passwords are sent in the request body, not the address, so no log keeps them. A
        // null password is sent as an empty value.
        var url = GetApiUrl("employee/password");
        var rest = new RestService(UserState);
        fb = await rest.PutAsync(url, new { newPassword = newPassword ?? string.Empty, currentPassword = oldPassword ?? string.Empty });
        return fb;
    }

    /// <summary>
    /// Logs out the employee by removing the the token from the phone.
    /// </summary>
    public void Logout()
    {
        UserState.UserLoggedOut();
        RemoveSecureToken();
    }

    /// <summary>
    /// Gets the current employee's configuration.
    /// </summary>
    /// <returns></returns>
    public async Task<Feedback<EmployeeConfiguration>> GetEmployeeConfigAsync()
    {
        var fb = new Feedback<EmployeeConfiguration>();
        var url = GetApiUrl("app/employee-config");

        var rest = new RestService(UserState);
        fb = await rest.GetAsync<EmployeeConfiguration>(url);
        if (fb.Success)
        {
            var config = fb.Data;
            // On failure Configuration is replaced with an empty object rather than left stale, so
            // readers never see the previous user's config.
            UserState.Configuration = config;
        }
        else
        {
            UserState.Configuration = new EmployeeConfiguration();
        }

        return fb;
    }

    /// <summary>
    /// Gets the employees current personal preferences.
    /// </summary>
    /// <returns>Returns their preferences model.</returns>
    public async Task<Feedback<EmpPreferences>> GetEmployeePreferencesAsync()
    {
        var fb = new Feedback<EmpPreferences>();
        var url = GetApiUrl("employee/preferences");

        var rest = new RestService(UserState);

        fb = await rest.GetAsync<EmpPreferences>(url);
        if (fb.Success)
        {
            var config = fb.Data;
            UserState.Preferences = config;
        }
        else
        {
            // On failure Preferences is reset to defaults, the same as Configuration.
            UserState.Preferences = new EmpPreferences();
        }

        return fb;
    }

    /// <summary>
    /// Gets the employees settings.
    /// </summary>
    /// <returns></returns>
    public async Task<Feedback<EmpSettings>> GetEmployeeProfileSettingsAsync()
    {
        var endpoint = $"employee/settings";
        var url = GetApiUrl(endpoint);
        var rest = new RestService(UserState);
        return await rest.GetAsync<EmpSettings>(url);
    }

    /// <summary>
    /// Gets the locations that the employee can work at.
    /// </summary>
    /// <returns>A list of empty string if an error occurs.</returns>
    public async Task<Feedback<ICollection<ValueItem>>> GetEmployeeLocListAsync()
    {
        var url = GetApiUrl("employee/alllistlocs");

        var rest = new RestService(UserState);
        return await rest.GetAsync<ICollection<ValueItem>>(url);
    }

    /// <summary>
    /// This reads from a fixed settings URL, not from BaseUrl, because it is the source BaseUrl
    /// comes from. A null response still counts as success, with empty settings.
    /// </summary>
    private async Task<Feedback<AppSettings>> GetAppSettingsAsync()
    {
        var rest = new RestService(UserState);

        var response = await rest.GetAsync<AppSettings>(TeamApp.Models.Constants.MobileAppSettingsURL);

        if (response == null)
        {
            return new Feedback<AppSettings>().OK(new AppSettings(), "Mobile App Settings Not Found.");
        }
        return new Feedback<AppSettings>().OK(response.Data, "Success");
    }

    /// <summary>
    /// A simple method that will set up all of the login state.
    /// </summary>
    /// <param name="ServerKey"></param>
    /// <returns></returns>
    private async Task<bool> SetLoginState(string ServerKey)
    {
        // get app settings
        var getAppSettingsResponse = await GetAppSettingsAsync();

        // It returns early only when the call failed but still returned data. Because
        // GetAppSettingsAsync always reports success, the lookup below normally runs.
        if (!getAppSettingsResponse.Success && getAppSettingsResponse.Data != null)
        {
            return false;
        }

        // The server key is matched case-insensitively. If nothing matches, the authentication
        // state is left unchanged and false is returned.
        var currentServer = getAppSettingsResponse.Data?.Instances
            .Where(p => p.Key.Equals(ServerKey, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

        if (currentServer != null)
        {
            UserState.AuthenticationInfo.BaseUrl = currentServer.Endpoint;
            UserState.AuthenticationInfo.Key = currentServer.Key;
            // SSO endpoints are only overwritten when the instance defines them, so values from an
            // earlier instance can remain.
            if (!string.IsNullOrEmpty(currentServer.SingleSignOn))
            {
                UserState.AuthenticationInfo.SingleSignOn = currentServer.SingleSignOn;
            }
            if (!string.IsNullOrEmpty(currentServer.SingleSignOff))
            {
                UserState.AuthenticationInfo.SingleSignOff = currentServer.SingleSignOff;
            }
        }
        return currentServer != null;
    }


    /// <summary>
    /// Resolves the instance for a server key and points the state at it. The result is an error if
    /// no instance matches.
    /// </summary>
    public async Task<Feedback<Instance>> CheckSSOState(string ServerKey)
    {
       var fb = new Feedback<Instance>();

        // get app settings
        var getAppSettingsResponse = await GetAppSettingsAsync();

        // The error set here is overwritten by the lookup result below.
        if (!getAppSettingsResponse.Success && getAppSettingsResponse.Data != null)
        {
            fb = fb.ERROR(new Instance(), "App Settings was not successful.");
        }

        var currentServer = getAppSettingsResponse.Data?.Instances
            .Where(p => p.Key.Equals(ServerKey, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

        if (currentServer != null)
        {
            UserState.AuthenticationInfo.BaseUrl = currentServer.Endpoint;
            UserState.AuthenticationInfo.Key = currentServer.Key;
            fb = fb.OK(currentServer, "Success!");
        }
        else
        {
            fb = fb.ERROR(new Instance(), "Instance could not be found.");
        }
        
        return fb;
    }

    /// <summary>
    /// Builds the authentication request for the given portal from the state.
    /// </summary>
    /// <param name="portal"></param>
    /// <returns></returns>
    private GenericAuth GetAuth(string portal)
    {
        // The session id and API token come from state, so a call made before login carries empty
        // or old values.
        return new GenericAuth
        {
            Request =
            {
                Portal = portal,
                Code = UserState.AuthenticationInfo.Code,
                Username = UserState.AuthenticationInfo.User,
                Password = UserState.AuthenticationInfo.Pswd
            },
            SessionId = UserState.SessionInfo.SessionId,
            ApiToken = UserState.SessionInfo.APIToken
        };
    }

    /// <summary>
    /// A simple method to get the base url from the state and combine it with the endpoint.
    /// </summary>
    /// <param name="endpointName"></param>
    /// <returns></returns>
    private string GetApiUrl(string endpointName)
    {
        return $"{UserState.AuthenticationInfo.BaseUrl}{endpointName}";
    }

    /// <summary>
    /// Stores the session keys in secured storage
    /// </summary>
    /// <param name="auth"></param>
    private async Task<bool> SetSecureToken(GenericAuth? auth)
    {
        var rtn = false;
        try
        {
            if (auth != null)
            {
                // The whole auth object is stored as JSON, including any password, under the
                // "AccountToken" key.
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(auth, Newtonsoft.Json.Formatting.Indented);
                await SecureStorage.Default.SetAsync("AccountToken", json);
                rtn = true;
            }
        }
        catch
        {
            rtn = false;
        }

        return rtn;
    }

    /// <summary>
    /// Check to see if a secured storage token exists.
    /// </summary>
    /// <returns></returns>
    private async Task<bool> SecureTokenExists()
    {
        var hasToken = false;
        try
        {
            // Any stored value counts as present, even an empty string. Storage errors are
            // reported as no token.
            if (await SecureStorage.Default.GetAsync("AccountToken") != null) hasToken = true;
        }
        catch
        {
            hasToken = false;
        }

        return hasToken;
    }

    private async Task<GenericAuth?> GetSecureToken()
    {
        // An empty value or a read failure gives an empty GenericAuth, not null, so
        // CheckForAccountToken then takes the LoginViaToken path.
        var auth = new GenericAuth();
        try
        {
            var val = await SecureStorage.Default.GetAsync("AccountToken");
            if (!string.IsNullOrEmpty(val))
            {
                auth = Newtonsoft.Json.JsonConvert.DeserializeObject<GenericAuth>(val);
            }
        }
        catch
        {
            auth = new GenericAuth();
        }

        return auth;
    }


    // remove token
    private bool RemoveSecureToken()
    {
        var rtn = false;
        try
        {
            // This clears the stored token, the in-memory session and the password together. The
            // return value only reflects whether removal succeeded.
            rtn = SecureStorage.Default.Remove("AccountToken");
            UserState.SessionInfo.APIToken = null;
            UserState.SessionInfo.SessionId = null;
            UserState.AuthenticationInfo.Pswd = null;
        }
        catch
        {
            rtn = false;
        }

        return rtn;
    }

    /// <summary>
    /// Updates the employees profile/settings.
    /// </summary>
    /// <param name="empSettings">The settings (EmpSettings) to be updated.</param>
    /// <returns></returns>
    public async Task<Feedback> PutEmployeeProfileSettingsAsync(EmpSettings empSettings)
    {
        var endpoint = $"employee/settings";
        var url = GetApiUrl(endpoint);
        var rest = new RestService(UserState);
        return await rest.PutAsync(url, empSettings);
    }
}
