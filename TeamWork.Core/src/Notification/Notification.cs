/*
 * Request and response shapes for notification subscriptions, plus a Notification definition
 * record. SubscriptionRequest carries the device token, platform and a previous token,
 * SubscriptionResponse returns an ARN, and NotificationSubscription selects either all
 * notifications or a list of ids.
 */
namespace TeamWork.Core.Notification
{
    public class NotificationSubscription
    {
        public string TokenId { get; set; }
        public bool All { get; set; }
        public IList<int> NotificationIds { get; set; }
    }

    public class SubscriptionResponse
    {
        public string ARN { get; set; }
    }

    public class SubscriptionRequest
    {
        public string Token { get; set; }
        public string DeviceString { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public Platform Platform { get; set; }
        public string PrevToken { get; set; }
    }

    public class UnSubscriptionResponse { }

    public class UnSubscriptionRequest
    {
        public string Token { get; set; }
    }

    /// <summary>
    /// Id and NotificationId are both nullable and separate values, while Enabled is non-nullable
    /// and reads false when unset.
    /// </summary>
    public class Notification
    {
        public int? Id { get; set; }
        public int? NotificationId { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
    }
}
