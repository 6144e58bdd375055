/*
 * Shows every shift in a chosen month, week or day for a chosen location. A location dropdown, a
 * TODAY link, previous and next arrows and an M/W/D toggle sit above a ScheduleFullListComponent,
 * which receives StartDate, EndDate, Range and the location. The page state lives in StartDate,
 * EndDate, TargetDate, Range and the three range flags. OnInitialized either restores that state
 * from SecureStorage or seeds month defaults. Each navigation method then recomputes the period,
 * copies the state into userSelectionDTO, saves it as JSON under one storage key and asks for a
 * render. RefreshRange snaps TargetDate to a month start or a Sunday-based week, while
 * GoToPrevious and GoToNext step from StartDate itself.
 */
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamWork.Core;


namespace TeamApp.Pages.Schedule
{

    [Route("/schedule/full")]
    [Route("/schedule/full/{SetDate}")]  // New route for accepting SetDate parameter
    public class ScheduleFull : ComponentBase
    {
        [CascadingParameter]
        public MainLayout? Layout { get; set; }
        /// <summary>
        /// Filled from the second route. OnInitialized only uses it when it parses exactly as
        /// MM-dd-yyyy; otherwise the stored or default range is shown.
        /// </summary>
        [Parameter]
        public string? SetDate { get; set; }
        [Inject] private ITeamWorkApiWrapper _service { get; set; }
        [Inject] private UserState _userState { get; set; }
        [Inject] private NotificationService _notify { get; set; }
        [Inject] NavigationManager _navMgr { get; set; }

        private readonly string PageTitle = "All Shifts";
        [Parameter]
        public bool isFull { get; set; } = true;

        /// <summary>
        /// Id of the chosen location. It is bound two-way to the dropdown and passed to the shift
        /// list. It stays 0 until GetLocations picks the first entry, and it is not saved to
        /// storage.
        /// </summary>
        public int selectedValue { get; set; }

        public List<ValueItem> Locations { get; set; } = new();
        public int ActiveTabIndex { get; set; }

        public ButtonGroupSelectionMode SelectionMode { get; set; }
        /// <summary>
        /// The number of steps taken since the range was last chosen, negative for the past.
        /// </summary>
        public int curCount { get; set; } = 0;
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Anchor day for RefreshRange, so switching between M, W and D recomputes the period
        /// around this date rather than around today. The arrow methods set it to the new
        /// StartDate, GoToToday sets it to today, and a parsed SetDate overrides it.
        /// </summary>
        public DateTime TargetDate { get; set; }
        /// <summary>
        /// At most one of these three flags is meant to be true, and RefreshRange and GoToToday set
        /// all three together. When none is true, navEnabled turns the arrows off.
        /// </summary>
        public bool MonthSelected { get; set; }
        public bool WeekSelected { get; set; }
        public bool DaySelected { get; set; }
        /// <summary>
        /// Tooltip texts for the arrows. Only RefreshRange and the first-visit defaults set them;
        /// after that they are carried through storage.
        /// </summary>
        public string SelectedValuePrevious { get; set; }
        public string SelectedValueNext { get; set; }
        /// <summary>
        /// Range code passed to the shift list: m, w or d. GoToPrevious and GoToNext only write it
        /// into userSelectionDTO, since stepping never changes the range kind.
        /// </summary>
        public string Range { get; set; }
        /// <summary>
        /// Snapshot that each navigation method fills from the page fields before serializing. It
        /// is the object written to storage, not the one read back in OnInitialized.
        /// </summary>
        public UserSelectionDTO userSelectionDTO { get; set; } = new();
        /// <summary>
        /// Text shown under the toggle. It is not stored, so OnInitialized rebuilds it from the
        /// restored dates.
        /// </summary>
        public string DateRange { get; set; } = string.Empty;

        /// <summary>
        /// Emitted as raw markup at the top of every render.
        /// </summary>
        private const string PageStyle =
            "<style>\r\n" +
            "    .daterangepicker-no-labels .k-label {\r\n" +
            "        color: ghostwhite;\r\n" +
            "        font-size: 12px;\r\n" +
            "        font-weight: bold;\r\n" +
            "    }\r\n\r\n" +
            "    .text-right {\r\n" +
            "        text-align: right;\r\n" +
            "    }\r\n\r\n" +
            "    .text-left {\r\n" +
            "        text-align: left;\r\n" +
            "    }\r\n" +
            "</style>\r\n\r\n";

        /// <summary>
        /// Builds the page by hand rather than from Razor markup. Each sequence number is a fixed
        /// literal tied to its source position, which lets the renderer match frames between
        /// renders, so a new element needs fresh numbers rather than reused or computed ones. The
        /// nested RenderFragment for the toggle buttons writes into its own builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // On a render that runs before OnInitialized has set the flags, all three are still
            // false, so the arrows start disabled.
            bool navEnabled = MonthSelected || WeekSelected || DaySelected;

            builder.AddMarkupContent(0, PageStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "container");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row k-bg-secondary");

            // location picker
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-sm-12 mt-1  mb-1");
            builder.OpenComponent<TelerikDropDownList<ValueItem, int>>(7);
            builder.AddAttribute(8, "Data", Locations);
            builder.AddAttribute(9, "TextField", "Value");
            builder.AddAttribute(10, "ValueField", "Id");
            // The placeholder reads Loading... whenever the list is empty, which includes a failed
            // or thrown load, not only one still in progress.
            builder.AddAttribute(11, "DefaultText", Locations.Any() ? "Select Location" : "Loading...");
            builder.AddAttribute(12, "Value", selectedValue);
            // Value, ValueChanged and ValueExpression together form the two-way binding that
            // @bind-Value would produce in markup. A pick lands in selectedValue and reaches the
            // shift list on the next render.
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<int>(this, value => selectedValue = value));
            builder.AddAttribute(14, "ValueExpression", (Expression<Func<int>>)(() => selectedValue));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-sm-12");

            // today link
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "row small");
            builder.AddMarkupContent(19, "<div class=\"col-2\"></div>");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col-8 text-center");
            builder.OpenElement(22, "a");
            builder.AddAttribute(23, "class", "link link-light");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToToday));
            builder.AddContent(25, "TODAY");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "row");

            // previous button
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "col-2 text-left");
            builder.OpenComponent<TelerikButton>(30);
            builder.AddAttribute(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToPrevious));
            builder.AddAttribute(32, "Icon", (object)FontIcon.ChevronLeft);
            builder.AddAttribute(33, "Title", SelectedValuePrevious);
            builder.AddAttribute(34, "Enabled", navEnabled);
            builder.CloseComponent();
            builder.CloseElement();

            // range selector
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col-8 text-center");
            builder.OpenComponent<TelerikButtonGroup>(37);
            builder.AddAttribute(38, "SelectionMode", SelectionMode);
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(group =>
            {
                group.OpenComponent<ButtonGroupToggleButton>(40);
                // Each toggle calls RefreshRange with its range code. RefreshRange sets all three
                // flags itself and leaves exactly one of them on.
                group.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(0)));
                group.AddAttribute(42, "Selected", MonthSelected);
                group.AddAttribute(43, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => MonthSelected = value));
                group.AddAttribute(44, "ChildContent", (RenderFragment)(content => content.AddContent(45, "M")));
                group.CloseComponent();

                group.OpenComponent<ButtonGroupToggleButton>(46);
                group.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(1)));
                group.AddAttribute(48, "Selected", WeekSelected);
                group.AddAttribute(49, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => WeekSelected = value));
                group.AddAttribute(50, "ChildContent", (RenderFragment)(content => content.AddContent(51, "W")));
                group.CloseComponent();

                group.OpenComponent<ButtonGroupToggleButton>(52);
                group.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RefreshRange(2)));
                group.AddAttribute(54, "Selected", DaySelected);
                group.AddAttribute(55, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => DaySelected = value));
                group.AddAttribute(56, "ChildContent", (RenderFragment)(content => content.AddContent(57, "D")));
                group.CloseComponent();
            }));
            builder.CloseComponent();
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "text-light");
            builder.OpenElement(60, "small");
            builder.AddContent(61, DateRange);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // next button
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "col-2 text-right");
            builder.OpenComponent<TelerikButton>(64);
            builder.AddAttribute(65, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToNext));
            builder.AddAttribute(66, "Icon", (object)FontIcon.ChevronRight);
            builder.AddAttribute(67, "Title", SelectedValueNext);
            builder.AddAttribute(68, "Enabled", navEnabled);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // shift list
            builder.OpenComponent<ScheduleFullListComponent>(69);
            builder.AddAttribute(70, "StartDate", StartDate);
            builder.AddAttribute(71, "EndDate", (DateTime?)EndDate);
            builder.AddAttribute(72, "Range", Range);
            builder.AddAttribute(73, "Location", selectedValue);
            builder.CloseComponent();
        }

        /// <summary>
        /// The framework treats this override as synchronous and does not wait for the awaits
        /// inside it. The first render can therefore run with default fields, and the restored
        /// state shows once a later StateHasChanged runs, from RefreshRange or GetLocations. The
        /// steps run in order: restore or seed, then apply SetDate, then load locations.
        /// </summary>
        protected async override void OnInitialized()
        {
            Layout.UpdatePageTitle(PageTitle);

           // A missing or empty value takes the defaults branch below.
           var userSelectionsJson = await SecureStorage.GetAsync("sch_full_UserSelections");
            if (!String.IsNullOrEmpty(userSelectionsJson))
            {
                // The restored values go into this local, so the userSelectionDTO property keeps
                // its fresh contents until a navigation method fills it.
                UserSelectionDTO userSelectionDTO = new();
                userSelectionDTO = JsonConvert.DeserializeObject<UserSelectionDTO>(userSelectionsJson);
                StartDate = userSelectionDTO.StartDate;
                EndDate = userSelectionDTO.EndDate;
                // Starting TargetDate at the restored StartDate makes a later M/W/D switch centre
                // on the period last shown.
                TargetDate = StartDate;
                Range = userSelectionDTO.Range;
                SelectedValueNext = userSelectionDTO.SelectedValueNext;
                SelectedValuePrevious = userSelectionDTO.SelectedValuePrevious;
                MonthSelected = userSelectionDTO.MonthSelected;
                DaySelected = userSelectionDTO.DaySelected;
                WeekSelected = userSelectionDTO.WeekSelected;
                curCount = userSelectionDTO.CurrentCount;


                // Day mode shows one date; the other modes show start and end as abbreviated month
                // name, two-digit day and four-digit year.
                if (DaySelected)
                {
                    DateRange = StartDate.ToString("MMM dd yyyy");
                }
                else
                {
                    DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
                }
            }
            else
            {
                // Defaults are the current month, with curCount left at its initial 0. They are
                // saved at once so that the next visit takes the restore branch.
                StartDate = MyDateTime.ThisMonthStart;
                EndDate = MyDateTime.ThisMonthEnd;
                TargetDate = StartDate;
                Range = "m";
                SelectedValueNext = "Go to Next Month";
                SelectedValuePrevious = "Go to Previous Month";
                MonthSelected = true;
                DaySelected = false;
                WeekSelected = false;

                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";


                userSelectionDTO.Range = Range;
                userSelectionDTO.CurrentCount = curCount;
                userSelectionDTO.EndDate = EndDate;
                userSelectionDTO.StartDate = StartDate;
                userSelectionDTO.MonthSelected = MonthSelected;
                userSelectionDTO.WeekSelected = WeekSelected;
                userSelectionDTO.DaySelected = DaySelected;
                userSelectionDTO.SelectedValueNext = SelectedValueNext;
                userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;



                await SecureStorage.SetAsync("sch_full_UserSelections", JsonConvert.SerializeObject(userSelectionDTO));
            }

            // The back link of a shift's detail names its day: the chosen range opens on that day.
            if (DateTime.TryParseExact(SetDate, "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var setDate))
            {
                TargetDate = setDate;
                // Keeps the current range kind and recentres it on the parsed day: 2 for day, 1
                // for week, otherwise month. For example, a Wednesday in week mode gives the
                // Sunday three days earlier through the Saturday after it at 23:59:59. A SetDate
                // that is null or not exactly MM-dd-yyyy, such as one without leading zeros, fails
                // the parse and the stored period stays.
                await RefreshRange(DaySelected ? 2 : WeekSelected ? 1 : 0);
            }

            // Locations load last, after the range is settled. Without a SetDate, the render at
            // the end of GetLocations is what draws the restored state.
            await GetLocations();
        }


        /// <summary>
        /// On success it picks the first location only when none is chosen yet, so a value already
        /// set is kept. An unsuccessful result empties the list. An exception leaves the list as it
        /// was and shows its message as an error notification. Each of these cases ends by asking
        /// for a render.
        /// </summary>
        private async Task GetLocations()
        {
            var feedback = new Feedback<ICollection<ValueItem>>();
            try
            {
                feedback = await _service.UserService.GetEmployeeLocListAsync();
                if (feedback.Success == true)
                {
                    Locations = feedback.Data.ToList();
                    if (Locations.Count > 0 && selectedValue == 0)
                        selectedValue = Locations[0].Id;
                }
                else { Locations = new List<ValueItem>() { }; }
            }
            catch (Exception ex)
            {
                _notify.Error("ERROR: " + ex.Message);
            }

            // InvokeAsync runs StateHasChanged through the component's dispatcher, since the code
            // after the awaits may not resume on it.
            await InvokeAsync(StateHasChanged);
        }



        #region NavPicker Functions

        /// <summary>
        /// Steps one month, week or day back from the period shown. curCount counts the steps.
        /// </summary>
        private async Task GoToPrevious()
        {
            // The period below is computed from StartDate; curCount is only recorded and saved.
            curCount = curCount - 1;

            // Today is only a fallback. If no flag is set, no branch runs: StartDate and EndDate
            // stay, TargetDate becomes today, and the state is still saved.
            var targetdate = DateTime.Today;
            if (MonthSelected == true)
            {
                // Example: from Mar 1 the step gives Feb 1 through Feb 28 23:59:59.
                targetdate = StartDate.AddMonths(-1);
                userSelectionDTO.Range = "m";

                StartDate = targetdate;
                EndDate = StartDate.AddMonths(1).AddSeconds(-1);
                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
            }


            // These are separate ifs rather than else-if, so with two flags on, the steps would
            // compound. The code depends on the single-flag rule that RefreshRange and GoToToday
            // keep.
            if (WeekSelected == true)
            {
                // Each step moves the start by 7 days.
                targetdate = StartDate.AddDays(-7);
                userSelectionDTO.Range = "w";
                StartDate = targetdate;
                // From a Sunday start this gives Sunday 00:00 through Saturday 23:59:59.
                EndDate = StartDate.AddDays(7).AddSeconds(-1);

                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
            }

            if (DaySelected == true)
            {
                // StartDate moves back one day, and EndDate becomes 23:59:59 of that same day.
                targetdate = StartDate.AddDays(-1);
                userSelectionDTO.Range = "d";

                StartDate = targetdate;
                EndDate = StartDate.AddDays(1).AddSeconds(-1);

                DateRange = $"{StartDate.ToString("MMM dd yyyy")}";
            }

            // Moving TargetDate with the period means a later M/W/D switch opens on the period now
            // shown.
            TargetDate = targetdate;

            // Every member is copied because the whole object is serialized. The captions are
            // written unchanged, since stepping keeps the range kind.
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;


            // The saved JSON is what OnInitialized restores on the next visit.
            await SecureStorage.SetAsync("sch_full_UserSelections", JsonConvert.SerializeObject(userSelectionDTO));
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Mirrors GoToPrevious, but steps forward. Any change to the range arithmetic must be
        /// made in both methods.
        /// </summary>
        private async Task GoToNext()
        {
            curCount = curCount + 1; ;
            var targetdate = DateTime.Today;
            if (MonthSelected == true)
            {
                // When StartDate is a 1st, AddMonths lands on the next 1st. From Jan 1 the period
                // becomes Feb 1 through the last day of February at 23:59:59.
                targetdate = StartDate.AddMonths(1);
                userSelectionDTO.Range = "m";
                StartDate = targetdate;
                EndDate = StartDate.AddMonths(1).AddSeconds(-1);

                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
            }

            if (WeekSelected == true)
            {
                // Adding 7 days to a Sunday start keeps the Sunday alignment made by
                // GetStartDateTime.
                targetdate = StartDate.AddDays(7);
                userSelectionDTO.Range = "w";

                StartDate = targetdate;
                EndDate = StartDate.AddDays(7).AddSeconds(-1);

                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
            }

            if (DaySelected == true)
            {
                // One day forward, and EndDate becomes 23:59:59 of that day.
                targetdate = StartDate.AddDays(1);
                userSelectionDTO.Range = "d";
                StartDate = targetdate;
                EndDate = StartDate.AddDays(1).AddSeconds(-1);

                DateRange = $"{StartDate.ToString("MMM dd yyyy")}";
            }

            TargetDate = targetdate;
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;


            await SecureStorage.SetAsync("sch_full_UserSelections", JsonConvert.SerializeObject(userSelectionDTO));
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Always switches to day view on today and resets curCount to 0. The button captions are
        /// saved unchanged from the last range choice.
        /// </summary>
        private async Task GoToToday()
        {
            curCount = 0;
            MonthSelected = false;
            WeekSelected = false;
            DaySelected = true;
            // DateTime.Today is midnight, so the day runs from 00:00 to 23:59:59.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today.AddDays(1).AddSeconds(-1);
            userSelectionDTO.Range = "d";
            TargetDate = StartDate;
            // Unlike the arrow methods, this sets Range itself as well, because the range kind
            // changes here.
            Range = "d";
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;

            DateRange = $"{StartDate.ToString("MMM dd yyyy")}";

            await SecureStorage.SetAsync("sch_full_UserSelections", JsonConvert.SerializeObject(userSelectionDTO));
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// value selects the range: 0 is month, 1 is week, 2 is day. Any other value leaves the
        /// range unchanged but still resets curCount and saves the state.
        /// </summary>
        private async Task RefreshRange(int value)
        {
            // Choosing a range restarts the step count at 0.
            curCount = 0;
            if (value == 0)
            {
               
                WeekSelected = false;
                DaySelected = false;
                MonthSelected = true;

                 // Month runs from the 1st of TargetDate's month to its last day at 23:59:59. A
                 // TargetDate on the 17th gives the 1st through the end of that month.
                 StartDate = GetStartDateTime(TargetDate, "m");
                EndDate = StartDate.AddMonths(1).AddSeconds(-1);
                SelectedValuePrevious = "Go to Previous Month";
                SelectedValueNext = "Go to Next Month";


                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
                Range = "m";
            }
            if (value == 1)
            {
                MonthSelected = false;
                DaySelected = false;
                WeekSelected = true;

                // Week walks back from TargetDate to its Sunday. From a Wednesday the start is
                // three days earlier, and the end is the following Saturday at 23:59:59.
                StartDate = GetStartDateTime(TargetDate, "w");
                EndDate = StartDate.AddDays(7).AddSeconds(-1);
                SelectedValuePrevious = "Go to Previous Week";
                SelectedValueNext = "Go to Next Week";
                DateRange = $"{StartDate.ToString("MMM dd yyyy")} - {EndDate.ToString("MMM dd yyyy")}";
                Range = "w";
            }
            if (value == 2)
            {
                MonthSelected = false;
                WeekSelected = false;
                DaySelected = true;


                // Day takes TargetDate as it is, with no call to GetStartDateTime, so no Sunday or
                // month snapping happens.
                StartDate = TargetDate;
                EndDate = StartDate.AddDays(1).AddSeconds(-1);
  
                SelectedValuePrevious = "Go to Previous Day";
                SelectedValueNext = "Go to Next Day"; 

                DateRange = $"{StartDate.ToString("MMM dd yyyy")}";
                Range = "d";
            }

            // For an unknown value the flags and Range are left as they were, yet they are still
            // copied and saved.
            userSelectionDTO.Range = Range;
            userSelectionDTO.CurrentCount = curCount;
            userSelectionDTO.EndDate = EndDate;
            userSelectionDTO.StartDate = StartDate;
            userSelectionDTO.MonthSelected = MonthSelected;
            userSelectionDTO.WeekSelected = WeekSelected;
            userSelectionDTO.DaySelected = DaySelected;
            userSelectionDTO.SelectedValueNext = SelectedValueNext;
            userSelectionDTO.SelectedValuePrevious = SelectedValuePrevious;


            await SecureStorage.SetAsync("sch_full_UserSelections", JsonConvert.SerializeObject(userSelectionDTO));
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Snaps a date to the start of its period. For w it walks back one day at a time to
        /// Sunday, at most six steps, and drops the time. For m it builds the 1st of that month at
        /// midnight. Any other type, d included, returns today and ignores inputDate; RefreshRange
        /// does not call it for the day range.
        /// </summary>
        public static DateTime GetStartDateTime(DateTime inputDate, string type)
        {
            DateTime start = DateTime.Today;
            switch (type)
            {
                case "w":
                    while (inputDate.DayOfWeek != DayOfWeek.Sunday)
                    {
                        inputDate = inputDate.AddDays(-1);
                    }
                    return inputDate.Date;
                case "m":
                    return new DateTime(inputDate.Year, inputDate.Month, 1);

                default:
                    return start;
            }
        }

        #endregion

        /// <summary>
        /// Shape of the JSON that Newtonsoft writes under the sch_full_UserSelections key. The
        /// property names are the JSON keys, so renaming one makes an older saved value come back
        /// with that member at its default. DateRange, TargetDate and the location are not part of
        /// it.
        /// </summary>
        public class UserSelectionDTO
        {
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Range { get; set; }
            public string SelectedValueNext { get; set; }
            public string SelectedValuePrevious { get; set; }
            public bool MonthSelected { get; set; }
            public bool DaySelected { get; set; }
            public bool WeekSelected { get; set; }
            public int CurrentCount { get; set; }
        }


    }
}
