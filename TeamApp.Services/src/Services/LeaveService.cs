/*
 * Reads, requests, computes daily hours for, and cancels employee leave through the team API. Each
 * method builds its endpoint path from ids and dates, prefixes the base URL from the shared
 * UserState, and calls a new RestService with GET or PUT, returning its Feedback. The calc and
 * request methods send the LeaveRequest as the body, while cancelling sends none.
 */
using System.Text.Json;
using TeamApp.Models.Helpers;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Services.Services
{
    public class LeaveService : ILeaveService, IWrapperBase
    {
        public UserState UserState { get; set; }

        public LeaveService(UserState userState)
        {
            UserState = userState;
        }

        public async Task<Feedback<ICollection<LeaveRequest>>> GetEmpLeaveList(int EmpId, DateTime Date)
        {
            var endpointName = "leave/empleave/";
            // This date is formatted month first, MM-dd-yyyy, unlike the yyyy-MM-dd the card
            // service uses, so the two formats are not interchangeable.
            endpointName += EmpId + "?date=" + Date.ToString("MM-dd-yyyy");

            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAllAsync<ICollection<LeaveRequest>>(url);
        }

        public async Task<Feedback<LeaveRequest>> GetEmpLeave(int EmpId, int LeaveId)
        {
            var endpointName = "leave/view/" + EmpId + "/" + LeaveId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<LeaveRequest>(url);
        }

        public async Task<Feedback<LeaveRequest>> GetEmpLeaveRequest()
        {
            // Uses zero for both the employee and the leave id, the same path GetEmpLeave builds
            // when called with 0 and 0.
            var endpointName = "leave/view/0/0";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<LeaveRequest>(url);
        }

        public async Task<Feedback<List<BaseValue>>> PutCalcDailyHours(LeaveRequest leaveRequest)
        {
            var endpointName = "leave/calcdailyhours";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            // Unlike the other puts here, this one reads a typed result: the list of BaseValue
            // returned for the request sent.
            return await restService.PutAsync<List<BaseValue>, LeaveRequest>(url, leaveRequest);
        }

        public async Task<Feedback> PutEmpLeaveRequest(int EmpId, LeaveRequest LeaveRequest)
        {
            // The path keeps a fixed 0 segment, and the employee is identified only by the empId
            // query parameter.
            var endpointName = "leave/post/0?empId=" + EmpId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync<LeaveRequest>(url, LeaveRequest);
        }

        public async Task<Feedback> PutEmpLeaveCancelRequest(int LeaveId)
        {
            var endpointName = "leave/delete/" + LeaveId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
