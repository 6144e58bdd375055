using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamWork.Core;
using Feedback = TeamApp.Models.Helpers.Feedback;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Leave requests: reading, listing, calculating daily hours, submitting and cancelling.
/// </summary>
public interface ILeaveService
{
    /// <summary>
    /// Present to GET a list of non-authorized PTO Requests
    /// </summary>
    /// <returns></returns>
    Task<Feedback<LeaveRequest>> GetEmpLeave(int EmpId, int LeaveId);

    /// <summary>
    /// Present to GET a list of the employee's current leave request details
    /// </summary>
    /// <returns></returns>
    Task<Feedback<LeaveRequest>> GetEmpLeaveRequest();

    /// <summary>
    /// Present to GET a list of the employee's current and /or past leave request
    /// </summary>
    /// <returns></returns>
    Task<Feedback<ICollection<LeaveRequest>>> GetEmpLeaveList(int EmpId, DateTime Date);

    /// <summary>
    /// Calculates the daily hours for a leave request
    /// </summary>
    /// <returns></returns>
    Task<Feedback<List<BaseValue>>> PutCalcDailyHours(LeaveRequest leaveRequest);

    /// <summary>
    /// Present to POST request PTO
    /// </summary>
    /// <returns></returns>
    Task<Feedback> PutEmpLeaveRequest(int EmpId, LeaveRequest leaveRequest);

    /// <summary>
    /// Cancels a leave request
    /// </summary>
    /// <returns></returns>
    Task<Feedback> PutEmpLeaveCancelRequest(int LeaveId);
}
