/*
 * Renders a swapboard page with a modal calendar of daily counts, a header for moving between
 * month, week and day ranges, and a list component that receives the current range. Start date,
 * end date, target date, range code, mode flags and a step counter live in fields shared by every
 * handler. Each handler follows the same order: recompute the range, copy the state into
 * userSelectionDTO, save it as JSON in SecureStorage, fetch counts for the new start date, then
 * re-render. On first load the saved JSON is read back, so the page reopens on the last range
 * chosen; with nothing saved it starts on the current month and saves that at once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.Storage;
using Telerik.FontIcons;
using TeamApp.Data;
using TeamApp.Models.Helpers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamWork.Core;
using Telerik.Blazor.Components;
using static TeamApp.Shared.MainLayout;
using Telerik.Blazor;
using TeamApp.Services.Wrappers;

namespace TeamApp.Pages.Swapboard
{
    [Route("/swapboard")]
    public class Swapboard : ComponentBase
    {
        /// <summary>
        /// Shape of the JSON saved under the storage key, holding one copy of each piece of
        /// navigation state so the page can be restored on load.
        /// </summary>
        public class UserSelectionDTO
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            /// <summary>
            /// Range code: "m", "w" or "d", matching the flag that is set.
            /// </summary>
            public string Range { get; set; }

            public string SelectedValueNext { get; set; }
            public string SelectedValuePrevious { get; set; }

            public bool MonthSelected { get; set; }
            public bool DaySelected { get; set; }
            public bool WeekSelected { get; set; }

            /// <summary>
            /// Number of Previous/Next steps taken since the range was last reset to zero.
            /// </summary>
            public int CurrentCount { get; set; }
        }

        /// <summary>
        /// Reused buffer that every handler refills just before serializing it; it is not read back
        /// from storage (OnInitializedAsync restores into a local instead).
        /// </summary>
        public UserSelectionDTO userSelectionDTO { get; set; } = new UserSelectionDTO();

        /// <summary>
        /// Supplies ShiftService, whose GetSwapboardCounts call feeds the calendar cells.
        /// </summary>
        [Inject] ITeamWorkApiWrapper _svc { get; set; }

        [Inject] NavigationManager _navMgr { get; set; } = default!;

        /// <summary>
        /// Read for Configuration.FirstDayOfWeek whenever a week range is aligned.
        /// </summary>
        [Inject] private UserState _userState { get; set; } = default!;


        /// <summary>
        /// Cascaded layout; must be present before OnInitializedAsync runs, since the page title is
        /// pushed to it there.
        /// </summary>
        [CascadingParameter] public MainLayout Layout { get; set; } = default!;

        [Parameter] public bool isFull { get; set; } = false;

        private TelerikCalendar CalendarRef { get; set; } = default!;

        /// <summary>
        /// Current calendar view, kept in sync two-way through the calendar's ViewChanged callback.
        /// </summary>
        private CalendarView View;

        private readonly string PageTitle = "Swapboard";
        public int ActiveTabIndex { get; set; }

        /// <summary>
        /// Per-day counts shown in the calendar cells; replaced on each successful fetch and
        /// emptied when the fetch throws.
        /// </summary>
        private List<SwapboardCount> sbCounts { get; set; } = new List<SwapboardCount>();
        private SwapboardCount selectedCount { get; set; } = new SwapboardCount();

        public ButtonGroupSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Signed step counter: Previous subtracts one, Next adds one, and Today or a range change
        /// resets it to zero.
        /// </summary>
        public int curCount { get; set; } = 0;

        /// <summary>
        /// First instant of the shown range; it is the only date sent to the count service and is
        /// passed to the list component.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Last instant of the range, always one second before the next range begins, e.g. a month
        /// starting on the 1st at 00:00:00 ends on its last day at 23:59:59.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Anchor date that Previous and Next move by a month, week or day; the range is derived
        /// from it, so it can sit mid-period while StartDate is aligned.
        /// </summary>
        public DateTime TargetDate { get; set; }

        /// <summary>
        /// At most one of these three flags is set by the handlers here; when none is set, the
        /// arrow buttons are disabled.
        /// </summary>
        public bool MonthSelected { get; set; }
        public bool WeekSelected { get; set; }
        /// <summary>
        /// Controls the calendar window; the header button flips it and choosing a date clears it.
        /// </summary>
        public bool CalendarVisible { get; set; } = false;
        public bool DaySelected { get; set; }

        /// <summary>
        /// Range code passed to the list component: "m", "w" or "d".
        /// </summary>
        public string Range { get; set; } = null!;

        /// <summary>
        /// Header caption: "start - end" for month and week ranges, a single date for a day range,
        /// both formatted "MMM dd yyyy".
        /// </summary>
        public string DateRange { get; set; } = String.Empty;

        /// <summary>
        /// Tooltip text for the arrow buttons; RefreshRange rewrites both to name the current unit.
        /// </summary>
        public string SelectedValuePrevious { get; set; } = "Go to Previous Month";
        public string SelectedValueNext { get; set; } = "Go to Next Month";

        /// <summary>
        /// Builds the markup by hand; each sequence number marks a fixed source position for
        /// Blazor's diff, so numbers must stay unique and must not change with the branch taken.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    .daterangepicker-no-labels .k-label {\r\n        color:ghostwhite;\r\n        font-size: 12px;\r\n        font-weight:bold;\r\n    }\r\n    .text-right{\r\n        text-align:right;\r\n    }\r\n    .text-left{\r\n        text-align:left;\r\n    }\r\n</style>\r\n\r\n");

            // Calendar window
            builder.OpenComponent<TelerikWindow>(1);
            builder.AddComponentParameter(2, "Width", "100%");
            builder.AddComponentParameter(3, "Height", "90%");
            builder.AddComponentParameter(4, "Centered", true);
            builder.AddComponentParameter(5, "Modal", true);
            // Visible and VisibleChanged together form a two-way binding, so closing the window
            // from its own Close action also clears CalendarVisible.
            builder.AddComponentParameter(6, "Visible", CalendarVisible);
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => CalendarVisible = value));
            builder.AddAttribute(8, "WindowTitle", (RenderFragment)(title =>
            {
                title.AddMarkupContent(9, "<strong>Calendar Counts</strong>");
            }));
            builder.AddAttribute(10, "WindowActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<WindowAction>(11);
                actions.AddComponentParameter(12, "Name", "Close");
                actions.CloseComponent();
            }));
            builder.AddAttribute(13, "WindowContent", (RenderFragment)(content =>
            {
                content.OpenComponent<TelerikCalendar>(14);
                content.AddComponentParameter(15, "SelectionMode", CalendarSelectionMode.Single);
                content.AddComponentParameter(16, "Size", "lg");
                // Picking a date goes through OnCalValueChanged, which switches the page to a day
                // range on that date.
                content.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, date => OnCalValueChanged(date)));
                content.AddComponentParameter(18, "View", View);
                content.AddComponentParameter(19, "ViewChanged", EventCallback.Factory.Create<CalendarView>(this, value => View = value));
                // Per-day cell: the day number, then a second line with badges built from the
                // matching SwapboardCount entry.
                content.AddAttribute(20, "MonthCellTemplate", (RenderFragment<DateTime>)(context => cell =>
                {
                    cell.OpenElement(21, "div");
                    cell.AddAttribute(22, "class", "calDay");
                    cell.AddContent(23, context.Date.Day);
                    cell.AddMarkupContent(24, "\r\n                        ");
                    cell.OpenElement(25, "div");
                    cell.AddAttribute(26, "style", "white-space:nowrap;font-size:small;");

                    // With no counts loaded, the second line stays empty, without even the <br>
                    // filler.
                    if (sbCounts.Any())
                    {
                        // Matches on the date part alone, so entries whose time of day differs
                        // still hit; only the first match for a date is used.
                        var d = sbCounts.Where(w => w.Date.Date == context.Date.Date).FirstOrDefault();

                        if (d != null)
                        {
                            // Each badge appears only for a positive value, so zero counts leave
                            // no mark; several badges can show on one day.
                            if (d.ShiftCount > 0)
                            {
                                cell.OpenElement(27, "span");
                                cell.AddAttribute(28, "class", "k-text-primary border-1 border-primary");
                                cell.AddAttribute(29, "style", "border-radius:5px;");
                                cell.AddContent(30, d.ShiftCount);
                                cell.CloseElement();
                            }

                            if (d.SwapCount > 0)
                            {
                                cell.OpenElement(31, "span");
                                cell.AddAttribute(32, "class", "k-text-warning border-1 border-warning");
                                cell.AddAttribute(33, "style", "border-radius:5px;");
                                cell.AddContent(34, d.SwapCount);
                                cell.CloseElement();
                            }

                            if (d.LeaveCount > 0)
                            {
                                cell.AddMarkupContent(35, "<span class=\"k-text-success\">Off</span>");
                            }

                            if (d.PartialLeaveCount > 0)
                            {
                                cell.AddMarkupContent(36, "<span style=\"color:darkseagreen\">Off</span>");
                            }

                            // Marks a day flagged SwapToYou, independent of the counts.
                            if (d.SwapToYou)
                            {
                                cell.AddMarkupContent(37, "<span class=\"k-text-error\">!</span>");
                            }

                            // A matching entry with nothing to show gets a line break, giving it
                            // the same filler as a day with no entry.
                            if (!d.SwapToYou && d.ShiftCount == 0 && d.SwapCount == 0 && d.LeaveCount == 0 && d.PartialLeaveCount == 0)
                            {
                                cell.AddMarkupContent(38, "<br>");
                            }
                        }
                        else
                        {
                            cell.AddMarkupContent(39, "<br>");
                        }
                    }

                    cell.CloseElement();
                    cell.CloseElement();
                }));
                // Stores the rendered calendar instance in CalendarRef after each render.
                content.AddComponentReferenceCapture(40, value => CalendarRef = (TelerikCalendar)value);
                content.CloseComponent();

                content.AddMarkupContent(41, "\r\n\r\n            ");
                // Legend for the colours and labels used in the day cells.
                content.AddMarkupContent(42, "<div class=\"row mt-1 small\"><div class=\"col-sm-12\"><fieldset><legend>Key</legend>\r\n                        <span class=\"k-text-info\" title=\"Your shift count for the day\">My Shifts</span>\r\n                        <span class=\"k-text-warning\" title=\"Number of shifts possibly available for claiming\">Available</span>\r\n                        <span class=\"k-text-success\" title=\"Granted Full Day of Leave\">Leave</span>\r\n                        <span style=\"color:darkseagreen;\" title=\"Granted Partial Day of Leave\">Partial</span>\r\n                        <span class=\"k-text-error\" title=\"Directed To Me\">!Directed To Me</span></fieldset></div></div>");
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(43, "\r\n\r\n");

            // Page header
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "container-fluid mr-0 ml-0 mt-0");

            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "row pt-2 k-bg-secondary");

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "col-12");

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "row mb-1 small");
            builder.AddMarkupContent(52, "<div class=\"col-2\"></div>\r\n                ");

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "col-8 text-center");

            builder.OpenElement(55, "a");
            builder.AddAttribute(56, "class", "link link-light mr-1");
            // Jumps to a day range on today's date through GoToToday.
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToToday));
            builder.AddContent(58, "TODAY");
            builder.CloseElement();

            builder.AddMarkupContent(59, "\r\n                    ");

            builder.OpenComponent<TelerikButton>(60);
            builder.AddComponentParameter(61, "Icon", (object)FontIcon.Calendar);
            // Only flips the window's visibility; counts are not refetched on open.
            builder.AddComponentParameter(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { CalendarVisible = !CalendarVisible; }));
            builder.AddComponentParameter(63, "Size", "sm");
            builder.AddComponentParameter(64, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(65, "ThemeColor", "secondary");
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(66, "\r\n            ");

            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "row");

            // Previous
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "col-2 text-left");
            builder.OpenComponent<TelerikButton>(71);
            builder.AddComponentParameter(72, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToPrevious));
            builder.AddComponentParameter(73, "Icon", (object)FontIcon.Arrow60Left);
            builder.AddComponentParameter(74, "Title", SelectedValuePrevious);
            // The arrows work only while a month, week or day mode is active, since GoToPrevious
            // and GoToNext act only on a set flag.
            builder.AddComponentParameter(75, "Enabled", MonthSelected || WeekSelected || DaySelected);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(76, "\r\n                ");

            // Range selection
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "col-8 text-center");

            // Each toggle runs RefreshRange with its mode index (0 month, 1 week, 2 day);
            // RefreshRange then sets all three flags itself, so the SelectedChanged updates are
            // overwritten by it.
            builder.OpenComponent<TelerikButtonGroup>(79);
            builder.AddComponentParameter(80, "SelectionMode", SelectionMode);
            builder.AddAttribute(81, "ChildContent", (RenderFragment)(group =>
            {
                group.OpenComponent<ButtonGroupToggleButton>(82);
                group.AddComponentParameter(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(0)));
                group.AddComponentParameter(84, "Selected", MonthSelected);
                group.AddComponentParameter(85, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => MonthSelected = value));
                group.AddAttribute(86, "ChildContent", (RenderFragment)(label => label.AddContent(87, "M")));
                group.CloseComponent();

                group.AddMarkupContent(88, "\r\n                        ");

                group.OpenComponent<ButtonGroupToggleButton>(89);
                group.AddComponentParameter(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(1)));
                group.AddComponentParameter(91, "Selected", WeekSelected);
                group.AddComponentParameter(92, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => WeekSelected = value));
                group.AddAttribute(93, "ChildContent", (RenderFragment)(label => label.AddContent(94, "W")));
                group.CloseComponent();

                group.AddMarkupContent(95, "\r\n                        ");

                group.OpenComponent<ButtonGroupToggleButton>(96);
                group.AddComponentParameter(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(2)));
                group.AddComponentParameter(98, "Selected", DaySelected);
                group.AddComponentParameter(99, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => DaySelected = value));
                group.AddAttribute(100, "ChildContent", (RenderFragment)(label => label.AddContent(101, "D")));
                group.CloseComponent();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(102, "\r\n                    ");

            builder.OpenElement(103, "div");
            builder.AddAttribute(104, "class", "text-light");
            builder.OpenElement(105, "small");
            builder.AddContent(106, DateRange);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(107, "\r\n                ");

            // Next
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "col-2 text-right");
            builder.OpenComponent<TelerikButton>(110);
            builder.AddComponentParameter(111, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToNext));
            builder.AddComponentParameter(112, "Icon", (object)FontIcon.Arrow60Right);
            builder.AddComponentParameter(113, "Title", SelectedValueNext);
            builder.AddComponentParameter(114, "Enabled", MonthSelected || WeekSelected || DaySelected);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(115, "\r\n\r\n    ");

            // Swapboard list
            builder.OpenComponent<SwapboardListComponent>(116);
            // The list receives the range by value on each render, so it follows every change to
            // StartDate, Range and EndDate.
            builder.AddComponentParameter(117, "StartDate", StartDate);
            builder.AddComponentParameter(118, "Range", Range);
            // Passed as a nullable DateTime, the parameter type the list component expects here.
            builder.AddComponentParameter(119, "EndDate", (DateTime?)EndDate);
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Sets the title, restores or creates the saved selection, then loads counts for the
        /// resulting StartDate.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Layout.UpdatePageTitle(PageTitle);

            // A null or empty stored string takes the defaults branch below.
            var userSelection = await SecureStorage.GetAsync("sch_UserSelections");

            if (!String.IsNullOrEmpty(userSelection))
            {
                // This local hides the userSelectionDTO property, so restored values go into the
                // page's fields only; the property is refilled by the next handler before it
                // saves.
                UserSelectionDTO userSelectionDTO = new UserSelectionDTO();
                userSelectionDTO = Newtonsoft.Json.JsonConvert.DeserializeObject<UserSelectionDTO>(userSelection);

                StartDate = userSelectionDTO.StartDate;
                EndDate = userSelectionDTO.EndDate;

                // TargetDate restarts at StartDate, so Previous and Next move from the start of
                // the restored range.
                this.TargetDate = this.StartDate;

                this.Range = userSelectionDTO.Range;

                this.SelectedValueNext = userSelectionDTO.SelectedValueNext;
                this.SelectedValuePrevious = userSelectionDTO.SelectedValuePrevious;

                this.MonthSelected = userSelectionDTO.MonthSelected;
                this.DaySelected = userSelectionDTO.DaySelected;
                this.WeekSelected = userSelectionDTO.WeekSelected;

                this.curCount = userSelectionDTO.CurrentCount;

                // A restored day range shows one date; month and week ranges show both ends.
                if (this.DaySelected == false)
                {
                    this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");
                }
                else
                {
                    this.DateRange = this.StartDate.ToString("MMM dd yyyy");
                }

            }

            else
            {
                //Set Defaults
                this.StartDate = Models.Helpers.MyDateTime.ThisMonthStart;
                // Defaults come from MyDateTime.ThisMonthStart and ThisMonthEnd, with month mode
                // and curCount left at zero.
                this.EndDate = Models.Helpers.MyDateTime.ThisMonthEnd;

                this.TargetDate = this.StartDate;

                this.Range = "m";

                this.SelectedValueNext = "Go to Next Month";
                this.SelectedValuePrevious = "Go to Previous Month";

                this.MonthSelected = true;
                this.DaySelected = false;
                this.WeekSelected = false;

                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");

                userSelectionDTO.Range = Range;
                userSelectionDTO.CurrentCount = curCount;
                userSelectionDTO.EndDate = EndDate;
                userSelectionDTO.StartDate = StartDate;
                userSelectionDTO.MonthSelected = MonthSelected;
                userSelectionDTO.WeekSelected = WeekSelected;
                userSelectionDTO.DaySelected = DaySelected;
                userSelectionDTO.SelectedValueNext = SelectedValueNext;
                userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

                // Saving the defaults right away means the next load takes the restore branch.
                await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));
            }

            // Runs after either branch so the calendar has counts for the first render that
            // follows.
            await this.GetSwapboardCounts();
        }

        private async Task GoToPrevious()
        {
            // Steps back one unit; the counter is saved together with the range.
            this.curCount--;

            if (this.MonthSelected == true)
            {
                // AddMonths clamps to the month's last day when needed (e.g. the 31st minus one
                // month lands on the 30th or earlier), and the first-of-month alignment below is
                // applied to that result.
                this.TargetDate = this.TargetDate.AddMonths(-1);
                userSelectionDTO.Range = "m";
                this.StartDate = DateTimeUtility.FirstDayOfMonth(this.TargetDate);
                // One month after the aligned start, less one second, gives the month's last day
                // at 23:59:59.
                this.EndDate = this.StartDate.AddMonths(1).AddSeconds(-1);
                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");
            }

            // The three mode blocks are separate ifs, not else-ifs; if restored state had two
            // flags set, each block would run in turn and move TargetDate twice.
            if (this.WeekSelected == true)
            {
                this.TargetDate = this.TargetDate.AddDays(-7);
                userSelectionDTO.Range = "w";
                this.StartDate = DateTimeUtility.FirstDayOfWeek(this.TargetDate, _userState.Configuration.FirstDayOfWeek);
                this.EndDate = this.StartDate.AddDays(7).AddSeconds(-1);
                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");
            }

            // In day mode the range is TargetDate itself through 23:59:59 of that day when
            // TargetDate is at midnight.
            if (this.DaySelected == true)
            {
                this.TargetDate = this.TargetDate.AddDays(-1);
                userSelectionDTO.Range = "d";
                this.StartDate = this.TargetDate;
                this.EndDate = this.StartDate.AddDays(1).AddSeconds(-1);
                this.DateRange = this.StartDate.ToString("MMM dd yyyy");
            }

            // Only the saved Range is written in the blocks above; the page's Range field stays as
            // last set by RefreshRange, GoToToday or the restore.
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

            // GetSwapboardCounts already requests a render; the call below then requests another
            // once the fetch is done.
            await this.GetSwapboardCounts();

            await InvokeAsync(StateHasChanged);
        }

        private async Task GoToNext()
        {
            // Mirror of GoToPrevious with positive steps: one month, seven days or one day
            // forward, followed by the same save, fetch and render.
            this.curCount++;

            if (this.MonthSelected == true)
            {
                // As with the backward step, AddMonths clamps the day, and the start is then
                // realigned to the first of the month.
                this.TargetDate = this.TargetDate.AddMonths(1);
                userSelectionDTO.Range = "m";

                this.StartDate = DateTimeUtility.FirstDayOfMonth(this.TargetDate);
                this.EndDate = this.StartDate.AddMonths(1).AddSeconds(-1);

                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");
            }

            if (this.WeekSelected == true)
            {
                this.TargetDate = this.TargetDate.AddDays(7);
                userSelectionDTO.Range = "w";
                this.StartDate = DateTimeUtility.FirstDayOfWeek(this.TargetDate, _userState.Configuration.FirstDayOfWeek);
                this.EndDate = this.StartDate.AddDays(7).AddSeconds(-1);
                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");
            }

            if (this.DaySelected == true)
            {
                this.TargetDate = this.TargetDate.AddDays(1);
                userSelectionDTO.Range = "d";
                this.StartDate = this.TargetDate;
                this.EndDate = this.StartDate.AddDays(1).AddSeconds(-1);
                this.DateRange = this.StartDate.ToString("MMM dd yyyy");
            }

            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

            await this.GetSwapboardCounts();

            await InvokeAsync(StateHasChanged);
        }

        private async Task GoToToday()
        {
            // Today always resets to a day range with the step counter at zero, whatever mode was
            // active.
            this.curCount = 0;

            this.MonthSelected = false;
            this.WeekSelected = false;
            this.DaySelected = true;

            // Today's date at midnight; TargetDate is set to it as well, so later Previous and
            // Next steps move from today.
            this.StartDate = DateTime.Today;
            // Midnight plus one day, less one second, gives 23:59:59 of today.
            this.EndDate = System.DateTime.Today.AddDays(1).AddSeconds(-1);
            userSelectionDTO.Range = "d";
            this.TargetDate = this.StartDate;

            // Unlike GoToPrevious and GoToNext, this handler also updates the page's Range field.
            this.Range = "d";

            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            this.DateRange = this.StartDate.ToString("MMM dd yyyy");

            // Saved before the fetch, so the selection persists even if loading the counts fails.
            await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

            await this.GetSwapboardCounts();

            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// value 0, 1 or 2 picks month, week or day around the current TargetDate; any other value
        /// changes no range but still saves and refetches.
        /// </summary>
        private async Task RefreshRange(int value)
        {
            // Changing mode resets the step counter to zero.
            this.curCount = 0;

            if (value == 0)
            {
                this.WeekSelected = false;
                this.DaySelected = false;
                this.MonthSelected = true;

                // GetStartDateTime with "m" gives the 1st of TargetDate's month at midnight.
                this.StartDate = GetStartDateTime(this.TargetDate, "m");

                // For example, a start on the 1st at 00:00:00 gives an end on that month's last
                // day at 23:59:59.
                this.EndDate = this.StartDate.AddMonths(1).AddSeconds(-1);

                this.SelectedValuePrevious = "Go to Previous Month";
                this.SelectedValueNext = "Go to Next Month";

                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");

                this.Range = "m";
            }

            if (value == 1)
            {
                this.MonthSelected = false;
                this.DaySelected = false;
                this.WeekSelected = true;

                // The week starts on the configured first day, as GoToPrevious and GoToNext
                // align it.
                this.StartDate = DateTimeUtility.FirstDayOfWeek(this.TargetDate, _userState.Configuration.FirstDayOfWeek);

                // Seven days from the aligned week start, less one second, gives the last day of
                // the week at 23:59:59.
                this.EndDate = this.StartDate.AddDays(7).AddSeconds(-1);

                this.SelectedValuePrevious = "Go to Previous Week";
                this.SelectedValueNext = "Go to Next Week";

                this.DateRange = this.StartDate.ToString("MMM dd yyyy") + " - " + this.EndDate.ToString("MMM dd yyyy");

                this.Range = "w";
            }

            if (value == 2)
            {
                this.MonthSelected = false;
                this.WeekSelected = false;
                this.DaySelected = true;

                // Day mode uses TargetDate as it stands, so any time-of-day part it carries is
                // kept in StartDate.
                this.StartDate = this.TargetDate;

                // One day after the start, less one second, gives the end of the day.
                this.EndDate = this.StartDate.AddDays(1).AddSeconds(-1);

                this.SelectedValuePrevious = "Go to Previous Day";
                this.SelectedValueNext = "Go to Next Day";

                this.DateRange = this.StartDate.ToString("MMM dd yyyy");

                this.Range = "d";
            }

            // Here, unlike in GoToPrevious and GoToNext, the saved Range is copied from the page's
            // Range field.
            userSelectionDTO.Range = Range;
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

            await this.GetSwapboardCounts();

            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Returns the start of the period that holds inputDate. "m" gives the 1st of the month at
        /// midnight. Any other code, including "d", returns today and ignores inputDate; weeks
        /// start on the configured first day, through DateTimeUtility.FirstDayOfWeek.
        /// </summary>
        public static DateTime GetStartDateTime(DateTime inputDate, string type)
        {
            // Read up front but used only by the default branch.
            DateTime today = DateTime.Today;
            switch (type)
            {
                case ("m"):
                    // The 1st of inputDate's month, at 00:00:00 with an unspecified Kind.
                    return new DateTime(inputDate.Year, inputDate.Month, 1);
                default:
                    return today;
            }
        }

        /// <summary>
        /// Loads the per-day counts for the range that starts at StartDate; only the start date is
        /// sent.
        /// </summary>
        private async Task GetSwapboardCounts()
        {
            // Starts from an empty Feedback so the result is never null before the call returns.
            var result = new Feedback<ICollection<SwapboardCount>>();

            try
            {
                result = await _svc.ShiftService.GetSwapboardCounts(StartDate);

                // When the call reports no success, the previous sbCounts are kept, so the
                // calendar goes on showing the last successful data.
                if (result.Success == true)
                {
                    // Successful data with a null Data payload becomes an empty list, which hides
                    // every badge.
                    this.sbCounts = result.Data != null ? result.Data.ToList() : new List<SwapboardCount>();                  
                }
            }
            catch
            {
                // Any exception from the call clears the counts rather than passing up to the
                // caller.
                this.sbCounts = new List<SwapboardCount>();
            }
            // Re-renders after every outcome (success, failure or exception) so the calendar
            // reflects the new sbCounts.
            await InvokeAsync(StateHasChanged);
        }

        private async Task OnCalValueChanged(DateTime date)
        {
            // The chosen date becomes the anchor, so later Previous and Next steps move from it.
            this.TargetDate = date;
            this.StartDate = date;

            // Hides the window before the day range is rebuilt.
            CalendarVisible = false;

            // Switches to day mode on the chosen date; RefreshRange saves, fetches counts and
            // re-renders.
            await RefreshRange(2);
        }
    }
}
