/*
 * Runs the login page of a MAUI Blazor app. On start it loads the saved server key,
 * company/location code and username from secure storage and checks whether that server key uses
 * single sign-on. It then tries to log in without user input, using an SSO session if one is
 * present and otherwise a stored account token. If neither works, it shows a form. The credential
 * fields and buttons appear only after the server key check succeeds, and SSO instances get a
 * button that opens a browser instead. Every successful path registers the device for push
 * notifications, tags Sentry with the user and navigates to the root page.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Microsoft.JSInterop;
using Plugin.Firebase.CloudMessaging;
using Sentry;
using Telerik.Blazor.Components;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamWork.Core.Notification;
using TeamApp.Models.Enums;
using TeamApp.Data;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Controls;
namespace TeamApp.Pages.User;
/// <summary>
/// The second route carries an SSO session in three URL segments, which bind to SessionId,
/// SessionKey and Key.
/// </summary>
[Route("/user/login")]
[Route("/user/login/{SessionId}/{SessionKey}/{Key}")]
public class Login : ComponentBase
{
    [CascadingParameter]
    private MainLayout Layout { get; set; }

    [CascadingParameter]
    public Telerik.Blazor.DialogFactory Dialogs { get; set; }

    [CascadingParameter]
    protected SSOSession session { get; set; }

    [Parameter]
    public string SessionId { get; set; }

    [Parameter]
    public string SessionKey { get; set; }

    [Parameter]
    public string Key { get; set; }

    /// <summary>
    /// Holds the current SSO session. AttemptLogin reads CurrentSession from it, and its
    /// SessionChanged event triggers a rerender.
    /// </summary>
    [Inject] private SessionService _session { get; set; }

    /// <summary>
    /// Automatic SSO and token login and the SSO state check go through this wrapper; form submit
    /// and push registration use _services below.
    /// </summary>
    [Inject] private ITeamWorkApiWrapper _service { get; set; }

    /// <summary>
    /// Serves as the form model. It is prefilled from secure storage, updated by the text boxes'
    /// ValueChanged callbacks, and its credential fields are cleared whenever SSO applies.
    /// </summary>
    [Inject] private UserLoginViewModel _currentUser { get; set; }

    [Inject] private NavigationManager _navigationManager { get; set; }

    [Inject]
    private ITeamWorkApiWrapper _services { get; set; }

    [Inject]
    private UserState UserState { get; set; }

    [Inject] private IJSRuntime JSRuntime { get; set; }

    //Internal

    public bool checkingStatus { get; set; } = true;
    /// <summary>
    /// True when the checked server key has a SingleSignOn URL. This hides the credential fields
    /// and the Login button and reveals the Connect via SSO button.
    /// </summary>
    public bool IsSSO { get; set; } = false;
    /// <summary>
    /// Set by a successful CheckSSOState and never reset. Together with fbKey.Success it gates the
    /// extra fields and both buttons.
    /// </summary>
    public bool IsSSOChecked { get; set; } = false;
    public bool IsTestSSO { get; set; } = false;
    private readonly string PageTitle = "Login";
    public bool ValidSubmit { get; set; } = false;
    public bool IsLoading { get; set; } = false;
    /// <summary>
    /// Once set, AttemptLogin skips both login paths and only clears the loading screen, so a later
    /// render cannot log in a second time.
    /// </summary>
    private bool isLoginSuccess { get; set; } = false;
    /// <summary>
    /// True while an SSO browser round trip is pending. It drives the spinner on the SSO button and
    /// lets OnAfterRenderAsync retry the login when a session arrives.
    /// </summary>
    private bool isAwaitingSSO { get; set; } = false;
    /// <summary>
    /// Starts as a failed result so only the server key field shows until a real check succeeds.
    /// </summary>
    private Feedback<Instance> fbKey { get; set; } = new Feedback<Instance>() { Data = null, Message = "Error", Success = false, Type = FeedbackType.Error };
    /// <summary>
    /// Set after the first retry in OnAfterRenderAsync, so later renders retry only for a pending
    /// SSO session.
    /// </summary>
    private bool AttemptedLogin { get; set; } = false;

    /// <summary>
    /// Emitted as raw markup at the end of every render, including while the loading component is
    /// shown.
    /// </summary>
    private const string LoginStyles = @"<style>
    .login-container {
        background-image: url('images/login-bg.jpg');
        background-size: 100% 100%;
        background-repeat: no-repeat;
    }

    #login-submit-button {
        width: 100%;
    }

    .tb-icon-container {
        position: relative;
    }

        .tb-icon-container i {
            position: absolute;
            z-index: 100;
            top: 0;
            left: 0.5em;
        }

        .tb-icon-container .k-textbox input {
            padding-left: 2em;
        }

    .server-key-msg {
        margin-top: 1rem;
        margin-bottom: 0;
        font-size: 0.75rem;
        color: rgba(0,0,0,0.6);
    }
</style>";

    #region Rendering

    /// <summary>
    /// Hand-written render tree: the sequence numbers are fixed per source position so the diff can
    /// match frames between renders. While checkingStatus is true only the loading component is
    /// drawn. Otherwise the logo, the Telerik form and the server key hint are drawn.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (checkingStatus)
        {
            builder.OpenComponent<LoadingComponent>(0);
            builder.AddComponentParameter(1, "LoadingText", "Checking Credentials...");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "login-container overflow-hidden vh-100");
            builder.AddMarkupContent(4, "<div class=\"row justify-content-center mt-5\"><div class=\"col-8 text-center\"><img src=\"images/logo.png\" width=\"250\"></div></div>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row justify-content-center");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-6 col-8 p-3 mt-4 bg-white");
            builder.AddMarkupContent(9, "<div class=\"text-center mb-2\"><b>Employee Login</b></div>");

            builder.OpenComponent<TelerikForm>(10);
            builder.AddComponentParameter(11, "Model", _currentUser);
            // Called only after DataAnnotationsValidator has passed every annotated property of
            // _currentUser.
            builder.AddComponentParameter(12, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            builder.AddComponentParameter(13, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleInvalidSubmit));
            builder.AddComponentParameter(14, "FormValidation", (RenderFragment)(validation =>
            {
                validation.OpenComponent<DataAnnotationsValidator>(0);
                validation.CloseComponent();
            }));
            builder.AddComponentParameter(15, "FormItems", (RenderFragment)BuildFormItems);
            builder.AddComponentParameter(16, "FormButtons", (RenderFragment)BuildFormButtons);
            builder.CloseComponent();

            builder.AddMarkupContent(17, "<p class=\"server-key-msg\">The default server key is TW. Some customers have different server keys depending on the web site hosting TeamWork. The key is shown on the web sign-in page.</p>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "<div class=\"row\"><div class=\"col-md-6 col-8 p-3 mt-4\"><br></div></div>");
            builder.CloseElement();
        }
        builder.AddMarkupContent(19, LoginStyles);
    }

    /// <summary>
    /// The server key box is always present. Every key release in it calls CheckSSOState, which
    /// waits 250 ms and then queries the server with whatever key is typed at that moment.
    /// </summary>
    private void BuildFormItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FormItem>(0);
        builder.AddComponentParameter(1, "Template", (RenderFragment)(template =>
        {
            template.OpenElement(0, "span");
            template.AddAttribute(1, "class", "tb-icon-container");
            template.AddMarkupContent(2, "<i class=\"bi bi-database\"></i>");
            template.OpenElement(3, "span");
            template.AddAttribute(4, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, CheckSSOState));
            BuildTextBox(template, 5, "Server Key", false, _currentUser.ServerKey, value => _currentUser.ServerKey = value, () => _currentUser.ServerKey);
            template.CloseElement();
            template.CloseElement();
        }));
        builder.CloseComponent();

        // Shown only after a successful key check. For SSO instances these fields are still
        // rendered but hidden with d-none, so their bindings and validation messages stay in the
        // form.
        if (fbKey.Success && IsSSOChecked)
        {
            BuildIconFormItem(builder, 2, "bi-building", "Company/Location Code", false, _currentUser.CompanyLocationCode, value => _currentUser.CompanyLocationCode = value, () => _currentUser.CompanyLocationCode);
            BuildIconFormItem(builder, 3, "bi-person-fill", "Username", false, _currentUser.Username, value => _currentUser.Username = value, () => _currentUser.Username);
            BuildIconFormItem(builder, 4, "bi-key-fill", "Password", true, _currentUser.Password, value => _currentUser.Password = value, () => _currentUser.Password);
        }
    }

    /// <summary>
    /// The region gives each call its own sequence space, so the three calls can reuse the inner
    /// numbers 0 to 2 under outer sequences 2, 3 and 4.
    /// </summary>
    private void BuildIconFormItem(RenderTreeBuilder builder, int sequence, string icon, string placeholder, bool password, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FormItem>(0);
        builder.AddComponentParameter(1, "Class", IsSSO ? "d-none" : "");
        builder.AddComponentParameter(2, "Template", (RenderFragment)(template =>
        {
            template.OpenElement(0, "span");
            template.AddAttribute(1, "class", "tb-icon-container");
            template.AddMarkupContent(2, $"<i class=\"bi {icon}\"></i>");
            BuildTextBox(template, 3, placeholder, password, value, setValue, valueExpression);
            template.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Does manual two-way binding: Value feeds the box, ValueChanged writes back through setValue,
    /// and ValueExpression names the model field. The ValidationMessage uses that same field to
    /// show its errors.
    /// </summary>
    private void BuildTextBox(RenderTreeBuilder builder, int sequence, string placeholder, bool password, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikTextBox>(0);
        if (password)
        {
            builder.AddComponentParameter(1, "Password", true);
        }
        builder.AddComponentParameter(2, "Placeholder", placeholder);
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(6);
        builder.AddComponentParameter(7, "For", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Both buttons share one Id, and IsSSO keeps exactly one of them visible through d-none. The
    /// second is explicitly a plain button, so clicking it opens the browser instead of submitting
    /// the form.
    /// </summary>
    private void BuildFormButtons(RenderTreeBuilder builder)
    {
        if (fbKey.Success && IsSSOChecked)
        {
            builder.OpenComponent<TelerikButton>(0);
            builder.AddComponentParameter(1, "Class", IsSSO ? "d-none" : "");
            builder.AddComponentParameter(2, "Id", "login-submit-button");
            builder.AddComponentParameter(3, "Rounded", "full");
            builder.AddComponentParameter(4, "ThemeColor", "primary");
            builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(0, " Login ");
                BuildLoader(content, 1, IsLoading);
            }));
            builder.CloseComponent();

            builder.OpenComponent<TelerikButton>(6);
            builder.AddComponentParameter(7, "ButtonType", Telerik.Blazor.ButtonType.Button);
            builder.AddComponentParameter(8, "Class", IsSSO ? "loader-indicator" : "d-none");
            builder.AddComponentParameter(9, "Id", "login-submit-button");
            builder.AddComponentParameter(10, "Rounded", "full");
            builder.AddComponentParameter(11, "ThemeColor", "primary");
            builder.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, BrowserOpen_Clicked));
            builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(0, " Connect via SSO ");
                BuildLoader(content, 1, isAwaitingSSO);
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Always adds the loader and only toggles Visible, which keeps the tree shape the same between
    /// renders.
    /// </summary>
    private static void BuildLoader(RenderTreeBuilder builder, int sequence, bool visible)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikLoader>(0);
        builder.AddComponentParameter(1, "Class", "loader-indicator");
        builder.AddComponentParameter(2, "ThemeColor", "light");
        builder.AddComponentParameter(3, "Visible", visible);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    #endregion

    /// <summary>
    /// Order matters here: the route session is stored first, the key check fills fbKey, and
    /// AttemptLogin then reads the session.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // The single sign-on route hands its session to the session service the login reads.
        if (SessionId != null)
            _session.SetSession(new SSOSession { SessionId = SessionId, SessionKey = SessionKey, Key = Key });
        // Rerenders when the session service reports a new session, for example after the browser
        // hands control back.
        _session.SessionChanged += Rerender;
        Layout.UpdatePageTitle(PageTitle);
        // Load Secure Storage

        string? _serverKey = await SecureStorage.Default.GetAsync("_ServerKey");
        string? _companyLocationCode = await SecureStorage.Default.GetAsync("_CompanyLocationCode");
        string? _username = await SecureStorage.Default.GetAsync("_Username");

        if (_serverKey != null)
        {
            _currentUser.ServerKey = _serverKey;
        }

        if (_companyLocationCode != null)
        {
            _currentUser.CompanyLocationCode = _companyLocationCode;
        }

        if (_username != null)
        {
            _currentUser.Username = _username;
        }

        // Without a server key there is nothing to check, so IsSSOChecked stays false and only the
        // server key field is shown.
        if (_currentUser != null && !string.IsNullOrEmpty(_currentUser.ServerKey))
        {
            await CheckSSOState();
        }

        // Not awaited, because it is async void. The loading component stays up until AttemptLogin
        // sets checkingStatus to false and calls StateHasChanged.
        AttemptLogin();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // On platforms other than Android, later renders retry the login once, and once more when
        // a session arrives while an SSO browser round trip is pending. This picks up a session
        // that appears after the user comes back from the external browser. First renders are
        // skipped because OnInitializedAsync has already tried.
        if (!IsAndroid() && !firstRender)
        {
            // Example: on iOS, the second render retries once and sets AttemptedLogin. If the user
            // then taps SSO and a session appears, isAwaitingSSO plus a non-null SessionId allow
            // one more attempt.
            if (!AttemptedLogin || (isAwaitingSSO && _session?.CurrentSession?.SessionId != null))
            {
                // Clearing the flag here means the same arrived session does not trigger another
                // retry on the next render.
                if (_session?.CurrentSession?.SessionId != null)
                    isAwaitingSSO = false;
                // Load Secure Storage
                string? _serverKey = await SecureStorage.Default.GetAsync("_ServerKey");

                if (_serverKey != null)
                {
                    _currentUser.ServerKey = _serverKey;
                }
                AttemptLogin();
                AttemptedLogin = true;
            }
        }
    }

    /// <summary>
    /// async void event handler: ValidSubmit and IsLoading are set before the request, so the Login
    /// button's spinner shows on the next render.
    /// </summary>
    private async void HandleValidSubmit()
    {
        IsLoading = true;
        ValidSubmit = true;
        var response = await _services.UserService.Login(_currentUser);

        if (response.Success)
        {
            // Only the server key, company code and username are saved for prefilling next time;
            // the password is not stored.
            await SecureStorage.Default.SetAsync("_ServerKey", _currentUser.ServerKey);
            await SecureStorage.Default.SetAsync("_CompanyLocationCode", _currentUser.CompanyLocationCode);
            await SecureStorage.Default.SetAsync("_Username", _currentUser.Username);
            await GetPushTokenAndRegister();
            SetSentryContext();
            _navigationManager.NavigateTo(@"/", false, false);
        }
        else
        {
            await Dialogs.AlertAsync("Login Failed", "Login");
        }
        // Also runs after a successful navigation, resetting the flags and rerendering.
        ValidSubmit = false;
        IsLoading = false;
        StateHasChanged();
    }

    private void HandleInvalidSubmit()
    {
        ValidSubmit = false;
    }

    /// <summary>
    /// Starts from a fixed fallback address and swaps in the instance's own SSO URL when the last
    /// key check returned one. Android opens the system preferred browser and other platforms open
    /// an external browser.
    /// </summary>
    private async void BrowserOpen_Clicked()
    {
        try
        {
            isAwaitingSSO = true;
            Uri uri = new Uri("https://sso.example/custom/test/sso");

            // Auto-set when we receive the _ServerKey

            if (fbKey.Success && fbKey.Data != null && !String.IsNullOrEmpty(fbKey.Data.SingleSignOn))
                uri = new Uri(fbKey.Data.SingleSignOn);

            var browserLaunchMode = IsAndroid() ? BrowserLaunchMode.SystemPreferred : BrowserLaunchMode.External;

            await Browser.Default.OpenAsync(uri, browserLaunchMode);
        }
        catch (Exception ex)
        {
            isAwaitingSSO = false;
            await Dialogs.AlertAsync("SSO Login Failed: " + ex.Message, "Login");
        }
    }

    /// <summary>
    /// Order of attempts: an SSO session from the cascading session service wins, otherwise a saved
    /// account token is tried. Info- or Missing-type feedback means there was nothing to restore and is not
    /// shown to the user. Once isLoginSuccess is set, later calls only clear the loading screen.
    /// </summary>
    private async void AttemptLogin()
    {
        if (!isLoginSuccess)
        {
            // A session whose SessionId is null falls through to the stored-token path. A session
            // with an empty id or key only clears the loading screen.
            if (_session != null && _session.CurrentSession != null && _session.CurrentSession.SessionId != null)
            {
                // Cleared before the request, so the form can render behind any failure alert.
                checkingStatus = false;
                if (!string.IsNullOrEmpty(_session.CurrentSession.SessionId) && !string.IsNullOrEmpty(_session.CurrentSession.SessionKey))
                {
                    var response = await _service.UserService.LoginViaSSO(_session.CurrentSession.SessionId, _session.CurrentSession.SessionKey, _session.CurrentSession.Key);
                    if (response.Success)
                    {
                        // An SSO login is tied to the server key from the session. The username
                        // and company code are blanked because SSO does not use them.
                        _currentUser.ServerKey = _session.CurrentSession.Key;
                        _currentUser.Username = string.Empty;
                        _currentUser.CompanyLocationCode = string.Empty;
                        isLoginSuccess = true;
                        await GetPushTokenAndRegister();
                        SetSentryContext();
                        _navigationManager.NavigateTo(@"/", false, false);
                    }
                    else
                    {
                        await Dialogs.AlertAsync("Login Failed", "Login");
                    }
                }
            }
            else
            {
                Feedback<TeamLoginResponse> feedback = new Feedback<TeamLoginResponse>();
                // Looks for an account token saved by an earlier login. Success skips the form
                // entirely.
                feedback = await _service.UserService.CheckForAccountToken();
                if (feedback.Success)
                {
                    isLoginSuccess = true;
                    await GetPushTokenAndRegister();
                    SetSentryContext();
                    _navigationManager.NavigateTo(@"/", false, false);
                }
                else if (feedback.Type != FeedbackType.Info && feedback.Type != FeedbackType.Missing)
                {
                    await Dialogs.AlertAsync(feedback.Message, "Login");
                }
            }
        }
        // Reached on every path: success, failure, or a repeat call after success.
        checkingStatus = false;
        StateHasChanged();
    }

    /// <summary>
    /// Reads fbKey.Data directly, so it expects a successful key check that returned instance data.
    /// </summary>
    private string GetSSOUrl()
    {
        return fbKey.Data.SingleSignOn;
    }

    private async void ClickedSSO()
    {
        isAwaitingSSO = true;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The 250 ms wait comes before the query, so the key used is the one typed at the end of that
    /// wait. Each call replaces fbKey with its own result.
    /// </summary>
    private async Task CheckSSOState()
    {
        await Task.Delay(250);

        fbKey = await _service.UserService.CheckSSOState(_currentUser.ServerKey);
        // A failed check leaves IsSSOChecked and IsSSO as they were and replaces fbKey with the
        // failure, which hides the extra fields again.
        if (fbKey.Success)
        {
            IsSSOChecked = true;
            if (fbKey.Data != null && !String.IsNullOrEmpty(fbKey.Data.SingleSignOn))
            {
                IsSSO = true;
                // Saving the key here lets OnAfterRenderAsync restore it after the user returns
                // from the browser.
                await SecureStorage.Default.SetAsync("_ServerKey", _currentUser.ServerKey);
                _currentUser.Username = string.Empty;
                _currentUser.CompanyLocationCode = string.Empty;

            }
            else
            {
                IsSSO = false;
            }
        }

        // Cleared on every outcome, so the spinner on the SSO button stops even if the check
        // failed.
        isAwaitingSSO = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Sends both the previously stored token and the current one together with the platform. Any
    /// platform other than Android is reported as IOS.
    /// </summary>
    private async Task GetPushTokenAndRegister()
    {
        string? prevToken = await SecureStorage.Default.GetAsync("PushToken");

        string? token = await GetPushToken();
        SubscriptionRequest subscription = new();

        subscription.Token = token;
        subscription.PrevToken = prevToken;
        subscription.Platform = IsAndroid() ? TeamWork.Core.Notification.Platform.Android : TeamWork.Core.Notification.Platform.IOS;

        // Device and app details are optional: any failure leaves Name, DeviceString and Type
        // unset, and registration still goes ahead.
        try
        {
            var deviceInfo = DeviceInfo.Current;
            subscription.Name = deviceInfo.Name;
            subscription.DeviceString = $"{deviceInfo.Manufacturer}/{deviceInfo.Model}/{deviceInfo.Version}";

            var appInfo = AppInfo.Current;
            subscription.Type = appInfo.VersionString;
        }
        catch { }
        await RegisterDevice(subscription);
    }

    /// <summary>
    /// On platforms other than Android, the Firebase token is replaced by the value stored under
    /// iosToken, which may be null. The new token is saved only when it is non-null.
    /// </summary>
    private async Task<string?> GetPushToken()
    {
        await CrossFirebaseCloudMessaging.Current.CheckIfValidAsync();
        string token = await CrossFirebaseCloudMessaging.Current.GetTokenAsync();

        if (!IsAndroid())
        {
            string? apnsToken = await Microsoft.Maui.Storage.SecureStorage.GetAsync("iosToken");
            token = apnsToken;
        }

        if (token != null)
        {
            await SecureStorage.Default.SetAsync("PushToken", token);
        }

        // Logs only whether a token was received, not the token itself.
        System.Console.WriteLine("FCM Token: " + (token != null ? "received" : "none"));
        return token;
    }

    private async Task RegisterDevice(SubscriptionRequest subscription)
    {
        await _services.PushNotificationService.RegisterDevice(subscription);
    }
    #region Helpers

    private bool IsAndroid() => DeviceInfo.Current.Platform == DevicePlatform.Android;

    /// <summary>
    /// Matches the EventHandler signature so it can subscribe to SessionChanged.
    /// </summary>
    private void Rerender(object context, EventArgs e)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Reads the authentication info and configuration from UserState, and is called only after a
    /// successful login. The anonymous object becomes the User context on later Sentry events.
    /// </summary>
    private void SetSentryContext()
    {
        SentrySdk.ConfigureScope(scope =>
        {
            scope.Contexts["User"] = new
            {
                Key = UserState.AuthenticationInfo.Key,
                Code = UserState.AuthenticationInfo.Code,
                Username = UserState.AuthenticationInfo.User,
                ProfitCenter = UserState.Configuration.Id,
                ProfitCenterName = UserState.Configuration.Name
            };
        });
    }
    #endregion
}
