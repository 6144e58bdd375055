/*
 * Renders a mobile-style board of shifts offered for swap, with per-row action buttons and two
 * modal windows. When parameters are set, GetSwapboardData loads the shifts for StartDate and
 * Range into GridData and clears the per-shift check results. CheckItem asks the service whether
 * the user may claim a shift. It records the answer by shift Id in canClaims, canSplits and
 * approvalsRequired, which the next render reads to choose that row's buttons. ClaimShift and
 * ReclaimShift call the service and then reload the board. ShowPopup loads split, claim and, for
 * trades, offer data into shared fields, then opens the details window, whose content DetailsType
 * selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Enums;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Pages.Components.Swap;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Swapboard
{
    public class SwapboardListComponent : ComponentBase
    {
        /// <summary>
        /// Emitted as raw markup at the start of every render. In the verbatim string the doubled
        /// quotes reach the browser as content:"\a", which together with white-space:pre puts a
        /// line break after every label.
        /// </summary>
        private const string StyleMarkup = @"<style>
    .tb-scroll {
        display: block;
    }

    .viewButton {
        line-height: 12px;
        width: 18px;
        font-size: 8pt;
        font-family: tahoma;
        margin-top: 1px;
        margin-right: 2px;
        position: absolute;
        top: 0;
        right: 0;
    }
    label{
        font-weight:300;
        font-size:small;
    }
    label::after{
        content:""\a"";
        white-space: pre;
    }

    .SwapText { font-size: 11px; }
</style>

";

        /// <summary>
        /// _services supplies ShiftService for every data call in this class; _notify shows the
        /// success, warning and error messages.
        /// </summary>
        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }
        [Inject]
        private NotificationService _notify { get; set; }
        [Inject]
        private UserState _userState { get; set; }
        [Inject]
        private NavigationManager _navMgr { get; set; }
        [Inject]
        private IJSRuntime JsInterop { get; set; }

        /// <summary>
        /// StartDate and Range are passed straight to the board query in GetSwapboardData.
        /// </summary>
        [Parameter]
        public DateTime StartDate { get; set; }
        [Parameter]
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Loading is gated on this value: while it is null, OnParametersSetAsync sets isLoading
        /// but fetches nothing, so the loading component stays on screen.
        /// </summary>
        [Parameter]
        public string? Range { get; set; }

        /// <summary>
        /// Shows the Claim window listing the check results; CheckItem sets it true only when a
        /// check says the shift cannot be swapped.
        /// </summary>
        private bool IsAccordionModalVisible;
        /// <summary>
        /// Shows the details window; ShowPopup sets it true, and the window or its child component
        /// sets it back through the bound change callbacks.
        /// </summary>
        private bool IsDetailsModalVisible;

        /// <summary>
        /// Only read when the board is empty: while true, the "No Shifts..." message for a
        /// successful empty load is suppressed.
        /// </summary>
        public bool ShowDetails { get; set; }
        private ScheduleEditType DetailsType { get; set; }
        private string DetailsTitle { get; set; }
        /// <summary>
        /// Bound two-way through StateChanged, so a window the user maximised or minimised keeps
        /// that state across re-renders.
        /// </summary>
        private WindowState AccordionModalState = WindowState.Default;
        private WindowState DetailsModalState = WindowState.Default;
        /// <summary>
        /// The fields from here to isMyTrade hold data for the details window; ShowPopup fills
        /// them, and RenderDetailsContent hands them to the child component chosen by DetailsType.
        /// </summary>
        public EmpShift schedule { get; set; }
        /// <summary>
        /// Result of the latest CheckItem call; it supplies the Checks shown in the Claim window,
        /// and the Claim button is drawn only while it is non-null.
        /// </summary>
        public SwapShiftVM swapShiftClaim { get; set; }
        public SwapShiftVM swapShiftEdit { get; set; }
        public EmpSwapShift swapShift { get; set; }
        public EmpSplitShift splitShift { get; set; }
        public TradeShiftVM tradeShift { get; set; }
        public string CheckSum { get; set; }
        /// <summary>
        /// Set in ShowPopup from IsMe on every open.
        /// </summary>
        public bool isMyTrade { get; set; }

        /// <summary>
        /// Holders for service results. ShowPopup overwrites fbShift, fbSwapShift and fbTrade on
        /// every open, and CheckItem also overwrites fbSwapShift.
        /// </summary>
        private Feedback<EmpSplitShift> fbShift = new Feedback<EmpSplitShift>();
        private Feedback<SwapShiftVM> fbSwapShift = new Feedback<SwapShiftVM>();
        private Feedback<EmpSwapShift> fbSwap = new Feedback<EmpSwapShift>();
        private Feedback<EmpSplitShift> fbSplit = new Feedback<EmpSplitShift>();
        private Feedback<TradeShiftVM> fbTrade = new Feedback<TradeShiftVM>();
        public TelerikGrid<SwapShift> Grid { get; set; }
        public List<SwapShift> GridData { get; set; }
        /// <summary>
        /// Result of the last board load; together with isLoading it selects which of the three
        /// render states is drawn.
        /// </summary>
        public Feedback<ICollection<SwapShift>> fb { get; set; } = new Feedback<ICollection<SwapShift>>();
        /// <summary>
        /// Starts true, so the first render shows the loading component before any data arrives.
        /// </summary>
        public bool isLoading { get; set; } = true;

        /// <summary>
        /// Check outcome by shift Id. A missing key means not yet checked, true means claimable and
        /// false means the check refused. It drives the Check button's enabled state, the "Cannot
        /// Claim" label and the Claim and Split buttons. GetSwapboardData replaces it after each
        /// successful load.
        /// </summary>
        private Dictionary<int, bool> canClaims = new Dictionary<int, bool>();
        /// <summary>
        /// The Split condition tests only whether a key exists. An entry written false by a refused
        /// check therefore still counts as present.
        /// </summary>
        private Dictionary<int, bool> canSplits = new Dictionary<int, bool>();
        /// <summary>
        /// Whether the check of a shift that can be claimed reported ApprovalRequired, by shift Id,
        /// so each row's claim takes the path of its own check.
        /// </summary>
        private Dictionary<int, bool> approvalsRequired = new Dictionary<int, bool>();

        /// <summary>
        /// Builds the render tree by hand. Sequence numbers are fixed literals so Blazor's diff can
        /// match frames between renders, and each source position must keep its own number. Both
        /// windows are always emitted, and their Visible parameter decides whether they show. The
        /// list content below them depends on the load state.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, StyleMarkup);

            builder.OpenComponent<TelerikWindow>(1);
            builder.AddComponentParameter(2, "Modal", true);
            builder.AddComponentParameter(3, "CloseOnOverlayClick", true);
            builder.AddComponentParameter(4, "Height", "90%");
            builder.AddComponentParameter(5, "Width", "90%");
            builder.AddComponentParameter(6, "MaxHeight", "90%");
            builder.AddComponentParameter(7, "State", DetailsModalState);
            // The change callbacks write the window's own state changes (overlay click, Close
            // action) back into the fields. Without them, the next render would push the stale
            // value back into the window. Creating them with this as receiver also makes the
            // component re-render afterwards.
            builder.AddComponentParameter(8, "StateChanged", EventCallback.Factory.Create<WindowState>(this, value => DetailsModalState = value));
            builder.AddComponentParameter(9, "Visible", IsDetailsModalVisible);
            builder.AddComponentParameter(10, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
            // The title fragment reads DetailsTitle when the window renders, so it follows
            // whatever ShowPopup last set.
            builder.AddAttribute(11, "WindowTitle", (RenderFragment)(title => title.AddContent(12, DetailsTitle)));
            builder.AddAttribute(13, "WindowContent", (RenderFragment)RenderDetailsContent);
            builder.AddAttribute(39, "WindowActions", (RenderFragment)RenderCloseAction);
            builder.CloseComponent();

            builder.OpenComponent<TelerikWindow>(43);
            builder.AddComponentParameter(44, "Modal", true);
            builder.AddComponentParameter(45, "CloseOnOverlayClick", true);
            builder.AddComponentParameter(46, "Height", "90%");
            builder.AddComponentParameter(47, "Width", "90%");
            builder.AddComponentParameter(48, "MaxHeight", "90%");
            builder.AddComponentParameter(49, "State", AccordionModalState);
            builder.AddComponentParameter(50, "StateChanged", EventCallback.Factory.Create<WindowState>(this, value => AccordionModalState = value));
            builder.AddComponentParameter(51, "Visible", IsAccordionModalVisible);
            builder.AddComponentParameter(52, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsAccordionModalVisible = value));
            builder.AddAttribute(53, "WindowTitle", (RenderFragment)(title => title.AddMarkupContent(54, "Claim")));
            // Lists the Checks of the most recent claim check. CheckItem opens this window only
            // after a refused check, so the Checks shown are that check's results.
            builder.AddAttribute(55, "WindowContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SwapboardClaimComponent>(56);
                content.AddComponentParameter(57, "Items", (IEnumerable<SwapCheckVM>)swapShiftClaim.Checks);
                content.CloseComponent();
            }));
            builder.AddAttribute(58, "WindowActions", (RenderFragment)RenderCloseAction);
            builder.CloseComponent();

            // Three states: a successful finished load shows the totals and table or an empty
            // message; a load in progress shows the loading component; a finished failed load
            // shows "No Shifts...".
            if (fb.Success && !isLoading)
            {
                if (GridData is not null && GridData.Any())
                {
                    builder.OpenElement(61, "div");
                    builder.AddAttribute(62, "class", "row p-2 mb-2 mt-1");
                    builder.OpenElement(63, "div");
                    builder.AddAttribute(64, "class", "col-6");
                    builder.AddMarkupContent(65, "<i class=\"k-icon k-font-icon k-i-copy k-color-primary\"></i> Shifts: ");
                    // Totals row: the shift count on the left and the summed hours on the right.
                    // For example, shifts of 7.5 and 4.25 hours give 11.75, formatted with two
                    // decimals as "11.75".
                    builder.AddContent(66, GridData.Count());
                    builder.CloseElement();
                    builder.OpenElement(68, "div");
                    builder.AddAttribute(69, "class", "col-6 text-right");
                    builder.AddMarkupContent(70, "<i class=\"k-icon k-font-icon k-i-parameter-date-time k-color-primary\"></i> Hours: ");
                    builder.AddContent(71, GridData.Sum(s => s.Hours).ToString("0.00"));
                    builder.CloseElement();
                    builder.CloseElement();

                    // The table is wrapped in the scroll view; its rows come from
                    // RenderShiftTable, one per GridData item.
                    builder.OpenComponent<SafeAreaScrollView>(72);
                    builder.AddComponentParameter(73, "OffsetHeight", "144");
                    builder.AddAttribute(74, "ChildContent", (RenderFragment)RenderShiftTable);
                    builder.CloseComponent();
                }
                else
                {
                    // Here GridData is null or empty. The message appears only for a non-null
                    // empty list with ShowDetails false; a null list renders nothing.
                    if (GridData is not null && !GridData.Any() && !ShowDetails)
                    {
                        builder.OpenComponent<NoResultsComponent>(196);
                        builder.AddComponentParameter(197, "DisplayString", "No Shifts...");
                        builder.CloseComponent();
                    }
                }
            }
            else
            {
                if (isLoading)
                {
                    builder.OpenComponent<LoadingComponent>(198);
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenComponent<NoResultsComponent>(199);
                    builder.AddComponentParameter(200, "DisplayString", "No Shifts...");
                    builder.CloseComponent();
                }
            }
        }

        /// <summary>
        /// Shared by both windows: Telerik's built-in "Close" action hides the window, which
        /// reaches the field through VisibleChanged.
        /// </summary>
        private void RenderCloseAction(RenderTreeBuilder actions)
        {
            actions.OpenComponent<WindowAction>(40);
            actions.AddComponentParameter(41, "Name", "Close");
            actions.CloseComponent();
        }

        /// <summary>
        /// Chooses the child component for the details window from DetailsType; any other
        /// ScheduleEditType leaves the window empty. Each child gets ShowWindow with a change
        /// callback so it can close the window itself. The schedule-based children also get
        /// ScheduleChanged, so their edits to schedule are written back here.
        /// </summary>
        private void RenderDetailsContent(RenderTreeBuilder content)
        {
            switch (DetailsType)
            {
                case ScheduleEditType.Swap:
                    content.OpenComponent<SwapShiftSwapComponent>(14);
                    content.AddComponentParameter(15, "ViewModel", swapShift);
                    content.AddComponentParameter(16, "Schedule", schedule);
                    content.AddComponentParameter(17, "ScheduleChanged", EventCallback.Factory.Create<EmpShift>(this, value => schedule = value));
                    content.AddComponentParameter(18, "ShowWindow", IsDetailsModalVisible);
                    content.AddComponentParameter(19, "ShowWindowChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
                    content.CloseComponent();
                    break;
                case ScheduleEditType.Drop:
                    content.OpenComponent<SwapShiftReclaimComponent>(20);
                    content.AddComponentParameter(21, "ViewModel", swapShift);
                    content.AddComponentParameter(22, "Schedule", schedule);
                    content.AddComponentParameter(23, "ScheduleChanged", EventCallback.Factory.Create<EmpShift>(this, value => schedule = value));
                    content.AddComponentParameter(24, "ShowWindow", IsDetailsModalVisible);
                    content.AddComponentParameter(25, "ShowWindowChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
                    content.CloseComponent();
                    break;
                case ScheduleEditType.Split:
                    content.OpenComponent<SwapShiftSplitComponent>(26);
                    content.AddComponentParameter(27, "ViewModel", splitShift);
                    content.AddComponentParameter(28, "SwapShiftVM", swapShiftEdit);
                    content.AddComponentParameter(29, "ShowWindow", IsDetailsModalVisible);
                    content.AddComponentParameter(30, "ShowWindowChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
                    content.CloseComponent();
                    break;
                // The Trade child also receives isMyTrade and CheckSum, both set by ShowPopup for
                // the shift that opened the window.
                case ScheduleEditType.Trade:
                    content.OpenComponent<SwapShiftOfferComponent>(31);
                    content.AddComponentParameter(32, "ViewModel", tradeShift);
                    content.AddComponentParameter(33, "IsMyTrade", isMyTrade);
                    content.AddComponentParameter(34, "CheckSum", CheckSum);
                    content.AddComponentParameter(35, "Schedule", schedule);
                    content.AddComponentParameter(36, "ScheduleChanged", EventCallback.Factory.Create<EmpShift>(this, value => schedule = value));
                    content.AddComponentParameter(37, "ShowWindow", IsDetailsModalVisible);
                    content.AddComponentParameter(38, "ShowWindowChanged", EventCallback.Factory.Create<bool>(this, value => IsDetailsModalVisible = value));
                    content.CloseComponent();
                    break;
            }
        }

        /// <summary>
        /// Renders one row per GridData item inside a single table and tbody.
        /// </summary>
        private void RenderShiftTable(RenderTreeBuilder table)
        {
            table.OpenElement(75, "table");
            table.AddAttribute(76, "class", "tb-scroll w-100 table table-responsive table-bordered table-striped");
            table.AddAttribute(77, "style", "font-size:11px !important;");
            table.OpenElement(78, "tbody");
            table.AddAttribute(79, "class", "w-100");
            try
            {
                foreach (var item in GridData)
                {
                    RenderShiftRow(table, item);
                }
            }
            catch (Exception)
            {
            }
            table.CloseElement();
            table.CloseElement();
        }

        /// <summary>
        /// Each shift becomes a row of three cells: a date header, a nested table of details and an
        /// actions cell. Rows carry no key, so Blazor matches them by position between renders.
        /// Times use the user's ShortTimeFormat from UserState.
        /// </summary>
        private void RenderShiftRow(RenderTreeBuilder row, SwapShift item)
        {
            var timeFormat = _userState.Configuration.ShortTimeFormat;

            row.OpenElement(80, "tr");
            row.AddAttribute(81, "class", "w-100");
            row.AddAttribute(82, "style", "font-size:2.35vw;");

            row.OpenElement(83, "th");
            row.AddAttribute(84, "valign", "middle");
            row.AddAttribute(85, "class", "text-center");
            row.AddAttribute(86, "style", "min-width:80px;");
            // Day abbreviation on one line, month and day below it, formatted with the current
            // culture.
            row.AddContent(87, item.Start.ToString("ddd"));
            row.AddMarkupContent(88, "<br>");
            row.AddContent(89, item.Start.ToString("MMM dd"));
            row.CloseElement();

            row.OpenElement(91, "td");
            row.AddAttribute(92, "style", "width:100%; text-align:center;");
            row.OpenElement(93, "table");
            row.AddAttribute(94, "class", "w-100");

            row.OpenElement(95, "tr");
            row.AddMarkupContent(96, "<td style=\"width:20%\">Location:</td>");
            row.OpenElement(97, "th");
            row.AddContent(98, item.LocName);
            row.CloseElement();
            row.CloseElement();

            row.OpenElement(100, "tr");
            row.AddMarkupContent(101, "<td>Station:</td>");
            row.OpenElement(102, "th");
            row.AddContent(103, item.StnName);
            row.CloseElement();
            row.CloseElement();

            // Optional detail rows, here and below, appear only when their text is non-empty.
            if (!string.IsNullOrEmpty(item.ShiftGroup))
            {
                row.OpenElement(104, "tr");
                row.AddMarkupContent(105, "<td>Group:</td>");
                row.OpenElement(106, "th");
                row.AddContent(107, item.ShiftGroup);
                row.CloseElement();
                row.CloseElement();
            }

            if (!string.IsNullOrEmpty(item.CliName))
            {
                row.OpenElement(108, "tr");
                row.AddMarkupContent(109, "<td>Client:</td>");
                row.OpenElement(110, "th");
                row.AddContent(111, item.CliName);
                row.CloseElement();
                row.CloseElement();
            }

            row.OpenElement(112, "tr");
            row.AddMarkupContent(113, "<td>Times:</td>");
            row.OpenElement(114, "th");
            row.AddContent(115, item.Start.ToString(timeFormat));
            row.AddContent(116, " - ");
            row.AddContent(117, item.End.ToString(timeFormat));
            row.CloseElement();
            row.CloseElement();

            // A break row needs both BreakStart and BreakEnd. Inside this guard the class
            // expression always yields an empty string.
            if (item.BreakStart.HasValue)
            {
                if (item.BreakEnd.HasValue)
                {
                    row.OpenElement(118, "tr");
                    row.AddAttribute(119, "class", item.BreakStart.HasValue ? "" : "d-none");
                    row.AddMarkupContent(120, "<td>Break:</td>");
                    row.OpenElement(121, "th");
                    row.AddAttribute(122, "align", "right");
                    row.AddAttribute(123, "width", "100%");
                    row.AddContent(124, item.BreakStart.Value.ToString(timeFormat));
                    row.AddContent(125, " - ");
                    row.AddContent(126, item.BreakEnd.Value.ToString(timeFormat));
                    row.CloseElement();
                    row.CloseElement();
                }
            }

            row.OpenElement(127, "tr");
            row.AddMarkupContent(128, "<td>Hours:</td>");
            row.OpenElement(129, "th");
            row.AddContent(130, item.Hours);
            row.CloseElement();
            row.CloseElement();

            if (!string.IsNullOrEmpty(item.EmpName))
            {
                row.OpenElement(131, "tr");
                row.AddMarkupContent(132, "<td>Assigned To:</td>");
                row.OpenElement(133, "th");
                row.AddContent(134, item.EmpName);
                row.CloseElement();
                row.CloseElement();
            }

            if (!string.IsNullOrEmpty(item.Notes))
            {
                row.OpenElement(135, "tr");
                row.AddMarkupContent(136, "<td>Notes:</td>");
                row.OpenElement(137, "td");
                row.AddContent(138, item.Notes);
                row.CloseElement();
                row.CloseElement();
            }

            row.CloseElement();
            row.CloseElement();

            // Actions cell: which buttons appear depends on DataType, CanSwap, IsMe and the
            // outcomes held in canClaims and canSplits.
            row.OpenElement(140, "td");
            row.AddAttribute(141, "valign", "middle");
            row.AddAttribute(142, "align", "center");

            // Check button for work shifts that can be swapped. The Any test is true only for an
            // entry with this Id set to false, so the button turns disabled once a check has
            // refused the shift.
            if (item.DataType == CalendarType.WorkShift && item.CanSwap)
            {
                row.OpenComponent<TelerikButton>(143);
                row.AddComponentParameter(144, "Size", "sm");
                row.AddComponentParameter(145, "ButtonType", ButtonType.Button);
                row.AddComponentParameter(146, "Class", "w-100");
                row.AddComponentParameter(147, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CheckItem(item)));
                row.AddComponentParameter(148, "Enabled", !canClaims.Any(a => a.Key == item.Id && a.Value == false));
                row.AddAttribute(149, "ChildContent", (RenderFragment)(text => text.AddContent(150, "Check")));
                row.CloseComponent();
                if (canClaims.ContainsKey(item.Id) && canClaims[item.Id] == false)
                {
                    row.AddMarkupContent(151, "<span class=\"text-danger text-center mt-1\">Cannot Claim</span>");
                }
            }

            // Trade button for swap shifts, and for split shifts that can be swapped. It opens the
            // Trade details and passes IsMe, which also picks the label ("My Trade" or "Check
            // Trade") and the theme colour.
            if (item.DataType == CalendarType.SwapShift || (item.DataType == CalendarType.SplitShift && item.CanSwap))
            {
                row.OpenComponent<TelerikButton>(152);
                row.AddComponentParameter(153, "Size", "sm");
                row.AddComponentParameter(154, "ButtonType", ButtonType.Button);
                row.AddComponentParameter(155, "Class", "w-100");
                row.AddComponentParameter(156, "ThemeColor", item.IsMe ? "info" : "light");
                row.AddComponentParameter(157, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowPopup(ScheduleEditType.Trade, item, item.IsMe)));
                row.AddComponentParameter(158, "Enabled", !canClaims.Any(a => a.Key == item.Id && a.Value == false));
                row.AddAttribute(159, "ChildContent", (RenderFragment)(text => text.AddContent(160, item.IsMe ? "My Trade" : "Check Trade")));
                row.CloseComponent();
                if (canClaims.ContainsKey(item.Id) && canClaims[item.Id] == false)
                {
                    row.AddMarkupContent(161, "<span class=\"text-danger text-center mt-1\">Cannot Claim</span>");
                }
            }

            // Claim Button
            if (!item.IsMe && canClaims.ContainsKey(item.Id) && canClaims[item.Id] == true && swapShiftClaim is not null)
            {
                // Shown only for another user's shift after a check found it claimable. CheckItem
                // writes approvalsRequired in the same step that sets canClaims to true, so the
                // key exists here. Both buttons call ClaimShift, which reads the flag again to
                // choose the service call; only the label differs.
                if (approvalsRequired[item.Id])
                {
                    row.OpenComponent<TelerikButton>(162);
                    row.AddComponentParameter(163, "Size", "sm");
                    row.AddComponentParameter(164, "ButtonType", ButtonType.Button);
                    row.AddComponentParameter(165, "ThemeColor", "primary");
                    row.AddComponentParameter(166, "Class", "w-100 mt-1");
                    row.AddComponentParameter(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClaimShift(item)));
                    row.AddAttribute(168, "ChildContent", (RenderFragment)(text => text.AddContent(169, "Request")));
                    row.CloseComponent();
                }
                else
                {
                    row.OpenComponent<TelerikButton>(170);
                    row.AddComponentParameter(171, "Size", "sm");
                    row.AddComponentParameter(172, "ButtonType", ButtonType.Button);
                    row.AddComponentParameter(173, "ThemeColor", "primary");
                    row.AddComponentParameter(174, "Class", "w-100 mt-1");
                    row.AddComponentParameter(175, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClaimShift(item)));
                    row.AddAttribute(176, "ChildContent", (RenderFragment)(text => text.AddContent(177, "Claim")));
                    row.CloseComponent();
                }
            }

            // Split Button
            if ((!item.IsMe && canSplits.ContainsKey(item.Id)) || (canClaims.ContainsKey(item.Id) && canClaims[item.Id] == false))
            {
                // Split button: shown for another user's shift with an entry in canSplits, or for
                // any shift whose check was refused. It opens the Split details.
                row.OpenComponent<TelerikButton>(178);
                row.AddComponentParameter(179, "Size", "sm");
                row.AddComponentParameter(180, "ButtonType", ButtonType.Button);
                row.AddComponentParameter(181, "Class", "w-100 mt-1");
                row.AddComponentParameter(182, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowPopup(ScheduleEditType.Split, item)));
                row.AddAttribute(183, "ChildContent", (RenderFragment)(text => text.AddContent(184, "Split")));
                row.CloseComponent();
            }

            // Drop Button
            if (item.IsMe)
            {
                // Reclaim button for the user's own shifts; ReclaimShift calls the service and
                // then reloads the board.
                row.OpenComponent<TelerikButton>(185);
                row.AddComponentParameter(186, "Size", "sm");
                row.AddComponentParameter(187, "ButtonType", ButtonType.Button);
                row.AddComponentParameter(188, "ThemeColor", "warning");
                row.AddComponentParameter(189, "Class", "w-100 mt-1");
                row.AddComponentParameter(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ReclaimShift(item)));
                row.AddAttribute(191, "ChildContent", (RenderFragment)(text => text.AddContent(192, "Reclaim")));
                row.CloseComponent();
            }

            if (!string.IsNullOrEmpty(item.SwapText))
            {
                // Styled by the .SwapText rule in StyleMarkup.
                row.OpenElement(193, "span");
                row.AddAttribute(194, "class", "SwapText");
                row.AddContent(195, item.SwapText);
                row.CloseElement();
            }

            row.CloseElement();
            row.CloseElement();
        }

        /// <summary>
        /// Runs on every parameter set. isLoading is set before the await, so the render Blazor
        /// performs during the awaited fetch shows the loading component.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            isLoading = true;

            if (Range != null)
            {
                await GetSwapboardData();
            }
        }

        /// <summary>
        /// Loads the board. GridData is emptied first, so it stays empty when the call fails or
        /// throws. A successful load replaces GridData and clears canClaims and canSplits, so every
        /// row falls back to its Check button; approvalsRequired keeps its entries. Exceptions are
        /// written to the console, and isLoading is cleared in every case.
        /// </summary>
        private async Task GetSwapboardData()
        {
            try
            {
                GridData = new List<SwapShift>();

                fb = await _services.ShiftService.GetEmpSwapBoardAllList(StartDate, Range);
                if (fb.Success && fb.Data != null)
                {
                    // Both branches yield a list, so a successful load with zero shifts leaves an
                    // empty, non-null GridData and shows "No Shifts...".
                    GridData = fb.Data.Any() ? fb.Data.ToList() : new List<SwapShift>();

                    canClaims = new Dictionary<int, bool>();
                    canSplits = new Dictionary<int, bool>();
                }
                else
                {
                    // Only the Error and Warning types produce a message; any other failed result
                    // is silent.
                    if (fb.Type == FeedbackType.Error) _notify.Error(fb.Message);
                    if (fb.Type == FeedbackType.Warning) _notify.Warning(fb.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            isLoading = false;
        }

        private void PreviewItem(SwapShift item)
        {
            var id = item.Id;

            // A relative path, so NavigationManager resolves it against the app's base URI.
            _navMgr.NavigateTo($"swapboarddetail/{id}");
        }

        /// <summary>
        /// Asks the service whether the shift can be claimed. If it can, the outcome is recorded
        /// and canSplits is set only when CanSplit is true. If it cannot, both dictionaries record
        /// false and the Claim window opens with the Checks. A failed call shows the error, swaps
        /// in an empty SwapShiftVM and hides the window.
        /// </summary>
        private async Task CheckItem(SwapShift item)
        {
            try
            {
                // A null LocId makes .Value throw here; the catch below turns that into "Error
                // checking shift."
                fbSwapShift = await _services.ShiftService.GetEmpSwapShiftClaim(item.Id, item.LocId!.Value, item.CheckSum);
                if (fbSwapShift.Success && fbSwapShift.Data is not null)
                {
                    swapShiftClaim = fbSwapShift.Data is not null ? fbSwapShift.Data : new SwapShiftVM();
                    if (swapShiftClaim.CanSwap == true)
                    {
                        canClaims[item.Id] = swapShiftClaim.CanSwap;
                        approvalsRequired[item.Id] = swapShiftClaim.ApprovalRequired;
                        if (swapShiftClaim.CanSplit == true)
                        {
                            canSplits[item.Id] = swapShiftClaim.CanSplit;
                        }

                    }
                    else
                    {
                        canClaims[item.Id] = false;
                        canSplits[item.Id] = false;
                        IsAccordionModalVisible = true;
                    }

                }
                else
                {
                    _notify.Error(fbSwapShift.Message, int.MaxValue);
                    swapShiftClaim = new SwapShiftVM();
                    IsAccordionModalVisible = false;
                }
            }
            catch (Exception)
            {
                _notify.Error("Error checking shift.");
                swapShiftClaim = new SwapShiftVM();
                IsAccordionModalVisible = false;
            }
        }

        /// <summary>
        /// Takes the request path when the shift's check reported ApprovalRequired, and the direct
        /// claim otherwise. The board reloads either way, so the list and the check state are
        /// refreshed even after an error.
        /// </summary>
        private async Task ClaimShift(SwapShift item)
        {
            Feedback fbClaim = null;
            string successMsg = "Successfully claimed shift.";

            try
            {
                // Reads the flag recorded by CheckItem for this shift. A missing key throws and
                // lands in the catch below, after which the board still reloads.
                if (approvalsRequired[item.Id])
                {
                    fbClaim = await _services.ShiftService.PutSwapShiftRequest(item.Id, item.LocId!.Value, item.SchId);
                    successMsg = "Successfully requested shift.";
                }
                else
                {
                    fbClaim = await _services.ShiftService.PutSwapShiftClaim(item.Id, item.LocId.Value, item.SchId);
                }

                if (fbClaim.Success)
                {
                    _notify.Success(successMsg);
                }
                else
                {
                    _notify.Error(fbClaim.Message, int.MaxValue);
                }
            }
            catch (Exception)
            {
                _notify.Error("Error claiming shift.");
            }

            // Reloads after every attempt, which also clears canClaims and canSplits, so rows
            // return to the Check state.
            await GetSwapboardData();
        }

        private async Task ReclaimShift(SwapShift Shift)
        {
            try
            {
                // The reload runs only inside the try. If this call throws, no message is shown
                // and the board is not refreshed.
                var fbReclaim = await _services.ShiftService.ReclaimShiftSwap(Shift.Id);
                if (fbReclaim.Success)
                {
                    _notify.Success("Successfully reclaimed your shift.");
                }
                else
                {
                    _notify.Error(fbReclaim.Message);
                }
                await GetSwapboardData();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Prepares and opens the details window for one shift. Split info and claim info are
        /// fetched one after the other, and CheckSum and isMyTrade are stored for the Trade child.
        /// When Type is Trade, the offer view is fetched as well and tradeShift changes only if it
        /// succeeds. Finally the type and title are set and the window is made visible. For
        /// example, Split gives the title "Split - Detail". The Split button passes no IsMe, so
        /// isMyTrade becomes false.
        /// </summary>
        private async Task ShowPopup(ScheduleEditType Type, SwapShift Shift, bool? IsMe = false)
        {
            // A fresh EmpShift is set on every open, so the schedule-based children start from an
            // empty schedule.
            this.schedule = new EmpShift();

            fbShift = await _services.ShiftService.GetEmpSplitShiftSwapInfo(Shift.Id, Shift.LocId!.Value, Shift.CheckSum);
            fbSwapShift = await _services.ShiftService.GetEmpSwapShiftClaim(Shift.Id, Shift.LocId!.Value, Shift.CheckSum);
            CheckSum = Shift.CheckSum;

            isMyTrade = IsMe == true;

            if (fbShift.Success && fbShift.Data is not null)
            {
                splitShift = fbShift.Data;

                if (fbShift.Success)
                {
                    // swapShiftEdit is taken from the claim call, not the split call. If the claim
                    // call returned no data, an empty one carries the shift's CheckSum.
                    swapShiftEdit = fbSwapShift.Data ?? new SwapShiftVM();
                    swapShiftEdit.CheckSum = Shift.CheckSum;
                }
            }

            // A failed split fetch is reported, but the window still opens. splitShift and
            // swapShiftEdit keep the values from an earlier open.
            if (!fbShift.Success)
            {
                _notify.Error(fbShift.Message, int.MaxValue);
            }

            if (Type == ScheduleEditType.Trade)
            {
                fbTrade = await _services.ShiftService.GetShiftOfferView(Shift.Id, Shift.LocId!.Value, Shift.CheckSum);
                if (fbTrade.Success)
                {
                    tradeShift = fbTrade.Data;
                }
            }

            // DetailsType must be set before the window becomes visible so that
            // RenderDetailsContent picks the matching child on the next render.
            DetailsType = Type;
            DetailsTitle = Type.ToString() + " - Detail";
            IsDetailsModalVisible = true;
        }
    }
}
