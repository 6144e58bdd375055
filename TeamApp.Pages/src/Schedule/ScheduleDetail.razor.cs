/*
 * Blazor page at /scheduledetail/{Id} that shows one employee shift and lets the user act on it,
 * with the render tree built by hand instead of from Razor markup. OnInitializedAsync loads the
 * shift by Id, then loads split or swap data only when the shift's link flags call for it.
 * BuildRenderTree picks one of three views from two flags: the detail table with action buttons,
 * an edit sub-component chosen by DetailsType, or a cancel confirmation. The buttons flip those
 * flags, which makes the page re-render into the matching view. Approve, cancel and remove call
 * the shift service, show a notification, and on success navigate back to /schedule.
 */
using TeamApp.Shared;
using TeamApp.Models.Helpers;
using TeamApp.ComponentLibrary.Helpers;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.Models.Enums;
using TeamApp.Services.Wrappers;
using TeamApp.Pages.Components.Swap;
using TeamApp.Pages.Components.Split;
using TeamApp.Pages.Components.Helpers;
using TeamWork.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace TeamApp.Pages.Schedule
{
    /// <summary>
    /// The int constraint means a non-numeric segment does not match this route, so Id is always a
    /// parsed integer here.
    /// </summary>
    [Route(@"/scheduledetail/{Id:int}")]
    public class ScheduleDetail : ComponentBase
    {
        [Parameter]
        public int Id { get; set; }
        /// <summary>
        /// Must be cascaded by an enclosing MainLayout, because OnInitializedAsync calls it
        /// unconditionally to set the page title.
        /// </summary>
        [CascadingParameter] private MainLayout Layout { get; set; }
        private string PageTitle { get; set; } = "Shift Detail";
        /// <summary>
        /// Read by the switch in the edit view to choose which edit component to render; set only
        /// through ShowDetails.
        /// </summary>
        private ScheduleEditType DetailsType { get; set; }
        private string DetailsTitle { get; set; }

        /// <summary>
        /// The loaded shift that drives every view. The swap and split models below stay null
        /// unless the matching link flags caused them to be fetched.
        /// </summary>
        public EmpShift schedule { get; set; }
        public EmpSwapShift swapShift { get; set; }
        public EmpSplitShift splitShift { get; set; }
        /// <summary>
        /// The two flags pick the view. The detail view needs both to be false, and when both are
        /// true the edit view wins because it is checked first.
        /// </summary>
        private bool IsDetailsModalVisible;
        private bool IsCancelModalVisible;
        private WindowState DetailsModalState;
        /// <summary>
        /// Holds the last service result for each load, replaced by the awaited calls in
        /// OnInitializedAsync.
        /// </summary>
        private Feedback<EmpShift> fb = new Feedback<EmpShift>();
        private Feedback<EmpSwapShift> fbSwap = new Feedback<EmpSwapShift>();
        private Feedback<EmpSplitShift> fbSplit = new Feedback<EmpSplitShift>();

        /// <summary>
        /// The first five action buttons use ActionColumnClass; Merge, Approve, Cancel and Remove
        /// use the alternate ordering of the same classes.
        /// </summary>
        private const string ActionColumnClass = "mb-2 mb-sm-1 col-sm-12 col-md-4 col-lg-2";
        private const string ActionColumnClassAlt = "col-sm-12 mb-2 col-md-4 col-lg-2";

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders,
        /// and each branch uses its own range. The helper methods wrap their output in regions, so
        /// their inner numbers can restart at 0 without clashing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The top back button is always emitted so its frame stays stable, but it is hidden
            // with d-none while either overlay view is shown, since each overlay renders its own
            // back button.
            RenderBackButton(builder, 0, IsCancelModalVisible || IsDetailsModalVisible ? "d-none" : "", GoBack);

            // Detail view: a centered heading, a nested striped table of shift fields, then one
            // button per enabled action.
            if (schedule != null && !IsDetailsModalVisible && !IsCancelModalVisible)
            {
                builder.OpenElement(1, "div");
                builder.AddAttribute(2, "class", "row mt-2 mb-3");
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "col-12 text-center");
                builder.OpenElement(5, "h5");
                builder.AddContent(6, $"{schedule.LocName} - {schedule.StnName}");
                builder.CloseElement();
                builder.OpenElement(7, "span");
                builder.AddContent(8, $"{FormatTime(schedule.Start)} - {FormatTime(schedule.End)}, ({schedule.Hours} hrs)");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(9, "table");
                builder.AddAttribute(10, "class", "w-100 table table-responsive table-bordered table-striped");
                builder.AddAttribute(11, "style", "font-size:14px !important;");
                builder.OpenElement(12, "tbody");
                builder.AddAttribute(13, "class", "w-100");
                builder.OpenElement(14, "tr");
                builder.AddAttribute(15, "class", "w-100");
                builder.OpenElement(16, "td");
                builder.AddAttribute(17, "style", "width:100%");
                builder.OpenElement(18, "table");
                builder.AddAttribute(19, "class", "table-striped w-100");

                builder.OpenElement(20, "tr");
                builder.AddAttribute(21, "class", "w-100");
                // The Date label is added as literal markup. The value is formatted with a fixed
                // weekday plus month/day/year pattern.
                builder.AddMarkupContent(22, "<td width=\"40%\">Date</td>");
                builder.OpenElement(23, "th");
                builder.AddAttribute(24, "class", "text-right");
                builder.AddAttribute(25, "width", "100%");
                builder.AddContent(26, schedule.Start.ToString("ddd, MM/dd/yyyy"));
                builder.CloseElement();
                builder.CloseElement();

                // Times reuses the heading's formatting. For example, a 9:00–17:30 shift of 8.5
                // hours reads "9 AM - 5:30 PM, (8.5 hrs)".
                RenderDetailRow(builder, 27, "Times", $"{FormatTime(schedule.Start)} - {FormatTime(schedule.End)}, ({schedule.Hours} hrs)");
                RenderDetailRow(builder, 28, "Break", $"{FormatTime(schedule.BreakStart)} - {FormatTime(schedule.BreakEnd)}");
                RenderDetailRow(builder, 29, "Location", schedule.LocName);
                RenderDetailRow(builder, 30, "Station", schedule.StnName);
                // Group and Client rows appear only when those strings are non-empty.
                if (!string.IsNullOrEmpty(schedule.ShiftGroup))
                {
                    RenderDetailRow(builder, 31, "Group", schedule.ShiftGroup);
                }
                if (!string.IsNullOrEmpty(schedule.CliName))
                {
                    RenderDetailRow(builder, 32, "Client", schedule.CliName);
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "row m-1");
                if (schedule.ShowSwapLink)
                {
                    RenderActionButton(builder, 35, ActionColumnClass, "primary", "SWAP", () => ShowDetails(ScheduleEditType.Swap));
                }
                if (schedule.ShowTradeLink)
                {
                    RenderActionButton(builder, 36, ActionColumnClass, "info", "MY TRADE", () => ShowDetails(ScheduleEditType.Trade));
                }
                if (schedule.ShowReclaimLink)
                {
                    RenderActionButton(builder, 37, ActionColumnClass, "warning", "RECLAIM", () => ShowDetails(ScheduleEditType.Reclaim));
                }
                if (schedule.ShowSplitLink)
                {
                    RenderActionButton(builder, 38, ActionColumnClass, "success", "SPLIT", () => ShowDetails(ScheduleEditType.Split));
                }
                if (schedule.ShowMergeLink)
                {
                    RenderActionButton(builder, 39, ActionColumnClassAlt, "dark", "MERGE", () => ShowDetails(ScheduleEditType.Merge));
                }
                // Approve is hidden if the server already marks the shift as approved, or if
                // ApproveShift succeeded during this page's lifetime (wasApproved).
                if (schedule.ShowApproveLink && !schedule.IsApproved && !wasApproved)
                {
                    RenderActionButton(builder, 40, ActionColumnClassAlt, "warning", "OK (Approve)", ApproveShift);
                }
                if (schedule.ShowCancelLink)
                {
                    // Cancel does not call the service directly. It only opens the confirmation
                    // view, and CancelShift runs from that view's Yes button.
                    RenderActionButton(builder, 41, ActionColumnClassAlt, "warning", "CANCEL", () => IsCancelModalVisible = true);
                }
                if (schedule.ShowUnassignLink)
                {
                    RenderActionButton(builder, 42, ActionColumnClassAlt, "warning", "REMOVE", UnassignShift);
                }
                builder.CloseElement();
                // The return keeps the edit and cancel branches from also rendering.
                return;
            }

            // Edit view: its own back button closes the view, then a title row and the component
            // for DetailsType.
            if (schedule != null && IsDetailsModalVisible)
            {
                RenderBackButton(builder, 43, null, () => IsDetailsModalVisible = false);

                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "container-fluid");
                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "row mb-1");
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "col-sm-12");
                builder.OpenElement(50, "span");
                builder.AddAttribute(51, "class", "h3");
                builder.AddContent(52, schedule.Title);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Swap, Trade and Reclaim share swapShift as their view model; Split and Merge
                // share splitShift. Approve gets the shift itself and no Schedule binding. Any
                // other value renders only the back button and title.
                switch (DetailsType)
                {
                    case ScheduleEditType.Swap:
                        RenderEditComponent<SwapShiftSwapComponent>(builder, 53, swapShift, true);
                        return;
                    case ScheduleEditType.Trade:
                        RenderEditComponent<SwapShiftTradeComponent>(builder, 54, swapShift, true);
                        return;
                    case ScheduleEditType.Reclaim:
                        RenderEditComponent<SwapShiftReclaimComponent>(builder, 55, swapShift, true);
                        return;
                    case ScheduleEditType.Split:
                        RenderEditComponent<SplitShiftComponent>(builder, 56, splitShift, true);
                        return;
                    case ScheduleEditType.Merge:
                        RenderEditComponent<MergeShiftComponent>(builder, 57, splitShift, true);
                        return;
                    case ScheduleEditType.Approve:
                        RenderEditComponent<ApproveShiftComponent>(builder, 58, schedule, false);
                        return;
                    default:
                        return;
                }
            }

            // Cancel confirmation: No and the back button both just clear the flag, and Yes runs
            // CancelShift.
            if (schedule != null && IsCancelModalVisible)
            {
                RenderBackButton(builder, 59, null, () => IsCancelModalVisible = false);

                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "container");
                builder.AddMarkupContent(62, "<div class=\"row mt-5 mb-3\"><div class=\"col-sm-12 p-3 text-center\"><span class=\"h3\">Shift Cancellation</span>\r\n                <p>Are you sure you want to cancel this shift?</p></div></div>");
                builder.OpenElement(63, "div");
                builder.AddAttribute(64, "class", "row");

                builder.OpenElement(65, "div");
                builder.AddAttribute(66, "class", "col-sm-6");
                builder.OpenComponent<TelerikButton>(67);
                builder.AddComponentParameter(68, "Class", "w-100");
                builder.AddComponentParameter(69, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsCancelModalVisible = false));
                builder.AddAttribute(70, "ChildContent", (RenderFragment)(content => content.AddContent(0, "No")));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "col-sm-6");
                builder.OpenComponent<TelerikButton>(73);
                builder.AddComponentParameter(74, "Class", "w-100");
                builder.AddComponentParameter(75, "ThemeColor", "primary");
                builder.AddComponentParameter(76, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelShift));
                builder.AddAttribute(77, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Yes")));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            // Fallback shown only when there is no shift object at all.
            if (schedule == null)
            {
                builder.OpenComponent<NoResultsComponent>(78);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// A null cssClass leaves the Class parameter out entirely, while an empty string passes an
        /// empty Class. The click Action is wrapped in an EventCallback bound to this component, so
        /// the page re-renders after it runs.
        /// </summary>
        private void RenderBackButton(RenderTreeBuilder builder, int sequence, string cssClass, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikButton>(0);
            if (cssClass != null)
            {
                builder.AddComponentParameter(1, "Class", cssClass);
            }
            builder.AddComponentParameter(2, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(3, "Icon", FontIcon.ChevronLeft);
            builder.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits a two-cell row inside its own region. The label is inserted as raw markup, and the
        /// value is added as text content.
        /// </summary>
        private void RenderDetailRow(RenderTreeBuilder builder, int sequence, string label, string value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.AddMarkupContent(1, $"<td>{label}</td>");
            builder.OpenElement(2, "th");
            builder.AddContent(3, value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps a full-width Telerik button in a column div, inside a region so callers pass only
        /// one outer sequence number per button.
        /// </summary>
        private void RenderActionButton(RenderTreeBuilder builder, int sequence, string columnClass, string themeColor, string text, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenComponent<TelerikButton>(2);
            builder.AddComponentParameter(3, "Class", "w-100");
            builder.AddComponentParameter(4, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(5, "ThemeColor", themeColor);
            builder.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Passes the view model and a two-way ShowWindow binding. The child can clear the flag
        /// through ShowWindowChanged, which returns the page to the detail view. When bindSchedule
        /// is true, the shift is also two-way bound, so the child can replace the parent's schedule
        /// object.
        /// </summary>
        private void RenderEditComponent<TComponent>(RenderTreeBuilder builder, int sequence, object viewModel, bool bindSchedule) where TComponent : IComponent
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TComponent>(0);
            builder.AddComponentParameter(1, "ViewModel", viewModel);
            if (bindSchedule)
            {
                builder.AddComponentParameter(2, "Schedule", schedule);
                builder.AddComponentParameter(3, "ScheduleChanged", EventCallback.Factory.Create<EmpShift>(this, value => schedule = value));
            }
            builder.AddComponentParameter(4, "ShowWindow", IsDetailsModalVisible);
            builder.AddComponentParameter(5, "ShowWindowChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Drops minutes when they are zero. For example, 9:00 becomes "9 AM" and 9:30 becomes
        /// "9:30 AM", with designators from the current culture.
        /// </summary>
        private static string FormatTime(DateTime time)
        {
            return time.Minute > 0 ? time.ToString("h:mm tt") : time.ToString("h tt");
        }

        /// <summary>
        /// A missing time becomes an empty string, so a shift with no break shows just " - " in the
        /// Break row.
        /// </summary>
        private static string FormatTime(DateTime? time)
        {
            return time.HasValue ? FormatTime(time.Value) : "";
        }

        /// <summary>
        /// Loads the shift first, then fetches split and/or swap data depending on which links the
        /// shift enables. Each secondary fetch is kept only when it reports success.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Layout.UpdatePageTitle(PageTitle);
            // The shift is assigned before the first await, so any render during loading shows the
            // detail view with an empty shift rather than the no-results fallback.
            schedule = new EmpShift();

            fb = await _services.ShiftService.GetEmpShift(Id);
            if (fb.Success && fb.Data != null)
            {
                schedule = fb.Data;
                // Approve is grouped with Split and Merge here, so the split model is also fetched
                // for shifts that only allow approval.
                if (schedule.ShowSplitLink || schedule.ShowMergeLink || schedule.ShowApproveLink)
                {
                    fbSplit = await _services.ShiftService.GetEmpSplitShift(schedule.Id);
                    if (fbSplit.Success)
                    {
                        splitShift = fbSplit.Data;
                    }
                }
                // One swap model serves all three swap-style actions.
                if (schedule.ShowSwapLink || schedule.ShowReclaimLink || schedule.ShowTradeLink)
                {
                    fbSwap = await _services.ShiftService.GetEmpSwapShift(schedule.Id);
                    if (fbSwap.Success)
                    {
                        swapShift = fbSwap.Data;
                    }
                }
            }
            else
            {
                // An int.MaxValue duration keeps the load error on screen. The shift is then reset
                // to an empty object, so the page still renders the detail view.
                _notify.Error(fb.Message, int.MaxValue);
                schedule = new EmpShift();
            }
        }
        /// <summary>
        /// Records which edit component to show and opens the edit view. DetailsTitle is derived
        /// from the enum name, e.g. "Swap - Detail".
        /// </summary>
        private void ShowDetails(ScheduleEditType Type)
        {
            DetailsType = Type;
            DetailsTitle = $"{Type.ToString()} - Detail";
            IsDetailsModalVisible = true;
        }
        /// <summary>
        /// The true argument forces a full page load of /schedule rather than in-app navigation.
        /// </summary>
        private void GoBack()
        {
            _navMgr.NavigateTo($"/schedule", true);
        }

        /// <summary>
        /// Set only after a successful approve, so the Approve button stays hidden even though the
        /// schedule object is not reloaded.
        /// </summary>
        private bool wasApproved;
        /// <summary>
        /// Runs as an async void Action, so the button's automatic re-render happens at the first
        /// await, before the result arrives. On success it leaves for /schedule without a forced
        /// reload; on failure it shows the server message, or a generic one if that is empty, for
        /// 60 seconds.
        /// </summary>
        private async void ApproveShift()
        {
            var fb = new Feedback();
            fb = await _services.ShiftService.PutShiftApprove(Id);
            if (fb.Success)
            {
                wasApproved = true;
                _notify.Success("Approved", 5000);
                _navMgr.NavigateTo($"/schedule", false, false);
            }
            else
            {
                _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : $"Error: Could not complete Action", 60000);
            }
        }
        private async void CancelShift()
        {
            var fb = new Feedback();
            // Clearing the flag before the call returns the page to the detail view while the
            // request is pending.
            IsCancelModalVisible = false;

            fb = await _services.ShiftService.PutShiftCancel(Id);
            if (fb.Success)
            {
                _notify.Success(fb.Message, 5000);
                _navMgr.NavigateTo($"/schedule", false, false);
            }
            else
            {
                _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : $"Error: Could not complete Action", 60000);
            }
            // This explicit re-render is needed because the automatic one after the click already
            // ran at the first await. InvokeAsync marshals it onto the renderer's context.
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Same pattern as CancelShift but calls the unassign endpoint, and it is reached directly
        /// from the REMOVE button with no confirmation step.
        /// </summary>
        private async void UnassignShift()
        {
            var fb = new Feedback();
            fb = await _services.ShiftService.PutShiftUnassign(Id);
            if (fb.Success)
            {
                _notify.Success(fb.Message, 5000);
                _navMgr.NavigateTo($"/schedule", false, false);
            }
            else
            {
                _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : $"Error: Could not complete Action", 60000);
            }

            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Injected dependencies: the API wrapper for all shift calls, the notification service for
        /// messages, and the navigation manager for returning to /schedule.
        /// </summary>
        [Inject] private ITeamWorkApiWrapper _services { get; set; }
        [Inject] private TeamApp.State.User.UserState _userState { get; set; }
        [Inject] private TeamApp.ComponentLibrary.Components.Notifications.NotificationService _notify { get; set; }
        [Inject] private NavigationManager _navMgr { get; set; }
    }
}
