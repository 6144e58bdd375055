// Stands in for the company server's push notification endpoints: a device registers at sign-in.
using TeamWork.Core.Notification;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class NotificationEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapPut("/notification", (SubscriptionRequest device, HttpContext http, TeamStore store) =>
            string.IsNullOrEmpty(device?.Token)
                ? Results.BadRequest("The device has no push token.")
                : Results.Json(new SubscriptionResponse { ARN = store.RegisterDevice(http.Employee().Employee.Id, device) }));
    }
}
