/*
 * One notification option shown to the user: NotificationId says which kind, and Enabled is the
 * flag that UserState's subscribe-all property reads and sets.
 */
using TeamApp.State.Enums;

namespace TeamApp.State.Models
{
    public class AvailableNotification
    {
        public int? Id { get; set; }
        public PushNotificationType NotificationId { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
    }
}
