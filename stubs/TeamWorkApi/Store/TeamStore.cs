// Stands in for the company server's database: everything lives in memory, loaded from the seed file
// at start. Each area keeps its records in StoreData (a partial class, so later areas add theirs in
// files of their own) and changes them under Lock.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using TeamApp.Data;
using TeamWork.Core;
using TeamWork.Core.Entities;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    public Enterprise Enterprise { get; set; }
    /// <summary>
    /// The enterprise's time zone (an IANA or Windows id); an employee's own TimeZone wins.
    /// </summary>
    public string TimeZoneId { get; set; }
    public EnterpriseConfiguration Configuration { get; set; } = new();
    /// <summary>
    /// The enterprise settings that are on.
    /// </summary>
    public List<Setting> Settings { get; set; } = new();
    /// <summary>
    /// The instances of the mobile app settings document; a relative Endpoint or SingleSignOn is
    /// taken from this server's own address.
    /// </summary>
    public List<Instance> Instances { get; set; } = new();
    public List<Business> Locations { get; set; } = new();
    public List<Employee> Employees { get; set; } = new();
}

/// <summary>
/// An employee of the enterprise with the sign-in, the rights and the preferences the server keeps.
/// </summary>
public class Employee : EmpSetup
{
    /// <summary>
    /// The enterprise employee id.
    /// </summary>
    public int Id { get; set; }
    public int LocalEmployeeId { get; set; }
    public string UserName { get; set; }
    public string Crew { get; set; }
    public string TimeZone { get; set; }
    public List<Feature> Features { get; set; } = new();
    public EmpPreferences Preferences { get; set; } = new();

    public string FullName => $"{FirstName} {LastName}";
}

public partial class TeamStore
{
    readonly ConcurrentDictionary<string, (string ApiToken, int EmployeeId)> _sessions = new();

    public TeamStore(StoreData data)
    {
        Data = data;
        foreach (var employee in data.Employees)
            employee.Preferences.Id = employee.Id;
        LoadShifts();
        LoadTimeEntries();
    }

    partial void LoadShifts();
    partial void LoadTimeEntries();

    public static TeamStore Load(string path) =>
        new(JsonSerializer.Deserialize<StoreData>(File.ReadAllText(path), new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() }
        }));

    public StoreData Data { get; }

    public object Lock { get; } = new();

    /// <summary>
    /// The employee whose user name and password match, when the code is the enterprise's or that of
    /// a location the employee works at; null otherwise.
    /// </summary>
    public Employee CheckSignIn(string code, string userName, string password)
    {
        var employee = Data.Employees.FirstOrDefault(e =>
            string.Equals(e.UserName, userName?.Trim(), StringComparison.OrdinalIgnoreCase) && e.Password == password);
        if (employee == null || string.IsNullOrWhiteSpace(code))
            return null;
        code = code.Trim();
        var codeFits = string.Equals(Data.Enterprise.Code, code, StringComparison.OrdinalIgnoreCase)
            || Data.Locations.Any(l => employee.LocationIds.Contains(l.BusinessId ?? 0) && string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase));
        return codeFits ? employee : null;
    }

    /// <summary>
    /// Starts a session for the employee and answers its id and API token.
    /// </summary>
    public AuthResponse StartSession(Employee employee)
    {
        var sessionId = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        var apiToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        _sessions[sessionId] = (apiToken, employee.Id);
        return new AuthResponse { Success = true, SessionId = sessionId, APIToken = apiToken, SessionKey = apiToken };
    }

    /// <summary>
    /// The session whose id and API token both match, or null.
    /// </summary>
    public EmployeeSession FindSession(string sessionId, string apiToken)
    {
        if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(apiToken)
            || !_sessions.TryGetValue(sessionId, out var session) || session.ApiToken != apiToken)
            return null;
        return new EmployeeSession(this, Data.Employees.First(e => e.Id == session.EmployeeId));
    }
}
