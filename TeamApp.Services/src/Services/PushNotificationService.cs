/*
 * Registers the device for push notifications, lists available notifications, and reads and
 * updates the employee's notification subscription through the team API. Each method prefixes an
 * endpoint with the base URL from the shared UserState and sends it through a new RestService.
 * GetNotificationSubscription also needs a token stored in SecureStorage under PushToken; without
 * one it returns a failed Feedback and makes no request.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Maui.Storage;
using TeamApp.Models.Helpers;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core.Notification;
using TeamApp.State.Models;

namespace TeamApp.Services.Services
{
    public class PushNotificationService : IPushNotificationService, IWrapperBase
    {
        public UserState UserState { get; set; }

        public PushNotificationService(UserState userState)
        {
            UserState = userState;
        }

        public async Task<Feedback<SubscriptionResponse>> RegisterDevice(SubscriptionRequest subscription)
        {
            var endpointName = "notification";

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);
            var notif = await restService.PutAsync<SubscriptionResponse, SubscriptionRequest>(url, subscription);
            // Data can be null, for example when the call fails, so the ARN is read with ?. and a
            // fallback text is written in its place.
            Console.WriteLine("ARN: " + (notif.Data?.ARN ?? "Error while retrieving data."));
            
            return notif;
        }

        public async Task<Feedback<ICollection<TeamApp.State.Models.AvailableNotification>>> GetAvailableNotifications()
        {
            var endpointName = "notification/list";

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);

            return await restService.GetAllAsync<ICollection<TeamApp.State.Models.AvailableNotification>>(url);
        }

        public async Task<Feedback<NotificationSubscription>> GetNotificationSubscription()
        {
            var tokenId = await SecureStorage.Default.GetAsync("PushToken");

            // A missing and an empty token take the same path: the local failure below, with Count
            // zero and no Data.
            if (!string.IsNullOrEmpty(tokenId))
            {
                // Get the notification's subscription from the API
                var endpointName = "notification/employee?tokenId=" + tokenId;
                var url = GetApiUrl(endpointName);

                var restService = new RestService(UserState);
                var notif = await restService.GetAsync<NotificationSubscription>(url);

                return notif;
            }
            return new Feedback<NotificationSubscription>
            {
                Success = false,
                Message = "Error: Device is not registered to receive notifications.",
                Count = 0,
                Data = null
            };
        }

        public async Task<Feedback<NotificationSubscription>> UpdateNotificationSubscription(NotificationSubscription subscription)
        {
            var endpointName = "notification/employee";

            var url = GetApiUrl(endpointName);

            var restService = new RestService(UserState);


            // The subscription goes out as the body, and the response is read back as a
            // NotificationSubscription in the returned Feedback.
            return await restService.PutAsync<NotificationSubscription, NotificationSubscription>(url, subscription);
        }
        private string GetApiUrl(string endpointName) => UserState.AuthenticationInfo.BaseUrl + endpointName;
    }
}
