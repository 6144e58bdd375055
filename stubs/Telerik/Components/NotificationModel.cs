// Stands in for Telerik UI for Blazor: one message for TelerikNotification.Show.
namespace Telerik.Blazor.Components
{
    public class NotificationModel
    {
        public string Text { get; set; }

        /// <summary>"success", "warning", "error" and the like.</summary>
        public string ThemeColor { get; set; }

        /// <summary>Milliseconds until the message closes itself; 0 keeps it until closed.</summary>
        public int CloseAfter { get; set; }
    }
}
