/*
 * Shows an employee's timesheet for one pay period and lets the employee approve or unapprove it.
 * BuildRenderTree draws a shared confirmation dialog, a toolbar for picking or stepping dates, and
 * a scroll view with a per-location summary and a list of entries grouped by day. Every date
 * change and every approval round-trip goes through GetTimesheetAsync. That method calls
 * ClockService and overwrites timeSheet, Entries, Approvals, payPeriodId and the date fields that
 * later calls read. Toolbar handlers must set FormModel and dir before calling it, because the
 * fetch reads them from fields rather than from parameters.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using TeamApp.Services;
using TeamApp.Models.Helpers;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamWork.Core.Time;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using System.Collections.Generic;
using TeamApp.State.User;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Shared;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Services.Wrappers;
using TeamApp.Pages.Components.Helpers;
using Microsoft.AspNetCore.Components.Rendering;

namespace TeamApp.Pages.Time.Timesheet;

[Route("/time/timesheet")]
public class Timesheet : ComponentBase
    
    {
    /// <summary>
    /// Supplied by the enclosing layout and used only to set the page title during initialization.
    /// </summary>
    [CascadingParameter] public MainLayout Layout { get; set; }
    [Inject] private ITeamWorkApiWrapper _services {  get; set; }
    [Inject] private NotificationService _notify { get; set; }
    [Inject] private UserState _userState { get; set; }

    /// <summary>
    /// Holds the last timesheet the server returned. Its EmpApprovalStatus drives the approve
    /// button, the dialog text and which endpoint SendApproval calls. It starts as an empty
    /// instance so the first render can read it before any fetch finishes.
    /// </summary>
    public TeamWork.Core.Timesheet timeSheet { get; set; } = new TeamWork.Core.Timesheet();
    /// <summary>
    /// Holds one summary per location and renders as one table each. A failed Approvals call
    /// replaces the list with an empty one rather than leaving the previous period's rows.
    /// </summary>
    private List<TimesheetSummary> Approvals { get; set; } = new List<TimesheetSummary>();
    /// <summary>
    /// Starts empty, so the first render shows "No Data Found!" while the initial load is still
    /// running.
    /// </summary>
    private List<TimesheetEntry> Entries { get; set; } = new List<TimesheetEntry>();
    private readonly string PageTitle = "Timesheet";
    private List<AttendanceEmpDetailsViewModel> AttendanceList = new List<AttendanceEmpDetailsViewModel>();
    private bool showForm;
    private bool isFetching;
    private bool ShowDetails { get; set; } = true;
    private bool ShowSummary { get; set; } = true;
    private bool ShowConfirmApproval { get; set; }
    private bool ShowConfirmUnapproval { get; set; }
    /// <summary>
    /// Pay period that SendApproval approves or unapproves. It is only overwritten when a response
    /// carries a non-null PayPeriodId, so a null id keeps the previous period's value.
    /// </summary>
    private int payPeriodId { get; set; }
    /// <summary>
    /// TimeSheetStart and TimeSheetEnd hold the span of the timesheet currently shown. The step
    /// path sends them to PayPeriod, so they must reflect the last successful load. When the server
    /// omits a date, they fall back to now and to now plus 14 days.
    /// </summary>
    private DateTime TimeSheetStart { get; set; }
    private DateTime TimeSheetEnd { get; set; }
    /// <summary>
    /// Date range bound to the toolbar. End is nullable and is read with .Value when fetching, so
    /// it must be set before any fetch.
    /// </summary>
    public DateFilter FormModel { get; set; }
    /// <summary>
    /// Stepping direction for PayPeriod: true after Next and false after Prev. It is a field
    /// because GetTimesheetAsync reads it instead of taking it as an argument.
    /// </summary>
    private bool dir { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Hides the Telerik form's submit buttons. It collapses the date filter panel to zero
        // height with a 200 ms transition and opens it to 187px when it has the show class.
        builder.AddMarkupContent(0, "<style>\r\n    /* hide submit button */\r\n    .screen--time-attendance form.k-form .k-form-buttons,\r\n    .screen--time-attendance form.k-form .k-form-buttons .k-form-submit {\r\n        display: none;\r\n        pointer-events: none;\r\n    }\r\n\r\n    .screen--time-attendance .form--date-filters {\r\n        height: 0;\r\n        min-height: 0;\r\n        overflow: hidden;\r\n        transition: all 200ms linear;\r\n    }\r\n\r\n    .screen--time-attendance .form--date-filters.show {\r\n        height: 187px;\r\n        min-height: 187px;\r\n    }\r\n\r\n    .screen--time-attendance .template--main {\r\n        display: grid;\r\n        grid-template-columns: 10% 1fr;\r\n        gap: 0.625rem;\r\n    }\r\n</style>\r\n\r\n");

        // One dialog serves both confirmations. It is visible when either flag is set, and
        // ShowConfirmApproval picks the title, text and button label; otherwise the unapprove
        // wording is used.
        builder.OpenComponent<TelerikDialog>(1);
        builder.AddComponentParameter(2, "Visible", ShowConfirmApproval || ShowConfirmUnapproval);
        builder.AddComponentParameter(3, "CloseOnOverlayClick", true);
        builder.AddComponentParameter(4, "Title", ShowConfirmApproval ? "Approve" : "Unapprove");
        builder.AddComponentParameter(5, "Width", "90%");
        builder.AddAttribute(6, "DialogContent", (RenderFragment)(dialog =>
        {
            dialog.OpenElement(7, "p");
            dialog.AddContent(8, ShowConfirmApproval
                ? "Approve & Lock all time entries for this Timesheet. By clicking 'Approve' button you are stating that the time entries on this Timesheet are correct. You will not be able to do any further changes or additions to this time range."
                : "Undo employee approval of timesheet?");
            dialog.CloseElement();
        }));
        builder.AddAttribute(9, "DialogButtons", (RenderFragment)(buttons =>
        {
            buttons.OpenComponent<TelerikButton>(10);
            // Cancel clears both flags, which hides the dialog because Visible is their OR.
            buttons.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                ShowConfirmApproval = false;
                ShowConfirmUnapproval = false;
            }));
            buttons.AddComponentParameter(12, "ThemeColor", "error");
            buttons.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, "Cancel")));
            buttons.CloseComponent();
            buttons.AddMarkupContent(15, "\r\n        ");
            buttons.OpenComponent<TelerikButton>(16);
            // Confirm calls SendApproval for both modes. SendApproval chooses the endpoint from
            // timeSheet.EmpApprovalStatus, not from which flag opened the dialog.
            buttons.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SendApproval));
            buttons.AddComponentParameter(18, "ThemeColor", "primary");
            buttons.AddAttribute(19, "ChildContent", (RenderFragment)(text => text.AddContent(20, ShowConfirmApproval ? "Approve" : "Unapprove")));
            buttons.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(21, "\r\n\r\n");

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "screen--time-attendance vw-100 safe-area-height");
        builder.OpenComponent<TimesheetToolBar>(24);
        builder.AddComponentParameter(25, "ShowForm", showForm);
        builder.AddComponentParameter(26, "OnToggleShowForm", EventCallback.Factory.Create(this, ToggleShowForm));
        builder.AddComponentParameter(27, "OnPrevDate", EventCallback.Factory.Create(this, OnPrevBtnClick));
        builder.AddComponentParameter(28, "OnNextDate", EventCallback.Factory.Create(this, OnNextBtnClick));
        builder.AddComponentParameter(29, "OnChange", EventCallback.Factory.Create(this, OnChangeDate));
        builder.AddComponentParameter(30, "FormModel", FormModel);
        builder.CloseComponent();
        builder.AddMarkupContent(31, "\r\n\r\n    ");

        builder.OpenComponent<SafeAreaScrollView>(32);
        // The toggled value is 187 larger, matching the height the CSS gives the open date filter
        // panel, so the scroll area shrinks by the panel's height.
        builder.AddComponentParameter(33, "OffsetHeight", showForm ? "241" : "54");
        builder.AddAttribute(34, "ChildContent", (RenderFragment)(content =>
        {
            // The loader renders above the content rather than replacing it, so old data stays
            // visible during a refetch.
            if (isFetching)
            {
                content.OpenComponent<LoaderComponent>(35);
                content.CloseComponent();
            }
            // With no entries, the summary, the approve button and the details are all skipped,
            // even if Approvals or timeSheet hold data.
            if (Entries.Count == 0)
            {
                content.AddMarkupContent(36, "<div style=\"background-color: #F0F0F0;\" class=\"p-3\"><p class=\"mb-0 text-center\">No Data Found!</p></div>");
                return;
            }

            content.OpenElement(37, "div");
            content.AddAttribute(38, "style", "background-color: #F0F0F0;");
            content.AddAttribute(39, "class", "p-3");
            content.OpenElement(40, "span");
            content.AddAttribute(41, "class", "h4");
            content.AddMarkupContent(42, "\r\n                    Summary        \r\n                        ");
            content.OpenComponent<TelerikButton>(43);
            content.AddComponentParameter(44, "Icon", ShowSummary ? FontIcon.ChevronUp : FontIcon.ChevronDown);
            content.AddComponentParameter(45, "Rounded", "full");
            content.AddComponentParameter(46, "FillMode", "flat");
            content.AddComponentParameter(47, "ThemeColor", "secondary");
            content.AddComponentParameter(48, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ShowSummary = !ShowSummary; }));
            content.CloseComponent();
            content.CloseElement();
            content.AddMarkupContent(49, "\r\n                ");

            content.OpenElement(50, "div");
            content.AddAttribute(51, "class", ShowSummary ? "" : "d-none");
            content.OpenElement(52, "div");
            // EmpApprovalStatus is an int compared against the enum cast. Any value other than
            // CanApprove or CanUnapprove shows neither the label nor the button.
            var approvalPending = timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanApprove;
            var employeeApproved = timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanUnapprove;
            content.AddAttribute(53, "class", "my-1 " + (approvalPending || employeeApproved).ToString());
            if (employeeApproved)
            {
                content.AddMarkupContent(54, "<span class=\"k-text-success\">Employee Approved</span>");
            }
            if (approvalPending || employeeApproved)
            {
                content.OpenComponent<TelerikButton>(55);
                content.AddComponentParameter(56, "Rounded", "full");
                content.AddComponentParameter(57, "FillMode", "solid");
                // Primary styling marks a pending approval and warning styling marks an undo. The
                // label below re-reads the status directly and gives the same choice.
                content.AddComponentParameter(58, "ThemeColor", approvalPending ? "primary" : "warning");
                // The button only opens the confirmation dialog through ManageApproval; nothing is
                // sent until the dialog's confirm button is clicked.
                content.AddComponentParameter(59, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ManageApproval));
                content.AddAttribute(60, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(61, timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanApprove ? "Approve" : "Unapprove")));
                content.CloseComponent();
            }
            content.CloseElement();

            foreach (var summary in Approvals)
            {
                content.OpenElement(62, "table");
                content.AddAttribute(63, "class", "w-100");

                content.OpenElement(64, "tr");
                content.AddMarkupContent(65, "<td>Location</td>\r\n                                    ");
                content.OpenElement(66, "td");
                content.AddAttribute(67, "class", "text-right");
                content.AddContent(68, summary.LocName);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(69, "\r\n                                ");

                content.OpenElement(70, "tr");
                content.AddMarkupContent(71, "<td>Local</td>\r\n                                    ");
                content.OpenElement(72, "td");
                content.AddAttribute(73, "class", "text-right");
                // A status of zero means not locked. Any other value, including a null status
                // (which does not equal zero), shows "Locked, Approved".
                if (summary.LocalStatus == 0)
                {
                    content.AddMarkupContent(74, "<span>Not Locked</span>");
                }
                else
                {
                    content.AddMarkupContent(75, "<span class=\"font-weight-bold\">Locked, Approved </span>");
                }
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(76, "\r\n                                ");

                content.OpenElement(77, "tr");
                content.AddMarkupContent(78, "<td>Enterprise</td>\r\n                                    ");
                content.OpenElement(79, "td");
                content.AddAttribute(80, "class", "text-right");
                if (summary.EnterpriseStatus == 0)
                {
                    content.AddMarkupContent(81, "<span>Not Locked</span>");
                }
                else
                {
                    content.AddMarkupContent(82, "<span class=\"font-weight-bold\">Locked, Approved</span>");
                }
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(83, "\r\n                                ");

                content.OpenElement(84, "tr");
                // A row is hidden only when the count equals zero. A null count does not equal
                // zero, so its row stays visible and the ?? below prints 0.
                content.AddAttribute(85, "class", summary.Open == 0 ? "d-none" : "");
                content.AddMarkupContent(86, "<td>Open</td>\r\n                                    ");
                content.OpenElement(87, "td");
                content.AddAttribute(88, "class", "text-right");
                content.AddContent(89, summary.Open ?? 0);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(90, "\r\n                                ");

                content.OpenElement(91, "tr");
                content.AddAttribute(92, "class", summary.Error == 0 ? "d-none" : "");
                content.AddMarkupContent(93, "<td>Error</td>\r\n                                    ");
                content.OpenElement(94, "td");
                content.AddAttribute(95, "class", "text-right");
                content.AddContent(96, summary.Error ?? 0);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(97, "\r\n                                ");

                content.OpenElement(98, "tr");
                content.AddAttribute(99, "class", summary.Void == 0 ? "d-none" : "");
                content.AddMarkupContent(100, "<td>Void</td>\r\n                                    ");
                content.OpenElement(101, "td");
                content.AddAttribute(102, "class", "text-right");
                content.AddContent(103, summary.Void ?? 0);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(104, "\r\n                                ");

                content.OpenElement(105, "tr");
                content.AddMarkupContent(106, "<td>Valid</td>\r\n                                    ");
                content.OpenElement(107, "td");
                content.AddAttribute(108, "class", "text-right");
                content.AddContent(109, summary.Valid ?? 0);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(110, "\r\n                                ");

                content.OpenElement(111, "tr");
                content.AddMarkupContent(112, "<td>Regular</td>\r\n                                    ");
                content.OpenElement(113, "td");
                content.AddAttribute(114, "class", "text-right");
                // A value shows with two decimals under the current culture, for example 7.5 as
                // "7.50". A missing value shows as a bare 0 with no decimals.
                content.AddContent(115, summary.Regular.HasValue ? summary.Regular.Value.ToString("N2") : (object)0);
                content.CloseElement();
                content.CloseElement();
                content.AddMarkupContent(116, "\r\n                                ");

                content.OpenElement(117, "tr");
                content.AddMarkupContent(118, "<td>Total</td>\r\n                                    ");
                content.OpenElement(119, "td");
                content.AddAttribute(120, "class", "text-right");
                content.AddContent(121, summary.Total.HasValue ? summary.Total.Value.ToString("N2") : (object)0);
                content.CloseElement();
                content.CloseElement();

                content.CloseElement();
            }
            content.CloseElement();
            content.CloseElement();

            content.OpenElement(122, "div");
            content.AddAttribute(123, "style", "background-color: #F0F0F0;");
            content.AddAttribute(124, "class", "p-3");
            content.OpenElement(125, "span");
            content.AddAttribute(126, "class", "h4");
            content.AddMarkupContent(127, "\r\n                    Details\r\n                        ");
            content.OpenComponent<TelerikButton>(128);
            content.AddComponentParameter(129, "Icon", ShowDetails ? FontIcon.ChevronUp : FontIcon.ChevronDown);
            content.AddComponentParameter(130, "Rounded", "full");
            content.AddComponentParameter(131, "FillMode", "flat");
            content.AddComponentParameter(132, "ThemeColor", "secondary");
            content.AddComponentParameter(133, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { ShowDetails = !ShowDetails; }));
            content.CloseComponent();
            content.CloseElement();
            content.AddMarkupContent(134, "\r\n                ");

            content.OpenElement(135, "div");
            content.AddAttribute(136, "class", ShowDetails ? "" : "d-none");
            content.OpenElement(137, "ul");
            content.AddAttribute(138, "class", "list-unstyled");
            // GroupBy keeps days in the order they first appear in Entries, so the list follows
            // the server's order. The index resets per day, so only the first card of each day
            // gets ShowDate true and carries the date header.
            foreach (var day in Entries.GroupBy(g => g.Date).ToList())
            {
                var index = 0;
                foreach (var entry in day)
                {
                    content.OpenComponent<TimesheetCard>(139);
                    content.AddComponentParameter(140, "Data", entry);
                    content.AddComponentParameter(141, "ShowDate", index == 0);
                    content.CloseComponent();
                    index++;
                }
            }
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// FormModel is assigned before the first await, so the first render already passes a non-null
    /// model to the toolbar. The initial load asks for the timesheet covering today.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        Layout.UpdatePageTitle(PageTitle);
        FormModel = new()
        {
            End = DateTime.Now,
            Start = DateTime.Now
        };

        await GetTimesheetAsync(true);
        await InvokeAsync(StateHasChanged);
    }

    private void ToggleShowForm()
    {
        showForm = !showForm;
    }

    /// <summary>
    /// Collapsing End onto Start sends a one-day range to the initial path. On success, both dates
    /// are then replaced by the returned timesheet's range.
    /// </summary>
    private async Task OnChangeDate()
    {
        FormModel.End = FormModel.Start;
        await GetTimesheetAsync(true);
    }

    /// <summary>
    /// Moves both dates 14 days forward from the current Start. For example, a Start of day 1
    /// becomes day 15 and an End of day 29. dir is set to true before the fetch because the step
    /// path reads it when asking PayPeriod for the neighbouring period.
    /// </summary>
    private async Task OnNextBtnClick()
    {
        var newDate = FormModel.Start.AddDays(14);
        FormModel.Start = newDate;
        FormModel.End = newDate.AddDays(14);
        dir = true;
        await GetTimesheetAsync(false);
    }

    /// <summary>
    /// Moves the form dates backward and marks the direction false, then uses the step path so
    /// PayPeriod resolves the earlier period from TimeSheetStart and TimeSheetEnd.
    /// </summary>
    private async Task OnPrevBtnClick()
    {
        var newDate = FormModel.Start.AddDays(-14);
        FormModel.Start = newDate.AddDays(-14);
        FormModel.End = newDate.AddDays(14);
        dir = false;
        await GetTimesheetAsync(false);
    }
    /// <summary>
    /// Sets exactly one confirmation flag from the current status and leaves both unchanged when
    /// the status is neither value. The explicit StateHasChanged re-renders the dialog.
    /// </summary>
    private void ManageApproval()
    {
        if (timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanApprove) { ShowConfirmApproval = true; ShowConfirmUnapproval = false; }
        if (timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanUnapprove) { ShowConfirmUnapproval = true; ShowConfirmApproval = false; }
        StateHasChanged();
    }
    /// <summary>
    /// IsInitial true looks up the timesheet by FormModel's dates. False first asks PayPeriod for
    /// the neighbouring period and passes its id along. In both paths the Differentials result is
    /// discarded, while Entries and Approvals are fetched for the returned timesheet's own dates. A
    /// null pay period id is sent as 0. When the first Timesheet call fails, both paths retry with
    /// today's date and update only timeSheet and the date fields, leaving Entries and Approvals
    /// from the previous load.
    /// </summary>
    private async Task GetTimesheetAsync(bool IsInitial = false)
    {
        Feedback<PayPeriodInfo> pp = new();
        Feedback<List<TimesheetSummary>> approve = new();
        Feedback<List<TimesheetEntry>> entries = new();
        // The loader shows until the end of this method. The confirmation flags are cleared there
        // as well, so a dialog never stays open across a reload.
        isFetching = true;
        Feedback<TeamWork.Core.Timesheet> res;
        if (IsInitial)
        {
            res = await _services.ClockService.Timesheet(FormModel.Start, FormModel.End.Value);
            if (res.Success)
            {
                if (res.Data.PayPeriodId != null)
                    payPeriodId = res.Data.PayPeriodId.Value;
                await _services.ClockService.Differentials(res.Data.StartDate.Value, res.Data.EndDate.Value, res.Data.PayPeriodId != null ? res.Data.PayPeriodId.Value : 0);
                entries = await _services.ClockService.Entries(res.Data.StartDate.Value, res.Data.EndDate.Value, res.Data.PayPeriodId != null ? res.Data.PayPeriodId.Value : 0);
                // A failed call empties the list, as the step path does.
                if (entries.Success)
                {
                    Entries = entries.Data;
                }
                else Entries = new List<TimesheetEntry>();

                approve = await _services.ClockService.Approvals(
                res.Data.StartDate.Value,
                res.Data.EndDate.Value,
                res.Data.PayPeriodId != null ? res.Data.PayPeriodId.Value : 0
                );

                if (approve.Success)
                {
                    Approvals = approve.Data;
                }
                else Approvals = new List<TimesheetSummary>();
                if (res.Success)
                {
                    timeSheet = res.Data;
                    // Copying the server's range back into FormModel and TimeSheetStart and
                    // TimeSheetEnd is what lets the next Prev or Next and a later reload start
                    // from this period. For example, SendApproval's reload reuses these dates and
                    // fetches the same timesheet again.
                    FormModel.Start = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    FormModel.End = timeSheet.EndDate;
                    TimeSheetStart = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    TimeSheetEnd = timeSheet.EndDate.HasValue ? timeSheet.EndDate.Value : DateTime.Now.AddDays(14);
                }
            }
            else
            {
                res = await _services.ClockService.Timesheet(DateTime.Now, DateTime.Now);
                if (res.Success)
                {
                    timeSheet = res.Data;
                    FormModel.Start = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    FormModel.End = timeSheet.EndDate;
                    TimeSheetStart = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    TimeSheetEnd = timeSheet.EndDate.HasValue ? timeSheet.EndDate.Value : DateTime.Now.AddDays(14);
                }
            }
        }
        else
        {
            // The current span, not FormModel, is sent together with dir. The pay period id from
            // this response then scopes the Timesheet, Differentials, Entries and Approvals calls
            // below.
            pp = await _services.ClockService.PayPeriod(TimeSheetStart, TimeSheetEnd, dir);
            if (pp.Data.PayPeriodId != null) payPeriodId = pp.Data.PayPeriodId.Value;
            // FormModel already holds the shifted dates set by the Next or Prev handler.
            res = await _services.ClockService.Timesheet(FormModel.Start, FormModel.End.Value, pp.Data.PayPeriodId);
            if (res.Success)
            {
                timeSheet = res.Data;
                FormModel.Start = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                FormModel.End = timeSheet.EndDate;
                TimeSheetStart = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                TimeSheetEnd = timeSheet.EndDate.HasValue ? timeSheet.EndDate.Value : DateTime.Now.AddDays(14);

                await _services.ClockService.Differentials(
                    res.Data.StartDate.Value,
                    res.Data.EndDate.Value,
                    pp.Data.PayPeriodId != null ? pp.Data.PayPeriodId.Value : 0
                    );

                entries = await _services.ClockService.Entries(
                    res.Data.StartDate.Value,
                    res.Data.EndDate.Value,
                    pp.Data.PayPeriodId != null ? pp.Data.PayPeriodId.Value : 0
                    );

                if (entries.Success)
                {
                    Entries = entries.Data;
                }
                else Entries = new List<TimesheetEntry>();

                approve = await _services.ClockService.Approvals(
                    res.Data.StartDate.Value,
                    res.Data.EndDate.Value,
                    pp.Data.PayPeriodId != null ? pp.Data.PayPeriodId.Value : 0
                    );

                if (approve.Success)
                {
                    Approvals = approve.Data;
                }
                else Approvals = new List<TimesheetSummary>();
            }
            else
            {
                // Falls back to the timesheet for today. Entries and Approvals stay as they were,
                // so the lists can belong to a different period than timeSheet.
                res = await _services.ClockService.Timesheet(DateTime.Now, DateTime.Now);
                if (res.Success)
                {
                    timeSheet = res.Data;
                    FormModel.Start = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    FormModel.End = timeSheet.EndDate;
                    TimeSheetStart = timeSheet.StartDate.HasValue ? timeSheet.StartDate.Value : DateTime.Now;
                    TimeSheetEnd = timeSheet.EndDate.HasValue ? timeSheet.EndDate.Value : DateTime.Now.AddDays(14);
                }
            }
        }
        
        // Runs after either path, whether or not the calls succeeded.
        isFetching = false;
        ShowConfirmApproval = false;
        ShowConfirmUnapproval = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Both flags are cleared first so the dialog closes before the request starts. Any status
    /// other than CanApprove sends an unapprove for payPeriodId. On success the page reloads
    /// through the initial path to pick up the new status. A failed response only shows a
    /// notification and does not reload. An exception shows its message and then reloads so the
    /// page reflects the server's actual state.
    /// </summary>
    private async Task SendApproval()
    {
        Feedback output = new();
        ShowConfirmApproval = false;
        ShowConfirmUnapproval = false;
        try
        {
            if (timeSheet.EmpApprovalStatus == (int)EmployeeApprovalStatus.CanApprove)
            {
                output = await _services.ClockService.PutEmpApprove(payPeriodId);
            }
            else
            {
                output = await _services.ClockService.PutEmpUnapprove(payPeriodId);
            }

            if (output.Success)
            {
                await GetTimesheetAsync(true);
                return;
            }
            _notify.Error("Error " + output.Message);
        }
        catch (Exception ex)
        {
            _notify.Error("Error " + ex.Message);
            await GetTimesheetAsync(true);
        }
    }

    public class PanelBarItem
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
