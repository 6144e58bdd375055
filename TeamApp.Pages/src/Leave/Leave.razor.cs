/*
 * Shows the signed-in user's leave requests for a chosen year on the /leave page. On
 * initialization it sets the layout title, builds a select list of the previous, current and next
 * year, and loads the list for the current year. A year change reloads the list from SelectedYear.
 * Editing a row leaves this page for the detail route. SetViewModel loads a single request into
 * ViewModel and SelectedDataItem, fetching a blank template for a new request or the stored one by
 * id.
 */
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using TeamApp.Models.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Pages.Components.Leave;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.State.User;
using Telerik.FontIcons;
using TeamWork.Core;


namespace TeamApp.Pages.Leave
{
    [Route("/leave")]
    public partial class Leave
    {
        [CascadingParameter]
        public MainLayout Layout { get; set; }

        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }

        [Inject]
        private NotificationService _notify { get; set; }

        [Inject]
        private NavigationManager _navMgr { get; set; }

        [Inject]
        private UserState _userState { get; set; }

        private readonly string PageTitle = "Leave";
        public LeaveRequest ViewModel { get; set; }
        public List<LeaveRequest> Data { get; set; }
        public LeaveRequest SelectedDataItem { get; set; }
        private int SelectedYear { get; set; }
        public List<SelectListItem> YearSelectList { get; set; } = new List<SelectListItem>();

        protected override async Task OnInitializedAsync()
        {
            Layout.UpdatePageTitle(PageTitle);

            SelectedYear = DateTime.Today.Year;
            GetYearData();

            await GetLeaveData(SelectedYear);
        }

        public void LeaveDataRow_Edit(LeaveRequest dataItem)
        {
            // forceLoad makes the browser do a full load of the detail route instead of in-app
            // routing.
            _navMgr.NavigateTo("/leave-detail/" + dataItem.Id, forceLoad: true);
        }

        private async Task SetViewModel(LeaveRequest dataItem)
        {
            Feedback<LeaveRequest> feedback = new Feedback<LeaveRequest>();

            // An Id of 0 marks a request that has never been saved, so a template is requested
            // instead of a lookup by id.
            if (dataItem.Id == 0)
            {
                //create a new leave request
                feedback = await _services.LeaveService.GetEmpLeaveRequest();
            }
            else
            {
                feedback = await _services.LeaveService.GetEmpLeave(_userState.Configuration.Id, dataItem.Id);
            }

            if (feedback.Success)
            {
                // A success with null Data leaves both properties holding an empty LeaveRequest,
                // while a failure keeps their previous values.
                ViewModel = feedback.Data != null ? feedback.Data : new LeaveRequest();
                SelectedDataItem = feedback.Data != null ? feedback.Data : new LeaveRequest();
            }

            // The awaits above may resume off the renderer's context, so the re-render request
            // goes through InvokeAsync.
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// The input argument is ignored, so SelectedYear must already hold the new year when this
        /// runs.
        /// </summary>
        private async void YearSelectList_OnChangeHandler(object input)
        {
            await GetLeaveData(SelectedYear);
        }

        private void GetYearData()
        {
            List<SelectListItem> yearList = new List<SelectListItem>();
            // For a current year Y the entries are Y-1, Y and Y+1, each with its text and numeric
            // value.
            yearList.Add(new SelectListItem() { Text = (DateTime.Now.Year - 1).ToString(), Value = DateTime.Now.Year - 1 });
            yearList.Add(new SelectListItem() { Text = DateTime.Now.Year.ToString(), Value = DateTime.Now.Year });
            yearList.Add(new SelectListItem() { Text = (DateTime.Now.Year + 1).ToString(), Value = DateTime.Now.Year + 1 });

            YearSelectList = yearList;
            SelectedYear = DateTime.Now.Year;
            StateHasChanged();
        }

        private async Task GetLeaveData(int year)
        {
            Feedback<ICollection<LeaveRequest>> feedback = new Feedback<ICollection<LeaveRequest>>();
            // Data is cleared before the call, so a failed request shows an empty grid instead of
            // the previous year's rows.
            this.Data = new List<LeaveRequest>();

            var strtDate = DateTime.Today;
            // Today's month and day are moved into the requested year, with the day clamped to
            // that month's length, so 29 February becomes 28 February in a non-leap year.
            var strtDt = new DateTime(year, strtDate.Month, Math.Min(strtDate.Day, DateTime.DaysInMonth(year, strtDate.Month)));
            feedback = await _services.LeaveService.GetEmpLeaveList(_userState.Configuration.Id, strtDt);

            if (feedback.Success)
            {
                // Null and empty results both become a new empty list.
                this.Data = ((feedback.Data != null) && (feedback.Data.Any())) ? feedback.Data.ToList() : new List<LeaveRequest>();
            }

            await InvokeAsync(StateHasChanged);
        }
        
        private bool IsLeaveDetailsModalVisible = false;
        private WindowState LeaveDetailsModalState;
    }
}
