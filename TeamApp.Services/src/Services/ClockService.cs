/*
 * Builds query-string URLs for time-clock and timesheet endpoints and sends them through
 * RestService, returning the Feedback wrappers it produces. Every public method follows the same
 * sequence: compose a relative path with parameters, prefix it through GetApiUrl with the base URL
 * held in UserState.AuthenticationInfo, create a fresh RestService bound to UserState, and await
 * one GET or PUT. Reads such as the clock prompt, clock state, pay period and timesheet lists use
 * GET with a typed payload, while approvals, clocking on or off and photo verification use PUT
 * with only a URL. UserState is the only state the calls depend on, and it is read anew on every
 * call.
 */
using System.Diagnostics;
using System.Globalization;
using TeamApp.Models.Helpers;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;
using TeamWork.Core.Time;

namespace TeamApp.Services.Services
{
    /// <summary>
    /// The parameterless constructor leaves UserState null, so it must be set before any call,
    /// because GetApiUrl reads UserState.AuthenticationInfo.
    /// </summary>
    public class ClockService : IClockService, IWrapperBase
    {
        private Stopwatch _stopwatch;
        /// <summary>
        /// Every call reads this property when it runs, so assigning a different UserState between
        /// calls makes later requests use its base URL and hand it to their RestService.
        /// </summary>
        public UserState UserState { get; set; }

        public ClockService()
        {
            _stopwatch = new Stopwatch();
        }

        /// <summary>
        /// Prefer this constructor, because it supplies the UserState that GetApiUrl needs before
        /// any request is made.
        /// </summary>
        public ClockService(UserState userState)
        {
            UserState = userState;
            _stopwatch = new Stopwatch();
        }

        public async Task<Feedback<TimeClock>> ClockPrompt(bool confirm)
        {
            var endpointName = "time/clockPrompt?confirm=" + confirm;
            var url = GetApiUrl(endpointName);
            // A new RestService is built per request rather than kept in a field, so each request
            // is created from the UserState current at that moment.
            var restService = new RestService(UserState);
            return await restService.GetAsync<TimeClock>(url);
        }

        public async Task<Feedback> PutEmpApprove(int payPeriodId)
        {
            // The id is a path segment rather than a query value, so payPeriodId 42 gives
            // "time/timesheet/empApprove/42".
            var endpointName = "time/timesheet/empApprove/" + payPeriodId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        public async Task<Feedback> PutEmpUnapprove(int payPeriodId)
        {
            // Same shape as PutEmpApprove with a different endpoint; the PUT carries no body.
            var endpointName = "time/timesheet/empUnapprove/" + payPeriodId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        /// <summary>
        /// Passing isChange as null instead of the default false sends "isChange=" with an empty
        /// value.
        /// </summary>
        public async Task<Feedback<TimeClock>> Clock(int? clockBid = null, bool? isChange = false)
        {
            // A null clockBid is concatenated as an empty value, giving
            // "clockBid=&isChange=False"; bools are written as "True"/"False".
            var endpointName = "time/clock?clockBid=" + clockBid + "&isChange=" + isChange;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<TimeClock>(url);
        }

        /// <summary>
        /// locationId and projectTaskId have no defaults, so callers must pass them, but null still
        /// yields an empty value.
        /// </summary>
        public async Task<Feedback> ClockOn(
            int? locationId,
            int? projectTaskId,
            string activity = "",
            string clockReason = null,
            string note = null,
            float latitude = 0,
            float longitude = 0,
            int? clientId = null,
            int? autoClockId = null,
            DateTime? clientTime = null
        )
        {
            // Text values are URL encoded and coordinates use the invariant culture. Null strings
            // and nullables become empty values.
            var endpointName = "time/clockon?locationId=" + locationId +
                    "&projectTaskId=" + projectTaskId +
                    "&activity=" + Uri.EscapeDataString(activity ?? string.Empty) +
                    "&clockReason=" + Uri.EscapeDataString(clockReason ?? string.Empty) +
                    "&note=" + Uri.EscapeDataString(note ?? string.Empty) +
                    "&latitude=" + latitude.ToString(CultureInfo.InvariantCulture) +
                    "&longitude=" + longitude.ToString(CultureInfo.InvariantCulture) +
                    "&clientId=" + clientId +
                    "&autoClockId=" + autoClockId +
                    "&clientTime=" + clientTime;

            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        /// <summary>
        /// Unlike ClockOn, clocking off sends no location, project task, activity or client id.
        /// </summary>
        public async Task<Feedback> ClockOff(string clockReason = null,
                                            string note = null,
                                            float latitude = 0,
                                            float longitude = 0,
                                            int? autoClockId = null,
                                            DateTime? clientTime = null)
        {
            // Text values are URL encoded and null gives an empty value; coordinates use the
            // invariant culture, and the other numbers and the date the device culture.
            var endpointName = $"time/clockoff?clockReason={Uri.EscapeDataString(clockReason ?? string.Empty)}" +
                    $"&note={Uri.EscapeDataString(note ?? string.Empty)}" +
                    $"&latitude={latitude.ToString(CultureInfo.InvariantCulture)}" +
                    $"&longitude={longitude.ToString(CultureInfo.InvariantCulture)}" +
                    $"&autoClockId={autoClockId}" +
                    $"&clientTime={clientTime}";

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        /// <summary>
        /// Dir is written as "True" or "False". The invariant date format contains slashes, colons
        /// and a space, and these are inserted without URL encoding.
        /// </summary>
        public async Task<Feedback<PayPeriodInfo>> PayPeriod(DateTime StartDate, DateTime EndDate, bool Dir = false)
        {
            // DateTime values are formatted with the invariant culture, including the time part,
            // unlike the fixed yyyy-MM-dd used by CardService.
            var endpointName = "time/timesheet/payperiod?startDate=" + StartDate.ToString(CultureInfo.InvariantCulture) + "&endDate=" + EndDate.ToString(CultureInfo.InvariantCulture) + "&dir=" + Dir;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<PayPeriodInfo>(url);
        }

        public async Task<Feedback<Timesheet>> Timesheet(DateTime StartDate, DateTime EndDate, int? PayPeriodId = null)
        {
            var endpointName = "time/timesheet?startDate=" + StartDate.ToString(CultureInfo.InvariantCulture) + "&endDate=" + EndDate.ToString(CultureInfo.InvariantCulture);
            // payPeriodId is left out entirely when it is null, instead of being sent empty.
            if (PayPeriodId.HasValue)
            {
                // String concatenation with the int? writes just the number, for example
                // "&payPeriodId=7".
                endpointName += "&payPeriodId=" + PayPeriodId;
            }
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<Timesheet>(url);
        }

        /// <summary>
        /// Here PayPeriodId is a plain int, so the parameter is always present in the query string,
        /// unlike in Timesheet.
        /// </summary>
        public async Task<Feedback<List<TimesheetSummary>>> Approvals(DateTime StartDate, DateTime EndDate, int PayPeriodId)
        {
            var endpointName = "time/timesheet/approvals?startDate=" + StartDate.ToString(CultureInfo.InvariantCulture) + "&endDate=" + EndDate.ToString(CultureInfo.InvariantCulture) + "&payPeriodId=" + PayPeriodId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<List<TimesheetSummary>>(url);
        }


        /// <summary>
        /// Entries and Differentials build the same startDate, endDate and payPeriodId query as
        /// Approvals and differ only in the path segment and the list type they deserialize.
        /// </summary>
        public async Task<Feedback<List<TimesheetEntry>>> Entries(DateTime StartDate, DateTime EndDate, int PayPeriodId)
        {
            var endpointName = "time/timesheet/entries?startDate=" + StartDate.ToString(CultureInfo.InvariantCulture) + "&endDate=" + EndDate.ToString(CultureInfo.InvariantCulture) + "&payPeriodId=" + PayPeriodId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<List<TimesheetEntry>>(url);
        }

        public async Task<Feedback<List<TimesheetDifferential>>> Differentials(DateTime StartDate, DateTime EndDate, int PayPeriodId)
        {
            var endpointName = "time/timesheet/differentials?startDate=" + StartDate.ToString(CultureInfo.InvariantCulture) + "&endDate=" + EndDate.ToString(CultureInfo.InvariantCulture) + "&payPeriodId=" + PayPeriodId;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.GetAsync<List<TimesheetDifferential>>(url);
        }

        public async Task<Feedback> VerifyPhoto(Photo photo)
        {
            // The Photo object is converted with ToString(), so what gets sent is whatever
            // Photo.ToString returns.
            var endpointName = "time/verifyphoto?photo=" + photo;
            var url = GetApiUrl(endpointName);
            var restService = new RestService(UserState);
            return await restService.PutAsync(url);
        }

        /// <summary>
        /// The two parts are joined directly with no separator, so BaseUrl must end with "/" or its
        /// last segment runs into the endpoint path. A null UserState or AuthenticationInfo throws
        /// a NullReferenceException here, before any request is sent.
        /// </summary>
        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
