// Stands in for the company server's swapboard endpoints: the board and its counts by day, checks,
// claims and requests of shifts and of split parts, putting one's own shift up and taking it back,
// and trade offers (make, view, accept, decline, withdraw).
using System.Globalization;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

/// <summary>
/// Maps the swapboard and trade routes onto the session-checked group. Each route passes the
/// signed-in session from http.Employee() and the query, path or body values to a TeamStore method,
/// then turns its answer into JSON or a status. A store answer of null gives 200 through Done, and
/// any other text gives a 400 carrying that text. Shift and Trade give 404 when the store finds no
/// such shift or trade. The viewOffer route also sets CanTrade and TradeStatus on the trade the
/// store returns, from the checks of the offer's employee that failed.
/// </summary>
public class SwapEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/shift/swapboardCounts", (DateTime date, HttpContext http, TeamStore store) =>
            Results.Json(store.SwapboardCounts(http.Employee(), date)));

        api.MapGet("/shift/swapboard", (string date, string range, HttpContext http, TeamStore store) =>
            DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                ? Results.Json(store.Swapboard(http.Employee(), day, range))
                : Results.Text("date is not a date.", statusCode: StatusCodes.Status400BadRequest));

        // The checks of a claim of a shift on the board.
        api.MapGet("/shift/swap/claim", (int id, string checkSum, HttpContext http, TeamStore store) =>
            Shift(store, id, shift => Results.Json(store.ClaimChecks(http.Employee(), shift, shift.Start, shift.End, checkSum))));

        api.MapPut("/shift/swap/claim", (int id, HttpContext http, TeamStore store) =>
            Done(store.Claim(http.Employee(), id, null, null, null, request: false)));

        api.MapPut("/shift/swap/request", (int id, HttpContext http, TeamStore store) =>
            Done(store.Claim(http.Employee(), id, null, null, null, request: true)));

        // The swap form of one's own shift.
        api.MapGet("/shift/swap/{id:int}", (int id, HttpContext http, TeamStore store) =>
            Shift(store, id, shift => shift.EmployeeId == http.Employee().Employee.Id
                ? Results.Json(store.SwapFormOf(http.Employee(), shift))
                : Results.Text("This is not your shift.", statusCode: StatusCodes.Status404NotFound)));

        api.MapGet("/shift/swap/validate", (int id, int? toLocalEmpId, HttpContext http, TeamStore store) =>
            Results.Json(store.ValidateTrade(http.Employee(), id, toLocalEmpId)));

        api.MapPut("/shift/swap/post/{id:int}", (int id, SwapAction swap, HttpContext http, TeamStore store) =>
            Done(store.Post(http.Employee(), id, swap)));

        // The app sends an empty JSON string as the body, which is not read.
        api.MapPut("/shift/swap/remove/{id:int}", (int id, HttpContext http, TeamStore store) =>
            Done(store.Reclaim(http.Employee(), id)));

        api.MapGet("/shift/availableShifts", (int toEmpId, HttpContext http, TeamStore store) =>
            Results.Json(store.AvailableShifts(http.Employee(), toEmpId)));

        api.MapGet("/shift/trade", (int id, HttpContext http, TeamStore store) => Trade(store, http.Employee(), id));

        api.MapGet("/shift/trade/view", (int id, HttpContext http, TeamStore store) => Trade(store, http.Employee(), id));

        api.MapGet("/shift/trade/validateOffer", (int shiftId, int offerShiftId, HttpContext http, TeamStore store) =>
            Results.Json(store.TradeChecks(http.Employee(), shiftId, offerShiftId, http.Employee().Employee.Id)));

        // An offer of the shift in the path for the trade of ToShiftId.
        api.MapPut("/shift/trade/addOffer/{id:int}", (int id, OfferForm offer, HttpContext http, TeamStore store) =>
            Done(store.AddOffer(http.Employee(), id, offer.ToShiftId, offer.OfferId, offer.OfferNotes, offer.Priority, offer.IsChecking == true)));

        // The trade's employee views an offer: CanTrade tells whether it can be accepted.
        api.MapGet("/shift/trade/viewOffer", (int tradeId, int shiftId, int offerId, int offerShiftId, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var offer = store.OfferFor(me, offerId);
            var trade = store.TradeOf(me, shiftId);
            if (offer == null || trade == null || offer.TradeId != tradeId || offer.ShiftId != offerShiftId)
                return Results.Text("No such offer for your trade.", statusCode: StatusCodes.Status404NotFound);
            var failed = store.TradeChecks(me, shiftId, offerShiftId, offer.EmployeeId).Where(c => !c.Passed).ToList();
            trade.CanTrade = failed.Count == 0;
            trade.TradeStatus = trade.CanTrade ? "The trade can be made." : string.Join(" ", failed.Select(c => "Not passed: " + c.Text + "."));
            return Results.Json(trade);
        });

        api.MapPut("/shift/trade/claim/{offerId:int}", (int offerId, HttpContext http, TeamStore store) =>
            Done(store.AcceptOffer(http.Employee(), offerId)));

        api.MapPut("/shift/trade/declineOffer", (int offerId, HttpContext http, TeamStore store) =>
            store.RemoveOffer(http.Employee(), offerId, declined: true) ? Results.Ok() : Results.Text("No such offer for your trade.", statusCode: StatusCodes.Status404NotFound));

        api.MapPut("/shift/trade/withdraw", (int offerId, int shiftId, HttpContext http, TeamStore store) =>
            store.RemoveOffer(http.Employee(), offerId, declined: false, shiftId) ? Results.Ok() : Results.Text("No such offer of yours.", statusCode: StatusCodes.Status404NotFound));

        api.MapGet("/shift/split/getswap", (int id, HttpContext http, TeamStore store) =>
            Shift(store, id, shift => Results.Json(store.SplitOf(http.Employee(), shift))));

        api.MapGet("/shift/split/getchecks", (int id, string checkSum, DateTime startDate, DateTime endDate, HttpContext http, TeamStore store) =>
            Shift(store, id, shift => Results.Json(store.ClaimChecks(http.Employee(), shift, startDate, endDate, checkSum))));

        api.MapPut("/shift/split/claimSplit", (int id, string checkSum, DateTime startDate, DateTime endDate, HttpContext http, TeamStore store) =>
            Done(store.Claim(http.Employee(), id, startDate, endDate, checkSum, request: false)));

        api.MapPut("/shift/split/requestSplit", (int id, string checkSum, DateTime startDate, DateTime endDate, HttpContext http, TeamStore store) =>
            Done(store.Claim(http.Employee(), id, startDate, endDate, checkSum, request: true)));
    }

    /// <summary>
    /// The body of an offer, as the app sends it.
    /// </summary>
    public class OfferForm
    {
        public int? OfferId { get; set; }
        public string OfferNotes { get; set; }
        public int? Priority { get; set; }
        public int ToShiftId { get; set; }
        public bool? IsChecking { get; set; }
    }

    static IResult Shift(TeamStore store, int id, Func<Shift, IResult> then) =>
        store.FindShift(id) is { } shift ? then(shift) : Results.Text("No such shift.", statusCode: StatusCodes.Status404NotFound);

    static IResult Trade(TeamStore store, EmployeeSession me, int shiftId) =>
        store.TradeOf(me, shiftId) is { } trade ? Results.Json(trade) : Results.Text("This shift is not up for trade.", statusCode: StatusCodes.Status404NotFound);

    static IResult Done(string error) => error == null ? Results.Ok() : Results.Text(error, statusCode: StatusCodes.Status400BadRequest);
}
