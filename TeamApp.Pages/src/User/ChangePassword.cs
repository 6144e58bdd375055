/*
 * Renders a password-change form for the signed-in user, building the render tree by hand instead
 * of from Razor markup. Each of the three password inputs writes its value into a private field on
 * change and reruns validatePasswords, which sets the two error messages shown under the inputs
 * and adds a "disabled" class to the submit button. Submitting the form runs ResetPasswordAsync,
 * which repeats the match and sameness checks and then applies IsPasswordValid's rule list before
 * sending both passwords to the user service. Results are reported through the notification
 * service, and a successful change leads back to the profile page after a pause.
 */
#nullable disable
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using System.Net.Mail;
using TeamApp.ComponentLibrary.Components.Notifications;
using Microsoft.AspNetCore.Components.Forms;
using TeamApp.Services.Wrappers;
using TeamApp.Models.Helpers;
using TeamApp.Shared;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace TeamApp.Pages.User
{   
    [Route("/user/change-password")]
    public class ChangePassword : ComponentBase
    {
        //Login Fields
        private string currentPassword;
        private string newPassword;
        private string confirmPassword;
        //Error Messages
        private string newPasswordErrorMessage;
        private string confirmPasswordErrorMessage;

        /// <summary>
        /// Sequence numbers are fixed literals tied to their source position so Blazor's diffing
        /// can match frames between renders; the conditional error blocks keep their own numbers
        /// whether or not they are emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container");

            // Back to the profile page
            builder.OpenElement(2, "div");
            builder.OpenComponent<TelerikButton>(3);
            builder.AddComponentParameter(4, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(5, "Icon", (object)FontIcon.ChevronLeft);
            // The second NavigateTo argument forces a full page load of the profile page instead
            // of client-side routing.
            builder.AddComponentParameter(6, "OnClick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => _navMgr.NavigateTo("/user/profile", true)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n\r\n");

            builder.OpenElement(8, "form");
            // The submit handler is wired onto a plain HTML form, so no EditForm or
            // data-annotation validation takes part; ResetPasswordAsync does all checking itself.
            builder.AddAttribute(9, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, new Func<Task>(ResetPasswordAsync)));

            // Current password
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "form-group");
            builder.AddMarkupContent(12, "<label for=\"currentPassword\">Current Password</label>\r\n        ");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "type", "password");
            builder.AddAttribute(15, "class", "form-control");
            builder.AddAttribute(16, "id", "currentPassword");
            builder.AddAttribute(17, "value", BindConverter.FormatValue(currentPassword));
            // The binder sets the field first and then validates, so validatePasswords always sees
            // the newly entered value; onchange fires when the input loses focus, not on every
            // keystroke.
            builder.AddAttribute(18, "onchange",
                EventCallback.Factory.CreateBinder(this, (string value) => { currentPassword = value; validatePasswords(); }, currentPassword));
            // Marks this onchange handler as the one that updates "value", which lets the renderer
            // keep the DOM value and the field in step for two-way binding.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n    ");

            // New password
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "form-group mt-1");
            builder.AddMarkupContent(22, "<label for=\"newPassword\">New Password</label>\r\n        ");
            builder.OpenElement(23, "input");
            builder.AddAttribute(24, "type", "password");
            builder.AddAttribute(25, "class", "form-control");
            builder.AddAttribute(26, "id", "newPassword");
            builder.AddAttribute(27, "value", BindConverter.FormatValue(newPassword));
            builder.AddAttribute(28, "onchange",
                EventCallback.Factory.CreateBinder(this, (string value) => { newPassword = value; validatePasswords(); }, newPassword));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            if (!string.IsNullOrEmpty(newPasswordErrorMessage))
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "text-danger");
                builder.AddContent(31, newPasswordErrorMessage);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n    ");

            // Confirmation of the new password
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "form-group mt-1");
            builder.AddMarkupContent(35, "<label for=\"confirmPassword\">Confirm New Password</label>\r\n        ");
            builder.OpenElement(36, "input");
            builder.AddAttribute(37, "type", "password");
            builder.AddAttribute(38, "class", "form-control");
            builder.AddAttribute(39, "id", "confirmPassword");
            builder.AddAttribute(40, "value", BindConverter.FormatValue(confirmPassword));
            builder.AddAttribute(41, "onchange",
                EventCallback.Factory.CreateBinder(this, (string value) => { confirmPassword = value; validatePasswords(); }, confirmPassword));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            if (!string.IsNullOrEmpty(confirmPasswordErrorMessage))
            {
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "text-danger");
                builder.AddContent(44, confirmPasswordErrorMessage);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(45, "\r\n    ");

            // Submit
            bool hasErrors = !string.IsNullOrEmpty(confirmPasswordErrorMessage) || !string.IsNullOrEmpty(newPasswordErrorMessage);
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "mt-1");
            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "type", "submit");
            // The button receives only a CSS class; a submit still reaches ResetPasswordAsync,
            // which repeats the checks.
            builder.AddAttribute(50, "class", "btn btn-primary mt-1 " + (hasErrors ? "disabled" : ""));
            builder.AddContent(51, "Change Password");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
        
        #region Layout defined variables

        private readonly string PageTitle = "Change Password";

        [CascadingParameter]
        public MainLayout Layout { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Layout comes from the cascading MainLayout and is used once at initialization to set
            // the page title.
            Layout.UpdatePageTitle(PageTitle);
        }
        #endregion
        private bool IsSelected { get; set; } = true;
        private async Task OnToggleButtonClick()
        {

        }

        /// <summary>
        /// Both comparisons run on every change, so one edit can set or clear both messages.
        /// Example: current "abc1", new "abc1", confirm "" sets the sameness error and the mismatch
        /// error. Before any input all fields are null and compare equal, so typing only a current
        /// password "x" clears both messages.
        /// </summary>
        private void validatePasswords()
        {
            if (currentPassword == newPassword)
            {
                newPasswordErrorMessage = "The new password cannot be the same as the current password.";
            }
            else
            {
                newPasswordErrorMessage = string.Empty;
                // Setze eventuell bereits vorhandene Fehlermeldung zurück
            }

            if(newPassword != confirmPassword)
            {
                confirmPasswordErrorMessage = "New password and confirmation password do not match.";
                return;
            }
            else
            {
                confirmPasswordErrorMessage = string.Empty;
                return;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure stops the submit: confirmation
        /// mismatch, then sameness with the current password, then the IsPasswordValid rules. Each
        /// failure both raises a notification and stores the message so it also shows under its
        /// input.
        /// </summary>
        private async Task ResetPasswordAsync()
        {
            try
            {
                
                if (newPassword != confirmPassword)
                {
                    _notify.Error("New password and confirmation password do not match.", 60_000);
                    confirmPasswordErrorMessage = "New password and confirmation password do not match.";
                    return;
                }

                if (newPassword == currentPassword)
                {
                    _notify.Error("The new password cannot be the same as the current password.", 60_000);
                    newPasswordErrorMessage = "The new password cannot be the same as the current password.";
                    return;
                }

                // IsPasswordValid has already written the failing rule's text into
                // newPasswordErrorMessage, which is then reused as the notification text.
                if (!IsPasswordValid())
                {
                    _notify.Error(newPasswordErrorMessage, 60_000);
                    return;
                }
                
                Feedback feedback = new();
                // The new password is passed first and the current one second; the service reply
                // carries the success flag and the message shown on failure.
                feedback = await _services.UserService.ResetPassword(newPassword, currentPassword);
                
                if (feedback.Success)
                {
                    _notify.Success("Password reset successfully!", 5_000);
                    newPasswordErrorMessage = string.Empty;
                    confirmPasswordErrorMessage = string.Empty;
                    // The wait matches the 5_000 given to the success notification, so it can be
                    // seen before the forced full load to the profile page.
                    await Task.Delay(5_000);
                    _navMgr.NavigateTo("/user/profile", true);
                }
                else
                {
                    _notify.Error(feedback.Message, 60_000);
                }
            }
            catch (Exception e)
            {
                _notify.Error(e.Message, 60_000);
            }
        }
        /// <summary>
        /// Applies the rules in order and stops at the first failure, storing its text in
        /// newPasswordErrorMessage. Examples: "abc12" fails the length rule (5 &lt; 6); "abcdef"
        /// passes length but fails the pattern for lack of a digit; "abc12!" fails the pattern
        /// because "!" is neither a letter nor a digit.
        /// </summary>
        private bool IsPasswordValid()
        {
            if (string.IsNullOrEmpty(newPassword))
            {
                newPasswordErrorMessage = "Please enter a new password.";
                return false;
            }

            if (newPassword.Length < 6)
            {
                newPasswordErrorMessage = "The password must be at least 6 characters long.";
                return false;
            }

            // The two lookaheads require at least one ASCII letter and one digit anywhere, and the
            // anchored character class allows nothing but ASCII letters and digits across the
            // whole string.
            if (!System.Text.RegularExpressions.Regex.IsMatch(newPassword, @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]*$"))
            {
                newPasswordErrorMessage = "The password must contain both letters and numbers.";
                return false;
            }

            // This is a substring test: with current "abc123", a new "abc123x" is rejected even
            // though the two differ.
            if (newPassword.Contains(currentPassword))
            {
                newPasswordErrorMessage = "The new password cannot be the same as the current password.";
                return false;
            }

            // The username comes from the injected user state and is matched ignoring case, so
            // "Anna" also rejects "xanna12".
            if (newPassword.Contains(_userState.Configuration.Name, StringComparison.OrdinalIgnoreCase))
            {
                newPasswordErrorMessage = "The password cannot contain your username.";
                return false;
            }

            if (newPassword.Contains("<") || newPassword.Contains(">") || newPassword.Contains("'") || newPassword.Contains("\""))
            {
                newPasswordErrorMessage = "The password cannot contain the following characters: <, >, ', \".";
                return false;
            }

            newPasswordErrorMessage = null; // Passwort erfüllt alle Anforderungen
            return true;
        }

        /// <summary>
        /// Same comparisons as validatePasswords, but clears the messages to null instead of to
        /// empty strings.
        /// </summary>
        private void TestPasswordEquality()
        {
            if (newPassword == currentPassword)
            {
                newPasswordErrorMessage = "The new password cannot be the same as the current password.";
            }
            else
            {
                newPasswordErrorMessage = null;
            }

            if (confirmPassword != newPassword)
            {
                confirmPasswordErrorMessage = "New password and confirmation password do not match.";
                return;
            }
            else
            {
                confirmPasswordErrorMessage = null;
                return;
            }
        }
        //Inject
        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }
        [Inject]
        private NotificationService _notify { get; set; }
        [Inject] 
        private NavigationManager _navMgr { get; set; }
        [Inject]
        private State.User.UserState _userState { get; set; }
    }
}
