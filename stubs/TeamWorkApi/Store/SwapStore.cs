// Stands in for the company server's swapboard: open shifts and shifts their employees put up for
// swap or trade, claims and split claims of them (or requests, where a manager must approve), trade
// offers and their acceptance, with the checks a claim or trade must pass.
using System.Security.Cryptography;
using System.Text;
using TeamApp.Models.ViewModels;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    /// <summary>
    /// The shifts employees put up on the swapboard (for swap, trade or either).
    /// </summary>
    public List<SwapPost> SwapPosts { get; set; } = new();
    public List<TradeOffer> TradeOffers { get; set; } = new();
    /// <summary>
    /// Claims waiting for a manager's approval.
    /// </summary>
    public List<SwapRequest> SwapRequests { get; set; } = new();
}

/// <summary>
/// A shift its employee put up on the swapboard; a trade takes offers until the deadline (by default
/// two hours before the shift starts).
/// </summary>
public class SwapPost
{
    public int Id { get; set; }
    public int ShiftId { get; set; }
    public int EmployeeId { get; set; }
    public SwapActionType Action { get; set; }
    /// <summary>
    /// The local employee id of the only coworker the shift is offered to, or null for anyone.
    /// </summary>
    public int? ToLocalEmpId { get; set; }
    public string Reason { get; set; }
    public string TradeNote { get; set; }
    public DateTime? Deadline { get; set; }

    public bool IsTrade => Action is SwapActionType.TradeOnly or SwapActionType.SwapOrTrade;
}

/// <summary>
/// A shift an employee offers in exchange for a shift up for trade.
/// </summary>
public class TradeOffer
{
    public int Id { get; set; }
    public int TradeId { get; set; }
    public int ShiftId { get; set; }
    public int EmployeeId { get; set; }
    public string Notes { get; set; }
    public int? Priority { get; set; }
}

/// <summary>
/// An employee's request for a shift, or for the part of it from Start to End.
/// </summary>
public class SwapRequest
{
    public int ShiftId { get; set; }
    public int EmployeeId { get; set; }
    public DateTime Start { get; set; }
    public DateTime End { get; set; }
}

public partial class TeamStore
{
    /// <summary>
    /// The shortest shift a split may leave, in hours.
    /// </summary>
    public const int MinSplitHours = 2;

    /// <summary>
    /// The last post and offer ids handed out, so an id is never given twice.
    /// </summary>
    int _lastPostId = 7000, _lastOfferId = 8000;

    /// <summary>
    /// Ties a listed shift to its state: the checksum changes when the shift is moved or reassigned.
    /// </summary>
    public static string CheckSumOf(Shift shift) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{shift.Id}|{shift.EmployeeId}|{shift.Start:O}|{shift.End:O}")))[..16];

    public Shift FindShift(int id)
    {
        lock (Lock)
            return Data.Shifts.FirstOrDefault(s => s.Id == id);
    }

    public SwapPost PostOf(int shiftId)
    {
        lock (Lock)
            return Data.SwapPosts.FirstOrDefault(p => p.ShiftId == shiftId);
    }

    static DateTime DeadlineOf(SwapPost post, Shift shift) => post.Deadline ?? shift.Start.AddHours(-2);

    /// <summary>
    /// Whether the shift is on the employee's swapboard: not started, at a location of theirs (any
    /// location with global swap), and open (when open shifts are shown) or put up by its employee
    /// for anyone or for them.
    /// </summary>
    public bool OnBoard(EmployeeSession me, Shift shift)
    {
        lock (Lock)
        {
            if (shift.Start <= me.NowLocal || !(Data.Configuration.Swap.GlobalSwap || me.Employee.LocationIds.Contains(shift.LocId ?? 0)))
                return false;
            var post = PostOf(shift.Id);
            if (post == null)
                return shift.EmployeeId == null && !Data.Configuration.Swap.DoNotShowOpenShiftsOnSwapBoard;
            return post.EmployeeId == me.Employee.Id || post.ToLocalEmpId == null || post.ToLocalEmpId == me.LocalEmployeeId;
        }
    }

    /// <summary>
    /// The swapboard from the date for the range ("m" the month, "w" a week, else the day).
    /// </summary>
    public List<SwapShift> Swapboard(EmployeeSession me, DateTime date, string range)
    {
        var from = range == "m" ? new DateTime(date.Year, date.Month, 1) : date.Date;
        var to = range == "m" ? from.AddMonths(1) : from.AddDays(range == "w" ? 7 : 1);
        lock (Lock)
            return Data.Shifts.Where(s => s.Start >= from && s.Start < to && OnBoard(me, s)).OrderBy(s => s.Start)
                .Select(s => ToSwapShift(me, s)).ToList();
    }

    SwapShift ToSwapShift(EmployeeSession me, Shift shift)
    {
        var post = PostOf(shift.Id);
        var isMe = post?.EmployeeId == me.Employee.Id;
        var text = post == null ? "Open shift"
            : post.IsTrade ? $"Up for trade until {DeadlineOf(post, shift):MM/dd/yyyy h:mm tt}"
            : "Up for swap";
        if (post?.ToLocalEmpId != null)
            text += isMe ? ", offered to one coworker" : ", offered to you";
        if (Data.SwapRequests.Any(r => r.ShiftId == shift.Id && r.EmployeeId == me.Employee.Id))
            text += ". You asked for it: awaiting approval";
        return Copy(shift, new SwapShift
        {
            DataType = post?.IsTrade == true ? CalendarType.SwapShift : CalendarType.WorkShift,
            IsMe = isMe, CanSwap = !isMe, SwapText = text, CheckSum = CheckSumOf(shift)
        });
    }

    /// <summary>
    /// The employee's shifts, the shifts on their swapboard, their granted leave and the shifts
    /// offered to them alone, by day, for the days around the month of the date that have any.
    /// </summary>
    public List<SwapboardCount> SwapboardCounts(EmployeeSession me, DateTime date)
    {
        var first = new DateTime(date.Year, date.Month, 1).AddDays(-7);
        var counts = new List<SwapboardCount>();
        lock (Lock)
            for (var day = first; day < first.AddDays(49); day = day.AddDays(1))
            {
                var shifts = Data.Shifts.Where(s => s.Start.Date == day).ToList();
                var leave = Data.Leave.Where(l => l.EmpId == me.Employee.Id && l.Status == (int)LeaveStatusType.Granted && l.Start.Date <= day && l.End.Date >= day).ToList();
                var count = new SwapboardCount
                {
                    Date = day,
                    ShiftCount = shifts.Count(s => s.EmployeeId == me.Employee.Id),
                    SwapCount = shifts.Count(s => s.EmployeeId != me.Employee.Id && OnBoard(me, s)),
                    LeaveCount = leave.Count(l => l.StartTime == null),
                    PartialLeaveCount = leave.Count(l => l.StartTime != null),
                    SwapToYou = shifts.Any(s => PostOf(s.Id)?.ToLocalEmpId == me.LocalEmployeeId && OnBoard(me, s))
                };
                if (count.ShiftCount + count.SwapCount + count.LeaveCount + count.PartialLeaveCount > 0 || count.SwapToYou)
                    counts.Add(count);
            }
        return counts;
    }

    /// <summary>
    /// The employee's shift that overlaps the time from start to end, leaving out one shift.
    /// </summary>
    Shift OverlapOf(int employeeId, DateTime start, DateTime end, int? exceptShiftId = null) =>
        Data.Shifts.FirstOrDefault(s => s.EmployeeId == employeeId && s.Id != exceptShiftId && s.Start < end && start < s.End);

    static SwapCheckVM Check(string group, string text, bool passed) => new() { Group = group, Text = text, Passed = passed };

    SwapCheckVM NoOverlap(int employeeId, string whose, DateTime start, DateTime end, int? exceptShiftId = null)
    {
        var overlap = OverlapOf(employeeId, start, end, exceptShiftId);
        return Check("Schedule", overlap == null ? $"It overlaps none of {whose} shifts"
            : $"It overlaps {whose} shift at {overlap.StnName} on {overlap.Start:ddd M/d} {overlap.Start:h:mm tt} - {overlap.End:h:mm tt}", overlap == null);
    }

    /// <summary>
    /// The checks a claim of the shift, or of its part from start to end, must pass. A checksum, when
    /// given, must still be the shift's.
    /// </summary>
    public SwapShiftVM ClaimChecks(EmployeeSession me, Shift shift, DateTime start, DateTime end, string checkSum)
    {
        lock (Lock)
        {
            var post = PostOf(shift.Id);
            var checks = new List<SwapCheckVM>
            {
                Check("Swapboard", "The shift is on your swapboard", OnBoard(me, shift) && post?.EmployeeId != me.Employee.Id),
                Check("Swapboard", "The shift is unchanged since it was listed", checkSum == null || checkSum == CheckSumOf(shift)),
                Check("Swapboard", "The shift may be taken without a trade", post == null || post.Action != SwapActionType.TradeOnly),
                Check("Swapboard", "You have not asked for it already", !Data.SwapRequests.Any(r => r.ShiftId == shift.Id && r.EmployeeId == me.Employee.Id)),
                NoOverlap(me.Employee.Id, "your", start, end)
            };
            if (start != shift.Start || end != shift.End)
                checks.Add(Check("Split", $"The part lies within the shift and leaves no piece under {MinSplitHours} hours",
                    start >= shift.Start && end <= shift.End && (start == shift.Start || end == shift.End) && end - start >= TimeSpan.FromHours(MinSplitHours)
                    && shift.End - shift.Start - (end - start) >= TimeSpan.FromHours(MinSplitHours)));
            return new SwapShiftVM
            {
                CheckSum = CheckSumOf(shift),
                Checks = checks,
                CanSwap = checks.All(c => c.Passed),
                CanSplit = checks[0].Passed && shift.Hours >= 2 * MinSplitHours,
                // Open shifts are the manager's to hand out: a claim of one is a request.
                ApprovalRequired = shift.EmployeeId == null
            };
        }
    }

    /// <summary>
    /// Claims the shift, or its part from start to end, for the employee (a request when approval is
    /// asked for): a claimed shift or part moves to the employee and what is left stays on the board.
    /// Null when done, else why not.
    /// </summary>
    public string Claim(EmployeeSession me, int shiftId, DateTime? start, DateTime? end, string checkSum, bool request)
    {
        lock (Lock)
        {
            var shift = FindShift(shiftId);
            if (shift == null)
                return "No such shift.";
            var from = start ?? shift.Start;
            var to = end ?? shift.End;
            var vm = ClaimChecks(me, shift, from, to, checkSum);
            if (!vm.CanSwap)
                return string.Join(" ", vm.Checks.Where(c => !c.Passed).Select(c => "Not passed: " + c.Text + "."));
            if (request)
            {
                Data.SwapRequests.Add(new SwapRequest { ShiftId = shift.Id, EmployeeId = me.Employee.Id, Start = from, End = to });
                return null;
            }
            if (vm.ApprovalRequired)
                return "This shift needs a manager's approval: request it.";
            if (from == shift.Start && to == shift.End)
            {
                Assign(shift, me.Employee);
                Data.SwapPosts.RemoveAll(p => p.ShiftId == shift.Id);
                Data.TradeOffers.RemoveAll(o => o.ShiftId == shift.Id);
                Data.SwapRequests.RemoveAll(r => r.ShiftId == shift.Id);
                return null;
            }
            var part = new Shift
            {
                Id = Data.Shifts.Max(s => s.Id) + 1, SchId = shift.SchId, LocId = shift.LocId, LocName = shift.LocName,
                StnName = shift.StnName, CliName = shift.CliName, Title = shift.Title, ShiftGroup = shift.ShiftGroup,
                Notes = shift.Notes, Start = from, End = to, Hours = (to - from).TotalHours, IsEnabled = true
            };
            Assign(part, me.Employee);
            Data.Shifts.Add(part);
            if (from == shift.Start)
                shift.Start = to;
            else
                shift.End = from;
            shift.Hours = (shift.End - shift.Start).TotalHours;
            return null;
        }
    }

    void Assign(Shift shift, Employee employee)
    {
        shift.EmployeeId = employee?.Id;
        shift.EmpName = employee?.FullName;
    }

    /// <summary>
    /// The split of a shift on the board: the times it may be split at, each whole hour that leaves
    /// both pieces at least MinSplitHours long.
    /// </summary>
    public EmpSplitShift SplitOf(EmployeeSession me, Shift shift)
    {
        var split = Copy(shift, new EmpSplitShift { MinShiftLength = MinSplitHours, GlobalSwap = Data.Configuration.Swap.GlobalSwap });
        for (var at = shift.Start.AddHours(MinSplitHours); at <= shift.End.AddHours(-MinSplitHours); at = at.AddHours(1))
            split.SplitTimes.Add(new Choice { Value = split.SplitTimes.Count + 1, Name = at.ToString("h:mm tt") });
        split.CanSplit = OnBoard(me, shift) && split.SplitTimes.Count > 0;
        return split;
    }

    /// <summary>
    /// The swap form of the employee's own shift: whether it may go up, and the coworkers it may be
    /// offered to.
    /// </summary>
    public EmpSwapShift SwapFormOf(EmployeeSession me, Shift shift)
    {
        lock (Lock)
        {
            var canSwap = shift.Start > me.NowLocal && PostOf(shift.Id) == null;
            return Copy(shift, new EmpSwapShift
            {
                CanSwap = canSwap, CanTrade = canSwap, ShowDirectedSwap = Data.Configuration.Swap.DirectedSwap,
                ShowTradeTo = Data.Configuration.Swap.DirectedSwap, ShowTradeNotes = true,
                SwapEmployees = Coworkers(me.Employee, shift.LocId).Select(e => new SwapEmployee { EmployeeId = e.Id, LocalEmployeeId = e.LocalEmployeeId, FullName = e.FullName }).ToList(),
                DeadlineMin = me.NowLocal, DeadlineMax = shift.Start, DeadlineSelected = shift.Start.AddHours(-2)
            });
        }
    }

    /// <summary>
    /// An own shift not started goes up for swap or trade from its detail; once up, a trade is viewed
    /// (and taken back) there, and a shift up for swap is reclaimed.
    /// </summary>
    partial void SwapLinks(EmployeeSession me, Shift shift, EmpShift view)
    {
        var post = PostOf(shift.Id);
        var mine = shift.EmployeeId == me.Employee.Id && shift.Start > me.NowLocal;
        view.CanSwap = view.ShowSwapLink = mine && post == null && me.HasFeature(Feature.ScheduleLocalViewSwapboard);
        view.ShowTradeLink = mine && post?.IsTrade == true;
        view.ShowReclaimLink = mine && post != null && !post.IsTrade;
    }

    IEnumerable<Employee> Coworkers(Employee employee, int? locId) =>
        Data.Employees.Where(e => e.Id != employee.Id && e.LocationIds.Contains(locId ?? 0));

    /// <summary>
    /// Why the employee may not put the shift up as asked, or null when they may.
    /// </summary>
    public string CannotPost(EmployeeSession me, Shift shift, SwapAction action)
    {
        lock (Lock)
        {
            if (shift?.EmployeeId != me.Employee.Id)
                return "This is not your shift.";
            if (shift.Start <= me.NowLocal)
                return "The shift has started.";
            if (PostOf(shift.Id) != null)
                return "The shift is already on the swapboard.";
            if (action.toLocalEmpId != null && (!Data.Configuration.Swap.DirectedSwap
                                                || !Coworkers(me.Employee, shift.LocId).Any(e => e.LocalEmployeeId == action.toLocalEmpId)))
                return "The shift may not be offered to that employee.";
            if (action.action is SwapActionType.TradeOnly or SwapActionType.SwapOrTrade
                && (action.tradeDeadline == null || action.tradeDeadline <= me.NowLocal || action.tradeDeadline > shift.Start))
                return "The offer deadline must fall between now and the start of the shift.";
            return null;
        }
    }

    /// <summary>
    /// Puts the employee's shift up on the swapboard (a reclaim takes it back); null when done, else
    /// why not.
    /// </summary>
    public string Post(EmployeeSession me, int shiftId, SwapAction action)
    {
        if (action.action == SwapActionType.Reclaim)
            return Reclaim(me, shiftId);
        lock (Lock)
        {
            var shift = FindShift(shiftId);
            var error = CannotPost(me, shift, action);
            if (error != null)
                return error;
            Data.SwapPosts.Add(new SwapPost
            {
                Id = _lastPostId = Math.Max(_lastPostId, Data.SwapPosts.Select(p => p.Id).DefaultIfEmpty(0).Max()) + 1, ShiftId = shiftId, EmployeeId = me.Employee.Id,
                Action = action.action == SwapActionType.Claim ? SwapActionType.Swap : action.action, ToLocalEmpId = action.toLocalEmpId,
                Reason = action.reason, TradeNote = action.tradeNote,
                Deadline = action.action is SwapActionType.TradeOnly or SwapActionType.SwapOrTrade ? action.tradeDeadline : null
            });
            return null;
        }
    }

    /// <summary>
    /// Takes the employee's shift back off the swapboard, with the offers and requests made for it.
    /// </summary>
    public string Reclaim(EmployeeSession me, int shiftId)
    {
        lock (Lock)
        {
            var post = PostOf(shiftId);
            if (post == null || post.EmployeeId != me.Employee.Id)
                return "You have no such shift on the swapboard.";
            Data.SwapPosts.Remove(post);
            Data.TradeOffers.RemoveAll(o => o.TradeId == post.Id);
            Data.SwapRequests.RemoveAll(r => r.ShiftId == shiftId);
            return null;
        }
    }

    /// <summary>
    /// The trade of a shift up for trade and the offers made for it; CanTrade tells whether the
    /// employee may make an offer. Null when the shift is not up for trade.
    /// </summary>
    public TradeShiftVM TradeOf(EmployeeSession me, int shiftId)
    {
        lock (Lock)
        {
            var post = PostOf(shiftId);
            var shift = FindShift(shiftId);
            if (post == null || !post.IsTrade || shift == null)
                return null;
            var open = DeadlineOf(post, shift) > me.NowLocal;
            var offers = Data.TradeOffers.Where(o => o.TradeId == post.Id).Select(o =>
            {
                var s = FindShift(o.ShiftId);
                return Copy(s, new TradeOfferVM { OfferId = o.Id, IsMe = o.EmployeeId == me.Employee.Id });
            }).ToList();
            return new TradeShiftVM
            {
                TradeId = post.Id, ShiftId = shiftId, EmpId = post.EmployeeId,
                CanTrade = open && post.EmployeeId != me.Employee.Id && OnBoard(me, shift),
                TradeStatus = open ? "Open for offers" : "Closed: the offer deadline has passed",
                ShowTradeNote = !string.IsNullOrEmpty(post.TradeNote), TradeNote = post.TradeNote,
                Deadline = DeadlineOf(post, shift), HasOffers = offers.Count > 0, Offers = offers
            };
        }
    }

    /// <summary>
    /// Whether the employee's shift may go up for trade (to the coworker, when one is named).
    /// </summary>
    public TradeShiftVM ValidateTrade(EmployeeSession me, int shiftId, int? toLocalEmpId)
    {
        var error = CannotPost(me, FindShift(shiftId), new SwapAction { action = SwapActionType.TradeOnly, toLocalEmpId = toLocalEmpId, tradeDeadline = FindShift(shiftId)?.Start });
        return new TradeShiftVM { ShiftId = shiftId, CanTrade = error == null, TradeStatus = error ?? "The shift may be traded." };
    }

    /// <summary>
    /// The employee's shifts that could go to another employee: not started, not on the swapboard,
    /// and not overlapping a shift of theirs.
    /// </summary>
    public List<BaseShift> AvailableShifts(EmployeeSession me, int toEmpId)
    {
        lock (Lock)
            return Data.Shifts.Where(s => s.EmployeeId == me.Employee.Id && s.Start > me.NowLocal && PostOf(s.Id) == null
                                          && OverlapOf(toEmpId, s.Start, s.End) == null)
                .OrderBy(s => s.Start).Select(s => Copy(s, new BaseShift())).ToList();
    }

    /// <summary>
    /// The checks an exchange of the shift up for trade with the offered shift must pass: the trade is
    /// open, each still holds their shift, and neither gets a shift overlapping one of their own.
    /// </summary>
    public List<SwapCheckVM> TradeChecks(EmployeeSession me, int shiftId, int offerShiftId, int offererId)
    {
        lock (Lock)
        {
            var post = PostOf(shiftId);
            var shift = FindShift(shiftId);
            var offered = FindShift(offerShiftId);
            if (post == null || !post.IsTrade || shift == null || offered == null)
                return new List<SwapCheckVM> { Check("Trade", "The shift is up for trade", false) };
            var offerer = Data.Employees.First(e => e.Id == offererId);
            var poster = Data.Employees.First(e => e.Id == post.EmployeeId);
            return new List<SwapCheckVM>
            {
                Check("Trade", "The offer deadline has not passed", DeadlineOf(post, shift) > me.NowLocal),
                Check("Trade", $"{offerer.FullName} holds the offered shift, not yet started", offered.EmployeeId == offererId && offered.Start > me.NowLocal),
                Check("Trade", $"{poster.FullName} does not offer for their own shift", offererId != post.EmployeeId),
                NoOverlap(offererId, offerer.FullName + "'s", shift.Start, shift.End, offered.Id),
                NoOverlap(post.EmployeeId, poster.FullName + "'s", offered.Start, offered.End, shift.Id)
            };
        }
    }

    /// <summary>
    /// Makes, changes or (checking) only checks the employee's offer of their shift for a shift up
    /// for trade; null when done, else why not.
    /// </summary>
    public string AddOffer(EmployeeSession me, int offerShiftId, int toShiftId, int? offerId, string notes, int? priority, bool checking)
    {
        lock (Lock)
        {
            var failed = TradeChecks(me, toShiftId, offerShiftId, me.Employee.Id).Where(c => !c.Passed).ToList();
            if (failed.Count > 0)
                return string.Join(" ", failed.Select(c => "Not passed: " + c.Text + "."));
            var post = PostOf(toShiftId);
            var offer = offerId == null ? null : Data.TradeOffers.FirstOrDefault(o => o.Id == offerId && o.EmployeeId == me.Employee.Id);
            if (offerId != null && offer == null)
                return "No such offer of yours.";
            if (offer == null && Data.TradeOffers.Any(o => o.TradeId == post.Id && o.ShiftId == offerShiftId))
                return "You have offered this shift for this trade already.";
            if (checking)
                return null;
            if (offer == null)
                Data.TradeOffers.Add(offer = new TradeOffer { Id = _lastOfferId = Math.Max(_lastOfferId, Data.TradeOffers.Select(o => o.Id).DefaultIfEmpty(0).Max()) + 1, EmployeeId = me.Employee.Id });
            offer.TradeId = post.Id;
            offer.ShiftId = offerShiftId;
            offer.Notes = notes;
            offer.Priority = priority;
            return null;
        }
    }

    /// <summary>
    /// The offer made for the employee's trade, or null.
    /// </summary>
    public TradeOffer OfferFor(EmployeeSession me, int offerId)
    {
        lock (Lock)
        {
            var offer = Data.TradeOffers.FirstOrDefault(o => o.Id == offerId);
            return offer != null && Data.SwapPosts.Any(p => p.Id == offer.TradeId && p.EmployeeId == me.Employee.Id) ? offer : null;
        }
    }

    /// <summary>
    /// Accepts an offer for the employee's trade: the two shifts change hands, and the trade and every
    /// offer involving either shift go. Null when done, else why not.
    /// </summary>
    public string AcceptOffer(EmployeeSession me, int offerId)
    {
        lock (Lock)
        {
            var offer = OfferFor(me, offerId);
            if (offer == null)
                return "No such offer for your trade.";
            var post = Data.SwapPosts.First(p => p.Id == offer.TradeId);
            var failed = TradeChecks(me, post.ShiftId, offer.ShiftId, offer.EmployeeId).Where(c => !c.Passed).ToList();
            if (failed.Count > 0)
                return string.Join(" ", failed.Select(c => "Not passed: " + c.Text + "."));
            var shift = FindShift(post.ShiftId);
            var offered = FindShift(offer.ShiftId);
            Assign(shift, Data.Employees.First(e => e.Id == offer.EmployeeId));
            Assign(offered, me.Employee);
            var ids = new[] { shift.Id, offered.Id };
            var posts = Data.SwapPosts.Where(p => ids.Contains(p.ShiftId)).Select(p => p.Id).ToList();
            Data.SwapPosts.RemoveAll(p => posts.Contains(p.Id));
            Data.TradeOffers.RemoveAll(o => posts.Contains(o.TradeId) || ids.Contains(o.ShiftId));
            Data.SwapRequests.RemoveAll(r => ids.Contains(r.ShiftId));
            return null;
        }
    }

    /// <summary>
    /// Removes an offer: declined by the trade's employee, or withdrawn by the one who made it.
    /// </summary>
    public bool RemoveOffer(EmployeeSession me, int offerId, bool declined, int? shiftId = null)
    {
        lock (Lock)
        {
            var offer = declined ? OfferFor(me, offerId)
                : Data.TradeOffers.FirstOrDefault(o => o.Id == offerId && o.EmployeeId == me.Employee.Id && o.ShiftId == shiftId);
            return offer != null && Data.TradeOffers.Remove(offer);
        }
    }
}
