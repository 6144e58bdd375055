// Stands in for the company server's employee session: TeamWork.Core's IEmployeeSession for the
// signed-in employee, with the rights and settings of the seed.
using System.Globalization;
using TeamWork.Core;
using TeamWork.Core.EmpPolicies;

namespace TeamWorkApi.Store;

/// <summary>
/// Answers session questions for one employee from the store's seed. Identity, locations and
/// feature rights come from the employee, while settings, date formats and first weekday come from
/// the store. The time zone is the employee's, else the store's, else the machine's. Portal flags,
/// the policy and several feature answers are fixed values.
/// </summary>
public class EmployeeSession : IEmployeeSession
{
    readonly TeamStore _store;
    readonly Dictionary<string, string> _values = new();

    public EmployeeSession(TeamStore store, Employee employee)
    {
        _store = store;
        Employee = employee;
        var zone = employee.TimeZone ?? store.Data.TimeZoneId;
        TimeZoneLocal = string.IsNullOrEmpty(zone) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(zone);
    }

    public Employee Employee { get; }

    public int EnterpriseId => _store.Data.Enterprise.EnterpriseId ?? 0;
    public int EnterpriseEmployeeId => Employee.Id;
    public int LocalEmployeeId => Employee.LocalEmployeeId;
    public int BusinessId => Employee.LocationIds.FirstOrDefault();
    public bool MultipleLocations => Employee.LocationIds.Count > 1;
    public bool MultipleTimeZones => false;
    public string Name => Employee.FullName;

    public TimeZoneInfo TimeZoneLocal { get; }
    public DateTime NowLocal => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneLocal);
    public DateTime LocalDate(DateTime date) => TimeZoneInfo.ConvertTimeFromUtc(date.ToUniversalTime(), TimeZoneLocal);
    public int TimeZoneOffsetMinutes => (int)TimeZoneLocal.GetUtcOffset(DateTime.UtcNow).TotalMinutes;
    public double TimeZoneOffsetHours => TimeZoneOffsetMinutes / 60.0;
    public bool TimeUSDaylight => TimeZoneLocal.SupportsDaylightSavingTime;

    public string RemoteIPAddress => null;
    public WebPortalEnum Portal => WebPortalEnum.Employee;
    public bool IsEmployeePortal => true;
    public bool IsEnterprisePortal => false;
    public bool IsUserPortal => false;
    public bool IsClientPortal => false;
    public bool IsKiosk => false;

    public bool HasFeature(Feature feature) => Employee.Features.Contains(feature);
    public bool IsInFeature(Feature feature) => HasFeature(feature);
    public bool EnterpriseSettingOn(Setting setting) => _store.Data.Settings.Contains(setting);
    public bool HasAttributeType(ObjectType otype) => false;
    public bool HasActivity => false;
    public bool HasOvertime => false;
    public bool HasRestBreaks => false;
    public Policy EmpPolicy => null;

    public DayOfWeek FirstDayOfWeek => (DayOfWeek)(_store.Data.Configuration.Time?.FirstWeekday ?? 0);
    public DayOfWeek FirstDayOfWeekOT => FirstDayOfWeek;
    public int FirstHourOfWeekOT => 0;

    public CultureInfo Culture => CultureInfo.GetCultureInfo(Employee.Preferences.Culture ?? "en-US");
    public string CustomDateFormat => _store.Data.Configuration.DateFormat;
    public string ShortDateFormat => _store.Data.Configuration.DateFormat ?? Culture.DateTimeFormat.ShortDatePattern;
    public string ShortTimeFormat => _store.Data.Configuration.TimeFormat ?? Culture.DateTimeFormat.ShortTimePattern;
    public int DictionaryId => 0;
    public ITeamWorkConfig AppConfig => null;

    public bool Exists(string key) => _values.ContainsKey(key);
    public int IntOf(string key) => int.TryParse(Str(key), out var value) ? value : 0;
    public string Str(string key) => _values.TryGetValue(key, out var value) ? value : null;
}
