// Stands in for the company server's account records: the employee's personal settings and password,
// the push notifications the server sends, and each registered device's subscription to them.
using TeamWork.Core;
using TeamWork.Core.Notification;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    /// <summary>
    /// The push notifications an employee may subscribe to; NotificationId is the app's
    /// PushNotificationType.
    /// </summary>
    public List<Notification> Notifications { get; set; } = new()
    {
        new() { Id = 1, NotificationId = 0, Group = "Swapboard", Name = "Swap Complete", Description = "A swap or trade of your shift is complete." },
        new() { Id = 2, NotificationId = 1, Group = "Swapboard", Name = "Shift Available", Description = "A shift you can work is posted on the swapboard." },
        new() { Id = 3, NotificationId = 2, Group = "Leave", Name = "Leave", Description = "A leave request of yours is approved or declined." }
    };
}

public partial class TeamStore
{
    readonly Dictionary<string, NotificationSubscription> _subscriptions = new();

    /// <summary>
    /// The employee's personal settings, editable when they have the right to edit their personal
    /// information.
    /// </summary>
    public EmpSettings SettingsOf(EmployeeSession session)
    {
        var settings = new EmpSettings { CanEdit = session.HasFeature(Feature.EmployeesLocalEditPersonalInfo) };
        settings.CanEditNames = settings.CanEdit;
        lock (Lock)
            CopyEmp(session.Employee, settings);
        return settings;
    }

    /// <summary>
    /// Saves the employee's personal settings; null when saved, else why not.
    /// </summary>
    public string SaveSettings(EmployeeSession session, EmpSettings settings)
    {
        if (!session.HasFeature(Feature.EmployeesLocalEditPersonalInfo))
            return "You may not edit your personal information.";
        if (string.IsNullOrWhiteSpace(settings?.FirstName) || string.IsNullOrWhiteSpace(settings.LastName))
            return "The first and last name are required.";
        lock (Lock)
            CopyEmp(settings, session.Employee);
        return null;
    }

    static void CopyEmp(Emp from, Emp to)
    {
        foreach (var property in typeof(Emp).GetProperties())
            property.SetValue(to, property.GetValue(from));
    }

    /// <summary>
    /// Changes the employee's password when the current one is given; null when changed, else why not.
    /// </summary>
    public string ChangePassword(Employee employee, string currentPassword, string newPassword)
    {
        if (string.IsNullOrEmpty(newPassword))
            return "The new password is empty.";
        lock (Lock)
        {
            if (employee.Password != currentPassword)
                return "The current password is not right.";
            employee.Password = newPassword;
        }
        return null;
    }

    /// <summary>
    /// The subscription of the employee's device with this token (none switched on until it is
    /// saved), or null when the employee registered no such device.
    /// </summary>
    public NotificationSubscription SubscriptionOf(int employeeId, string token)
    {
        lock (Lock)
        {
            if (token == null || !_devices.TryGetValue(token, out var device) || device.EmployeeId != employeeId)
                return null;
            return _subscriptions.TryGetValue(token, out var subscription)
                ? subscription
                : new NotificationSubscription { TokenId = token, NotificationIds = new List<int>() };
        }
    }

    /// <summary>
    /// Saves the subscription of the employee's device; false when the employee registered no such
    /// device.
    /// </summary>
    public bool SaveSubscription(int employeeId, NotificationSubscription subscription)
    {
        lock (Lock)
        {
            if (SubscriptionOf(employeeId, subscription?.TokenId) == null)
                return false;
            _subscriptions[subscription.TokenId] = subscription;
            return true;
        }
    }
}
