// Stands in for the company server's push registrations: the devices each employee signed in on,
// by their push token.
using TeamWork.Core.Notification;

namespace TeamWorkApi.Store;

public partial class TeamStore
{
    readonly Dictionary<string, (int EmployeeId, SubscriptionRequest Device)> _devices = new();

    /// <summary>
    /// Registers the employee's device under its token, in place of the registration of the token it
    /// had before, and answers the registration's address.
    /// </summary>
    public string RegisterDevice(int employeeId, SubscriptionRequest device)
    {
        lock (Lock)
        {
            if (!string.IsNullOrEmpty(device.PrevToken))
                _devices.Remove(device.PrevToken);
            _devices[device.Token] = (employeeId, device);
        }
        return $"arn:teamwork:push:{device.Platform}/{employeeId}/{device.Token}";
    }

    public List<SubscriptionRequest> DevicesOf(int employeeId)
    {
        lock (Lock)
            return _devices.Values.Where(d => d.EmployeeId == employeeId).Select(d => d.Device).ToList();
    }
}
