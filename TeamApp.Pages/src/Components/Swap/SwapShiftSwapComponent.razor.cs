/*
 * Renders a form for dropping or trading one scheduled shift and sends the choice to the shift
 * service. The render tree reads the component's properties and its value callbacks write them
 * back. btnSelected picks Swap, Trade or Either, while Reason, SwapEmployee, Comments and
 * OfferDeadline hold the inputs. OnInitializedAsync builds the shift summary and a default
 * deadline before the first render. HandleSubmit turns that state into a SwapAction, sends it and
 * reports the result as a notification. It then reloads the parent's schedule and tells the parent
 * whether the window should stay open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;
using TeamWork.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using TeamApp.Services.Wrappers;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.State.User;

namespace TeamApp.Pages.Components.Swap
{
    public class SwapShiftSwapComponent : ComponentBase
    {
        #region Parameters
        /// <summary>
        /// The shift being offered. The render tree reads it directly, and its Id is the target of
        /// both validation and submission.
        /// </summary>
        [Parameter]
        public EmpSwapShift ViewModel { get; set; }

        /// <summary>
        /// Paired with ScheduleChanged for two-way binding. After a submit it is reloaded by Id and
        /// pushed back to the parent.
        /// </summary>
        [Parameter]
        public EmpShift Schedule { get; set; }
       
        /// <summary>
        /// Paired with ShowWindowChanged. HandleSubmit sets it true after a failed submit so the
        /// user can correct the form, and false after a successful one.
        /// </summary>
        [Parameter]
        public bool ShowWindow { get; set; }
        [Parameter]
        public EventCallback<bool> ShowWindowChanged { get; set; }


        [Parameter]
        public EventCallback<EmpShift> ScheduleChanged { get; set; }
        #endregion

        #region Inject
        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }
        
        [Inject]
        private UserState _userState { get; set; }
        
        [Inject]
        private NotificationService _notify { get; set; }
        #endregion

        #region Properties
        public bool ValidSubmit { get; set; }
        public SwapAction swapAction { get; set; } 
        /// <summary>
        /// Selection flags for the three toggle buttons, in the order Swap, Trade, Either. Each
        /// click handler sets one of the first three to true and the other two to false, so exactly
        /// one action is chosen, and Swap starts selected.
        /// </summary>
        public bool[] btnSelected { get; set; } = new[] { true, false, false, false };
        /// <summary>
        /// Null while the drop-down shows its "Anyone" default text. Otherwise it holds the chosen
        /// employee's LocalEmployeeId.
        /// </summary>
        public int? SwapEmployee { get; set; } = null;
        public string Reason { get; set; }
        public string? Comments { get; set; } = null;
        public DateTime? OfferDeadline { get; set; } = null;
        /// <summary>
        /// HTML built in OnInitializedAsync and rendered unescaped as markup, so any text placed
        /// into it must already be encoded.
        /// </summary>
        public string ShiftInfo { get; set; }
        #endregion

        #region Layout
        /// <summary>
        /// The sequence numbers passed to each builder call are fixed constants that Blazor's
        /// diffing uses to match frames between renders. They must stay unique within this method
        /// and must not be computed at runtime. Every Open call is closed in reverse order, ending
        /// with the outer container.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            /* Shift summary */
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row mb-1 mt-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-sm-12");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "alert alert-info p-1");
            // Cast to MarkupString so the line breaks in ShiftInfo render as HTML rather than
            // literal text.
            builder.AddContent(8, (MarkupString)ShiftInfo);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            /* Action buttons */
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row mb-1");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-sm-12");
            builder.OpenComponent<TelerikButtonGroup>(13);
            builder.AddAttribute(14, "SelectionMode", ButtonGroupSelectionMode.Single);
            // The buttons are declared in a nested fragment with its own builder. Their Selected
            // values come from btnSelected, so a re-render reflects the last click.
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(group =>
            {
                group.OpenComponent<ButtonGroupToggleButton>(16);
                group.AddAttribute(17, "Selected", btnSelected[0]);
                group.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    btnSelected[0] = true;
                    btnSelected[1] = false;
                    btnSelected[2] = false;
                }));
                group.AddAttribute(19, "ChildContent", (RenderFragment)(content => content.AddContent(20, "Swap")));
                group.CloseComponent();

                group.OpenComponent<ButtonGroupToggleButton>(21);
                group.AddAttribute(22, "Selected", btnSelected[1]);
                // Trade and Either can be clicked only when the shift allows trading; otherwise
                // Swap is the only option that can be chosen.
                group.AddAttribute(23, "Enabled", ViewModel.CanTrade);
                group.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    btnSelected[0] = false;
                    btnSelected[1] = true;
                    btnSelected[2] = false;
                }));
                group.AddAttribute(25, "ChildContent", (RenderFragment)(content => content.AddContent(26, "Trade")));
                group.CloseComponent();

                group.OpenComponent<ButtonGroupToggleButton>(27);
                group.AddAttribute(28, "Selected", btnSelected[2]);
                group.AddAttribute(29, "Enabled", ViewModel.CanTrade);
                group.AddAttribute(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    btnSelected[0] = false;
                    btnSelected[1] = false;
                    btnSelected[2] = true;
                }));
                group.AddAttribute(31, "ChildContent", (RenderFragment)(content => content.AddContent(32, "Either")));
                group.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            /* Reason */
            if (ViewModel.Reasons != null && ViewModel.Reasons.Count > 0)
            {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "row");
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "col-sm-12");
                builder.AddMarkupContent(37, "<span>Reason:</span>");
                builder.OpenComponent<TelerikDropDownList<Choice, string>>(38);
                builder.AddAttribute(39, "Data", (IEnumerable<Choice>)ViewModel.Reasons);
                builder.AddAttribute(40, "DefaultText", "");
                builder.AddAttribute(41, "TextField", "Name");
                // Name is both the shown text and the bound value, so Reason holds the reason's
                // name string.
                builder.AddAttribute(42, "ValueField", "Name");
                builder.AddAttribute(43, "Value", Reason);
                builder.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => Reason = value));
                // Value, ValueChanged and ValueExpression together form the two-way binding. The
                // expression identifies which property is bound.
                builder.AddAttribute(45, "ValueExpression", (Expression<Func<string>>)(() => Reason));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            /* Swap with */
            builder.AddMarkupContent(46, "<div class=\"row\"><div class=\"col-sm-12\"><span>Swap With:</span></div></div>");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "row");
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "col");
            builder.OpenComponent<TelerikDropDownList<TeamWork.Core.SwapEmployee, int?>>(51);
            builder.AddAttribute(52, "Data", (IEnumerable<TeamWork.Core.SwapEmployee>)ViewModel.SwapEmployees);
            builder.AddAttribute(53, "DefaultText", "Anyone");
            builder.AddAttribute(54, "TextField", "FullName");
            builder.AddAttribute(55, "ValueField", "LocalEmployeeId");
            // OnChange and ValueChanged both write SwapEmployee. OnChange delivers the value boxed
            // as object, which is why the handler casts it.
            builder.AddAttribute(56, "OnChange", EventCallback.Factory.Create<object>(this, SwapEmpSelectList_OnChangeHandler));
            builder.AddAttribute(57, "Value", SwapEmployee);
            builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => SwapEmployee = value));
            builder.AddAttribute(59, "ValueExpression", (Expression<Func<int?>>)(() => SwapEmployee));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            /* Comment */
            builder.OpenElement(60, "div");
            // While Swap is selected, the comment and deadline rows are hidden with d-none rather
            // than left out. Their components stay in the tree and keep their bound values when
            // the user switches actions.
            builder.AddAttribute(61, "class", "row " + (btnSelected[0] ? "d-none" : ""));
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "col-sm-12");
            builder.OpenElement(64, "span");
            // The asterisk marks Comment as required only for Either, while the deadline label
            // below is starred for both Trade and Either.
            builder.AddContent(65, btnSelected[2] ? "*" : "");
            builder.AddContent(66, "Comment:");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "row " + (btnSelected[0] ? "d-none" : ""));
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "col");
            builder.OpenComponent<TelerikTextArea>(71);
            builder.AddAttribute(72, "Value", Comments);
            builder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => Comments = value));
            builder.AddAttribute(74, "ValueExpression", (Expression<Func<string>>)(() => Comments));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            /* Offer deadline */
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "row " + (btnSelected[0] ? "d-none" : ""));
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "col-sm-12");
            builder.OpenElement(79, "span");
            builder.AddContent(80, !btnSelected[0] ? "*" : "");
            builder.AddContent(81, "Offer Deadline:");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "row " + (btnSelected[0] ? "d-none" : ""));
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "col");
            builder.OpenComponent<TelerikDateTimePicker<DateTime?>>(86);
            builder.AddAttribute(87, "Format", "MM-dd-yyyy hh:mm tt");
            // The placeholder is today at midnight, so its time part reads "12:00 AM", written in
            // the same format the picker uses.
            builder.AddAttribute(88, "Placeholder", DateTime.Today.ToString("MM-dd-yyyy hh:mm tt"));
            // The picker limits choices to the view model's range. The default set in
            // OnInitializedAsync is not checked against that range here.
            builder.AddAttribute(89, "Max", ViewModel.DeadlineMax);
            builder.AddAttribute(90, "Min", ViewModel.DeadlineMin);
            builder.AddAttribute(91, "PopupClass", "popup-custom");
            builder.AddAttribute(92, "Value", OfferDeadline);
            builder.AddAttribute(93, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => OfferDeadline = value));
            builder.AddAttribute(94, "ValueExpression", (Expression<Func<DateTime?>>)(() => OfferDeadline));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(95, "<div>You remain responsible for the shift until it is claimed.</div>");

            /* Save */
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "row mt-4");
            builder.OpenElement(98, "div");
            builder.AddAttribute(99, "class", "col justify-content-end");
            builder.OpenComponent<TelerikButton>(100);
            builder.AddAttribute(101, "ThemeColor", "primary");
            // The callback wraps HandleSubmit as a plain action, so the click returns at the
            // handler's first await. HandleSubmit therefore requests its own re-render when it
            // finishes.
            builder.AddAttribute(102, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
            builder.AddAttribute(103, "ChildContent", (RenderFragment)(content => content.AddContent(104, "Save")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
        #endregion

        #region Initialize
        protected override async Task OnInitializedAsync()
        {
            if (ViewModel != null)
            {
                // The default deadline is two hours before the shift starts; for a 9:00 AM start
                // it is 7:00 AM.
                OfferDeadline = ViewModel.Start.AddHours(-2);

                // Location and station names are HTML-encoded because the result is rendered as
                // raw markup; the times come from formatting DateTime values. For a 9:00 AM to
                // 5:00 PM shift with a 12:00 PM to 12:30 PM break and Hours of 7.5, the text
                // includes "9:00 AM - 5:00 PM (12:00 PM-12:30 PM)" and "7.50 hours". The break
                // part is left out unless both break times are set.
                ShiftInfo = WebUtility.HtmlEncode(ViewModel.LocName) + ", " + WebUtility.HtmlEncode(ViewModel.StnName)
                + "<br>" + ViewModel.Start.ToString("ddd, M/d/yyyy") + ", " + ViewModel.Start.ToString("h:mm tt") + " - " + ViewModel.End.ToString("h:mm tt") +
                (ViewModel.BreakStart != null && ViewModel.BreakEnd != null ? " (" + ((DateTime)ViewModel.BreakStart).ToString("h:mm tt") + "-" + ((DateTime)ViewModel.BreakEnd).ToString("h:mm tt") + ")" : "") +
                "<br>" + ViewModel.Hours.ToString("N2") + " hours";
            }
            else
            {
                // Without a view model the summary is an empty string rather than null.
                ShiftInfo = "";
            }
        }
        #endregion

        #region Methods
        private void SwapEmpSelectList_OnChangeHandler(object input)
        {
            // The boxed value is cast back to int?. A null value stays null, which means Anyone.
            SwapEmployee = ((int?)input);
        }

        private async void HandleSubmit()
        {
            Feedback fb = new Feedback();
            var fbShift = new Feedback<EmpShift>();

            // Empty Comments are sent as null rather than an empty string. The action and reason
            // are filled in by the branch below that matches the selected button.
            var swap = new SwapAction()
            {
                toLocalEmpId = SwapEmployee != null ? SwapEmployee : null,
                tradeNote = !string.IsNullOrEmpty(Comments) ? Comments : null,
                tradeDeadline = OfferDeadline != null ? OfferDeadline : null
            };

            // The required reason is checked before any service call. Returning here skips the
            // schedule refresh and leaves ShowWindow untouched, so the window stays open.
            if (ViewModel.Reasons != null && ViewModel.Reasons.Count > 0 && string.IsNullOrEmpty(Reason))
            {
                _notify.Error("Selecting a Reason is required...", 5_000);
                return;
            }

            // Swap sends a drop request directly, with no validation and no deadline check.
            if (btnSelected[0])
            {
                swap.action = SwapActionType.Drop;
                swap.reason = Reason;

                fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
            }
            else if (btnSelected[1])
            {
                swap.action = SwapActionType.Trade;
                swap.reason = Reason;

                // Validation only informs the request. A successful response sets isValidated from
                // CanTrade, but the submission below runs whether or not validation succeeded or
                // allowed the trade.
                var validateTrade = await _services.ShiftService.GetShiftSwapValidate(ViewModel.Id, swap.toLocalEmpId, swap.toShiftId, false);

                if (validateTrade.Success)
                {
                    swap.isValidated = validateTrade.Data.CanTrade;
                }

                // A missing deadline replaces the service call with a warning feedback. The error
                // notification below shows its message when that feedback is not successful.
                if (OfferDeadline != null)
                {
                    fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
                }
                else
                {
                    fb = fb.WARNING("The Offer Deadline field is required!");
                }
            }
            else if (btnSelected[2])
            {
                swap.action = SwapActionType.Either;
                swap.reason = Reason;

                var validate = await _services.ShiftService.GetShiftSwapValidate(ViewModel.Id, swap.toLocalEmpId, swap.toShiftId, false);

                if (validate.Success)
                {
                    swap.isValidated = validate.Data.CanTrade;
                }

                if (OfferDeadline != null)
                {
                    fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
                }
                else
                {
                    fb = fb.WARNING("The Comments and Offer Deadline fields are required!");
                }
            }

            if (fb.Success)
            {
                _notify.Success("Success!", 5_000);
            }
            else
            {
                // The message from the service is preferred; the generic error text is shown only
                // when that message is null or empty.
                _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : "Error: Could not complete Action", 5_000);
            }

            /* Get updated Schedule */
            if (Schedule != null)
            {
                // The schedule is reloaded after every submit that gets past the reason check,
                // failed ones included, so the parent sees the current server state. When Schedule
                // is null, fbShift keeps its default instance.
                fbShift = await _services.ShiftService.GetEmpShift(Schedule.Id);
            }

            if (fbShift.Success)
            {
                Schedule = fbShift.Data;

                // Raising ScheduleChanged hands the reloaded shift to the parent's binding.
                // Assigning the parameter alone would be overwritten the next time the parent
                // renders.
                await ScheduleChanged.InvokeAsync(Schedule);
            }

            // A failed or warned submit keeps the window open so the inputs can be corrected; a
            // successful one closes it.
            if (fb.Success == false)
            {
                ShowWindow = true;
            }
            else
            {
                ShowWindow = false;
            }
            // The window closes only if the parent takes this value through its binding.
            // InvokeAsync then runs StateHasChanged on the renderer's context, because the click
            // callback has already completed by this point.
            await ShowWindowChanged.InvokeAsync(ShowWindow);
            await InvokeAsync(StateHasChanged);
        }

        private void HandleInvalidSubmit()
        {
            ValidSubmit = false;
        }
        #endregion
    }
}
