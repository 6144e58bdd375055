namespace TeamWork.Core.Notification
{
    /// <summary>
    /// Links a device to a user. Employee tells whether UserId refers to an employee.
    /// </summary>
    public class EndpointUser
    {
        public int? Id { get; set; }

        /// <summary>
        /// User this endpoint is connected to
        /// </summary>
        public int? UserId { get; set; }

        public bool Employee { get; set; }

        /// <summary>
        /// DeviceID is a plain int and defaults to 0 when not set.
        /// </summary>
        public int DeviceID { get; set; }

        public bool AllNotifications { get; set; }
    }
}
