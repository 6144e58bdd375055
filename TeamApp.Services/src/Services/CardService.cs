/*
 * Reads and writes time-card data through the team API: the day's card, a template for a new
 * entry, a single entry by id, and creating, updating or flagging an entry. Each method turns its
 * arguments into an endpoint path and query string and prefixes the base URL from the shared
 * UserState. It then hands the URL to a new RestService built on that same state, so a replaced
 * UserState takes effect on the next call.
 */
using System.Net.Http.Json;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Services.Services
{
    public class CardService : ICardService, IWrapperBase
    {
        public UserState UserState { get; set; }

        public CardService(UserState userState)
        {
            UserState = userState;
        }

        public async Task<Feedback<TimeCard>> GetTimeCards(DateTime selectedDate)
        {
            // The date is written as yyyy-MM-dd and the time of day is dropped, so any time on the
            // selected day yields the same request.
            var endpointName = $"time/card?selectedDate=" + selectedDate.ToString("yyyy-MM-dd");

            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<TimeCard>(url);
        }

        public async Task<Feedback<TimeEditorAddViewModel>> GetNewTimeEntry(DateTime startDate)
        {
            var endpointName = "time/timeentry/add?startDate=" + startDate.ToString("yyyy-MM-dd");
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<TimeEditorAddViewModel>(url);
        }

        /// <summary>
        /// A new entry is sent with PUT, the same verb UpdateTimeEntry uses; only the path tells
        /// the two apart.
        /// </summary>
        public async Task<Feedback> CreateNewTimeEntry(TimeEntryFormModel entry)
        {
            var endpointName = "time/timeentry/new";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url, entry);
        }

        public async Task<Feedback> UpdateTimeEntry(TimeEntryFormModel entry)
        {
            var endpointName = "timeentry/put";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url, entry);
        }

        public async Task<Feedback<GetTimeEntryResponse>> GetTimeEntryById(int entryId)
        {
            var endpointName = "timeentry/" + entryId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<GetTimeEntryResponse>(url);
        }

        public async Task<Feedback> FlagTimeEntryAsError(int entryId)
        {
            // Flagging sends no body; the entry id and the error flag travel only in the query
            // string.
            var endpointName = "timeentry/empError?entryId=" + entryId + "&isError=true";
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
