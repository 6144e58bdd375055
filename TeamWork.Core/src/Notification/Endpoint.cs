namespace TeamWork.Core.Notification
{
    /// <summary>
    /// Id and the timestamps are non-nullable, so an unsaved endpoint holds 0 and
    /// DateTime.MinValue.
    /// </summary>
    public class Endpoint
    {
        public int Id { get; set; }

        public string Token { get; set; }

        public string ARN { get; set; }

        public string DeviceString { get; set; }

        /// <summary>
        /// User define endpoint name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// How is this endpoint connected to the device (email,text,push)
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Device platform (IOS,Android,email,text,blank)
        /// </summary>
        public Platform Platform { get; set; }

        /// <summary>
        /// Which app are we tying this endpoint to (UIWork,UIPrompt,AddEmployee)
        /// </summary>
        public string Application { get; set; }

        /// <summary>
        /// Do we want all notifications for this device
        /// </summary>
        public bool All { get; set; }

        /// <summary>
        /// Disabled for notifications for this endpoint
        /// </summary>
        public bool Disabled { get; set; }

        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }

        /// <summary>
        /// UserId together with IsEmployee identifies the owner. IsEmployee tells which kind of id
        /// UserId holds.
        /// </summary>
        public int? UserId { get; set; }
        public bool IsEmployee { get; set; }
    }
}
