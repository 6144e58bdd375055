/*
 * Shows one employee leave request as an editable form that can load, recalculate, save or cancel
 * it, with the markup built by hand in BuildRenderTree from Telerik components and native inputs.
 * OnInitializedAsync sets the page title and loads ViewModel through GetViewModel, then clears
 * isLoading so the form replaces the spinner. Date, day-count and time edits all end up in
 * UpdateDays or UpdateHours, which set Start, End, Days and Hours and ask the leave service for a
 * per-day hour breakdown that replaces DayHours and the total. Save and Delete run the same
 * validation, share the hasErrors and enableButtions flags, and on success wait four seconds
 * before a full reload of the leave list.
 */
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.Models.Helpers;
using TeamWork.Core;

namespace TeamApp.Pages.Leave
{
    /// <summary>
    /// The int constraint means only numeric ids match this route; a LeaveId of 0 makes
    /// GetViewModel fetch a blank request instead of an existing one.
    /// </summary>
    [Route("/leave-detail/{LeaveId:int}")]
    public class LeaveDetails : ComponentBase
    {
        /// <summary>
        /// Every server call on this page goes through this wrapper's LeaveService: loading,
        /// daily-hour calculation, saving and cancelling.
        /// </summary>
        [Inject] private ITeamWorkApiWrapper _services {  get; set; }
        [Inject] private ComponentLibrary.Components.Notifications.NotificationService _notify { get; set; }
        [Inject] private NavigationManager _navMgr { get; set; }
        /// <summary>
        /// Configuration.Id from this state is sent as the employee id when an existing leave is
        /// loaded and when a request is saved.
        /// </summary>
        [Inject] private UserState _userState { get; set; }

        /// <summary>
        /// Supplied by the enclosing MainLayout; OnInitializedAsync calls UpdatePageTitle on it
        /// directly, so this page needs that layout around it.
        /// </summary>
        [CascadingParameter] public MainLayout Layout { get; set; }

        [Parameter]
        public int LeaveId { get; set; }

        /// <summary>
        /// Starts true so the first render shows LoadingComponent; UpdateHours and UpdateDays also
        /// set it for the length of their service call.
        /// </summary>
        public bool isLoading { get; set; } = true;
        /// <summary>
        /// Upper limit of the Days box, taken from the loaded model in GetViewModel.
        /// </summary>
        public int MaxDays { get; set; }
        /// <summary>
        /// Value shown in the Days box, kept next to ViewModel.Days; GetViewModel and UpdateDays
        /// set both so the box matches the model.
        /// </summary>
        public int DaysPlaceholder {  get; set; }
        /// <summary>
        /// Set only by the Save and Delete validation; the Comments field shows its error styling
        /// only while this is true.
        /// </summary>
        public bool hasErrors { get; set; }
        private readonly string PageTitle = "Leave Detail";
        /// <summary>
        /// Gives the page a non-null model until GetViewModel swaps in the loaded one, and stays in
        /// place if that load fails.
        /// </summary>
        public LeaveRequest ViewModel { get; set; } = new LeaveRequest();

        /// <summary>
        /// Bound to the Enabled parameter of the Save and Delete buttons; cleared just before their
        /// service call and set back when the call does not succeed.
        /// </summary>
        public bool enableButtions = true;

        protected override async Task OnInitializedAsync()
        {
            // The title is set before the load is awaited, so it shows while the spinner is still
            // up.
            Layout.UpdatePageTitle(PageTitle);

            await GetViewModel();
            // Cleared only after the load, so BuildRenderTree never draws the form from the
            // placeholder model during start-up.
            isLoading = false;
        }

        /// <summary>
        /// Wraps ViewModel.StartTime for the time input; the setter starts UpdateHours, and since a
        /// setter cannot await, the recalculation completes later and re-renders the page through
        /// its own InvokeAsync(StateHasChanged).
        /// </summary>
        private DateTime? StartTime { 
            get 
            { 
                return ViewModel.StartTime; 
            } 
            set 
            { 
                ViewModel.StartTime = value; 
                UpdateHours(); 
            } 
        }
        /// <summary>
        /// Mirror of StartTime for ViewModel.EndTime, so either time edit triggers the same hour
        /// recalculation.
        /// </summary>
        private DateTime? EndTime { 
            get 
            { 
                return ViewModel.EndTime; 
            } 
            set 
            { 
                ViewModel.EndTime = value; 
                UpdateHours(); 
            } 
        }

        /// <summary>
        /// Sends the model to PutCalcDailyHours and, when the call succeeds with at least one
        /// entry, rebuilds DayHours from the returned rows and sets Hours to their sum; for
        /// returned values 8, 8 and 4 Hours becomes 20. On failure or an empty result DayHours is
        /// left as it was.
        /// </summary>
        private async Task UpdateHours()
        {
            isLoading = true;

            Feedback<List<TeamWork.Core.BaseValue>> feedback = new Feedback<List<TeamWork.Core.BaseValue>>();
            // Hours is given a provisional value here so the model sent to the service carries it,
            // and it is kept if the service returns nothing usable.
            ViewModel.Hours = (ViewModel.Start - ViewModel.End).TotalHours;
            feedback = await _services.LeaveService.PutCalcDailyHours(ViewModel);
            if (feedback.Success && feedback.Data != null && feedback.Data.Any()) 
            {
                // A new list replaces the old one so rows from an earlier date range do not
                // remain.
                ViewModel.DayHours = new List<TeamWork.Core.BaseValueNull>();

                foreach (BaseValue item in feedback.Data)
                {
                    // Each BaseValue is converted to a BaseValueNull, whose nullable Value lets
                    // the per-day rows bind to double? boxes.
                    ViewModel.DayHours.Add(DtoTools.ToBaseValueNull(item));
                }
                ViewModel.Hours = feedback.Data.Sum(s => s.Value);
            }

            isLoading = false;
            // Marshalled through InvokeAsync because this method can run after a property setter
            // has already returned, outside an awaited event handler.
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// False only when both the model and its LeaveTypes list exist and the list is empty; a
        /// null model or a null list gives true.
        /// </summary>
        private bool HasLeaveTypes
        {
            get
            {
                if (ViewModel != null && ViewModel.LeaveTypes != null && ViewModel.LeaveTypes.Count == 0 )
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Treats value as an inclusive day count starting at Start: with Start on the 10th and
        /// value 3, End becomes the 12th. After that it runs the same hour calculation as
        /// UpdateHours.
        /// </summary>
        private async Task UpdateDays(int value)
        {
            isLoading = true;

            Feedback<List<TeamWork.Core.BaseValue>> feedback = new Feedback<List<TeamWork.Core.BaseValue>>();

            // Echoed into the Days box so it shows the count just applied, also when the change
            // came from a date picker.
            DaysPlaceholder = value;
            ViewModel.End = ViewModel.Start.AddDays(value - 1);
            ViewModel.Hours = (ViewModel.Start - ViewModel.End).TotalHours;
            ViewModel.Days = value;
            feedback = await _services.LeaveService.PutCalcDailyHours(ViewModel);
            if (feedback.Success && feedback.Data != null && feedback.Data.Any())
            {
                ViewModel.DayHours = new List<TeamWork.Core.BaseValueNull>();

                foreach (BaseValue item in feedback.Data)
                {
                    ViewModel.DayHours.Add(DtoTools.ToBaseValueNull(item));
                }
                ViewModel.Hours = feedback.Data.Sum(s => s.Value);
            }
            isLoading = false;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// When the new Start passes End, End is pushed forward to keep the current span: Start
        /// moved to the 20th with End on the 15th and Days 3 gives End on the 22nd. The inclusive
        /// count is then recomputed and applied through UpdateDays.
        /// </summary>
        private async Task UpdateStartDate(DateTime date)
        {
            ViewModel.Start = date;

            if (ViewModel.Start > ViewModel.End)
            {
                ViewModel.End = ViewModel.Start.AddDays(ViewModel.Days - 1);
            }

            // Uses .Date on both ends, so times of day are ignored and a same-day range counts as
            // 1.
            var newDays = (ViewModel.End.Date - ViewModel.Start.Date).Days + 1;
            await UpdateDays(newDays);
        }
        /// <summary>
        /// Mirror of UpdateStartDate: an End earlier than Start pulls Start back by Days minus 1,
        /// so End on the 5th with Days 3 gives Start on the 3rd and a recount of 3.
        /// </summary>
        private async Task UpdateEndDate(DateTime date)
        {
            ViewModel.End = date;

            if (ViewModel.End < ViewModel.Start)
            {
                ViewModel.Start = ViewModel.End.AddDays(-(ViewModel.Days -1));
            }

            var newDays = (ViewModel.End.Date - ViewModel.Start.Date).Days + 1;
            await UpdateDays(newDays);
        }

        /// <summary>
        /// With LeaveId 0 it fetches a blank request template, otherwise the current employee's
        /// leave with that id. When the call fails, ViewModel, MaxDays and DaysPlaceholder keep
        /// their earlier values.
        /// </summary>
        private async Task GetViewModel()
        {
            Feedback<LeaveRequest> feedback = new Feedback<LeaveRequest>();
            if (LeaveId == 0)
            {
                feedback = await _services.LeaveService.GetEmpLeaveRequest();
            }
            else
            {
                feedback = await _services.LeaveService.GetEmpLeave(_userState.Configuration.Id, LeaveId);
            }

            if (feedback.Success)
            {
                // A successful call with null data still leaves a fresh LeaveRequest, so the
                // render code has a model to read.
                ViewModel = feedback.Data != null ? feedback.Data : new LeaveRequest();
                MaxDays = ViewModel != null ? Convert.ToInt32(ViewModel.MaxDays) : 365;
                // Seeds the Days box with the loaded day count.
                DaysPlaceholder = ViewModel.Days;
            }

            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// forceLoad true makes the browser load /leave again in full instead of navigating
        /// client-side, so the list is fetched fresh.
        /// </summary>
        private void GoBack()
        {
            _navMgr.NavigateTo($"/leave", true);
        }

        /// <summary>
        /// Fired from each per-day box's OnChange after its ValueChanged has written the row; Sum
        /// skips null row values and GetValueOrDefault turns an all-null sum into 0, so rows 8,
        /// empty and 4 give 12.
        /// </summary>
        public void SetHoursValue()
        {
            if (ViewModel.DayHours != null && ViewModel.DayHours.Any())
            {
                ViewModel.Hours = ViewModel.DayHours.Sum(s => s.Value).GetValueOrDefault();
            }
            StateHasChanged();
        }
        /// <summary>
        /// The request is invalid when a comment is required but Notes is empty, when leave types
        /// are offered but none is chosen, when Days is below 1, or when End is before Start. An
        /// invalid form is never sent, and the outcome then rests on the Success value of the
        /// Feedback created here.
        /// </summary>
        public async Task UpdateLeaveRequest()
        {
            Feedback feedback = new Feedback();
            hasErrors = false;

            if ( (ViewModel.CommentRequired && string.IsNullOrEmpty(ViewModel.Notes)) ||
                ((ViewModel.TypeId == null && ViewModel.LeaveTypes != null && ViewModel.LeaveTypes.Count > 0) || ViewModel.Days < 1 || ViewModel.End < ViewModel.Start || ViewModel.Start > ViewModel.End)
                )
            {
                hasErrors = true;
            }
            else
            {
                hasErrors = false;
            }

            if (ViewModel != null && !hasErrors)
            {
                // Disabling the buttons before the await keeps a second click from sending the
                // request again while it is pending.
                enableButtions = false;
                feedback = await _services.LeaveService.PutEmpLeaveRequest(_userState.Configuration.Id, ViewModel);
            }
            if (feedback.Success)
            {
                // The notice lasts 4000 ms, matching the delay below, and then /leave is loaded in
                // full.
                _notify.Success("Saved Leave Request.  Reloading list...", 4000);
                await Task.Delay(4000);
                _navMgr.NavigateTo($"/leave", true);
            }
            else
            {
                // Re-enabled so the user can correct the form or try again after a failed or
                // skipped save.
                enableButtions = true;
                _notify.Error("Could not save Leave", 5000);
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Runs the same validation as UpdateLeaveRequest before cancelling, so an incomplete form
        /// must be fixed before it can be deleted; the cancel call sends only ViewModel.Id.
        /// </summary>
        public async Task DeleteLeaveRequest()
        {
            Feedback feedback = new Feedback();
            hasErrors = false;

            if ((ViewModel.CommentRequired && string.IsNullOrEmpty(ViewModel.Notes)) ||
                ((ViewModel.TypeId == null && ViewModel.LeaveTypes != null && ViewModel.LeaveTypes.Count > 0) || ViewModel.Days < 1 || ViewModel.End < ViewModel.Start || ViewModel.Start > ViewModel.End)
                )
            {
                hasErrors = true;
            }
            else
            {
                hasErrors = false;
            }

            if (ViewModel != null && !hasErrors)
            {
                enableButtions = false;
                feedback = await _services.LeaveService.PutEmpLeaveCancelRequest(ViewModel.Id);
            }
            if (feedback.Success)
            {
                _notify.Success("Deleted Leave Request.  Reloading list...", 4000);
                await Task.Delay(4000);
                _navMgr.NavigateTo($"/leave", true);
            }
            else
            {
                enableButtions = true;
                _notify.Error("Error: Could not delete Leave Request.", 5000);
            }
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Sequence numbers are fixed constants for each source position so Blazor can diff
        /// renders, and every Open call must be matched by a Close in the same branch. A back
        /// button comes first, then a row and column wrapper holding either the spinner or the form
        /// table and buttons.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Defines the status colours used by the Status span below, plus the label styling.
            builder.AddMarkupContent(0, "<style>\r\n    .leave-data-status-granted {\r\n        color: green !important;\r\n        font-weight: bold;\r\n    }\r\n\r\n    .leave-data-status-requesting {\r\n        color: goldenrod !important;\r\n        font-weight: bold;\r\n    }\r\n\r\n    .alt-row-cust{\r\n        background-color: lightgray;\r\n    }\r\n    label {\r\n        font-weight: lighter !important;\r\n        font-size: small !important;\r\n    }\r\n</style>\r\n\r\n");

            builder.OpenComponent<TelerikButton>(1);
            builder.AddComponentParameter(2, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(3, "Icon", (object)FontIcon.ChevronLeft);
            builder.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoBack));
            builder.CloseComponent();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row p-3");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-12");

            if (isLoading)
            {
                builder.OpenComponent<LoadingComponent>(10);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(11, "table");
                builder.AddAttribute(12, "class", "table table-responsive table-striped");
                builder.OpenElement(13, "tbody");

                // The leave-type row is drawn only when types are offered, matching validation,
                // which requires TypeId only when the list has entries.
                if (ViewModel != null && ViewModel.LeaveTypes != null && ViewModel.LeaveTypes.Any())
                {
                    builder.OpenElement(14, "tr");
                    builder.OpenElement(15, "td");
                    builder.AddAttribute(16, "colspan", "2");
                    builder.AddMarkupContent(17, "<label class=\"small\">Leave Type*</label>");
                    builder.OpenComponent<TelerikDropDownList<LeaveType, int?>>(18);
                    builder.AddComponentParameter(19, "Data", ViewModel.LeaveTypes);
                    // The red border and the required message both appear as long as TypeId has no
                    // value, without waiting for a save attempt.
                    builder.AddComponentParameter(20, "Class", !ViewModel.TypeId.HasValue ? "border-1 border-danger" : "");
                    builder.AddComponentParameter(21, "TextField", "Title");
                    builder.AddComponentParameter(22, "ValueField", "Id");
                    builder.AddComponentParameter(23, "DefaultText", "Select Type");
                    builder.AddComponentParameter(24, "Value", ViewModel.TypeId);
                    builder.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { ViewModel.TypeId = value; }));
                    builder.AddComponentParameter(26, "ValueExpression", (Expression<Func<int?>>)(() => ViewModel.TypeId));
                    // Popup settings let the list grow to fit its items, but not beyond 300px.
                    builder.AddComponentParameter(27, "DropDownListSettings", (RenderFragment)(settings =>
                    {
                        settings.OpenComponent<DropDownListPopupSettings>(28);
                        settings.AddComponentParameter(29, "Height", "auto");
                        settings.AddComponentParameter(30, "MaxHeight", "300px");
                        settings.CloseComponent();
                    }));
                    builder.CloseComponent();
                    if (!ViewModel.TypeId.HasValue)
                    {
                        builder.AddMarkupContent(31, "<div class=\"text-danger\">The Leave Type field is required.</div>");
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(32, "tr");
                builder.OpenElement(33, "td");
                builder.AddAttribute(34, "colspan", "2");
                // Nested table that places Start Date, End Date and Days in one row.
                builder.OpenElement(35, "table");
                builder.AddAttribute(36, "width", "100%");
                builder.OpenElement(37, "tbody");
                builder.AddAttribute(38, "width", "100%");
                builder.OpenElement(39, "tr");
                builder.AddAttribute(40, "width", "100%");

                builder.OpenElement(41, "td");
                builder.AddAttribute(42, "width", "38%");
                builder.AddMarkupContent(43, "<label class=\"small\">Start Date</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime>>(44);
                builder.AddComponentParameter(45, "Class", ViewModel.Start > ViewModel.End ? "border-1 border-danger" : "");
                // Both pickers refuse dates more than seven days before today.
                builder.AddComponentParameter(46, "Min", DateTime.Today.AddDays(-7));
                builder.AddComponentParameter(47, "Value", ViewModel.Start);
                // Routed to UpdateStartDate instead of writing Start directly, so End, Days and
                // the hour breakdown are corrected together.
                builder.AddComponentParameter(48, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, UpdateStartDate));
                builder.AddComponentParameter(49, "Format", "d");
                builder.AddComponentParameter(50, "Size", "sm");
                builder.CloseComponent();
                if (ViewModel.Start > ViewModel.End)
                {
                    builder.AddMarkupContent(52, "<div class=\"text-danger\">The Start Date must be EARLIER than the End Date.</div>");
                }
                builder.CloseElement();

                builder.OpenElement(54, "td");
                builder.AddAttribute(55, "width", "38%");
                builder.AddMarkupContent(56, "<label class=\"small\">End Date</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime>>(57);
                // The red border and message appear as soon as End is earlier than Start.
                builder.AddComponentParameter(58, "Class", ViewModel.End < ViewModel.Start ? "border-1 border-danger" : "");
                builder.AddComponentParameter(59, "Min", DateTime.Today.AddDays(-7));
                builder.AddComponentParameter(60, "Value", ViewModel.End);
                builder.AddComponentParameter(61, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, UpdateEndDate));
                builder.AddComponentParameter(62, "Format", "d");
                builder.AddComponentParameter(63, "Size", "sm");
                builder.CloseComponent();
                if (ViewModel.End < ViewModel.Start)
                {
                    builder.AddMarkupContent(65, "<div class=\"text-danger\">The End Date must be LATER than the Start Date.</div>");
                }
                builder.CloseElement();

                builder.OpenElement(67, "td");
                builder.AddMarkupContent(68, "<label class=\"small\">Days</label>");
                // Hidden input that carries Days through a two-way binder next to the visible box.
                builder.OpenElement(69, "input");
                builder.AddAttribute(70, "type", "hidden");
                builder.AddAttribute(71, "value", BindConverter.FormatValue(ViewModel.Days));
                builder.AddAttribute(72, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => ViewModel.Days = value, ViewModel.Days));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                // Min 1 and Max MaxDays bound the entry; changes go to UpdateDays, which moves End
                // to fit the new count.
                builder.OpenComponent<TelerikNumericTextBox<int>>(74);
                builder.AddComponentParameter(75, "Class", ViewModel.Days < 1 ? "border-1 border-danger" : "");
                builder.AddComponentParameter(76, "Placeholder", "Days*");
                builder.AddComponentParameter(77, "Min", 1);
                builder.AddComponentParameter(78, "Max", MaxDays);
                builder.AddComponentParameter(79, "ValueChanged", EventCallback.Factory.Create<int>(this, UpdateDays));
                builder.AddComponentParameter(80, "Value", DaysPlaceholder);
                builder.CloseComponent();
                if (ViewModel.Days < 1)
                {
                    builder.AddMarkupContent(81, "<div class=\"text-danger\">The Days field is required.</div>");
                }
                builder.CloseElement();

                // These five closes end the inner row, its tbody and table, then the outer cell
                // and row, going back to the main tbody.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Row for the native time inputs that feed StartTime and EndTime.
                builder.OpenElement(83, "tr");
                builder.AddAttribute(84, "width", "100%");
                builder.OpenElement(85, "td");
                builder.AddAttribute(86, "width", "38%");
                builder.AddMarkupContent(87, "<label class=\"small\">Start Time</label><br>");
                builder.OpenElement(88, "input");
                builder.AddAttribute(89, "type", "time");
                builder.AddAttribute(90, "Format", "hh:mm tt");
                builder.AddAttribute(91, "Size", "sm");
                // The value is written and parsed as "HH:mm:ss" in the invariant culture; the
                // onchange binder assigns StartTime, whose setter starts the hour recalculation.
                builder.AddAttribute(92, "value", BindConverter.FormatValue(StartTime, "HH:mm:ss", CultureInfo.InvariantCulture));
                builder.AddAttribute(93, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime? value) => StartTime = value, StartTime, "HH:mm:ss", CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(95, "td");
                builder.AddAttribute(96, "width", "38%");
                builder.AddMarkupContent(97, "<label class=\"small\">End Time</label><br>");
                builder.OpenElement(98, "input");
                builder.AddAttribute(99, "type", "time");
                builder.AddAttribute(100, "Format", "hh:mm tt");
                builder.AddAttribute(101, "Size", "sm");
                builder.AddAttribute(102, "value", BindConverter.FormatValue(EndTime, "HH:mm:ss", CultureInfo.InvariantCulture));
                builder.AddAttribute(103, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime? value) => EndTime = value, EndTime, "HH:mm:ss", CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // The per-day table is drawn only when DayHours has entries, either from the
                // loaded model or from a successful hour calculation.
                if (ViewModel != null && ViewModel.DayHours != null && ViewModel.DayHours.Any())
                {
                    builder.OpenElement(104, "tr");
                    builder.OpenElement(105, "td");
                    builder.AddAttribute(106, "colspan", "2");
                    builder.AddMarkupContent(107, "<label class=\"small\">Date(s)/Hours</label>");
                    builder.OpenElement(108, "table");
                    builder.AddAttribute(109, "class", "table table-striped");
                    builder.OpenElement(110, "tbody");
                    // Each iteration's item is captured by its own lambdas, so a row's binders and
                    // ValueChanged update only that row's entry.
                    foreach (BaseValueNull item in ViewModel.DayHours)
                    {
                        builder.OpenElement(111, "tr");
                        builder.OpenElement(112, "td");
                        builder.OpenElement(113, "input");
                        builder.AddAttribute(114, "type", "hidden");
                        builder.AddAttribute(115, "value", BindConverter.FormatValue(item.Id));
                        builder.AddAttribute(116, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => item.Id = value, item.Id));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        builder.OpenElement(118, "input");
                        builder.AddAttribute(119, "type", "hidden");
                        builder.AddAttribute(120, "value", BindConverter.FormatValue(item.Title));
                        builder.AddAttribute(121, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => item.Title = value, item.Title));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        builder.OpenElement(123, "span");
                        // Shown as month abbreviation and day, such as "Mar-05", in the current
                        // culture; a row without a date shows nothing.
                        builder.AddContent(124, item.Date.HasValue ? item.Date.Value.ToString("MMM-dd") : "");
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.OpenElement(126, "td");
                        builder.OpenComponent<TelerikNumericTextBox<double?>>(127);
                        builder.AddComponentParameter(128, "Decimals", 2);
                        builder.AddComponentParameter(129, "Arrows", false);
                        // ValueChanged writes the row value and OnChange then runs SetHoursValue
                        // to re-total Hours.
                        builder.AddComponentParameter(130, "OnChange", EventCallback.Factory.Create<object>(this, SetHoursValue));
                        builder.AddComponentParameter(131, "Value", item.Value);
                        builder.AddComponentParameter(132, "ValueChanged", EventCallback.Factory.Create<double?>(this, (double? value) => { item.Value = value; }));
                        builder.AddComponentParameter(133, "ValueExpression", (Expression<Func<double?>>)(() => item.Value));
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(134, "tr");
                builder.AddMarkupContent(135, "<td>Total Hours</td>");
                builder.OpenElement(136, "td");
                // Disabled, so Total Hours changes only through UpdateHours, UpdateDays or
                // SetHoursValue.
                builder.OpenComponent<TelerikNumericTextBox<double>>(137);
                builder.AddComponentParameter(138, "Placeholder", "Hours");
                builder.AddComponentParameter(139, "Enabled", false);
                builder.AddComponentParameter(140, "Decimals", 2);
                builder.AddComponentParameter(141, "Arrows", false);
                builder.AddComponentParameter(142, "Value", ViewModel.Hours);
                builder.AddComponentParameter(143, "ValueChanged", EventCallback.Factory.Create<double>(this, (double value) => { ViewModel.Hours = value; }));
                builder.AddComponentParameter(144, "ValueExpression", (Expression<Func<double>>)(() => ViewModel.Hours));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(146, "tr");
                builder.OpenElement(147, "td");
                builder.AddAttribute(148, "colspan", "2");
                builder.AddMarkupContent(149, "<label class=\"small\">Comments</label>");
                builder.OpenComponent<TelerikTextArea>(150);
                builder.AddComponentParameter(151, "AutoSize", true);
                // Unlike the other fields, the Comments error appears only after a failed Save or
                // Delete has set hasErrors.
                builder.AddComponentParameter(152, "Class", ViewModel.CommentRequired && string.IsNullOrEmpty(ViewModel.Notes) && hasErrors ? "border-1 border-danger" : "");
                builder.AddComponentParameter(153, "Value", ViewModel.Notes);
                builder.AddComponentParameter(154, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { ViewModel.Notes = value; }));
                builder.AddComponentParameter(155, "ValueExpression", (Expression<Func<string>>)(() => ViewModel.Notes));
                builder.CloseComponent();
                if (ViewModel.CommentRequired && string.IsNullOrEmpty(ViewModel.Notes) && hasErrors)
                {
                    builder.AddMarkupContent(156, "<div class=\"text-danger\">The Comments field is required.</div>");
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(158, "tr");
                builder.AddMarkupContent(159, "<td>Status</td>");
                builder.OpenElement(160, "td");
                builder.AddAttribute(161, "colspan", "2");
                builder.OpenElement(162, "span");
                // The class is built from the lowercased status, defaulting to "requesting":
                // "Granted" becomes leave-data-status-granted and turns green. Other statuses get
                // a class the style block does not define.
                builder.AddAttribute(163, "class", "leave-data-status-" + (!string.IsNullOrEmpty(ViewModel.StatusText) ? ViewModel.StatusText.ToLower() : "requesting"));
                builder.AddContent(164, !string.IsNullOrEmpty(ViewModel.StatusText) ? ViewModel.StatusText.ToUpper() : "REQUESTING");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Closes the main tbody and table before the button row.
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(165, "div");
                builder.AddAttribute(166, "class", "row mt-2");
                builder.OpenElement(167, "div");
                builder.AddAttribute(168, "class", "col-12");
                // Delete appears only when the model allows it and Save only when it allows edits;
                // both follow enableButtions.
                if (ViewModel.CanDelete)
                {
                    builder.OpenComponent<TelerikButton>(169);
                    builder.AddComponentParameter(170, "Class", "float-start");
                    builder.AddComponentParameter(171, "Enabled", enableButtions);
                    builder.AddComponentParameter(172, "ThemeColor", "error");
                    builder.AddComponentParameter(173, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteLeaveRequest));
                    builder.AddAttribute(174, "ChildContent", (RenderFragment)(content => content.AddContent(175, "Delete")));
                    builder.CloseComponent();
                }
                if (ViewModel.CanEdit)
                {
                    builder.OpenComponent<TelerikButton>(176);
                    builder.AddComponentParameter(177, "Class", "float-end");
                    builder.AddComponentParameter(178, "Enabled", enableButtions);
                    builder.AddComponentParameter(179, "ThemeColor", "primary");
                    builder.AddComponentParameter(180, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateLeaveRequest));
                    builder.AddAttribute(181, "ChildContent", (RenderFragment)(content => content.AddContent(182, "Save")));
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the col-12 and row divs opened before the loading check, so both branches end
            // inside the same wrapper.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
