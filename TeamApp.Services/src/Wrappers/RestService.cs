/*
 * Wraps one static HttpClient, shared by every instance, for GET, POST and PUT calls. Each call
 * goes through SendWithHeadersAsync, so it carries the session id and api token that the user
 * state holds at send time. Each public method starts from feedback preset as a failure and
 * overwrites Success, Message, Type, Data and Count for the outcome it meets: data, no data, a
 * non-success status or an exception. Exceptions are caught and turned into error feedback, so
 * callers check Success and Type rather than catching. GET bodies are parsed with Newtonsoft,
 * while the POST and PUT bodies use System.Text.Json.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Newtonsoft.Json;
using TeamApp.Data;
using TeamApp.Models.Enums;
using TeamApp.Models.Helpers;
using TeamApp.State.User;

namespace TeamApp.Services.Wrappers;

/// <summary>
/// Class: RestService
/// Purpose:
///		This class is used as a wrapper for GET, POST, PUT, DELETE using a http client for API access. 
/// </summary>
public class RestService
{
    /// <summary>
    /// Field: client
    /// Purpose: This is the HTTPClient object for data access.
    /// </summary>
    private static readonly HttpClient client = new();
    /// <summary>
    /// Field: _userState
    /// Purpose: This is the UserState object.
    /// </summary>
    private readonly UserState _userState;
    /// <summary>
    /// Field: disposed
    /// Purpose: This field is set to true once the disposing has been executed.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Function: RestService() 
    /// Purpose: Initialization 
    /// </summary>
    public RestService(UserState userState)
    {
        // The user state is kept by reference and read on every send, so a later login's new
        // session values reach requests made through this same instance.
        _userState = userState;
    }

    /// <summary>
	///		Method: GetAsync
	///		Purpose: This method is used to get one item. 
	///		Records:
	///			1. Calls API
	///			2. Validates response.
	///			3. Deserialize result and add to feedback object.
	/// </summary>
	/// <param name="getRequestUrl"></param>
	/// <returns></returns>
	public async Task<Feedback<TResource>> GetAsync<TResource>(string getRequestUrl) where TResource : class
    {
        // The defaults describe a failure; only the success branch below sets Success to true.
        Feedback<TResource> fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Count = 0,
            Data = null,
            Type = FeedbackType.Error
        };

        try
        {
            // A network or send failure throws here and is reported by the catch below with the
            // exception's message.
            var apiResponse = await SendWithHeadersAsync(HttpMethod.Get, getRequestUrl, null);

            if (apiResponse.IsSuccessStatusCode)
            {
                var content = await apiResponse.Content.ReadAsStringAsync();

                // An empty body or the literal text "[]" is treated as no data: Success stays
                // false, Type becomes Info and Data stays null. A body such as "[ ]" with a space
                // does not match and goes on to parsing.
                if (!string.IsNullOrEmpty(content) && content != "[]")
                {
                    // A body of JSON null parses to a null result, yet the feedback below still
                    // reports success.
                    TResource result = JsonConvert.DeserializeObject<TResource>(content);

                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                    fb.Data = result;
                    // Count is set to 1 for any parsed body, whatever TResource holds.
                    fb.Count = 1;
                }
                else
                {
                    fb.Success = false;
                    fb.Message = "No data found!";
                    fb.Type = FeedbackType.Info;
                }
            }
            else
            {
                fb.Success = false;
                fb.Message = $"Warning: Request failed. ";
                if (apiResponse.Content != null)
                {
                    // The response body is appended to the message. For example, a 400 reply with
                    // body "bad" gives "Warning: Request failed.  bad", with two spaces because
                    // the template already ends in a space.
                    fb.Message += " " + await apiResponse.Content.ReadAsStringAsync();
                }

                fb.Type = FeedbackType.Warning;
            }
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
        }

        return fb;
    }

	/// <summary>
	/// Function: GetAllAsync
	///	Purpose: This method is used to get all items. 
	///	Records:
	///		1. Calls API
	///		2. Validates response.
	///		3. Deserialize result and add to feedback object.
	/// </summary>
	/// <param name="getRequestUrl"></param>
	/// <returns></returns>
	public async Task<Feedback<TResource>> GetAllAsync<TResource>(string getRequestUrl) where TResource : class
    {
        Feedback<TResource> fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Count = 0,
            Data = null,
            Type = FeedbackType.Error
        };

        try
        {
            var apiResponse = await SendWithHeadersAsync(HttpMethod.Get, getRequestUrl, null);

            if (apiResponse.IsSuccessStatusCode)
            {
                var content = await apiResponse.Content.ReadAsStringAsync();

				// This follows the same rules as GetAsync, so an empty list from the server
				// arrives as Info feedback with no data rather than as an empty collection.
				if (!string.IsNullOrEmpty(content) && content != "[]")
                {
					TResource result = JsonConvert.DeserializeObject<TResource>(content);

					fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                    fb.Data = result;
                    // Count stays 1 for the whole collection, not the number of items in it.
                    fb.Count = 1;
                }
                else
                {
                    fb.Success = false;
                    fb.Message = "No data found!";
                    fb.Type = FeedbackType.Info;
                }
            }
            else
            {
                fb.Success = false;
                fb.Message = $"Warning: Request failed. ";
                if(apiResponse.Content != null)
                {
                    fb.Message += " " + await apiResponse.Content.ReadAsStringAsync();
				}
                fb.Type = FeedbackType.Warning;
            }
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
        }

        return fb;
    }
    
    /// <summary>
    /// Function: PostAsync()
    /// Purpose: This method posts data and returns result.
    /// </summary>
    /// <typeparam name="TResource"></typeparam>
    /// <typeparam name="TPayload"></typeparam>
    /// <param name="postUrl"></param>
    /// <param name="postItem"></param>
    /// <returns></returns>
    public async Task<Feedback<TResource>> PostAsync<TResource, TPayload>(string postUrl, TPayload postItem) where TResource : class where TPayload : class
    {
        Feedback<TResource> fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Count = 0,
            Data = null,
            Type = FeedbackType.Error
        };

        try
        {
            // The send is waited on here. A failed send raises an exception that the outer catch
            // turns into the message.
            var response = SendWithHeadersAsync(HttpMethod.Post, postUrl, JsonContent.Create(postItem)).Result;

            // A non-success status throws at this point, so the outer catch reports it as "Error:
            // " plus the exception text, and the status check that follows only ever sees success.
            response.EnsureSuccessStatusCode();

            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var responseBody = await response.Content.ReadAsStringAsync();
                    // A body that cannot be parsed as TResource throws into the inner catch. A
                    // JSON null body takes the Info branch, where Success is still true.
                    TResource result = await response.Content.ReadFromJsonAsync<TResource>();

                    if (result != null)
                    {
                        fb.Success = true;
                        fb.Message = "SUCCESS!";
                        fb.Type = FeedbackType.Success;
                        fb.Data = result;
                        // Unlike the GET methods, Count stays 0 even when data is returned.
                        fb.Count = 0;
                    }
                    else
                    {
                        fb.Success = true;
                        fb.Message = "INFO: We were able to contact the server but no response was given.";
                        fb.Type = FeedbackType.Info;
                        fb.Data = null;
                        fb.Count = 0;
                    }
				}
                catch (Exception ex)
                {

                    string json = await response.Content.ReadAsStringAsync();

                    if(json != null)
                    {
                        var failure = JsonConvert.DeserializeObject<HttpFailureResponse>(json);
                    }

                    // The body is read again as a failure shape. If it cannot be read that way, or
                    // reads as null, the exception from this line or the next falls to the outer
                    // catch.
                    var failJson = await response.Content.ReadFromJsonAsync<HttpFailureResponse>();

                    fb.Success = false;
                    // The server's Response text and its joined messages form the text. For
                    // example, Response "Denied" with messages "a" and "b" gives "Error: Denied.
                    // a. b".
                    fb.Message = "Error: " + failJson.Response + ". " + ((failJson.Messages != null && failJson.Messages.Any()) ? string.Join(". ", failJson.Messages) : "");
                    fb.Type = FeedbackType.Error;
                    fb.Data = null;
                    fb.Count = 0;
                }
            }
			else
            {
                fb.Success = false;
                fb.Message = "Error: ";
                fb.Type = FeedbackType.Error;
                fb.Data = null;
                fb.Count = 0;
			}
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
            fb.Data = null;
            fb.Count = 0;
        }

        return fb;
    }

	/// <summary>
	/// Function: PutAsync()
	/// Purpose: This method puts data and returns result.
	/// </summary>
	/// <typeparam name="TResource"></typeparam>
	/// <typeparam name="TPayload"></typeparam>
	/// <param name="postUrl"></param>
	/// <param name="putItem"></param>
	/// <returns></returns>
	public async Task<Feedback<TResource>> PutAsync<TResource, TPayload>(string postUrl, TPayload putItem) where TResource : class where TPayload : class
    {
        Feedback<TResource> fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Count = 0,
            Data = null,
            Type = FeedbackType.Error
        };

        try
        {
            // The payload is always serialized to JSON. A non-success status gives just "Error: "
            // with no server text.
            var response = SendWithHeadersAsync(HttpMethod.Put, postUrl, JsonContent.Create(putItem)).Result;

            if (response.IsSuccessStatusCode)
            {
                if (response.Content != null)
                {
                    // Count is never set in this method, so it stays 0 on success as well.
                    TResource result = await response.Content.ReadFromJsonAsync<TResource>();

                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                    fb.Data = result;
                }
                else
                {
                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                }
            }
			else
            {
                fb.Success = false;
                fb.Message = "Error: ";
                fb.Type = FeedbackType.Error;
			}
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
        }

        return fb;
    }

    /// <summary>
    /// Function: PutAsync()
    /// Purpose: This method puts data and returns result.
    /// </summary>
    /// <typeparam name="TPayload"></typeparam>
    /// <param name="postUrl"></param>
    /// <returns></returns>
    public async Task<Feedback> PutAsync<TPayload>(string postUrl, TPayload putItem)
    {
        Feedback fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Type = FeedbackType.Error
        };

        try
        {
            HttpResponseMessage response = new();

            // A null payload sends the PUT with no body at all instead of a JSON null.
            if(putItem != null)
            {
                response = await SendWithHeadersAsync(HttpMethod.Put, postUrl, JsonContent.Create(putItem));
			}
            else
            {
                response = await SendWithHeadersAsync(HttpMethod.Put, postUrl, null);
            }

            if (response.IsSuccessStatusCode)
            {
                if (response.Content != null)
                {
                    // The body is read but is left out of the success message.
                    var content = await response.Content.ReadAsStringAsync();

                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                }
                else
                {
                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                }
            }
            else
            {
                fb.Success = false;
                fb.Message = "Error: ";
                if(response.Content != null)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // On failure the message carries the server's body text after "Error: ".
                    fb.Message = "Error: " + content;
				}
                fb.Type = FeedbackType.Error;
            }
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
        }

        return fb;
    }

	/// <summary>
	/// Function: PutAsync()
	/// Purpose: This method puts data on the server.
	/// </summary>
	/// <param name="putUrl"></param>
	/// <returns></returns>
	public async Task<Feedback> PutAsync(string putUrl)
    {
        Feedback fb = new()
        {
            Success = false,
            Message = "Error: Failed to get item(s).",
            Type = FeedbackType.Error
        };

        try
        {
            HttpResponseMessage response = new();

            // This overload always sends the PUT without a body.
            response = await SendWithHeadersAsync(HttpMethod.Put, putUrl, null);
            
            if (response.IsSuccessStatusCode)
            {
                if (response.Content != null)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    fb.Success = true;
                    // The body text follows the success text. For example, a body of "ok" gives
                    // "SUCCESS! ok".
                    fb.Message = $"SUCCESS! {content}";
                    fb.Type = FeedbackType.Success;
                }
                else
                {
                    fb.Success = true;
                    fb.Message = "SUCCESS!";
                    fb.Type = FeedbackType.Success;
                }
            }
            else
            {
                // On failure the body is read and appended; an empty body leaves just "Error: ".
                var content = await response.Content.ReadAsStringAsync();

                fb.Success = false;
                fb.Message = $"Error: " + (string.IsNullOrEmpty(content) ? "" : content);
                fb.Type = FeedbackType.Error;
            }
        }
        catch (Exception ex)
        {
            fb.Success = false;
            fb.Message = $"Error: {ex.Message}";
            fb.Type = FeedbackType.Error;
        }

        return fb;
    }

    /// <summary>
    /// Function: SendWithHeadersAsync()
    /// Purpose: Sends a request carrying this instance's session id and api token headers, so the
    ///     shared client's default headers are left untouched.
    /// </summary>
    private Task<HttpResponseMessage> SendWithHeadersAsync(HttpMethod method, string url, HttpContent content)
    {
        // A new message per call keeps the session headers off the shared client's default
        // headers, so instances holding different sessions do not overwrite each other's headers.
        var request = new HttpRequestMessage(method, url) { Content = content };
        request.Headers.Add("x-session-id", _userState.SessionInfo.SessionId);
        request.Headers.Add("x-api-token", _userState.SessionInfo.APIToken);
        return client.SendAsync(request);
    }

	/// <summary>
	/// Function: Dispose() 
	/// Purpose: This function suppresses finalization of this object. 
	/// </summary>
	public void Dispose()
	{
		// Only suppresses finalization; the static client is shared and stays alive after this
		// instance.
		GC.SuppressFinalize(this);
    }
}
