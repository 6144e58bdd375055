/*
 * Loads employee locations and the coworkers at one location from the team API. Both methods
 * prefix the endpoint with the base URL from the shared UserState and return the Feedback from a
 * new RestService unchanged.
 */
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;

namespace TeamApp.Services.Services
{
    public class EmployeeService : IEmployeeService, IWrapperBase
    {
        public UserState UserState { get; set; }

        public EmployeeService(UserState userState)
        {
            UserState = userState;
        }

        public async Task<Feedback<IEnumerable<EmployeeLocation>>> GetAllLocations()
        {
            var endpointName = "employee/alllistlocs";

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);
            return await restService.GetAllAsync<IEnumerable<EmployeeLocation>>(url);
        }

        public async Task<Feedback<IEnumerable<Coworker>>> GetCoworkersByLocationId(int id)
        {
            // The id is placed in the locId query parameter as given; no check is made here that
            // it names a known location.
            var endpointName = "employee/all?locId=" + id;

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);
            return await restService.GetAllAsync<IEnumerable<Coworker>>(url);
        }

        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
