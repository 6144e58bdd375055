// Stands in for the company server's push notification endpoints: a device registers at sign-in, and
// the employee chooses the notifications that device gets.
using TeamWork.Core.Notification;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class NotificationEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapPut("/notification", (SubscriptionRequest device, HttpContext http, TeamStore store) =>
            string.IsNullOrEmpty(device?.Token)
                ? Results.Text("The device has no push token.", statusCode: StatusCodes.Status400BadRequest)
                : Results.Json(new SubscriptionResponse { ARN = store.RegisterDevice(http.Employee().Employee.Id, device) }));

        api.MapGet("/notification/list", (TeamStore store) => Results.Json(store.Data.Notifications));

        api.MapGet("/notification/employee", (string tokenId, HttpContext http, TeamStore store) =>
            store.SubscriptionOf(http.Employee().Employee.Id, tokenId) is { } subscription
                ? Results.Json(subscription)
                : Results.Text("The device is not registered for notifications.", statusCode: StatusCodes.Status404NotFound));

        api.MapPut("/notification/employee", (NotificationSubscription subscription, HttpContext http, TeamStore store) =>
            store.SaveSubscription(http.Employee().Employee.Id, subscription)
                ? Results.Json(subscription)
                : Results.Text("The device is not registered for notifications.", statusCode: StatusCodes.Status404NotFound));
    }
}
