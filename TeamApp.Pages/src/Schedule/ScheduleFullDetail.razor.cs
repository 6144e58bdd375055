/*
 * Shows one shift's details on a page reached by an integer shift id. OnInitializedAsync awaits
 * GetShift, which asks the shift service for the shift and stores it in schedule only when the
 * call succeeds. BuildRenderTree reads schedule: it always draws a back button, then either a
 * no-results placeholder when schedule is null or a header and a details table. GoBack also reads
 * schedule, returning to the full schedule list for the shift's date, or for today when nothing
 * loaded.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.ApplicationModel;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models;
using TeamApp.Models.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Interfaces.Http;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Schedule
{
    [Route("/schedule/full/detail/{Id:int}")]
    public class ScheduleFullDetail : ComponentBase
    {
        /// <summary>
        /// Filled from the route segment; the int constraint means a non-numeric segment never
        /// reaches this page.
        /// </summary>
        [Parameter] public int Id { get; set; }
        [Inject] ITeamWorkApiWrapper _service { get; set; }
        [Inject] UserState _userState { get; set; }
        [Inject] NavigationManager _navMgr { get; set; }
        [Inject] NotificationService _notify { get; set; }
        /// <summary>
        /// Stays null until GetShift succeeds, and that null value picks the placeholder branch
        /// when rendering.
        /// </summary>
        public EmpShift schedule { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The back button comes before the null check so the user can still leave when the
            // shift failed to load.
            builder.OpenComponent<TelerikButton>(0);
            builder.AddComponentParameter(1, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(2, "Icon", (object)FontIcon.ChevronLeft);
            builder.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoBack));
            builder.CloseComponent();

            if (schedule == null)
            {
                // This branch uses sequence numbers 4–8 while the loaded layout starts at 10, so
                // the two layouts never share sequence numbers.
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "row mt-2 mb-3");
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "col-12");
                builder.OpenComponent<NoResultsComponent>(8);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            // Built once and reused in the header and the Times row; a 9:00 start and a 17:30 end
            // give "9 AM - 5:30 PM".
            string times = FormatTime(schedule.Start) + " - " + FormatTime(schedule.End);

            // header
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row mt-2 mb-3");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-12 text-center");
            builder.OpenElement(14, "h5");
            builder.AddContent(15, schedule.LocName + " - " + schedule.StnName);
            builder.CloseElement();
            builder.OpenElement(16, "span");
            builder.AddContent(17, times);
            builder.AddContent(18, ", (");
            // Hours is written as it stands, without the two-decimal formatting the list component
            // uses.
            builder.AddContent(19, schedule.Hours);
            builder.AddContent(20, " hrs)");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // detail table
            builder.OpenElement(30, "table");
            builder.AddAttribute(31, "class", "w-100 table table-responsive table-bordered table-striped");
            builder.AddAttribute(32, "style", "font-size:14px !important;");
            builder.OpenElement(33, "tbody");
            builder.AddAttribute(34, "class", "w-100");
            builder.OpenElement(35, "tr");
            builder.AddAttribute(36, "class", "w-100");
            builder.OpenElement(37, "td");
            builder.AddAttribute(38, "style", "width:100%");
            builder.OpenElement(39, "table");
            builder.AddAttribute(40, "class", "table-striped w-100");

            builder.OpenElement(41, "tr");
            builder.AddAttribute(42, "class", "w-100");
            // Label cells are fixed markup strings, while value cells are built with AddContent so
            // shift text is encoded as text, not markup.
            builder.AddMarkupContent(43, "<td width=\"40%\">Date</td>");
            builder.OpenElement(44, "th");
            builder.AddAttribute(45, "class", "text-right");
            builder.AddAttribute(46, "width", "100%");
            // Gives the abbreviated day name followed by month/day/year with two-digit month and
            // day.
            builder.AddContent(47, schedule.Start.ToString("ddd, MM/dd/yyyy"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(50, "tr");
            builder.AddMarkupContent(51, "<td>Times</td>");
            builder.OpenElement(52, "th");
            builder.AddContent(53, times);
            builder.AddContent(54, ", (");
            builder.AddContent(55, schedule.Hours);
            builder.AddContent(56, " hrs)");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(60, "tr");
            builder.AddMarkupContent(61, "<td>Break</td>");
            builder.OpenElement(62, "th");
            // When a break time has no value the nullable FormatTime overload returns an empty
            // string, so only the " - " separator shows for that end.
            builder.AddContent(63, FormatTime(schedule.BreakStart));
            builder.AddContent(64, " - ");
            builder.AddContent(65, FormatTime(schedule.BreakEnd));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(70, "tr");
            builder.AddMarkupContent(71, "<td>Location</td>");
            builder.OpenElement(72, "th");
            builder.AddContent(73, schedule.LocName);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(80, "tr");
            builder.AddMarkupContent(81, "<td>Station</td>");
            builder.OpenElement(82, "th");
            builder.AddContent(83, schedule.StnName);
            builder.CloseElement();
            builder.CloseElement();

            // Closes, in order, the inner table, the cell, the row, the tbody and the outer table
            // opened above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Drops the minutes when the time falls on the hour, so 9:00 gives "9 AM" and 9:15 gives
        /// "9:15 AM"; the AM/PM text follows the current culture.
        /// </summary>
        static string FormatTime(DateTime time)
        {
            return time.Minute > 0 ? time.ToString("h:mm tt") : time.ToString("h tt");
        }

        /// <summary>
        /// Null gives an empty string; any other value goes through the non-nullable overload.
        /// </summary>
        static string FormatTime(DateTime? time)
        {
            return time.HasValue ? FormatTime(time.Value) : string.Empty;
        }

        protected override async Task OnInitializedAsync()
        {
            await GetShift();
        }

        /// <summary>
        /// When the service reports failure, schedule keeps its current value and no message is
        /// shown, so a first load that fails leaves the placeholder.
        /// </summary>
        async Task GetShift()
        {
            Feedback<EmpShift> f = new Feedback<EmpShift>();
            f = await _service.ShiftService.GetEmpShift(Id);
            if (f.Success)
            {
                schedule = f.Data;
            }
        }

        void GoBack()
        {
            // Passing true forces a full page load of the list for that date, with the date
            // written as MM-dd-yyyy in the URL.
            _navMgr.NavigateTo($"/schedule/full/{(schedule?.Start ?? DateTime.Today).ToString("MM-dd-yyyy")}", true);
        }
    }
}
