/*
 * Kinds of push notification a user can enable, each with a fixed numeric value.
 */
namespace TeamApp.State.Enums
{
    public enum PushNotificationType
    {
        SwapComplete = 0,
        ShiftAvailable = 1,
        Leave = 2
    }
}
