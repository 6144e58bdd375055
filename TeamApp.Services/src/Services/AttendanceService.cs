/*
 * Fetches employee attendance summaries and attendance details from the team API for a date
 * filter. Both methods build the same filter object, serialize it to JSON into the query string,
 * and prefix the base URL from the shared UserState. Each passes the URL to a new RestService and
 * returns its Feedback unchanged.
 */
using System.Net.Http.Json;
using System.Text.Json;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;

namespace TeamApp.Services.Services
{
    public class AttendanceService : IAttendanceService, IWrapperBase
    {
        public UserState UserState { get; set; }

        public AttendanceService(UserState userState)
        {
            UserState = userState;
        }

        public async Task<Feedback<List<AttendanceEmpViewModel>>> GetEmp(DateFilter filters)
        {
            // Range is sent as the text GetDescription returns, not as the enum value, so the
            // server receives that string in the JSON.
            var filter = new {
                filters.Start,
                filters.End,
                filters.Units,
                Range = filters.Range.GetDescription()
            };

            var endpointName = $"time/attendance/emp?DateFilter={JsonSerializer.Serialize(filter)}&Status=2";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAllAsync<List<AttendanceEmpViewModel>>(url);
        }

        public async Task<Feedback<List<AttendanceEmpDetailsViewModel>>> GetEmpDetails(DateFilter filters)
        {
            var filter = new {
                filters.Start,
                filters.End,
                filters.Units,
                Range = filters.Range.GetDescription()
            };

            var endpointName = $"time/attendance/empdetails?DateFilter={JsonSerializer.Serialize(filter)}&Status=2";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAllAsync<List<AttendanceEmpDetailsViewModel>>(url);
        }


        /// <summary>
        /// BaseUrl is joined to the endpoint with no separator, so it has to end with the slash the
        /// endpoint paths leave out.
        /// </summary>
        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
