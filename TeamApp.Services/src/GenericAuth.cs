namespace TeamApp.Services
{
    /// <summary>
    /// Class: GenericAuth
    /// Purpose:
    ///		This class is used to post the auth request.
    /// </summary>
    public class GenericAuth
    {
        /// <summary>
        /// 
        /// </summary>
        public string SessionId { get; set; } = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string ApiToken { get; set; } = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string ServerKey { get; set; } = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public GenericAuth()
        {
            // Request is created here so that object-initializer syntax such as "Request = { ...
            // }" in GetAuth can fill in its fields.
            Request = new AuthRequest();
        }
        /// <summary>
        /// 
        /// </summary>
        public string ApiUrl { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string InstanceKey { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string ExternalId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public AuthRequest Request { get; set; }
    }
    /// <summary>
    /// Class: AuthRequest
    /// Purpose:
    ///		This class is used to post the auth request.
    /// </summary>
    public class AuthRequest
    {
        /// <summary>
        /// 
        /// </summary>
        public string AuthToken { get; set; }
        /// <summary>
        ///         
        /// </summary>
        public string Portal { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public bool IsCheck { get; set; }
    }
}
