using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Net.Http.Json;

using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;

using TeamApp.Models;
using TeamApp.Models.ViewModels;
using TeamApp.State.User;
using TeamApp.Data;
using SessionInfo = TeamWork.Core.AuthResponse;

namespace TeamApp.Services
{
    /// <summary>
    /// Class: TeamWorkApiService
    /// Purpose:
	///		This class contains methods for communication with the API.
    /// </summary>
    public class TeamWorkApiService
    {
        /// <summary>
        /// One HttpClient is shared by every instance of this class, so its default headers are
        /// shared state too.
        /// </summary>
        private static readonly HttpClient client = new();
        private readonly UserState _userState;

        /// <summary>
        /// Function: TeamWorkApiService()
        /// Purpose:
        /// </summary>
        /// <param name="userState"></param>
        public TeamWorkApiService(UserState userState)
        {
            // Clears headers left on the shared client by any earlier instance; the session
            // headers are added to each request message instead.
            client.DefaultRequestHeaders.Clear();
            _userState = userState;
        }

        /// <summary>
        /// Function: GetAppSettingsAsync()
        /// Purpose: Gets Team App Settings.
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResult<AppSettings>> GetAppSettingsAsync()
        {
            // Reads the settings from a fixed URL before any sign-in, so no session headers are
            // added here.
            var instances = await client.GetFromJsonAsync<AppSettings>(Constants.MobileAppSettingsURL);

            // A JSON "null" body gives null here; callers then get an empty AppSettings with a
            // failed status rather than a null model.
            if (instances == null)
            {
                return ServiceResponse<AppSettings>.Error(new AppSettings(), "Mobile App Settings Not Found.");
			}

            return ServiceResponse<AppSettings>.OK(instances);
        }

		/// <summary>
		/// Function: LoginAsync()
		/// Purpose: Login user.
		/// </summary>
		/// <returns></returns>
		public async Task<ServiceResult<GenericResponse>> LoginAsync()
        {
            // GetApiUrl joins the chosen instance's base URL and the endpoint name directly, so
            // BaseUrl must already end with a slash.
            string url = GetApiUrl("ops/auth");

            // The credentials go in the body; the session headers are still sent, and before the
            // first sign-in they carry whatever the session info holds.
            var result = await PostAsJsonAsync(url, "empmobile");

            if (result != null && result.Success)
            {
                if (result.Model != null && result.Model.Response != null)
                {
                    // Response is typed as object, so it is turned back into text and parsed again
                    // as SessionInfo.
                    var sessionInfo = JsonSerializer.Deserialize<SessionInfo>(result.Model.Response.ToString());
                    // The session id and token are overwritten only when the server reports
                    // success; otherwise the earlier values stay in place.
                    if (sessionInfo != null && sessionInfo.Success)
                    {
                        _userState.SessionInfo.SessionId = sessionInfo.SessionId;
                        _userState.SessionInfo.APIToken = sessionInfo.APIToken;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Function: GetUserSettingsAsync()
        /// Purpose: Gets user settings.
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResult<GenericResponse>> GetUserSettingsAsync()
        {
            // Uses the same credential body as sign-in, under the same portal value.
            string url = GetApiUrl("app/employee-config");

            var result = await PostAsJsonAsync(url, "empmobile");

            return result;
        }

        /// <summary>
        /// Posts any data via the api url.
        /// </summary>
        /// <param name="apiUrl"></param>
        /// <returns></returns>
        public async Task<ServiceResult<GenericResponse>> PostAsJsonAsync(string apiUrl, string portal)
        {
            // The body carries the stored code, user name and password on every call made through
            // this method.
            var auth = GetAuth(portal);
            using var request = CreateRequest(HttpMethod.Post, apiUrl);
            request.Content = JsonContent.Create(auth);
            // Awaits the reply without blocking the calling thread.
            var response = await client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                // A success status with a body that reads as JSON null gives OK with a null model.
                var apiRepsonse = await response.Content.ReadFromJsonAsync<GenericResponse>();

                return  ServiceResponse<GenericResponse>.OK(apiRepsonse);
            }
            else
            {
                // handle errors here 
                var errorResponse = new GenericResponse(false, response.ReasonPhrase);

                // The server's reason phrase is kept as the only message inside the model; the
                // outer message stays generic.
                return  ServiceResponse<GenericResponse>.Error(errorResponse, "There was an error processing request.");
            }
        }

        /// <summary>
        /// Gets any data via the api url.
        /// Returns data in the response.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="apiUrl"></param>
        /// <returns></returns>
        public async Task<ServiceResult<GenericResponse>> GetFromJsonAsync<T>(string apiUrl, Dictionary<string, string> parameters)
        {
            // Headers are set on the request message itself, so concurrent calls do not share
            // them.

            if(parameters != null)
            {
                // The "?" is added even when the dictionary is empty, giving a URL that ends in
                // "?".
                apiUrl = apiUrl += "?";
                foreach (var p in parameters)
                {
                    // Keys and values are URL encoded. Example: {a=1, b=2} gives
                    // "url?a=1&b=2".
                    apiUrl = apiUrl + (apiUrl.LastOrDefault() != '?' ? "&" : "") + $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value ?? string.Empty)}";
				}
            }

			using var request = CreateRequest(HttpMethod.Get, apiUrl);
			var response = await client.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                // Built locally, so Requested uses local time here, while the constructors use
                // UTC.
                GenericResponse gr = new GenericResponse
                {
                    Success = true,
                    Requested = DateTime.Now
                };

                // The body is read as T and stored as object in Response; callers must cast or
                // parse it back again.
                var data = await response.Content.ReadFromJsonAsync<T>();

                gr.Response = data;
                gr.Messages.Add(new GenericMessage("Success!"));

                return ServiceResponse<GenericResponse>.OK(gr);
            }
            else
            {
                // handle errors here 
                var errorResponse = new GenericResponse(false, response.ReasonPhrase);

                return ServiceResponse<GenericResponse>.Error(errorResponse, "There was an error processing request.");
			}
        }


        #region Private Methods

        private GenericAuth GetAuth(string portal)
        {
            var auth = new GenericAuth
            {
                Request =
                {
                    Portal = portal,
                    Code = _userState.AuthenticationInfo.Code,
                    Username = _userState.AuthenticationInfo.User,
                    Password = _userState.AuthenticationInfo.Pswd
                }
            };

            return auth;
        }

        private string GetApiUrl(string endpointName)
        {
            string url = _userState.AuthenticationInfo.BaseUrl + endpointName;
            return url;
        }

        private HttpRequestMessage CreateRequest(HttpMethod method, string apiUrl)
        {
            var request = new HttpRequestMessage(method, apiUrl);
            request.Headers.Add("x-session-id", _userState.SessionInfo.SessionId);
            request.Headers.Add("x-api-token", _userState.SessionInfo.APIToken);
            return request;
        }

        #endregion
    }
}
