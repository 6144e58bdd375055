using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using TeamApp.Models;
using TeamApp.Models.DataTransferObjects;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Services.Services
{
    /// <summary>
    /// Handles calls to the Shift endpoint
    /// </summary>
    public class ShiftService : IShiftService, IWrapperBase
    {
        /// <summary>
        /// The state is settable, so replacing it redirects all later calls to another user or base
        /// URL.
        /// </summary>
        public UserState UserState { get; set; }

        public ShiftService(UserState userState)
        {
            UserState = userState;
        }
        /// <summary>
        /// Get a list of available shifts for admin to swap with a employee
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<BaseShift>>> GetAvailableShifts(int toEmpId)
        {
            string urlEnd = "shift/availableShifts?toEmpId=" + toEmpId;
            string url = GetApiUrl(urlEnd);
            // A new RestService is built per call from the current UserState, so each request uses
            // the signed-in user at the moment it is made.
            return await new RestService(UserState)
                .GetAllAsync<ICollection<BaseShift>>(url);
        }
        /// <summary>
        /// Get a list of shifts for admin to check for swap validation
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<SwapCheckVM>>> GetShiftOfferCheck(int shiftId, int offerShiftId)
        {
            string urlEnd = "shift/trade/validateOffer?shiftId=" + shiftId + "&offerShiftId=" + offerShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<SwapCheckVM>>(url);
        }
        /// <summary>
        /// Get a list of shifts.  Date2 is nullable
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<EmpShift>>> GetEmpShiftList(DateTime Date1, string Range, DateTime? Date2)
        {
            string urlEnd = "shift/emplist?";
            // The "MM/dd/yyyy" pattern yields 03/05/2024 for 5 March. The '/' in a custom format
            // is the culture's date separator, so the dates are formatted with the invariant
            // culture to keep the '/'.
            urlEnd = urlEnd + "date1=" + Date1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            // Range is appended only when it has a value, so an empty or null range leaves the key
            // out instead of sending "&range=".
            if (!string.IsNullOrEmpty(Range))
            {
                urlEnd = urlEnd + "&range=" + Range;
            }
            // date2 is appended only when a value is given, so a call without it asks for Date1
            // and Range alone.
            if (Date2.HasValue)
            {
                urlEnd = urlEnd + "&date2=" + Date2.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<EmpShift>>(url);
        }
        /// <summary>
        /// Load the totals
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<TotalsGridItemDto>>> GetTotals(DateTime Date)
        {
            string urlEnd = "shift/totals?";
            urlEnd = urlEnd + "date=" + Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<TotalsGridItemDto>>(url);
        }
        /// <summary>
        /// Get a list of shifts.  Date2 is nullable
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<EmpShiftAll>>> GetEmpShiftAllList(DateTime Date1, string Range, int LocId, DateTime? Date2)
        {
            string urlEnd = "shift/alllist?";
            urlEnd = urlEnd + "date1=" + Date1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            // Unlike GetEmpShiftList, Range is always appended here, so null gives "&range=" with
            // no value. date2 is appended only when a value is given, as in GetEmpShiftList.
            urlEnd = urlEnd + "&range=" + Range;
            urlEnd = urlEnd + "&locId=" + LocId;
            if (Date2.HasValue)
            {
                urlEnd = urlEnd + "&date2=" + Date2.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<EmpShiftAll>>(url);
        }
        /// <summary>
        /// Get the swapboard counts for a date
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<SwapboardCount>>> GetSwapboardCounts(DateTime Date)
        {
            string urlEnd = "shift/swapboardCounts?";
            // This is the only date sent as ISO "yyyy-MM-dd", for example 2024-03-05. The other
            // list calls use "MM/dd/yyyy", so match whichever format each endpoint expects.
            urlEnd = urlEnd + "date=" + Date.ToString("yyyy-MM-dd");
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<SwapboardCount>>(url);
        }
        /// <summary>
        /// Get a list of swapboard shifts for a date and range
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<ICollection<SwapShift>>> GetEmpSwapBoardAllList(DateTime Date, string Range)
        {
            string urlEnd = "shift/swapboard?";
            urlEnd = urlEnd + "date=" + Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            urlEnd = urlEnd + "&range=" + Range;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAllAsync<ICollection<SwapShift>>(url);
        }

        /// <summary>
        /// Get a EmpShift by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<EmpShift>> GetEmpShift(int ShiftId)
        {
            string urlEnd = "shift/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<EmpShift>(url);
        }
        /// <summary>
        /// Get an EmpSwapShift by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<EmpSwapShift>> GetEmpSwapShift(int ShiftId)
        {
            string urlEnd = "shift/swap/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<EmpSwapShift>(url);
        }
        /// <summary>
        /// Get an VMSwapShift by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<SwapShiftVM>> GetEmpSwapShiftClaim(int ShiftId, int UserId, string checkSum)
        {
            // The checkSum is concatenated without escaping, so it must already be URL-safe.
            // Characters such as '+', '&' or '=' would change the query the server reads.
            string urlEnd = "shift/swap/claim/?id=" + ShiftId + "&bid=" + UserId + "&checkSum=" + checkSum;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<SwapShiftVM>(url);
        }
        /// <summary>
        /// Get the checks for a split of a shift
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<SwapShiftVM>> GetShiftSplitChecks(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId)
        {
            // Both dates go as "yyyy-MM-ddTHH:mm", so seconds are dropped: 2024-03-05 14:30:45 is
            // sent as "2024-03-05T14:30". When schId is null the key is still sent with an empty
            // value, as "&schId=".
            string urlEnd = "shift/split/getchecks?id=" + ShiftId + "&locId=" + LocId + "&checkSum=" + checkSum + "&startDate=" + startDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&endDate=" + endDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&schId=" + schId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<SwapShiftVM>(url);
        }
        /// <summary>
        /// Puts the approved splitshift when split and approvals turned on
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutSplitShiftMerge(int ShiftId)
        {
            string urlEnd = "shift/merge/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Puts the approved shift when split and approvals turned on
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftApprove(int ShiftId)
        {
            string urlEnd = "shift/approve/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Puts the unapproved shift when split and approvals turned on
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftCancel(int ShiftId)
        {
            // The fixed "/0/false" path segments are sent on every cancel, so this call cannot
            // choose other values for them.
            string urlEnd = "shift/" + ShiftId + "/cancel/0/false";
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Puts the approved shift unassign
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftUnassign(int ShiftId)
        {
            // The trailing slash stays part of the path sent to the server.
            string urlEnd = "shift/" + ShiftId + "/unassign/";
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Get an EmpSplitShift by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<EmpSplitShift>> GetEmpSplitShift(int ShiftId)
        {
            string urlEnd = "shift/split/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<EmpSplitShift>(url);
        }

        /// <summary>
        /// Gets the each of the shift splits using the swap endpoint
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<EmpSplitShift>> GetEmpSplitShiftSwapInfo(int ShiftId, int locId, string checkSum)
        {
            // The checkSum is sent without escaping, as in the other claim and split calls.
            string urlEnd = "shift/split/getswap?id=" + ShiftId + "&locId=" + locId + "&checkSum=" + checkSum;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<EmpSplitShift>(url);
        }
        /// <summary>
        /// Get an EmpSwapShift by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<EmpSwapShift>> GetShiftSwapInfo(int ShiftId)
        {
            string urlEnd = "shift/swap/";
            urlEnd = urlEnd + ShiftId;
            string url = GetApiUrl(urlEnd);
            // GetAllAsync is used here for a single EmpSwapShift, while GetEmpSwapShift reaches
            // the same "shift/swap/{id}" path through GetAsync.
            return await new RestService(UserState)
                .GetAllAsync<EmpSwapShift>(url);
        }
        /// <summary>
        /// Get a TradeShiftVM by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<TradeShiftVM>> GetShiftSwapValidate(int ShiftId, int? toLocalEmpId = null, int? toShiftId = null, bool isValidated = false)
        {
            string urlEnd = "shift/swap/validate?id=";
            urlEnd = urlEnd + ShiftId;
            if(toLocalEmpId != null)
            {
                urlEnd = urlEnd + "&toLocalEmpId=" + toLocalEmpId;
            }
            if (toShiftId != null)
            {
                urlEnd = urlEnd + "&toShiftId=" + toShiftId;
            }
            // The bool is formatted by ToString, so it goes as "True" or "False", capitalized. The
            // two optional ids are added only when they are not null.
            urlEnd = urlEnd + "&isValidated=" + isValidated;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<TradeShiftVM>(url);
        }
        /// <summary>
        /// Get a TradeShiftVM by the ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<TradeShiftVM>> GetShiftTradeInfo(int ShiftId)
        {
            string urlEnd = "shift/trade?id=";
            urlEnd = urlEnd + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<TradeShiftVM>(url);
        }
        /// <summary>
        /// Get a TradeShiftVM by the Shift ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<TradeShiftVM>> GetShiftOfferView(int shiftId, int bid, string checkSum)
        {
            // The checkSum is passed through unescaped.
            string urlEnd = "shift/trade/view/?id=" + shiftId + "&bid=" + bid + "&checkSum=" + checkSum;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<TradeShiftVM>(url);
        }
        /// <summary>
        /// This builds the same URL as GetShiftOfferCheck but reads the body with GetAsync into a
        /// List, where that method uses GetAllAsync into an ICollection.
        /// </summary>
        public async Task<Feedback<List<SwapCheckVM>>> GetShiftOfferValidation(int ShiftId, int CheckShiftId)
        {
            string urlEnd = "shift/trade/validateOffer?shiftId=" + ShiftId + "&offerShiftId=" + CheckShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<List<SwapCheckVM>>(url);
        }
        /// <summary>
        /// Get a TradeShiftVM by the Trade ID and Shift ID
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback<TradeShiftVM>> GetShiftViewOffer(int TradeId, int ShiftId, int OfferId, int OfferShiftId)
        {
            string urlEnd = "shift/trade/viewOffer/?tradeId=" + TradeId + "&shiftId=" + ShiftId + "&offerId=" + OfferId + "&offerShiftId=" + OfferShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .GetAsync<TradeShiftVM>(url);
        }

        /// <summary>
        /// puts the shiftswap withdraw
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftSwapWithdraw(int OfferId, int OfferShiftId)
        {
            string urlEnd = "shift/trade/withdraw?offerId=" + OfferId + "&shiftId=" + OfferShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// puts the shiftswapoffer decline
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftOfferDecline(int offerId, string declineReason)
        {
            // The decline reason is the only free text put in a query string, so it is escaped:
            // "too far" becomes "too%20far". Null is sent as an empty value instead of leaving the
            // key out.
            string urlEnd = "shift/trade/declineOffer?offerId=" + offerId + "&declineReason=" + Uri.EscapeDataString(declineReason ?? string.Empty);
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// puts the shiftswapoffer accept
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftOfferAccept(int offerId)
        {
            string urlEnd = "shift/trade/claim/" + offerId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// update offer of swapoffer
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftSwapAdd(int vmOfferId, int? OfferId, string OfferNotes, int? Priority, int ToShiftId, bool? isChecking = false)
        {
            string urlEnd = "shift/trade/addOffer/" + vmOfferId;
            // The property names of this anonymous object become the JSON field names in the body,
            // so renaming one changes what the server receives. isChecking defaults to false, not
            // null.
            var UpdateOffer = new
            {
                OfferId = OfferId,
                OfferNotes = OfferNotes,
                Priority = Priority,
                ToShiftId = ToShiftId,
                IsChecking = isChecking
            };
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url, UpdateOffer);
        }
        /// <summary>
        /// Puts the swap shift on to the swapboard
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftSwap(int ShiftId, SwapAction swap)
        {
            string urlEnd = "shift/swap/post/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url, swap);
        }
        /// <summary>
        /// The location id is sent as "bid". A null ScheduleId still sends "&amp;schid=" with an
        /// empty value.
        /// </summary>
        public async Task<Feedback> PutSwapShiftClaim(int ShiftId, int LocationId, int? ScheduleId)
        {
            string urlEnd = "shift/swap/claim?id=" + ShiftId + "&bid=" + LocationId + "&schid=" + ScheduleId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// This takes the same parameters as PutSwapShiftClaim and uses the request path.
        /// </summary>
        public async Task<Feedback> PutSwapShiftRequest(int ShiftId, int LocationId, int? ScheduleId)
        {
            string urlEnd = "shift/swap/request?id=" + ShiftId + "&bid=" + LocationId + "&schid=" + ScheduleId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Split the daily shift by a given time
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> PutShiftSplit(int ShiftId, DateTime SplitDateTime)
        {
            // SplitDateTime is sent as "yyyy-MM-ddTHH:mm:ss" with the invariant culture, like the
            // other split calls but keeping seconds, so the text does not depend on the device
            // culture and needs no escaping.
            string urlEnd = "shift/split?id=" + ShiftId + "&startDate=" + SplitDateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            string url = GetApiUrl(urlEnd);
            // An empty string is passed as the body, unlike PutShiftClaimSplit, which sends no
            // body.
            return await new RestService(UserState)
                .PutAsync(url, string.Empty);
        }
        public async Task<Feedback> PutShiftClaimSplit(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId)
        {
            // Uses the same query shape and date format as GetShiftSplitChecks, so a split that
            // was checked there is claimed with the same minute-precision times. A null schId is
            // sent as an empty "&schId=".
            string urlEnd = "shift/split/claimSplit?id=" + ShiftId + "&locId=" + LocId + "&checkSum=" + checkSum + "&startDate=" + startDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&endDate=" + endDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&schId=" + schId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        public async Task<Feedback> PutShiftRequestSplit(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId)
        {
            // Uses the same parameters as the claim, against requestSplit. Keep the two URLs in
            // step if one changes.
            string urlEnd = "shift/split/requestSplit?id=" + ShiftId + "&locId=" + LocId + "&checkSum=" + checkSum + "&startDate=" + startDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&endDate=" + endDate.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) + "&schId=" + schId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url);
        }
        /// <summary>
        /// Reclaim a swapped shift
        /// </summary>
        /// <returns></returns>
        public async Task<Feedback> ReclaimShiftSwap(int ShiftId)
        {
            string urlEnd = "shift/swap/remove/" + ShiftId;
            string url = GetApiUrl(urlEnd);
            return await new RestService(UserState)
                .PutAsync(url, string.Empty);
        }

        /// <summary>
        /// Get full api url
        /// </summary>
        /// <param name="endpointName">endpoint url part</param>
        /// <returns>full url</returns>
        private string GetApiUrl(string endpointName)
        {
            // BaseUrl is joined directly, with no separator added, so it must end with '/' for
            // paths like "shift/..." to resolve. The value is read on each call, so a changed
            // BaseUrl applies to the next request.
            return UserState.AuthenticationInfo.BaseUrl + endpointName;
        }
    }
}
