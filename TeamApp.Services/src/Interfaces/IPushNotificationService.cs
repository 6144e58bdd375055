using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamWork.Core.Notification;
using AvailableNotification = TeamApp.State.Models.AvailableNotification;
using Feedback = TeamApp.Models.Helpers.Feedback;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Push notifications: registering the device and reading or updating the employee's subscription.
/// </summary>
public interface IPushNotificationService
{
    /// <summary>
    ///     Used to register a mobile device with its native assocated application
    /// </summary>
    /// <param name="subscription">subscription-request model</param>
    /// <returns></returns>
    Task<Feedback<SubscriptionResponse>> RegisterDevice(SubscriptionRequest subscription);

    /// <summary>
    ///     Used to get all available notifications
    /// </summary>
    /// <returns>List of AvailableNotifications</returns>
    Task<Feedback<ICollection<AvailableNotification>>> GetAvailableNotifications();

    /// <summary>
    /// Gets the employees current notification subscription settings
    /// </summary>
    /// <returns></returns>
    Task<Feedback<NotificationSubscription>> GetNotificationSubscription();

    /// <summary>
    /// Updates the employees notification subscription settings.
    /// </summary>
    /// <param name="subscription">The updated NotificationSubscription item to be PUTted</param>
    /// <returns></returns>
    Task<Feedback<NotificationSubscription>> UpdateNotificationSubscription(NotificationSubscription subscription);
}
