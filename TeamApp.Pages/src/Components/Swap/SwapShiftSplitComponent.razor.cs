/*
 * Renders the screen for splitting one shift. It shows a summary of the shift, a dropdown of split
 * times with the two halves they produce, and, once a half has been checked, a claim or request
 * button above the returned list of checks. OnInitialized builds the summary and preselects the
 * middle split time, and OnChange recomputes the halves when the dropdown changes. CheckItem turns
 * the chosen half into StartDate and EndDate, asks the shift service for that range's checks and
 * stores the result in swapShiftClaim, which decides whether the claim section renders. SplitItem
 * submits that same StartDate and EndDate, so a half has to be checked before it can be claimed,
 * and a successful submit reloads the swapboard page.
 */
using System.Linq.Expressions;
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Telerik.Blazor.Components;
using Telerik.FontIcons;

using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamApp.ComponentLibrary.Components.Notifications;

using TeamWork.Core;
using TeamApp.Models;
using Telerik.Blazor;
using TeamApp.Pages.Swapboard;

namespace TeamApp.Pages.Components.Swap
{
    /// <summary>
    /// Built in code through BuildRenderTree rather than Razor markup. It reads two parameters:
    /// ViewModel, the shift being split, and SwapShiftVM, whose CheckSum is sent with every service
    /// call.
    /// </summary>
    public class SwapShiftSplitComponent : ComponentBase
    {
        #region Parameters

        /// <summary>
        /// The shift being split. It must be set before the component initializes, because
        /// OnInitialized reads ViewModel.SplitTimes outside its null check.
        /// </summary>
        [Parameter]
        public EmpSplitShift ViewModel { get; set; }
        /// <summary>
        /// Paired with ShowWindowChanged for two-way binding. SplitItem sets it to true and raises
        /// the callback after a failed submit.
        /// </summary>
        [Parameter]
        public bool ShowWindow { get; set; } = false;

        /// <summary>
        /// Supplies the CheckSum passed to GetShiftSplitChecks, PutShiftRequestSplit and
        /// PutShiftClaimSplit.
        /// </summary>
        [Parameter]
        public SwapShiftVM SwapShiftVM { get; set; }
        #endregion

        #region Properties and Property Injection

        /// <summary>
        /// Gateway to the shift service used for the checks and for the claim or request calls.
        /// </summary>
        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }

        [Inject]
        private UserState _userState { get; set; }

        [Inject]
        private NotificationService _notify { get; set; }

        [Inject]
        private NavigationManager _nav { get; set; }


        public Feedback<EmpShift> fbSplit { get; set; } = new();
        public Feedback<EmpSplitShift> fbSplit2 { get; set; } = new();

        public bool[] btnSelected { get; set; } = new bool[] { true, false, false, false };

        [Parameter]
        public EventCallback<bool> ShowWindowChanged { get; set; }

        /// <summary>
        /// Two-way bound to the window's State, so the window opens maximized and keeps whatever
        /// state the user picks.
        /// </summary>
        private WindowState AccordionModalState = WindowState.Maximized;
        private Feedback<EmpSplitShift> fbShift = new();
        private Feedback<SwapShiftVM> fbSwapShift = new();
        private Feedback fbClaimSplit = new();
        /// <summary>
        /// Editable form indicator
        /// </summary>
        public bool ValidSubmit { get; set; }

        public string ShiftDetails { get; set; } = "Shift Details";
        public EmpSplitShift splitShift { get; set; }

        public SwapAction swapAction { get; set; }
        /// <summary>
        /// Result of the latest CheckItem call. The claim section renders only when this is
        /// non-null and holds at least one check, and it is replaced with a new SwapShiftVM after
        /// every submit or error.
        /// </summary>
        public SwapShiftVM swapShiftClaim { get; set; }

        /// <summary>
        /// Raw HTML summary of the whole shift, built in OnInitialized with &lt;br&gt; separators.
        /// </summary>
        public string ShiftInfo { get; set; }
        /// <summary>
        /// Plain-text description of the checked half. It is shown in the details card and repeated
        /// in the success message.
        /// </summary>
        public string SelectedShiftInfo { get; set; }

        /// <summary>
        /// StartDate and EndDate hold the range of the last checked half, and SplitItem submits
        /// exactly this range.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Bound to the claim window's Visible parameter. Error paths set it to false.
        /// </summary>
        private bool IsAccordionModalVisible = false;

        /// <summary>
        /// Value of the selected split-time Choice. OnInitialized seeds it with the middle entry,
        /// and the dropdown's ValueChanged callback updates it.
        /// </summary>
        public int SelectedSplitShiftTimeId { get; set; }
        /// <summary>
        /// Date and time of the chosen split, recomputed whenever the selection is resolved.
        /// </summary>
        public DateTime ShiftSplitTime { get; set; }

        /// <summary>
        /// Display text and hour counts for the first and second halves, kept in step by
        /// OnInitialized and OnChange.
        /// </summary>
        public string Shift1String { get; set; }
        public double Shift1Length { get; set; }
        public string Shift2String { get; set; }
        public double Shift2Length { get; set; }
        


        #endregion

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can match frames between renders.
        /// Keep each one unique and never compute them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Checks window
            builder.OpenComponent<TelerikWindow>(0);
            builder.AddComponentParameter(1, "Modal", true);
            builder.AddComponentParameter(2, "CloseOnOverlayClick", true);
            builder.AddComponentParameter(3, "Height", "90%");
            builder.AddComponentParameter(4, "Width", "90%");
            builder.AddComponentParameter(5, "MaxHeight", "90%");
            builder.AddComponentParameter(6, "State", AccordionModalState);
            // Writing the new value back to the field keeps the next render from pushing the old
            // state back into the window.
            builder.AddComponentParameter(7, "StateChanged", EventCallback.Factory.Create<WindowState>(this, value => AccordionModalState = value));
            builder.AddComponentParameter(8, "Visible", IsAccordionModalVisible);
            // Closing the window through its own controls flips the field, so the next render
            // keeps it closed.
            builder.AddComponentParameter(9, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsAccordionModalVisible = value));
            builder.AddAttribute(10, "WindowTitle", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(11, "\r\n        Claim\r\n    ");
            }));
            // The window lists the same Checks collection that the details card lists further
            // down.
            builder.AddAttribute(12, "WindowContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<SwapboardClaimComponent>(13);
                contentBuilder.AddComponentParameter(14, "Items", (IEnumerable<SwapCheckVM>)swapShiftClaim.Checks);
                contentBuilder.CloseComponent();
            }));
            builder.AddAttribute(15, "WindowActions", (RenderFragment)(actionsBuilder =>
            {
                actionsBuilder.OpenComponent<WindowAction>(16);
                actionsBuilder.AddComponentParameter(17, "Name", "Close");
                actionsBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // Main layout: the shift summary, then the split controls, then the claim section.
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "container-fluid");

            // Shift summary
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "row mb-1 mt-1");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-sm-12");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "alert alert-info p-1");
            // This is rendered as raw markup so the <br> tags built in OnInitialized produce line
            // breaks. Location and station names are HTML-encoded before they go in.
            builder.AddContent(27, (MarkupString)ShiftInfo);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The dropdown and both half rows render only for shifts whose view model reports
            // CanSplit.
            if (ViewModel.CanSplit)
            {
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "row mt-1 " + (ViewModel.CanSplit ? "" : "d-none"));

                // Split time selection
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "col-sm-12");
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "row");
                builder.AddMarkupContent(34, "<div class=\"col-sm-12 col-md-2\">*Start/End:</div>");
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "col-sm-12 col-md-6");
                builder.OpenComponent<TelerikDropDownList<Choice, int>>(37);
                // Each Choice shows its Name as a time label and carries an int Value that
                // identifies the split point.
                builder.AddComponentParameter(38, "Data", ViewModel.SplitTimes);
                builder.AddComponentParameter(39, "TextField", "Name");
                builder.AddComponentParameter(40, "ValueField", "Value");
                builder.AddComponentParameter(41, "DefaultText", "Select a Time");
                builder.AddComponentParameter(42, "Id", "TimeId");
                builder.AddComponentParameter(43, "OnChange", EventCallback.Factory.Create<object>(this, OnChange));
                // Value, ValueChanged and ValueExpression together are the expanded form of
                // binding the dropdown to SelectedSplitShiftTimeId.
                builder.AddComponentParameter(44, "Value", SelectedSplitShiftTimeId);
                builder.AddComponentParameter(45, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SelectedSplitShiftTimeId = value));
                builder.AddComponentParameter(46, "ValueExpression", (Expression<Func<int>>)(() => SelectedSplitShiftTimeId));
                builder.AddAttribute(47, "DropDownListSettings", (RenderFragment)(settingsBuilder =>
                {
                    settingsBuilder.OpenComponent<DropDownListPopupSettings>(48);
                    settingsBuilder.AddComponentParameter(49, "Height", "auto");
                    settingsBuilder.AddComponentParameter(50, "MaxHeight", "300px");
                    settingsBuilder.AddComponentParameter(51, "MinHeight", "200px");
                    settingsBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Shift #1
                builder.OpenElement(53, "div");
                builder.AddAttribute(54, "class", "col-sm-12");
                builder.OpenElement(55, "div");
                builder.AddAttribute(56, "class", "row mt-1");
                builder.AddMarkupContent(57, "<div class=\"col-sm-12 col-md-2\">Shift #1:</div>");
                builder.OpenElement(58, "div");
                builder.AddAttribute(59, "class", "col-sm-12 col-md-6 text-center");
                builder.OpenElement(60, "strong");
                builder.AddContent(61, Shift1String);
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(63, "div");
                builder.AddAttribute(64, "class", "col-sm-12 col-md-1 text-center");
                builder.OpenComponent<TelerikButton>(65);
                builder.AddComponentParameter(66, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(67, "Class", "w-100");
                builder.AddComponentParameter(68, "Icon", FontIcon.Flag);
                // Checks the first half, from the shift start to the selected split time.
                builder.AddComponentParameter(69, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CheckItem(ViewModel, true)));
                builder.AddAttribute(70, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.AddContent(71, "Check");
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Shift #2
                builder.OpenElement(73, "div");
                builder.AddAttribute(74, "class", "col-sm-12");
                builder.OpenElement(75, "div");
                builder.AddAttribute(76, "class", "row mt-1");
                builder.AddMarkupContent(77, "<div class=\"col-sm-12 col-md-2\">Shift #2:</div>");
                builder.OpenElement(78, "div");
                builder.AddAttribute(79, "class", "col-sm-12 col-md-6 text-center");
                builder.OpenElement(80, "strong");
                builder.AddContent(81, Shift2String);
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "col-sm-12 col-md-1 text-center");
                builder.OpenComponent<TelerikButton>(85);
                builder.AddComponentParameter(86, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(87, "Class", "w-100");
                builder.AddComponentParameter(88, "Icon", FontIcon.Flag);
                // Checks the second half, from the selected split time to the shift end.
                builder.AddComponentParameter(89, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CheckItem(ViewModel, false)));
                builder.AddAttribute(90, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.AddContent(91, "Check");
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.AddMarkupContent(92, "<br>");

            // The claim section stays hidden until a check call has returned at least one check.
            if (swapShiftClaim != null && swapShiftClaim.Checks.Any())
            {
                builder.OpenElement(93, "div");
                builder.AddAttribute(94, "class", "row mt-1 text-center");
                builder.OpenElement(95, "div");
                builder.AddAttribute(96, "class", "col-sm-12 col-md-12");

                // Claim / Request button
                builder.OpenComponent<TelerikButton>(97);
                builder.AddComponentParameter(98, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(99, "ThemeColor", "primary");
                builder.AddComponentParameter(100, "Class", "mb-1");
                // The button is enabled only when the service reports CanSwap, and the title
                // explains why it is disabled otherwise.
                builder.AddComponentParameter(101, "Enabled", swapShiftClaim.CanSwap);
                builder.AddComponentParameter(102, "Title", swapShiftClaim.CanSwap ? "Available to claim" : "Cannot claim, not all passed");
                builder.AddComponentParameter(103, "Icon", FontIcon.Check);
                // Submits the range stored by the last CheckItem call, not the current dropdown
                // value, so changing the dropdown after checking has no effect until Check is
                // pressed again.
                builder.AddComponentParameter(104, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SplitItem(ViewModel)));
                builder.AddAttribute(105, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    // The label follows ApprovalRequired, which is the same flag SplitItem uses to
                    // choose between the request and claim endpoints.
                    buttonBuilder.AddContent(106, swapShiftClaim.ApprovalRequired ? "Request" : "Claim");
                }));
                builder.CloseComponent();

                // Selected shift details
                builder.OpenElement(108, "div");
                builder.AddAttribute(109, "class", "card");
                builder.OpenElement(110, "div");
                builder.AddAttribute(111, "class", "card-header text-center font-weight-bold");
                builder.AddContent(112, ShiftDetails);
                builder.CloseElement();
                builder.OpenElement(114, "div");
                builder.AddAttribute(115, "class", "card-body");
                builder.OpenElement(116, "div");
                builder.AddAttribute(117, "class", "row mb-1 mt-1");
                builder.OpenElement(118, "div");
                builder.AddAttribute(119, "class", "col-sm-12");
                builder.OpenElement(120, "div");
                builder.AddAttribute(121, "class", "alert alert-info");
                // Added as a plain string, so the renderer encodes it as text, unlike the raw
                // ShiftInfo markup.
                builder.AddContent(122, SelectedShiftInfo);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenComponent<SwapboardClaimComponent>(124);
                builder.AddComponentParameter(125, "Items", (IEnumerable<SwapCheckVM>)swapShiftClaim.Checks);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Runs once when the component initializes and sets the starting summary, selection and
        /// half strings.
        /// </summary>
        protected override void OnInitialized()
        {

            if (ViewModel != null)
            {
                // The break range is appended only when both BreakStart and BreakEnd have values.
                // Hours are shown with two decimals, so 8 becomes "8.00 hours".
                ShiftInfo = $"{WebUtility.HtmlEncode(ViewModel.LocName)}, {WebUtility.HtmlEncode(ViewModel.StnName)}<br>{ViewModel.Start:ddd, M/d/yyyy}, {ViewModel.Start:h:mm tt} - {ViewModel.End:h:mm tt}{(ViewModel.BreakStart == null || ViewModel.BreakEnd == null ? "" : " (" + ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel.BreakEnd.Value.ToString("h:mm tt") + ")")}<br>{ViewModel.Hours:N2} hours";
            }
            else
            {
                ShiftInfo = "";
            }
            // With no split times, the selection and the half strings stay at their defaults.
            if (ViewModel.SplitTimes.Any())
            {
                // Integer division picks the middle entry. For 5 entries the index is 2 (the
                // third), for 4 entries it is also 2 (the later of the two middle ones), and for 1
                // entry it is 0.
                var midPoint = ViewModel.SplitTimes.Count() / 2;
                SelectedSplitShiftTimeId = ViewModel.SplitTimes.ElementAt(midPoint).Value;
                Shift1String = ViewModel.Start.ToString("h:mm tt") + " - " + ViewModel.SplitTimes.ElementAt(midPoint).Name;
                Shift1Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.Start.ToString("h:mm tt"), ViewModel.SplitTimes.ElementAt(midPoint).Name);
                // The hour count is appended only when it is positive. For example, a length of
                // 4.5 gives the suffix " (4.5hrs)", while zero or a negative value adds nothing.
                if (Shift1Length > 0)
                {
                    Shift1String +=  " (" + Shift1Length.ToString() + "hrs)";
                }
                // The second half runs from the split time's Name to the shift end, formatted the
                // same way as the first half.
                Shift2String = ViewModel.SplitTimes.ElementAt(midPoint).Name + " - " + ViewModel.End.ToString("h:mm tt");
                Shift2Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.SplitTimes.ElementAt(midPoint).Name, ViewModel.End.ToString("h:mm tt"));
                if (Shift2Length > 0)
                {
                    Shift2String += " (" + Shift2Length.ToString() + "hrs)";
                }

                // The start's calendar date is joined with the split time text; a split time
                // before the start falls on the next day.
                ShiftSplitTime = Models.Helpers.MyDateTime.TimeInShift(ViewModel.Start, ViewModel.SplitTimes.ElementAt(midPoint).Name);
            }
        }

        /// <summary>
        ///  Handles an editable form validation error
        /// </summary>
        private void HandleInvalidSubmit()
        {
            ValidSubmit = false;
        }

        /// <summary>
        /// When the dropdownlist value changes
        /// </summary>
        private void OnChange()
        {

            // This repeats the OnInitialized calculation using the selected value instead of the
            // midpoint, and runs only when an entry's Value equals SelectedSplitShiftTimeId.
            if (ViewModel.SplitTimes.Any(w => w.Value == SelectedSplitShiftTimeId))
            {
                // The Any check above guarantees that FirstOrDefault finds an entry here. If
                // several entries share the value, the first one wins.
                Shift1String = ViewModel.Start.ToString("h:mm tt") + " - " + ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name;
                Shift1Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.Start.ToString("h:mm tt"), ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name);
                if (Shift1Length > 0)
                {
                    Shift1String += " (" + Shift1Length.ToString() + "hrs)";
                }
                Shift2String = ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name + " - " + ViewModel.End.ToString("h:mm tt");
                Shift2Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name, ViewModel.End.ToString("h:mm tt"));
                if (Shift2Length > 0)
                {
                    Shift2String += " (" + Shift2Length.ToString() + "hrs)";
                }
                ShiftSplitTime = Models.Helpers.MyDateTime.TimeInShift(ViewModel.Start, ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name);
            }
            // The re-render is requested even when no entry matches, so the screen reflects the
            // current selection state either way.
            StateHasChanged();
        }


        /// <summary>
        /// Converts one half of the shift into StartDate and EndDate, builds SelectedShiftInfo, and
        /// stores the service's checks for that range in swapShiftClaim. Every failure resets
        /// swapShiftClaim and closes the claim window.
        /// </summary>
        private async Task CheckItem(EmpSplitShift item, bool IsShift1)
        {
            try
            {
                // Cleared first so the += below builds a fresh description instead of appending to
                // the previous one.
                SelectedShiftInfo = "";
                if (IsShift1)
                {
                    StartDate = item.Start;

                    var hours = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.Start.ToString("h:mm tt"), ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name);
                    // The first half keeps the real start and adds the computed length. For
                    // example, if DifferenceInHours gives 4 for a 7:00 AM start, EndDate becomes
                    // 11:00 AM on the same date.
                    EndDate = item.Start.AddHours(hours);
                    ShiftDetails = "SHIFT #1 DETAILS";
                    // The break shown is the whole shift's break, included only when both ends are
                    // present, followed by the half's hours at two decimals.
                    SelectedShiftInfo += $"{ViewModel?.LocName}, {ViewModel?.StnName}, {StartDate:ddd M/d/yyyy} [{StartDate:h:mm tt} - {EndDate:h:mm tt}{(ViewModel?.BreakStart == null || ViewModel?.BreakEnd == null ? "" : ViewModel?.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel?.BreakEnd.Value.ToString("h:mm tt"))}], {hours:N2}";
                }
                else
                {
                    

                    EndDate = item.End;
                    var hours = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name, ViewModel.End.ToString("h:mm tt"));
                    // The second half is measured back from the real end, so it keeps the end's
                    // date. For example, a 3:00 PM end with 4 hours gives a StartDate of 11:00 AM.
                    StartDate = item.End.AddHours(hours * -1);
                    

                    ShiftDetails = "SHIFT #2 DETAILS";
                    SelectedShiftInfo += $"{ViewModel?.LocName}, {ViewModel?.StnName}, {StartDate:ddd M/d/yyyy} [{StartDate:h:mm tt} - {EndDate:h:mm tt}{(ViewModel?.BreakStart == null || ViewModel?.BreakEnd == null ? "" : ViewModel?.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel?.BreakEnd.Value.ToString("h:mm tt"))}], {hours:N2}";
                }
                
                // LocId.Value throws when LocId is null, and that exception falls into the catch
                // below like any other failure.
                var feedback_validation = await _services.ShiftService.GetShiftSplitChecks(item.Id, item.LocId.Value, SwapShiftVM.CheckSum, StartDate, EndDate, item.SchId);
                fbSwapShift = feedback_validation;
                // A successful call with no data is handled as a failure in the else branch.
                if (fbSwapShift.Success && fbSwapShift.Data != null)
                {
                    swapShiftClaim = fbSwapShift.Data != null ? fbSwapShift.Data : new SwapShiftVM();
                    if (swapShiftClaim != null)
                    {
                        // Failed checks with no group are given the group "Other", so they still
                        // appear under a heading. Passed checks keep their empty group.
                        if (swapShiftClaim.Checks.Any(a => string.IsNullOrEmpty(a.Group) && !a.Passed))
                        {
                            foreach (var c in swapShiftClaim.Checks.Where(a => string.IsNullOrEmpty(a.Group) && !a.Passed))
                            {
                                c.Group = "Other";
                            }
                        }
                    }
                }
                else
                {
                    // Shows the service's own message and discards any earlier check result.
                    _notify.Error(fbSwapShift.Message, 5000);
                    swapShiftClaim = new SwapShiftVM();
                    IsAccordionModalVisible = false;
                }
            }
            catch
            {

                // The exception is swallowed, and the user sees only this generic message.
                _notify.Error($"Checking Error: An error has occurred. Please try again.", 5000);

                swapShiftClaim = new SwapShiftVM();
                IsAccordionModalVisible = false;

            }
        }

        /// <summary>
        /// Submits the checked half as a request or a claim, depending on ApprovalRequired, using
        /// the StartDate and EndDate stored by CheckItem.
        /// </summary>
        private async Task SplitItem(EmpSplitShift item)
        {

            try
            {
                Feedback newfb = null;
                // The request and claim endpoints take identical arguments; only the action
                // differs.
                if (swapShiftClaim.ApprovalRequired)
                {
                    newfb = await _services.ShiftService.PutShiftRequestSplit
                    (
                        item.Id,
                        item.LocId.Value,
                        SwapShiftVM.CheckSum,
                        StartDate,
                        EndDate,
                        item.SchId
                    );
                }
                else
                {
                    newfb = await _services.ShiftService.PutShiftClaimSplit
                    (
                        item.Id,
                        item.LocId.Value,
                        SwapShiftVM.CheckSum,
                        StartDate,
                        EndDate,
                        item.SchId
                    );
                }
                if (newfb.Success)
                {
                    var apvmsg = swapShiftClaim.ApprovalRequired
                    ? "requested"
                    : "added";
                    // Reuses the checked half's description. For example, the message reads
                    // "Success! You have added " followed by the SelectedShiftInfo text and a
                    // final period.
                    var msg = "Success! You have " + apvmsg + " " + SelectedShiftInfo + ".";
                    // Feedback Success
                    _notify.Success(msg, 5000);
                    // Refresh Everything
                    swapShiftClaim = new SwapShiftVM();
                    IsAccordionModalVisible = false;
                    // The two-second wait gives the success notification time to show before the
                    // page is replaced.
                    await Task.Delay(2000);
                    // forceLoad true makes a full page load of /swapboard instead of client-side
                    // routing, so all swapboard data is fetched again.
                    _nav.NavigateTo("/swapboard", true);
                }
                else
                {
                    _notify.Error(newfb.Message, 5000);
                    // Refresh Everything
                    swapShiftClaim = new SwapShiftVM();
                    IsAccordionModalVisible = false;
                    // Pushes true back to the parent through ShowWindowChanged so the bound value
                    // on the parent side matches.
                    ShowWindow = true;
                    await ShowWindowChanged.InvokeAsync(ShowWindow);
                    // InvokeAsync runs StateHasChanged on the component's dispatcher after the
                    // awaited calls above.
                    await InvokeAsync(StateHasChanged);
                }
            }
            catch (Exception ex)
            {
                
                // Any exception, including a null LocId, ends here with a generic message and a
                // reset of the claim state.
                _notify.Error($"Split Error: An error has occurred. Please try again.", 5000);

                swapShiftClaim = new SwapShiftVM();
                IsAccordionModalVisible = false;
            }
        }
    }
}
