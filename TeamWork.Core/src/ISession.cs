/*
 * The per-request session: enterprise and business ids, portal flags, feature and setting checks,
 * time-zone and week settings, display formats, culture and keyed value lookups. Implementations
 * back both the employee and client session interfaces.
 */
using TeamWork.Core.EmpPolicies;
using System;
using TeamWork.Core.Interface;
using TeamWork.Core.Interface.Config;
using System.Globalization;

namespace TeamWork.Core
{
    public interface ISession
    {
        int EnterpriseId { get; }

        /// <summary>
        /// TimeZoneLocal, TimeZoneOffsetMinutes, TimeZoneOffsetHours and TimeUSDaylight are
        /// separate members, and the interface does not derive one from another.
        /// </summary>
        TimeZoneInfo TimeZoneLocal { get; }
        DateTime NowLocal { get; }
        string RemoteIPAddress { get; }
        bool IsEmployeePortal { get; }
        bool IsEnterprisePortal { get; }
        bool IsUserPortal { get; }
        bool IsClientPortal { get; }
        bool IsKiosk { get; }

        WebPortalEnum Portal { get; }

        /// <summary>
        /// IsInFeature and HasFeature are two distinct checks on the same Feature type.
        /// </summary>
        bool IsInFeature(Feature feature);
        bool HasFeature(Feature feature);
        
        bool HasAttributeType(ObjectType otype);
        bool HasActivity { get; }
        bool HasOvertime { get; }
        bool HasRestBreaks { get; }
        string CustomDateFormat { get; }
        Policy EmpPolicy { get; }
        /// <summary>
        /// Overtime weeks have their own first day and first hour, separate from FirstDayOfWeek.
        /// </summary>
        DayOfWeek FirstDayOfWeekOT { get; }
        DayOfWeek FirstDayOfWeek { get; }
        int FirstHourOfWeekOT { get; }
        int TimeZoneOffsetMinutes { get; }
        double TimeZoneOffsetHours { get; }
        bool TimeUSDaylight { get; }
        int BusinessId { get; }
        string ShortDateFormat { get; }
        string ShortTimeFormat { get; }
        DateTime LocalDate(DateTime date);
        bool EnterpriseSettingOn(Setting setting);
        string Name { get; }
        ITeamWorkConfig AppConfig { get; }
        /// <summary>
        /// The interface does not say what IntOf or Str return for an absent key, so Exists can be
        /// checked first.
        /// </summary>
        bool Exists(string key);
        int IntOf(string key);
        string Str(string key);
        int DictionaryId { get; }

        CultureInfo Culture { get; }
    }
}
