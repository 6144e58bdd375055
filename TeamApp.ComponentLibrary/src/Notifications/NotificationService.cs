using Telerik.Blazor.Components;

namespace TeamApp.ComponentLibrary.Components.Notifications
{
    /// <summary>
    /// Pages send messages here; NotificationComponent in the layout listens on OnShowNotification
    /// and shows each one. closeAfter is in milliseconds.
    /// </summary>
    public class NotificationService
    {
        public event Action<NotificationModel> OnShowNotification;

        public void Success(string message, int closeAfter = 5000) => Show(message, "success", closeAfter);

        public void Warning(string message, int closeAfter = 5000) => Show(message, "warning", closeAfter);

        public void Error(string message, int closeAfter = 5000) => Show(message, "error", closeAfter);

        private void Show(string message, string themeColor, int closeAfter)
        {
            OnShowNotification?.Invoke(new NotificationModel { Text = message, ThemeColor = themeColor, CloseAfter = closeAfter });
        }
    }
}
