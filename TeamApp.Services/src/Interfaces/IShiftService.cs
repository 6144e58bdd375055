/*
 * Declares the asynchronous shift operations of the services layer, each returning a Task of
 * Feedback. Get-prefixed members carry a typed payload through Feedback<T>, while Put-prefixed
 * members and ReclaimShiftSwap return the untyped Feedback. Most members are keyed by an integer
 * shift id, and some add a location id, an employee or bid id, a checkSum string or a date window.
 * Callers reach an implementation through ITeamWorkApiWrapper.ShiftService.
 */
using TeamApp.Models.DataTransferObjects;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;


namespace TeamApp.Services.Interfaces;
public interface IShiftService
{
    Task<Feedback<EmpShift>> GetEmpShift(int ShiftId);
    Task<Feedback<EmpSplitShift>> GetEmpSplitShift(int ShiftId);
    Task<Feedback> PutSplitShiftMerge(int ShiftId);
    Task<Feedback> PutShiftApprove(int ShiftId);
    Task<Feedback> PutShiftUnassign(int ShiftId);
    Task<Feedback> PutShiftCancel(int ShiftId);
    Task<Feedback<EmpSplitShift>> GetEmpSplitShiftSwapInfo(int ShiftId, int locId, string checkSum);
    Task<Feedback<EmpSwapShift>> GetEmpSwapShift(int ShiftId);
    Task<Feedback<SwapShiftVM>> GetEmpSwapShiftClaim(int ShiftId, int UserId, string checkSum);
    /// <summary>
    /// GetShiftSplitChecks, PutShiftClaimSplit and PutShiftRequestSplit take the same six
    /// parameters in the same order, so one set of values can be passed to each; schId is nullable.
    /// </summary>
    Task<Feedback<SwapShiftVM>> GetShiftSplitChecks(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId);
    Task<Feedback> PutSwapShiftClaim(int Id, int Bid, int? SchId);
    Task<Feedback> PutSwapShiftRequest(int Id, int Bid, int? SchId);
    Task<Feedback<TradeShiftVM>> GetShiftTradeInfo(int ShiftId);
    Task<Feedback<TradeShiftVM>> GetShiftOfferView(int shiftId, int bid, string checkSum);
    Task<Feedback<List<SwapCheckVM>>> GetShiftOfferValidation(int ShiftId, int CheckShiftId);
    Task<Feedback<TradeShiftVM>> GetShiftViewOffer(int TradeId, int ShiftId, int OfferId, int OfferShiftId);
    Task<Feedback<ICollection<TotalsGridItemDto>>> GetTotals(DateTime Date);
    Task<Feedback<ICollection<BaseShift>>> GetAvailableShifts(int toEmpId);
    /// <summary>
    /// Date2 is nullable, so a list can be requested from Date1 and the Range string alone;
    /// GetEmpShiftAllList follows the same pattern with a location id added.
    /// </summary>
    Task<Feedback<ICollection<EmpShift>>> GetEmpShiftList(DateTime Date1, string Range, DateTime? Date2);
    Task<Feedback<ICollection<EmpShiftAll>>> GetEmpShiftAllList(DateTime Date1, string Range, int LocId, DateTime? Date2);
    Task<Feedback<ICollection<SwapboardCount>>> GetSwapboardCounts(DateTime Date);
    Task<Feedback<ICollection<SwapShift>>> GetEmpSwapBoardAllList(DateTime Date, string Range);
    Task<Feedback<EmpSwapShift>> GetShiftSwapInfo(int ShiftId);
    /// <summary>
    /// Both target ids are nullable and isValidated defaults to false, so a call may pass only the
    /// shift id.
    /// </summary>
    Task<Feedback<TradeShiftVM>> GetShiftSwapValidate(int ShiftId, int? toLocalEmpId, int? toShiftId, bool isValidated = false);
    Task<Feedback> PutShiftSwap(int ShiftId, SwapAction swap);
    Task<Feedback> PutShiftSplit(int ShiftId, DateTime SplitDateTime);
    Task<Feedback> PutShiftSwapWithdraw(int OfferId, int OfferShiftId);
    Task<Feedback> PutShiftOfferDecline(int offerId, string declineReason);
    Task<Feedback> PutShiftOfferAccept(int offerId);
    /// <summary>
    /// isChecking is a nullable bool defaulting to false, so null reaches an implementation only
    /// when passed explicitly.
    /// </summary>
    Task<Feedback> PutShiftSwapAdd(int vmOfferId, int? OfferId, string? OfferNotes, int? Priority, int ToShiftId, bool? isChecking = false);
    Task<Feedback> PutShiftClaimSplit(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId);
    Task<Feedback> PutShiftRequestSplit(int ShiftId, int LocId, string checkSum, DateTime startDate, DateTime endDate, int? schId);
    Task<Feedback> ReclaimShiftSwap(int ShiftId);

}
