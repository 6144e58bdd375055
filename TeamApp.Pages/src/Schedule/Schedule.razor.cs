/*
 * Blazor page for "/schedule" that renders a TODAY link, previous/next buttons, an M/W/D toggle
 * group and a date-range label above a ScheduleListComponent, which receives the current
 * StartDate, EndDate and Range. Navigation state lives in the component's fields: TargetDate is
 * the anchor date, and StartDate/EndDate are the inclusive window derived from it for the selected
 * mode. GoToPrevious, GoToNext, GoToToday and RefreshRange each change these fields, copy them
 * into userSelectionDTO, store it as JSON in SecureStorage under "sch_UserSelections", and then
 * ask for a re-render. OnInitializedAsync reads that key back, so the last window survives a
 * restart; with nothing stored it starts on the current month and saves that at once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.Maui.Storage;
using TeamApp.Services.WebServices;
using Telerik.DataSource;
using TeamApp.Pages.Employee;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.Shared;
using TeamApp.State;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Schedule;

[Route("/schedule")]
public class Schedule : ComponentBase
{
    #region DEPENDENCIES


    /// <summary>
    /// Passed to Layout.UpdatePageTitle when the page initializes.
    /// </summary>
    private readonly string PageTitle = "Shifts";

    #endregion

    #region INJECTIONS

    [Inject] NavigationManager _navMgr { get; set; } = default!;
    [Inject] UserState _userState { get; set; } = default!;

    #endregion

    #region PARAMETERS

    [CascadingParameter] public MainLayout Layout { get; set; } = default!;

    [Parameter] public bool isFull { get; set; }

    [Parameter] public string SetDate { get; set; }

    #endregion
    /// <summary>
    /// Buffer that every handler refills field by field and then serializes to SecureStorage; the
    /// restore path in OnInitializedAsync writes into a local of the same name, not into this
    /// property.
    /// </summary>
    public UserSelectionDTO userSelectionDTO { get; set; } = new UserSelectionDTO();
    /// <summary>
    /// Anchor date that previous/next shift by a month, seven days or one day, and that
    /// RefreshRange reads to rebuild the window when the mode changes.
    /// </summary>
    public DateTime TargetDate { get; set; } = DateTime.Today;

    /// <summary>
    /// Label text under the toggle group: one date in day mode, otherwise "start - end" in "MMM dd
    /// yyyy" form.
    /// </summary>
    public string DateRange { get; set; } = string.Empty;

    /// <summary>
    /// Tooltip of the left chevron button; RefreshRange switches it between the Month, Week and Day
    /// wording.
    /// </summary>
    public string SelectedValuePrevious { get; set; } = "Go to Previous Month";

    public string SelectedValueNext { get; set; } = "Go to Next Month";

    #region TABLE
    public int ActiveTabIndex { get; set; }

    /// <summary>
    /// Single selection keeps at most one of the M/W/D toggles highlighted in the Telerik group.
    /// </summary>
    public ButtonGroupSelectionMode SelectionMode { get; set; } = ButtonGroupSelectionMode.Single;

    /// <summary>
    /// Signed count of previous/next steps since the last reset; RefreshRange and GoToToday set it
    /// to 0, and it is saved as CurrentCount.
    /// </summary>
    public int curCount { get; set; } = 0;

    /// <summary>
    /// Inclusive window start; EndDate is always set one second before the next period starts, so
    /// its time is 23:59:59 on the last day.
    /// </summary>
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    /// <summary>
    /// The handlers keep these three flags exclusive, and the chevron buttons are enabled only
    /// while one of them is true.
    /// </summary>
    public bool MonthSelected { get; set; }

    public bool WeekSelected { get; set; }

    public bool DaySelected { get; set; }

    /// <summary>
    /// Mode letter "m", "w" or "d" handed to ScheduleListComponent.
    /// </summary>
    public string Range { get; set; }

    #endregion

    #region LAYOUT

    /// <summary>
    /// Builds the markup by hand; the sequence numbers are literal constants that the renderer uses
    /// to diff trees, so keep each one fixed to its position when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Scoped-looking styles are emitted inline as raw markup on every render, ahead of the
        // outer div.
        builder.AddMarkupContent(0, "<style>\r\n    .daterangepicker-no-labels .k-label {\r\n        color:ghostwhite;\r\n        font-size: 12px;\r\n        font-weight:bold;\r\n    }\r\n    .text-right{\r\n        text-align:right;\r\n    }\r\n    .text-left{\r\n        text-align:left;\r\n    }\r\n\r\n    .pad1 {padding-top:1px; padding-bottom:1px}\r\n\r\n</style>\r\n\r\n");
        builder.OpenElement(1, "div");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-fluid");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row pt-2 k-bg-secondary");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "row small");
        builder.AddMarkupContent(10, "<div class=\"col-2\"></div>");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "col-8 text-center");
        builder.OpenElement(13, "a");
        builder.AddAttribute(14, "class", "link link-light");
        // The TODAY link jumps to day mode on the current date through GoToToday.
        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToToday));
        builder.AddContent(16, "TODAY");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "row");

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "col-2 text-left");
        builder.OpenComponent<TelerikButton>(22);
        builder.AddComponentParameter(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToPrevious));
        builder.AddComponentParameter(24, "Icon", (object)FontIcon.ChevronLeft);
        builder.AddComponentParameter(25, "Title", SelectedValuePrevious);
        // Disabled when no mode flag is set, because GoToPrevious only moves the window inside
        // flag-guarded branches.
        builder.AddComponentParameter(26, "Enabled", MonthSelected || WeekSelected || DaySelected);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "col-8 text-center");
        builder.OpenComponent<TelerikButtonGroup>(30);
        builder.AddComponentParameter(31, "SelectionMode", SelectionMode);
        // Three toggle buttons, one per mode; each click calls RefreshRange with 0 (month), 1
        // (week) or 2 (day), and SelectedChanged writes the toggle state back into the matching
        // flag.
        builder.AddAttribute(32, "ChildContent", (RenderFragment)(group =>
        {
            group.OpenComponent<ButtonGroupToggleButton>(33);
            // RefreshRange sets all three flags itself, so exactly one is true after it runs
            // regardless of what SelectedChanged wrote.
            group.AddComponentParameter(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(0)));
            group.AddComponentParameter(35, "Selected", MonthSelected);
            group.AddComponentParameter(36, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => MonthSelected = value));
            group.AddAttribute(37, "ChildContent", (RenderFragment)(content => content.AddContent(38, "M")));
            group.CloseComponent();

            group.OpenComponent<ButtonGroupToggleButton>(40);
            group.AddComponentParameter(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(1)));
            group.AddComponentParameter(42, "Selected", WeekSelected);
            group.AddComponentParameter(43, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => WeekSelected = value));
            group.AddAttribute(44, "ChildContent", (RenderFragment)(content => content.AddContent(45, "W")));
            group.CloseComponent();

            group.OpenComponent<ButtonGroupToggleButton>(47);
            group.AddComponentParameter(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(2)));
            group.AddComponentParameter(49, "Selected", DaySelected);
            group.AddComponentParameter(50, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => DaySelected = value));
            group.AddAttribute(51, "ChildContent", (RenderFragment)(content => content.AddContent(52, "D")));
            group.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "text-light");
        builder.OpenElement(56, "small");
        builder.AddContent(57, DateRange);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "class", "col-2 text-right");
        builder.OpenComponent<TelerikButton>(61);
        builder.AddComponentParameter(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToNext));
        builder.AddComponentParameter(63, "Icon", (object)FontIcon.ChevronRight);
        builder.AddComponentParameter(64, "Title", SelectedValueNext);
        builder.AddComponentParameter(65, "Enabled", MonthSelected || WeekSelected || DaySelected);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The list below the navigation bar gets the current window; EndDate goes in as a nullable
        // DateTime.
        builder.OpenComponent<ScheduleListComponent>(67);
        builder.AddComponentParameter(68, "StartDate", StartDate);
        builder.AddComponentParameter(69, "Range", Range);
        builder.AddComponentParameter(70, "EndDate", (DateTime?)EndDate);
        builder.CloseComponent();

        builder.CloseElement();
    }

    #endregion

    /// <summary>
    /// Restores the saved window if SecureStorage holds any text for the key, otherwise seeds month
    /// mode on the current month and saves it.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        Layout.UpdatePageTitle(PageTitle);
        var data = await SecureStorage.GetAsync("sch_UserSelections");

        if (! string.IsNullOrEmpty(data))
        {
            UserSelectionDTO userSelectionDTO = new UserSelectionDTO();
            // Newtonsoft deserializes the JSON written by the handlers; its property names must
            // match UserSelectionDTO.
            userSelectionDTO = Newtonsoft.Json.JsonConvert.DeserializeObject<UserSelectionDTO>(data);
            StartDate = userSelectionDTO.StartDate;
            EndDate = userSelectionDTO.EndDate;
            // The anchor resumes at the saved window start; in month mode that is the 1st, so a
            // following GoToNext lands on the 1st of the next month.
            TargetDate = StartDate;
            Range = userSelectionDTO.Range;
            SelectedValueNext = userSelectionDTO.SelectedValueNext;
            SelectedValuePrevious = userSelectionDTO.SelectedValuePrevious;
            MonthSelected = userSelectionDTO.MonthSelected;
            DaySelected = userSelectionDTO.DaySelected;
            WeekSelected = userSelectionDTO.WeekSelected;
            curCount = userSelectionDTO.CurrentCount;

            // Day mode shows a single date; month and week show both ends of the window.
            if (DaySelected)
            {
                DateRange = $"{StartDate:MMM dd yyyy}";
            }
            else {DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";}
            
        }
        else
        {
            // Default state comes from MyDateTime helpers and selects month mode; curCount stays
            // 0.
            StartDate = TeamApp.Models.Helpers.MyDateTime.ThisMonthStart;
            EndDate = TeamApp.Models.Helpers.MyDateTime.ThisMonthEnd;
            TargetDate = TeamApp.Models.Helpers.MyDateTime.Today;
            Range = "m";
            SelectedValueNext = "Go to Next Month";
            SelectedValuePrevious = "Go to Previous Month";
            MonthSelected = true;
            DaySelected = false;
            WeekSelected = false;
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";
            
            userSelectionDTO.Range = Range;
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            // Saving here means the next load takes the restore branch above.
            await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));
        }


    }


    #region GO NEXT Previous TODAY

    /// <summary>
    /// Steps the window back one period of the selected mode and persists it; if no flag is set
    /// only curCount changes before saving.
    /// </summary>
    private async Task GoToPrevious()
    {
        curCount = curCount - 1;
        if (MonthSelected)
        {
            // Moving the anchor and then taking the 1st of its month keeps the window aligned even
            // if the anchor is mid-month: an anchor on the 31st becomes the last day of the
            // previous month (AddMonths clamps), whose 1st is the new start.
            TargetDate = TargetDate.AddMonths(-1);
            userSelectionDTO.Range = "m";
            StartDate = DateTimeUtility.FirstDayOfMonth(TargetDate);
            // One month minus one second gives the inclusive end, 23:59:59 on the month's last
            // day.
            EndDate = StartDate.AddMonths(1).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";
        }

        if (WeekSelected)
        {
            // Seven days back always lands in the previous week, and FirstDayOfWeek snaps it to
            // that week's configured first day.
            TargetDate = TargetDate.AddDays(-7);
            userSelectionDTO.Range = "w";
            // Week steps align to _userState.Configuration.FirstDayOfWeek, and choosing W
            // through RefreshRange aligns the same way.
            StartDate = DateTimeUtility.FirstDayOfWeek(TargetDate, _userState.Configuration.FirstDayOfWeek);
            EndDate = StartDate.AddDays(7).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";
        }

        if (DaySelected)
        {
            TargetDate = TargetDate.AddDays(-1);
            userSelectionDTO.Range = "d";
            // In day mode the anchor itself is the window start.
            StartDate = TargetDate;
            EndDate = StartDate.AddDays(1).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}";
        }

        userSelectionDTO.CurrentCount = curCount;
        userSelectionDTO.EndDate = EndDate;
        userSelectionDTO.StartDate = StartDate;
        userSelectionDTO.MonthSelected = MonthSelected;
        userSelectionDTO.WeekSelected = WeekSelected;
        userSelectionDTO.DaySelected = DaySelected;
        userSelectionDTO.SelectedValueNext = SelectedValueNext;
        userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;
        
        // Persisting before the re-render means the stored state already matches what is shown.
        await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

        // InvokeAsync runs StateHasChanged on the renderer's dispatcher so the bar and list pick
        // up the new window.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Mirror of GoToPrevious that moves forward one period; curCount rises by one.
    /// </summary>
    private async Task GoToNext()
    {
        curCount = curCount + 1;
        if (MonthSelected)
        {
            TargetDate = TargetDate.AddMonths(1);
            userSelectionDTO.Range = "m";
            StartDate = DateTimeUtility.FirstDayOfMonth(TargetDate);
            EndDate = StartDate.AddMonths(1).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";
        }

        if (WeekSelected)
        {
            TargetDate = TargetDate.AddDays(7);
            userSelectionDTO.Range = "w";
            StartDate = DateTimeUtility.FirstDayOfWeek(TargetDate,_userState.Configuration.FirstDayOfWeek);
            EndDate = StartDate.AddDays(7).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";
        }

        if (DaySelected)
        {
            // Day steps change only the anchor, so the window is always the single day it names.
            TargetDate = TargetDate.AddDays(1);
            userSelectionDTO.Range = "d";
            StartDate = TargetDate;
            EndDate = StartDate.AddDays(1).AddSeconds(-1);
            DateRange = $"{StartDate:MMM dd yyyy}";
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

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Switches to day mode on the current date, resetting curCount to 0; the chevron titles are
    /// saved as they stand.
    /// </summary>
    private async Task GoToToday()
    {
        curCount = 0;
        MonthSelected = false;
        WeekSelected = false;
        DaySelected = true;
        StartDate = DateTime.Today;
        // Today plus one day minus one second makes the window cover the whole of today.
        EndDate = DateTime.Today.AddDays(1).AddSeconds(-1);
        userSelectionDTO.Range = "d";
        // Anchoring on today means a later change to month or week mode builds its window around
        // today.
        TargetDate = StartDate;
        Range = "d";
        
        userSelectionDTO.CurrentCount = curCount;
        userSelectionDTO.EndDate = EndDate;
        userSelectionDTO.StartDate = StartDate;
        userSelectionDTO.MonthSelected = MonthSelected;
        userSelectionDTO.WeekSelected = WeekSelected;
        userSelectionDTO.DaySelected = DaySelected;
        userSelectionDTO.SelectedValueNext = SelectedValueNext;
        userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;
        
        DateRange = $"{StartDate:MMM dd yyyy}";
        await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(userSelectionDTO));

        await InvokeAsync(StateHasChanged);
    }

    #endregion


    #region MWD


    /// <summary>
    /// Switches mode (0 month, 1 week, 2 day) and rebuilds the window around TargetDate without
    /// moving it; any other value leaves the window unchanged but still resets curCount and saves.
    /// </summary>
    private async Task RefreshRange(int value)
    {
        curCount = 0;
        if (value == 0)
        {
            WeekSelected = false;
            DaySelected = false;
            MonthSelected = true;
            // GetStartDateTime with "m" gives the 1st of the anchor's month; an anchor on the 17th
            // yields a window from the 1st to 23:59:59 on the month's last day.
            StartDate = GetStartDateTime(TargetDate, "m");
            EndDate = StartDate.AddMonths(1).AddSeconds(-1);
            SelectedValuePrevious = "Go to Previous Month";
            SelectedValueNext = "Go to Next Month";
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";

            Range = "m";
        }

        if (value == 1)
        {
            MonthSelected = false;
            DaySelected = false;
            WeekSelected = true;

            // The week that contains the anchor, starting on the configured first day and ending
            // seven days later minus one second.
            StartDate = DateTimeUtility.FirstDayOfWeek(TargetDate, _userState.Configuration.FirstDayOfWeek);
            EndDate = StartDate.AddDays(7).AddSeconds(-1);
            SelectedValuePrevious = "Go to Previous Week";
            SelectedValueNext = "Go to Next Week";
            DateRange = $"{StartDate:MMM dd yyyy}" + " - " + $"{EndDate:MMM dd yyyy}";

            Range = "w";
        }

        if (value == 2)
        {
            MonthSelected = false;
            WeekSelected = false;
            DaySelected = true;

            // Day mode uses the anchor date directly, so switching back from week or month returns
            // to the anchored day, not to the window start.
            StartDate = TargetDate;
            EndDate = StartDate.AddDays(1).AddSeconds(-1);
            SelectedValuePrevious = "Go to Previous Day";
            SelectedValueNext = "Go to Next Day";
            DateRange = $"{StartDate:MMM dd yyyy}";

            Range = "d";
        }

        // Range is copied here once for all three branches, unlike the step handlers, which set it
        // inside each branch.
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

        await InvokeAsync(StateHasChanged);
    }


    /// <summary>
    /// Returns the start of the period that holds inputDate: "m" gives the 1st of its month. Any
    /// other type returns today; weeks start on the configured first day, through
    /// DateTimeUtility.FirstDayOfWeek.
    /// </summary>
    public static DateTime GetStartDateTime(DateTime inputDate, string type)
    {
        DateTime dtm = DateTime.Today;

        switch (type)
        {
            case "m":
                // The 1st of inputDate's month at midnight, with any time of day dropped.
                dtm = new DateTime(inputDate.Year, inputDate.Month, 1);
                return dtm;
        }


        return dtm;
    }


    #endregion


    /// <summary>
    /// Shape stored as JSON in SecureStorage; its property names are the JSON keys, so renaming one
    /// stops older saved data from restoring that value.
    /// </summary>
    public class UserSelectionDTO
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// One of "m", "w" or "d" as written by the handlers; a null read back flows into Range
        /// unchanged.
        /// </summary>
        public string? Range { get; set; }
        
        public string? SelectedValueNext { get; set; }

        public string? SelectedValuePrevious { get; set; }

        public bool MonthSelected { get; set; }

        public bool DaySelected { get; set; }

        public bool WeekSelected { get; set; }

        /// <summary>
        /// Mirrors curCount, the signed step count since the last reset.
        /// </summary>
        public int CurrentCount { get; set; }

    }

}
