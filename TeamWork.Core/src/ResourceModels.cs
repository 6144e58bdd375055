/*
 * Holds enterprise-level setup: enterprise settings, users with ten user-defined text fields,
 * roles with their features and users, and a station setup carrying linked location and employee
 * ids. EnterpriseUser maps a numeric index onto its Udf fields so callers can read and write them
 * in a loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json.Linq;

namespace TeamWork.Core;

public class EnterpriseSettings : BaseItem
{
    public string Code { get; set; }
    /// <summary>
    /// Guid is a string here, while EnterpriseRole.Guid is a nullable System.Guid, so values moved
    /// between them need parsing or formatting.
    /// </summary>
    public string Guid { get; set; }    
    public string LogoUrl { get; set; }

    public bool Enabled { get; set; }

    public string UDF1 { get; set; }
    public string UDF2 { get; set; }
    public string UDF3 { get; set; }
    public string UDF4 { get; set; }
    public string UDF5 { get; set; }
    public string UDF6 { get; set; }

    public int DictionaryId { get; set; }
    public string TimeZone { get; set; }
    public int TimeZoneOffset { get; set; }
    public int TimeZoneUSDay { get; set; }
    public EnterpriseUser NewUser { get; set; }

    public string EnterpriseAdminRole { get; set; }
    public string LocationAdminRole { get; set; }

    public int? EmployeeCount { get; set; }
}

public class EnterpriseUser : BaseItem, IUserDefined
{
    public string UserName { get; set; }
    public string LastName { get; set; }
    public string FirstName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string Mobile { get; set; }
    public bool Enabled { get; set; }
    public string ExternalId { get; set; }

    public int FolderId { get; set; }

    public string FolderPath { get; set; }

    /// <summary>
    /// Roles and Locations have no initializer and no constructor sets them, so they are null on a
    /// new user.
    /// </summary>
    public List<BaseItem2> Roles { get; set; }

    public List<BaseItem> Locations { get; set; }

    public bool EnterpriseAccess { get; set; }

    public bool SysNotify { get; set; }

    public bool HasPassword { get; set; }

    public string NewPassword { get; set; }

    public string Udf1 { get; set; }

    public string Udf2 { get; set; }

    public string Udf3 { get; set; }

    public string Udf4 { get; set; }

    public string Udf5 { get; set; }

    public string Udf6 { get; set; }

    public string Udf7 { get; set; }

    public string Udf8 { get; set; }

    public string Udf9 { get; set; }

    public string Udf10 { get; set; }

    /// <summary>
    /// Maps 1 to Udf1 through 10 to Udf10; any other index, such as 0 or 11, matches no case and
    /// returns null, the same as an unset field.
    /// </summary>
    public string GetUdfValue(int index)
    {
        string result = null;

        switch (index)
        {
            case 1: result = Udf1; break;
            case 2: result = Udf2; break;
            case 3: result = Udf3; break;
            case 4: result = Udf4; break;
            case 5: result = Udf5; break;
            case 6: result = Udf6; break;
            case 7: result = Udf7; break;
            case 8: result = Udf8; break;
            case 9: result = Udf9; break;
            case 10: result = Udf10; break;
        }

        return result;
    }

    /// <summary>
    /// Mirror of GetUdfValue: index 3 writes Udf3, while an index outside 1 to 10 changes nothing
    /// and raises no error.
    /// </summary>
    public void SetUdfValue(int index, string value)
    {
        switch (index)
        {
            case 1: Udf1 = value; break;
            case 2: Udf2 = value; break;
            case 3: Udf3 = value; break;
            case 4: Udf4 = value; break;
            case 5: Udf5 = value; break;
            case 6: Udf6 = value; break;
            case 7: Udf7 = value; break;
            case 8: Udf8 = value; break;
            case 9: Udf9 = value; break;
            case 10: Udf10 = value; break;
        }

    }
}

public class EnterpriseRole : BaseItem
{
    public Guid? Guid { get; set; }

    public bool IsEnterprise { get; set; }

    /// <summary>
    /// Features and Users are not initialized, so they are null until assigned.
    /// </summary>
    public List<EnterpriseRoleFeature> Features { get; set; }

    public List<BaseItem2> Users { get; set; }
}

public class EnterpriseRoleFeature : BaseItem
{
    public string Category { get; set; }

    public bool Enabled { get; set; }

    public int Sort { get; set; }
}

public class StationSetup : Station
{
    /// <summary>
    /// Both id lists start empty, so callers can add to them without a null check.
    /// </summary>
    public StationSetup()
    {
        LocationIds = new List<int>();
        EmployeeIds = new List<int>();
    }

    public List<int> LocationIds { get; set; }

    public List<int> EmployeeIds { get; set; }
}
