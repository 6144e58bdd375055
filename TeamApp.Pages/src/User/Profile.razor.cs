/*
 * Shows and edits the current employee's profile settings on a hand-built Blazor page, along with
 * a per-device menu-icons preference. On initialization it sets the layout title, loads settings
 * from the API wrapper into empSettings, and reads the stored menu-icon choice from SecureStorage,
 * passing it to the cascaded MainLayout. BuildRenderTree lays out the header row and form shell,
 * and RenderProfileForm fills the form through RenderCard and RenderField. Every input writes
 * straight back into empSettings. Submitting the form runs SubmitSettingsAsync, which either fills
 * per-field error strings shown under the inputs or sends empSettings back to the API.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Models.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using TeamApp.Shared;
using TeamApp.State.View.MainLayout;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.ComponentLibrary.Components.Common;
using System.Net.Mail;
using Microsoft.Maui.Storage;

namespace TeamApp.Pages.User
{
    [Route("/user/profile")]
    public class Profile : ComponentBase
    {
        private readonly string PageTitle = "Profile";
        /// <summary>
        /// Supplied by cascade from the enclosing layout and used without a null check in
        /// OnInitializedAsync and OnToggleButtonClick, so the page must render inside a MainLayout
        /// that cascades itself.
        /// </summary>
        [CascadingParameter]
        public MainLayout Layout { get; set; }
        /// <summary>
        /// Blazor renders once at the first incomplete await. The page can therefore appear with
        /// the default empty empSettings and IsSelected true before the profile and stored
        /// preference arrive.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Layout.UpdatePageTitle(PageTitle);
            await GetEmpSettings();

            // A missing key yields null, which falls to the else branch, so a device with nothing
            // stored starts with menu icons off even though IsSelected defaults to true.
            string val = await SecureStorage.Default.GetAsync("ShowMenuIcons");
            if (val is not null && val == "Yes")
            {
                IsSelected = true;
                Layout.UpdateMenuItems(IsSelected);
            }
            else
            {
                IsSelected = false;
                Layout.UpdateMenuItems(IsSelected);
            }


        }
        /// <summary>
        /// The bool from the toggle's OnSelectedChanged is not used; the page flips its own
        /// IsSelected, so the two stay in step only while every change comes through this handler.
        /// </summary>
        private async Task OnToggleButtonClick()
        {
            IsSelected = !IsSelected;

            // The layout is updated before the storage write, so the menus change even if
            // persisting the choice is slow.
            Layout.UpdateMenuItems(IsSelected);
            // Stored as the literal strings the init check compares against; only "Yes" restores
            // the on state next time.
            await SecureStorage.Default.SetAsync("ShowMenuIcons", IsSelected ? "Yes" : "No");
            // Re-renders so the ToggleButton receives the new Selected value.
            await InvokeAsync(StateHasChanged);
        }
       
        #region Props
        [Inject] private MainLayoutViewState _mainLayoutViewState { get; set; }
        [Inject] private NotificationService _notify { get; set; }
        [Inject] private ITeamWorkApiWrapper _services { get; set; }
        [Inject] private NavigationManager _navMgr { get; set; }
        [Inject] private UserState _userState { get; set; } = null!;
        /// <summary>
        /// Both the ToggleButton's Selected value and the value handed to Layout.UpdateMenuItems.
        /// </summary>
        private bool IsSelected { get; set; } = true;
        public EmpSettings empSettings { get; set; } = new();
        /// <summary>
        /// These error strings are shown under their field only when non-empty; null and "" both
        /// show nothing.
        /// </summary>
        private string fnError {  get; set; }
        private string lnError { get; set; }
        private string EmError { get; set; } 
        private string PhError { get; set; }
        #endregion Props

        #region Layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Defines .vh-95 at 90vh so the scrollable container below fits within the viewport.
            builder.AddMarkupContent(0, "<style>\r\n    .vh-95 \r\n    {\r\n        height: 90vh !important;\r\n    }\r\n</style>\r\n\r\n");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "container vh-95");
            builder.AddAttribute(3, "style", "overflow:auto;");

            builder.OpenElement(4, "div");
            builder.AddMarkupContent(5, "<br>");
            builder.OpenElement(6, "table");
            builder.AddAttribute(7, "class", "w-100");
            builder.OpenElement(8, "tr");
            builder.OpenElement(9, "td");
            builder.OpenElement(10, "strong");
            builder.AddContent(11, _userState.Configuration.Name);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(12, "td");
            builder.AddAttribute(13, "style", "text-align:right");
            builder.OpenComponent<TelerikButton>(14);
            builder.AddComponentParameter(15, "Size", "Small");
            builder.AddComponentParameter(16, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(17, "ThemeColor", "secondary");
            // Opens the password page through OpenPasswordChange rather than in place.
            builder.AddComponentParameter(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenPasswordChange));
            builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Password")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            // The menu-icons preference, which the layout reads.
            builder.OpenRegion(19);
            builder.OpenElement(0, "tr");
            builder.AddMarkupContent(1, "<td>Menu Icons</td>");
            builder.OpenElement(2, "td");
            builder.AddAttribute(3, "style", "text-align:right");
            builder.OpenComponent<ToggleButton>(4);
            builder.AddComponentParameter(5, "Selected", IsSelected);
            builder.AddComponentParameter(6, "OnSelectedChanged", EventCallback.Factory.Create<bool>(this, OnToggleButtonClick));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
            builder.CloseElement();
            // Sequence numbers after the region resume the outer numbering; the region's own 0–6
            // do not clash with them.
            builder.AddMarkupContent(20, "<hr>");
            builder.CloseElement();

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "row");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-sm-12 mb-3 pb-3");
            builder.OpenElement(25, "form");
            // Form submission is routed to SubmitSettingsAsync. Because it is an EventCallback
            // bound to this component, the page re-renders after the handler finishes, which shows
            // any new error strings.
            builder.AddAttribute(26, "onsubmit", EventCallback.Factory.Create<EventArgs>(this, SubmitSettingsAsync));
            // A one-cell grid: a single 750px row and a full-width column, with the whole form
            // placed in cell (1,1).
            builder.OpenComponent<TelerikGridLayout>(27);
            builder.AddComponentParameter(28, "RowSpacing", "3px");
            builder.AddComponentParameter(29, "ColumnSpacing", "10px");
            builder.AddComponentParameter(30, "GridLayoutRows", (RenderFragment)(rows =>
            {
                rows.OpenComponent<GridLayoutRow>(0);
                rows.AddComponentParameter(1, "Height", "750px");
                rows.CloseComponent();
            }));
            builder.AddComponentParameter(31, "GridLayoutColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridLayoutColumn>(0);
                columns.AddComponentParameter(1, "Width", "100%");
                columns.CloseComponent();
            }));
            builder.AddComponentParameter(32, "GridLayoutItems", (RenderFragment)(items =>
            {
                items.OpenComponent<GridLayoutItem>(0);
                items.AddComponentParameter(1, "Row", (int?)1);
                items.AddComponentParameter(2, "Column", (int?)1);
                // The method group is converted to a RenderFragment, so the form is rebuilt each
                // time the grid item renders its content.
                items.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderProfileForm);
                items.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The three cards take region sequences 0–2 and the Save button block takes 3–13. Each
        /// card's fields number from 0 inside their own region, so they cannot collide with the
        /// outer sequences.
        /// </summary>
        private void RenderProfileForm(RenderTreeBuilder builder)
        {
            RenderCard(builder, 0, "card", "Personal Information", card =>
            {
                // Only first name, last name and email pass an error string; the other fields
                // never show a message.
                RenderField<TelerikTextBox>(card, 0, "form-group", "FirstName", "*First Name", empSettings.FirstName, value => empSettings.FirstName = value, () => empSettings.FirstName, fnError);
                RenderField<TelerikTextBox>(card, 1, "form-group mt-1", "LastName", "*Last Name", empSettings.LastName, value => empSettings.LastName = value, () => empSettings.LastName, lnError);
                RenderField<TelerikTextBox>(card, 2, "form-group mt-1 mb-1", "NickName", "Nickname", empSettings.NickName, value => empSettings.NickName = value, () => empSettings.NickName);
            });

            RenderCard(builder, 1, "card mt-1", "Contact Information", card =>
            {
                RenderField<TelerikTextBox>(card, 0, "form-group mt-1 mb-1", "Email", "Email", empSettings.Email, value => empSettings.Email = value, () => empSettings.Email, EmError);
                RenderField<TelerikMaskedTextBox>(card, 1, "form-group mt-1 mb-1", "Phone1", "Phone", empSettings.Phone1, value => empSettings.Phone1 = value, () => empSettings.Phone1);
                RenderField<TelerikMaskedTextBox>(card, 2, "form-group mt-1 mb-1", "Phone2", "Phone 2", empSettings.Phone2, value => empSettings.Phone2 = value, () => empSettings.Phone2);
                RenderField<TelerikMaskedTextBox>(card, 3, "form-group mt-1 mb-1", "Phone3", "Phone 3", empSettings.Phone3, value => empSettings.Phone3 = value, () => empSettings.Phone3);
                RenderField<TelerikMaskedTextBox>(card, 4, "form-group mt-1 mb-1", "Mobile", "Mobile", empSettings.Mobile, value => empSettings.Mobile = value, () => empSettings.Mobile);
            });

            RenderCard(builder, 2, "card mt-1", "Address Information", card =>
            {
                RenderField<TelerikTextBox>(card, 0, "form-group", "Address", "Street", empSettings.Address, value => empSettings.Address = value, () => empSettings.Address);
                RenderField<TelerikTextBox>(card, 1, "form-group mt-1", "Address2", "Apt/Suite#", empSettings.Address2, value => empSettings.Address2 = value, () => empSettings.Address2);
                RenderField<TelerikTextBox>(card, 2, "form-group mt-1", "City", "City", empSettings.City, value => empSettings.City = value, () => empSettings.City);
                RenderField<TelerikTextBox>(card, 3, "form-group mt-1", "State", "State", empSettings.State, value => empSettings.State = value, () => empSettings.State);
                RenderField<TelerikTextBox>(card, 4, "form-group mt-1", "Postal", "Zip", empSettings.Postal, value => empSettings.Postal = value, () => empSettings.Postal);
            });

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-sm-12");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "mt-1 mb-3");
            builder.OpenComponent<TelerikButton>(9);
            builder.AddComponentParameter(10, "ButtonType", ButtonType.Submit);
            builder.AddComponentParameter(11, "ThemeColor", "primary");
            // Like every field, the Save button follows empSettings.CanEdit, so a read-only
            // profile shows disabled inputs and no way to submit.
            builder.AddComponentParameter(12, "Enabled", empSettings.CanEdit);
            builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Save")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Opening a region gives the card its own sequence space. The caller's sequence alone
        /// distinguishes one card from another, and the inner 0–9 can be reused by every call.
        /// </summary>
        private static void RenderCard(RenderTreeBuilder builder, int sequence, string cardClass, string title, RenderFragment body)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-sm-12");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", cardClass);
            // The title is inserted as raw markup, not encoded text, so it must be a literal
            // without markup characters, as the callers pass.
            builder.AddMarkupContent(6, $"<div class=\"card-header text-uppercase text-center font-weight-bold\">{title}</div>");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-body");
            builder.AddContent(9, body);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits one labelled input of component type TInput, bound to a single empSettings
        /// property. Its own region lets the same inner sequence numbers serve every field.
        /// </summary>
        private void RenderField<TInput>(RenderTreeBuilder builder, int sequence, string groupClass, string fieldName, string label,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression, string error = null)
            where TInput : IComponent
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", groupClass);
            // The label's for attribute names the property as "empSettings.<fieldName>"; no id is
            // set on the input here.
            builder.AddMarkupContent(2, $"<label for=\"empSettings.{fieldName}\">{label}</label>");
            builder.OpenComponent<TInput>(3);
            builder.AddComponentParameter(4, "Class", "form-control");
            builder.AddComponentParameter(5, "Enabled", empSettings.CanEdit);
            builder.AddComponentParameter(6, "Value", value);
            // The setter lambda from the caller assigns the typed value into empSettings. Because
            // the callback targets this component, each keystroke or change re-renders the page.
            builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            // Value, ValueChanged and ValueExpression together are the same trio that @bind-Value
            // generates, passed by hand because the tree is built in code.
            builder.AddComponentParameter(8, "ValueExpression", valueExpression);
            builder.CloseComponent();
            // The span and its sequences 9–11 are only emitted when an error exists; sequence
            // numbers stay fixed so the diff can add or remove it cleanly.
            if (!string.IsNullOrEmpty(error))
            {
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "text-danger");
                builder.AddContent(11, error);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }
        #endregion Layout

        #region Api
        private async Task GetEmpSettings()
        {
            Feedback<EmpSettings> getFeedback = new();
            // The empty Feedback created above is replaced by the call's result.
            getFeedback = await _services.UserService.GetEmployeeProfileSettingsAsync();

            if (getFeedback.Success)
            {
                this.empSettings = getFeedback.Data;
            }
            else
            {
                // On failure empSettings stays the blank instance from its initializer, so the
                // form renders empty fields and CanEdit at its default.
                _notify.Error("Error: Could not load Employee Settings.", 60000);
            }
        }
        /// <summary>
        /// Either records validation errors and stops, or saves. Exceptions from the API call or
        /// validation are shown as a notification rather than propagated.
        /// </summary>
        private async Task SubmitSettingsAsync()
        {
            try
            {
                // Fails when either name is empty, or a non-empty email or Phone1 fails its check.
                // Empty email and phone are allowed because each check is guarded by
                // IsNullOrEmpty.
                if (string.IsNullOrEmpty(empSettings.FirstName) || string.IsNullOrEmpty(empSettings.LastName)
                    || (!string.IsNullOrEmpty(empSettings.Email) && !IsEmailValid(empSettings.Email)
                    || !string.IsNullOrEmpty(empSettings.Phone1) && !IsPhoneNumber(empSettings.Phone1)))
                {
                    // Every error is recomputed, so fields fixed since the last attempt lose their
                    // message. Example: FirstName "", LastName "A", Email "x" gives fnError set,
                    // lnError "" and EmError set, and nothing is sent.
                    fnError = string.IsNullOrEmpty(empSettings.FirstName) ? "The First Name field is required." : "";
                    lnError = string.IsNullOrEmpty(empSettings.LastName) ? "The Last Name field is required." : "";
                    EmError = !string.IsNullOrEmpty(empSettings.Email) && !IsEmailValid(empSettings.Email) ? "This is not a proper email format." : "";
                    PhError = !string.IsNullOrEmpty(empSettings.Phone1) && !IsPhoneNumber(empSettings.Phone1) ? "This is not a proper phone format." : "";
                   
                }
                else
                {
                    Feedback feedback = new();
                    // The whole empSettings object is sent, including any fields the user did not
                    // touch.
                    feedback = await _services.UserService.PutEmployeeProfileSettingsAsync(empSettings);

                    if (feedback.Success)
                    {
                        _notify.Success("Saved", 5000);
                        // Errors are cleared only after a confirmed save; a failed save keeps the
                        // previous messages.
                        lnError = string.Empty;
                        fnError = string.Empty;
                        EmError = string.Empty;
                        PhError = string.Empty;
                    }
                    else
                    {
                        // The server's message is shown as-is with the longer duration used for
                        // errors.
                        _notify.Error(feedback.Message, 60000);
                    }
                }
            }
            catch (Exception ex)
            {

                _notify.Error(ex.Message, 60000);
            }
            
                
        }
        #endregion Api
        private void OpenPasswordChange()
        {
            // Passing true forces a full page load of the password route instead of client-side
            // navigation.
            _navMgr.NavigateTo("/user/change-password", true);
        }
        #region Utility Methods

        /// <summary>
        /// MailAddress throws on text it cannot parse, which is caught and reported as invalid.
        /// </summary>
        private bool IsEmailValid(string email)
        {
            try
            {
                MailAddress mail = new MailAddress(email);
                return mail.Address == email;
            }
            catch
            {
                // Any parsing failure counts as invalid.
                return false;
            }
        }

        private bool IsPhoneNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            return true;

        }
        #endregion
    }
}
