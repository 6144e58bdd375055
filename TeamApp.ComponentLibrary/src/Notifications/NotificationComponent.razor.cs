/*
 * Shows each notification that an injected NotificationService raises: subscribes on
 * initialization, copies the model's text into Message, shows it, and unsubscribes on disposal.
 */
using System;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace TeamApp.ComponentLibrary.Components.Notifications
{
    public partial class NotificationComponent : ComponentBase, IDisposable
    {
        public string Message { get; set; }
        /// <summary>
        /// Casting to MarkupString makes Blazor render the text as markup rather than encoding it.
        /// </summary>
        private MarkupString RawText(string text)
        {
            return (MarkupString)text;
        }

        [Inject]
        public NotificationService NotificationService { get; set; }
        protected override void OnInitialized()
        {
            NotificationService.OnShowNotification += ShowNotification;

        }
        private void ShowNotification(NotificationModel notificationModel)
        {
            // The event may fire outside the renderer's context, so updates go through
            // InvokeAsync.
            InvokeAsync(() =>
            {
                Message = notificationModel.Text;
                _notification.Show(notificationModel);
            });
        }
        public void Dispose()
        {
            // Unsubscribing stops the service's event from keeping this disposed component
            // referenced and invoking it.
            NotificationService.OnShowNotification -= ShowNotification;
        }
        public TelerikNotification _notification { get; set; } = new TelerikNotification();
    }
}
