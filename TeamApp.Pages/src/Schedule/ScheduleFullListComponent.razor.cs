/*
 * Lists every employee's shifts for a location and a date range. The StartDate, Range, Location
 * and EndDate parameters feed GetScheduleData, which calls the shift service and wraps each
 * returned shift in a ShiftVM in GridData. The isLoading flag and the Location value decide
 * whether BuildRenderTree shows a spinner, a "No Shifts..." message or a scrollable table. Each
 * row's preview button goes to the shift detail page. On first render both OnInitializedAsync and
 * OnParametersSetAsync run, so valid parameters start a fetch in each of them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models;
using TeamApp.Models.Enums;
using TeamApp.Models.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Interfaces.Http;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Schedule
{
    public class ScheduleFullListComponent : ComponentBase
    {
        [Inject] NotificationService _notify { get; set; }
        [Parameter] public DateTime StartDate { get; set; }
        /// <summary>
        /// -1 means no location has been chosen; rendering then shows the no-shifts message, and a
        /// fetch needs a value above 0.
        /// </summary>
        [Parameter] public int Location { get; set; } = -1;
        [Parameter] public DateTime? EndDate { get; set; }
        /// <summary>
        /// A fetch only happens when this is non-empty and Location is positive.
        /// </summary>
        [Parameter] public string Range { get; set; } = null;
        [Inject] UserState _userState { get; set; }
        [Inject] NavigationManager _navMgr { get; set; }
        [Inject] ITeamWorkApiWrapper _services { get; set; }
        [Inject] IJSRuntime JsInterop { get; set; }

        /// <summary>
        /// Starts true so the spinner shows until the first lifecycle method finishes.
        /// </summary>
        public bool isLoading { get; set; } = true;
        public IEnumerable<ShiftVM> GridData { get; set; } = new List<ShiftVM>();
        /// <summary>
        /// Read only by BuildRenderTree: while it is false, an empty GridData shows the no-shifts
        /// message instead of a spinner.
        /// </summary>
        public bool ShowDetails { get; set; } = false;
        public TelerikGrid<ShiftVM> Grid { get; set; }

        /// <summary>
        /// Sent with every render: tb-scroll sets the table to display as a block, and the
        /// label::after rule adds a line break ("\a" with white-space: pre) after each label.
        /// </summary>
        const string StyleMarkup = "<style>\r\n    .tb-scroll {\r\n        display: block;\r\n    }\r\n\r\n    .viewButton {\r\n        line-height: 12px;\r\n        width: 18px;\r\n        font-size: 8pt;\r\n        font-family: tahoma;\r\n        margin-top: 1px;\r\n        margin-right: 2px;\r\n        position: absolute;\r\n        top: 0;\r\n        right: 0;\r\n    }\r\n    label{\r\n        font-weight:300;\r\n        font-size:small;\r\n    }\r\n    label::after{\r\n        content:\"\\a\";\r\n        white-space: pre;\r\n    }\r\n</style>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, StyleMarkup);

            // The stylesheet is added before this check, so it is present in the loading state as
            // well.
            if (isLoading)
            {
                builder.OpenComponent<LoadingComponent>(1);
                builder.CloseComponent();
                return;
            }

            // Checked before GridData, so rows left over from an earlier location never show once
            // Location goes back to -1.
            if (Location == -1)
            {
                RenderNoShifts(builder);
                return;
            }

            // The final else is reached only when GridData is null, or when it is empty and
            // ShowDetails is true.
            if (GridData != null && GridData.Any())
            {
                builder.OpenComponent<SafeAreaScrollView>(2);
                builder.AddComponentParameter(3, "OffsetHeight", "129");
                // The method group becomes the scroll view's ChildContent, so the table is built
                // inside that component's render with its own sequence numbers starting at 0.
                builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderShiftTable);
                builder.CloseComponent();
            }
            else if (GridData != null && !ShowDetails)
            {
                RenderNoShifts(builder);
            }
            else
            {
                builder.OpenComponent<LoadingComponent>(5);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Used both when no location is set and when a fetch returns no shifts.
        /// </summary>
        static void RenderNoShifts(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NoResultsComponent>(0);
            builder.AddComponentParameter(1, "DisplayString", "No Shifts...");
            builder.CloseComponent();
        }

        void RenderShiftTable(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "tb-scroll w-100 table table-responsive table-bordered table-striped");
            builder.AddAttribute(2, "style", "font-size:11px !important;");
            builder.OpenElement(3, "tbody");
            builder.AddAttribute(4, "class", "w-100");
            // Sequence numbers stay fixed for each iteration, and rows have no keys, so on
            // re-render rows are matched by position.
            foreach (ShiftVM item in GridData)
            {
                EmpShiftAll s = item.shift;

                builder.OpenElement(10, "tr");
                builder.AddAttribute(11, "class", "w-100");

                // day column
                builder.OpenElement(12, "th");
                builder.AddAttribute(13, "valign", "middle");
                builder.AddAttribute(14, "class", "text-center");
                builder.AddAttribute(15, "style", "min-width:80px;");
                // Shows the abbreviated day name, then a line break, then the short month and day.
                builder.AddContent(16, s.Start.ToString("ddd"));
                builder.AddMarkupContent(17, "<br>");
                builder.AddContent(18, s.Start.ToString("MMM dd"));
                builder.CloseElement();

                // shift column
                builder.OpenElement(20, "td");
                builder.AddAttribute(21, "style", "width:100%; text-align:center;");
                builder.OpenElement(22, "table");
                builder.AddAttribute(23, "class", "table-striped w-100");

                builder.OpenElement(24, "tr");
                builder.OpenElement(25, "th");
                builder.AddContent(26, s.EmpName);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(30, "tr");
                builder.AddAttribute(31, "class", "w-100");
                builder.OpenElement(32, "th");
                builder.AddAttribute(33, "align", "right");
                builder.AddAttribute(34, "width", "100%");
                builder.AddContent(35, s.LocName + " - " + s.StnName);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(40, "tr");
                builder.OpenElement(41, "th");
                builder.AddContent(42, FormatTime(s.Start) + " - " + FormatTime(s.End));
                // Hours is shown with two decimals, so 7.5 gives "(7.50 hours)".
                builder.AddContent(43, " (" + s.Hours.ToString("N2") + " hours)");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();

                // view column
                builder.OpenElement(44, "td");
                builder.OpenComponent<TelerikButton>(45);
                builder.AddComponentParameter(46, "ButtonType", ButtonType.Button);
                builder.AddComponentParameter(47, "Icon", FontIcon.Preview);
                builder.AddComponentParameter(48, "Class", "h-100");
                // The lambda captures this iteration's item, so each button opens its own row's
                // shift.
                builder.AddComponentParameter(49, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PreviewItem(item)));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The same on-the-hour rule as the detail page: 14:00 gives "2 PM" and 14:30 gives "2:30
        /// PM".
        /// </summary>
        static string FormatTime(DateTime time)
        {
            return time.Minute > 0 ? time.ToString("h:mm tt") : time.ToString("h tt");
        }

        protected override async Task OnInitializedAsync()
        {
            // Without a range or a positive location nothing is fetched; clearing isLoading lets
            // the render choose between the no-shifts message and the existing data.
            if (string.IsNullOrEmpty(Range) == false && Location > 0)
            {
                await GetScheduleData();
            }
            else
            {
                isLoading = false;
            }

            return;
        }

        protected override async Task OnParametersSetAsync()
        {
            // Set before the await, so the spinner renders while the fetch is in progress, and it
            // is cleared afterwards whether or not a fetch ran.
            isLoading = true;
            if (string.IsNullOrEmpty(Range) == false && Location > 0)
            {
                await GetScheduleData();
            }
            isLoading = false;
        }

        /// <summary>
        /// A successful result with data replaces GridData; a failed result shows any message and
        /// empties GridData; an exception is only written to the console and leaves GridData and
        /// isLoading as they were.
        /// </summary>
        async Task GetScheduleData()
        {
            Feedback<ICollection<EmpShiftAll>> f = new Feedback<ICollection<EmpShiftAll>>();
            try
            {
                f = await _services.ShiftService.GetEmpShiftAllList(StartDate, Range, Location, EndDate);
                if (f.Success && f.Data != null)
                {
                    // Each shift is wrapped with ShowDetails false; an empty collection gives a
                    // new empty list rather than an empty projection.
                    GridData = f.Data.Any() ? f.Data.Select(s => { return new ShiftVM() { shift = s, ShowDetails = false }; }).ToList() : new List<ShiftVM>();
                }
                else
                {
                    // A "No data found!" message is treated as an ordinary empty result, and any
                    // other non-empty message is shown as an error notification.
                    if (string.IsNullOrEmpty(f.Message) == false && f.Message.Equals("No data found!") == false)
                    {
                        _notify.Error(f.Message, 5000);
                    }
                    // When the feedback type is Warning, the same message is also raised as a
                    // warning notification.
                    if (string.IsNullOrEmpty(f.Message) == false && f.Message.Equals("No data found!") == false && f.Type == FeedbackType.Warning)
                    {
                        _notify.Warning(f.Message, 5000);
                    }
                    // Clearing the grid on failure stops rows from earlier parameters from staying
                    // on screen.
                    GridData = new List<ShiftVM>();
                }
                isLoading = false;
            }
            catch (Exception exe)
            {
                Console.WriteLine(exe.ToString());
            }
            return;
        }

        void PreviewItem(ShiftVM item)
        {
            // Unlike the detail page's back button, this navigates without forcing a full page
            // load.
            _navMgr.NavigateTo($"/schedule/full/detail/{item.shift.Id}");
        }

        /// <summary>
        /// Pairs one shift with a per-row flag; ToJsonString returns an empty string when shift is
        /// null and otherwise the Newtonsoft.Json serialization of the shift.
        /// </summary>
        public class ShiftVM
        {
            public EmpShiftAll shift { get; set; }
            public bool ShowDetails { get; set; } = false;
            public string ToJsonString()
            {
                string json = string.Empty;
                if (shift != null)
                {
                    json = JsonConvert.SerializeObject(shift);
                }
                return json;
            }
        }
    }
}
