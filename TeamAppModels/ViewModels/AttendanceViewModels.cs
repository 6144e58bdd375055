using TeamWork.Core;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// An employee's attendance record over a date filter.
    /// </summary>
    public class AttendanceEmpViewModel : Attend
    {
    }

    /// <summary>
    /// One attendance record of the employee in detail.
    /// </summary>
    public class AttendanceEmpDetailsViewModel : Attend
    {
    }
}
