/*
 * Extends location settings with lists of user, station, client and employee ids, each created
 * empty by the constructor.
 */
using System.Collections.Generic;

namespace TeamWork.Core;

public class LocationSetup : LocationSettings
{
    public LocationSetup()
    {
        UserIds = new List<int>();
        StationIds = new List<int>();
        EmployeeIds = new List<int>();
        ClientIds = new List<int>();
    }

    public List<int> UserIds { get; set; }

    public List<int> StationIds { get; set; }

    public List<int> ClientIds { get; set; }

    public List<int> EmployeeIds { get; set; }
}
