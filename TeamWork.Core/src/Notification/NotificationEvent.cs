namespace TeamWork.Core.Notification
{
    /// <summary>
    /// Version to be sent as a JSON object to the SNS service
    /// </summary>
    /// <typeparam name="T">Object type to be passed and then serialized as JSON</typeparam>
    public class NotificationEvent<T>
    {
        /// <summary>
        /// Every item in PayLoad has the same type T, and the whole event is sent under a single
        /// alert type.
        /// </summary>
        public GroupwareNotifyAlertType Notification { get; set; }
        public IList<T> PayLoad { get; set; }

        public string SessionId { get; set; }
    }
}
