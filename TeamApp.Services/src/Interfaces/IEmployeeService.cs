using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Employee lookups: the instance's locations and coworkers at a location.
/// </summary>
public interface IEmployeeService
{
    /// <summary>
    ///     Return a list of all locations that had been configured at the given instance
    /// </summary>
    /// <returns></returns>
    Task<Feedback<IEnumerable<EmployeeLocation>>> GetAllLocations();

    /// <summary>
    ///     Returns a list of all coworkers at your current location.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<Feedback<IEnumerable<Coworker>>> GetCoworkersByLocationId(int id);
}
