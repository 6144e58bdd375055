/*
 * Lets the user choose which push notification types they receive. On the first visit it loads the
 * available types and the user's current subscription, marks each type as enabled or not, and
 * caches the list in UserState so later visits reuse it. Each toggle changes the Enabled flags in
 * that shared list and then sends the whole subscription for this device's push token. isLoading
 * stays true until initialization finishes.
 */
using Microsoft.AspNetCore.Components;
using TeamApp.Models.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.ComponentLibrary.Components.Common;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.Enums;
using TeamApp.State.Models;
using TeamApp.State.User;
using TeamWork.Core.Notification;

namespace TeamApp.Pages.Push
{
    [Route("/push")]
    public partial class Push
    {
        [Inject]
        private UserState _userState { get; set; }

        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }

        public bool isLoading { get; set; }= true;

        [CascadingParameter]
        public MainLayout Layout { get; set; }

        private readonly string PageTitle = "Notifications";

        protected override async Task OnInitializedAsync()
        {
            Layout.UpdatePageTitle(PageTitle);
            // The server is asked only while the cached list is empty, so later visits show the
            // cached flags.
            if (!_userState.AvailableNotifications.Any())
            {
                await GetAvailableNotifications();
            }

            isLoading = false;
        }
        
        private async Task OnToggleAll(bool val)
        {
            foreach (var n in _userState.AvailableNotifications)
            {
                n.Enabled = val;
            }

            await UpdateNotificationSubscription();
        }

        private async Task OnToggle(bool val, PushNotificationType notificationId)
        {
            var notification = _userState.AvailableNotifications.FirstOrDefault(x => x.NotificationId == notificationId);
            // An unknown id changes nothing, but the subscription is still sent.
            if (notification != null)
            {
                notification.Enabled = val;
            }
            await UpdateNotificationSubscription();
        }
        
        private async Task GetAvailableNotifications()
        {
            var notifications = (await _services.PushNotificationService.GetAvailableNotifications());
            if (notifications.Success)
            {
                var subscribedNotifications = await _services.PushNotificationService.GetNotificationSubscription();
                // If this call fails, the types keep the Enabled values the service returned and
                // are still cached below.
                if (subscribedNotifications.Success)
                {
                    // A null id list counts as no individual subscriptions.
                    var subscribedNotificationsIds = subscribedNotifications.Data.NotificationIds ?? new List<int>();
                    foreach (var n in notifications.Data)
                    {
                        // The All flag enables every type regardless of the id list.
                        n.Enabled = subscribedNotifications.Data.All || subscribedNotificationsIds.Contains((int) n.NotificationId);
                    }
                }
                
                _userState.AvailableNotifications = notifications.Data.ToList();
            }

            await InvokeAsync(StateHasChanged);
        }
        
        private async Task UpdateNotificationSubscription()
        {
            string pushToken = await SecureStorage.Default.GetAsync("PushToken");
            // Without a stored token nothing is sent, though the local Enabled flags have already
            // changed.
            if (!String.IsNullOrEmpty(pushToken))
            {
                NotificationSubscription sub = new NotificationSubscription();
                sub.TokenId = pushToken;
                // All is true when every type is enabled, and also when the list is empty, while
                // the id list still names each enabled type.
                sub.All = _userState.AvailableNotifications.All(n => n.Enabled);
                sub.NotificationIds = _userState.AvailableNotifications.Where(x => x.Enabled)
                    .Select(y => (int) (y.NotificationId)).ToList();
                await _services.PushNotificationService.UpdateNotificationSubscription(sub);
            }
        }
    }
}
