using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using Feedback = TeamApp.Models.Helpers.Feedback;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Clock operations, covering clock status, clocking on and off, photo checks, pay periods,
/// timesheets and submitting a period.
/// </summary>
public interface IClockService : IWrapperBase
{
    /// <summary>
    /// Gets the current status of an employees clocks, and location and locationlist is passed,
    /// their projectlocationlist
    /// </summary>
    /// <param name="confirm">Is this a clock confirm request or just clock prompt</param>
    /// <returns></returns>
    Task<Feedback<TimeClock>> ClockPrompt(bool confirm);

    /// <summary>
    /// Gets the current status of an empoyees clocks
    /// </summary>
    /// <param name="clockBid"> Clockbid for employee </param>
    /// <param name="isChange"> If you are clocking to a new location make this true so that it clocks you out
    ///                         of the intial clock and then on </param>
    /// <returns></returns>
    Task<Feedback<TimeClock>> Clock(int? clockBid = null, bool? isChange = false);

    /// <summary>
    /// Requests an employee be clocked in
    /// </summary>
    /// <param name="locationId">the id of the clocked location; optional</param>
    /// <param name="projectTaskId">the projectId of the clocked project; optional</param>
    /// <param name="Activity">the activity being performed</param>
    /// <param name="clockReason">the id of the required clock reason (if configured)</param>
    /// <param name="note">any notes associated to the instance of clocking</param>
    /// <param name="latitude">latitude of the current clock</param>
    /// <param name="longitude">longitude of the current clock</param>
    /// <param name="clientId">optional</param>
    /// <param name="autoClockId">the id of the autoclock entry</param>
    /// <param name="useThisDateTime">the time on the local device (industrial time)</param>
    /// <returns></returns>
    Task<Feedback> ClockOn(int? locationId, int? projectTaskId, string Activity = "", string clockReason = null,
        string note = null,
        float latitude = 0, float longitude = 0, int? clientId = null, int? autoClockId = null, DateTime? useThisDateTime = null);

    /// <summary>
    /// Requests a clock off
    /// </summary>
    /// <param name="clockReason">the id of the required clock reason (if configured)</param>
    /// <param name="note">any notes associated to the instance of clocking</param>
    /// <param name="latitude">latitude of the current clock</param>
    /// <param name="longitude">longitude of the current clock</param>
    /// <param name="autoClockId">the id of the autoclock entry</param>
    /// <param name="clientTime">the time on the local device (industrial time)</param>
    /// <returns></returns>
    Task<Feedback> ClockOff(string clockReason = null, string note = null,
        float latitude = 0, float longitude = 0, int? autoClockId = null, DateTime? clientTime = null);

    /// <summary>
    /// Verifies the photo for this clock in attempt
    /// </summary>
    /// <param name="photo">the photo to be verified</param>
    /// <returns></returns>
    Task<Feedback> VerifyPhoto(Photo photo);

    /// <summary>
    /// Get basic information for a pay period including a list of selectable periods
    /// </summary>
    /// <param name="StartDate">The date to use as the basis for the current innerPeriod</param>
    /// <param name="EndDate">The end date of the period</param>
    /// <param name="Dir">Used for traversing to next/previous selectable period; false = back /true =forward. Defualt = True</param>
    /// <returns></returns>
    Task<Feedback<TeamWork.Core.Time.PayPeriodInfo>> PayPeriod(DateTime StartDate, DateTime EndDate, bool Dir = false);

    /// <summary>
    /// Get a timesheet for the selected pay period or defualt current period
    /// </summary>
    /// <param name="StartDate">The date to use as the basis for the current innerPeriod</param>
    /// <param name="EndDate">The end date of the period</param>
    /// <param name="PayPeriodId">(Optional) PayPeriodId</param>
    /// <returns></returns>
    Task<Feedback<Timesheet>> Timesheet(DateTime StartDate, DateTime EndDate, int? PayPeriodId = null);

    /// <summary>
    /// Get the approvals for a pay period
    /// </summary>
    /// <param name="StartDate">The date to use as the basis for the current innerPeriod</param>
    /// <param name="EndDate">The end date of the period</param>
    /// <param name="PayPeriodId">PayPeriodId</param>
    /// <returns></returns>
    Task<Feedback<List<TimesheetSummary>>> Approvals(DateTime StartDate, DateTime EndDate, int PayPeriodId);

    /// <summary>
    /// Get the orginal entries for a pay period
    /// </summary>
    /// <param name="StartDate">The date to use as the basis for the current innerPeriod</param>
    /// <param name="EndDate">The end date of the period</param>
    /// <param name="PayPeriodId">PayPeriodId</param>
    /// <returns></returns>
    Task<Feedback<List<TimesheetEntry>>> Entries(DateTime StartDate, DateTime EndDate, int PayPeriodId);

    /// <summary>
    /// Get the differentials for a pay period
    /// </summary>
    /// <param name="StartDate">The date to use as the basis for the current innerPeriod</param>
    /// <param name="EndDate">The end date of the period</param>
    /// <param name="PayPeriodId">PayPeriodId</param>
    /// <returns></returns>
    Task<Feedback<List<TimesheetDifferential>>> Differentials(DateTime StartDate, DateTime EndDate, int PayPeriodId);

    /// <summary>
    /// Submit opr Resubmit a pay period for employee's review
    /// </summary>
    /// <param name="payPeriodId"></param>
    /// <returns></returns>
    Task<Feedback> PutEmpApprove(int payPeriodId);

    /// <summary>
    /// Unsubmit a pay period and remove it from employee's review
    /// </summary>
    /// <param name="payPeriodId"></param>
    /// <returns></returns>
    Task<Feedback> PutEmpUnapprove(int payPeriodId);
}
