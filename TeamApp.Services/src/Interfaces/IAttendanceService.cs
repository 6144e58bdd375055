using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Read access to an employee's attendance records, filtered by date.
/// </summary>
public interface IAttendanceService
{
    /// <summary>
    /// Gets all attendance data linked to a employee
    /// </summary>
    /// <param name="filters">Optional</param>
    /// <returns></returns>
    Task<Feedback<List<AttendanceEmpViewModel>>> GetEmp(DateFilter filters);

    /// <summary>
    /// Gets details for a specific attendance data record
    /// </summary>
    /// <param name="filters">Required</param>
    /// <returns></returns>
    Task<Feedback<List<AttendanceEmpDetailsViewModel>>> GetEmpDetails(DateFilter filters);
}
