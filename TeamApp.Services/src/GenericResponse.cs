namespace TeamApp.Services
{
    /// <summary>
    /// Class: GenericResponse
    /// Purpose:
    ///		Generic response class from post api calls.
    /// </summary>
    public class GenericResponse
    {
		/// <summary>
		/// Function: GenericResponse()
		/// Purpose: 
		/// </summary>
		public GenericResponse()
        {
            // Requested is stamped with UTC time at construction, so CalcElapsed measures from
            // when the object was made.
            Requested = DateTime.UtcNow;
            // Messages is never null after either constructor, so callers can add to it without a
            // check.
            Messages = new List<GenericMessage>();
        }

        /// <summary>
        /// Function: GenericResponse()
        /// Purpose: Initializing
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        public GenericResponse(bool success, string message)
        {
            // This constructor follows the same UTC and list setup as the empty one, then records
            // one message.
            Requested = DateTime.UtcNow;
            Messages = new List<GenericMessage>();

            Success = success;
            // One message is always added, even when message is null or empty.
            Messages.Add(new GenericMessage(message));
        }

        /// <summary>
        /// 
        /// </summary>
        public string ExternalId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public DateTime Requested { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public double Elapsed { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public bool? Success { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public object Response { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public List<GenericMessage> Messages { get; set; }


        /// <summary>
        /// Function: CalcElapsed()
        /// Purpose: calculate elapsed time in seconds.
        /// </summary>
        public void CalcElapsed()
        {
            // Measures seconds since Requested. Example: made at 10:00:00.0 UTC and called at
            // 10:00:02.5 gives 2.5.
            Elapsed = (DateTime.UtcNow - Requested).TotalSeconds;
        }
    }
    /// <summary>
    /// 
    /// </summary>
    public class GenericMessage : BaseItem
    {
        /// <summary>
        /// Function: GenericMessage()
        /// Purpose: Initializing
        /// </summary>
        /// <param name="text"></param>
        public GenericMessage (string text)
        {
            Text = text;
		}
        /// <summary>
        /// 
        /// </summary>
		public string Text { get; set; }
    }
    /// <summary>
    /// 
    /// </summary>
    public class BaseItem : IEquatable<BaseItem>
    {
        /// <summary>
        /// 
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(BaseItem other)
        {
            // Null is never equal to an item.
            if (other == null) return false;
            // Two items with a null Title are never equal, even when their Id values match.
            return this.Id.Equals(other.Id) && this.Title != null && this.Title.Equals(other.Title);
        }
    }
}
