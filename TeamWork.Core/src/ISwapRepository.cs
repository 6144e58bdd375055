/*
 * Declares the data operations behind shift swapping. These cover posting and withdrawing shifts
 * on a swap board, opening trades and handling offers on them, and checking whether a swap may go
 * ahead before executing, approving or unapproving it. They also read swap counts and swap-shift
 * lists for date ranges. Post, MakeOffer, WithdrawOffer and DeclineOffer take ILocalShift, ITrade
 * and ITradeOffer objects, the same types returned by GetLocalShift, GetTrade and GetTradeOffer,
 * so a caller typically fetches one first and then passes it in.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public interface ISwapRepository
    {
        ILocalShift GetLocalShift(int id);
        /// <summary>
        /// Single-shift posting calls return a bool, while PostList and RemovePosts take raw shift
        /// ids together with the business and local user they act for.
        /// </summary>
        bool Post(ILocalShift shift, SwapAction action);
        List<ILocalShift> PostList(List<int> shiftIds, int businessId, int localUserId, string reason);
        bool PostDirected(ILocalShift shift, SwapAction action);
        bool RemovePost(ILocalShift shift, int localUpdateId);
        Dictionary<int, int?> RemovePosts(List<int> shiftIds, int businessId, int localUserId);
        bool ConvertToGlobal(ILocalShift shift, int localUserId);

        /// <summary>
        /// PostTrade returns int? where the other posting calls return bool, so callers must check
        /// HasValue before using the result.
        /// </summary>
        int? PostTrade(ILocalShift shift, SwapAction action);
        ITrade GetTrade(int tradeId);
        ITradeOffer GetTradeOffer(int offerId);
        ITradeOffer MakeOffer(ITrade trade, TradeOfferAction action);
        bool WithdrawOffer(ITradeOffer offer);
        bool DeclineOffer(ITradeOffer offer, string reason);
        bool SwapAndMove(ILocalShift shift, ILocalShift newShift);

        SwapTarget CheckPreClaimIds(int localShiftId, bool isOfferShift);
        SwapTarget CheckSwappingIds(int localShiftId);
        bool SkillIsEqualOrHigher(int businessId, int localStnId, int existingEmpId, int newEmpId);
        bool IsZeroPendingApproval(int businessId, int localEmpId, DateTime date);
        ConsecDates GetConsecDates(int businessId, int localEmpId, DateTime date, int consecDays);
        bool ExecuteSwap(int businessId, int scheduleId, int shiftId, int localEmpId, int updaterId);
        bool ExecuteSwapApprove(int businessId, int scheduleId, int shiftId, int localEmpId, int updaterId);
        bool ExecuteSwapUnapprove(int businessId, int scheduleId, int shiftId, int updaterId);

        /// <summary>
        /// skipEmpties defaults to false on these reads, so callers that omit it get the unfiltered
        /// form; the Update methods take an expiry in seconds and return an int.
        /// </summary>
        List<SwapboardCount> GetLocalSwapCounts(int employeeId, DateTime empStart, DateTime empEnd, bool skipEmpties = false);
        List<SwapboardCount> GetLocalSwapCountsTallied(int enterpriseId, int employeeId, DateTime empStart, DateTime empEnd, bool skipEmpties = false);
        int UpdateSwapLocalTally(int enterpriseId, bool skipEmpties, int expirySeconds);
        int UpdateSwapLocalCache(int enterpriseId, bool skipEmpties, int expirySeconds);
        List<SwapboardCount> GetCrossLocationSwapCounts(int employeeId, DateTime empStart, DateTime empEnd, bool fetchAll);

        List<DateCount> GetOrgShiftSwapCount(int employeeId, DateTime start, DateTime end, bool publishedShiftsOnly);
        List<DateCount> GetOrgShiftLocationSwapCount(int businessId, DateTime start, DateTime end, bool publishedShiftsOnly);
        List<DateCount> GetEmpScheduledCount(int employeeId, DateTime start, DateTime end);
        List<DateCount> GetDirectedSwapCounts(int employeeId, DateTime empStart, DateTime empEnd);

        List<SwapShift> GetLocalSwapShifts(int employeeId, DateTime swapDate, DateTime swapEndDate, bool skipEmpties);
        List<SwapShift> GetLocalSwapCache(int employeeId, DateTime empStart, DateTime empEnd, bool skipEmpties = false);
        List<SwapShift> GetEnterpriseSwapShifts(int employeeId, DateTime empStart, DateTime empEnd, bool publishedShiftsOnly);
        List<SwapShift> GetCrossLocationSwapShifts(int employeeId, DateTime empStart, DateTime empEnd, bool skipEmpties, bool fetchAll);

        List<BaseValue> GetDatesWithEmptyEnterpriseShifts(int oid, int employeeId, DateTime from, DateTime to);
    }
}
