/*
 * Signs a user in with two steps that must run in this order. SetLoginState finds the configured
 * instance whose key matches the entered server key and stores its endpoint and key in the shared
 * user state. The API service's login call then builds its URL from that stored endpoint. A
 * successful reply's session id and token go into the session state with a start time, and the
 * user is marked logged in; any other reply marks the user logged out.
 */
using System.Text.Json;
using TeamApp.Data;
using TeamApp.Models;
using TeamApp.Models.ViewModels;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Services;

/// <summary>
/// Class: UserService
/// Purpose:
///		This class calls TimeWork|Team API endpoints.
/// </summary>
public class UserService
{
	private readonly TeamWorkApiService _teamWorkApiService;
	private readonly UserState _userState;

	/// <summary>
	/// Function: UserService()
	/// Purpose:
	/// </summary>
	/// <param name="teamWorkApiService"></param>
	/// <param name="userState"></param>
	public UserService(TeamWorkApiService teamWorkApiService, UserState userState)
	{
		_teamWorkApiService = teamWorkApiService;
		_userState = userState;
	}

	/// <summary>
	/// Function: Login()
	/// Purpose:
	/// </summary>
	/// <param name="viewModel"></param>
	/// <returns></returns>
	public async Task<ServiceResult<GenericResponse>> Login(UserLoginViewModel viewModel)
	{
		await SetLoginState(viewModel);

		var result = await _teamWorkApiService.LoginAsync();

		// A null Success counts as failure, so a reply without that flag logs the user out.
		if (result.Model.Success.GetValueOrDefault())
		{
			var sessionInfo = JsonSerializer.Deserialize<AuthResponse>(result.Model.Response.ToString());
			_userState.SessionInfo.SessionId = sessionInfo.SessionId;
			_userState.SessionInfo.APIToken = sessionInfo.APIToken;
			_userState.SessionInfo.Started = DateTime.UtcNow;
			_userState.UserLoggedIn();
		}
		else
		{
			_userState.UserLoggedOut();
		}

		return result;
	}

	private async Task SetLoginState(UserLoginViewModel viewModel)
	{
		var instances = await _teamWorkApiService.GetAppSettingsAsync();

		// A failed settings call stops the sign-in before any credentials are sent.
		if(instances?.Success != true || instances.Model == null)
		{
			_userState.UserLoggedOut();
			throw new InvalidOperationException("The instance settings could not be loaded.");
		}

		// The match ignores case, so a server key of "demo" selects an instance keyed "Demo"; if
		// several keys match, the first in list order wins.
		var instance = instances?.Model?.Instances.Where(p => p.Key.Equals(viewModel.ServerKey, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

		if (instance == null)
		{
			_userState.UserLoggedOut();
			throw new InvalidOperationException("No configured instance matches the server key.");
		}

		// GetApiUrl appends endpoint names such as "ops/auth" straight onto this value with no
		// separator added.
		_userState.AuthenticationInfo.BaseUrl = instance.Endpoint;
		_userState.AuthenticationInfo.Key = instance.Key;
    }
}
