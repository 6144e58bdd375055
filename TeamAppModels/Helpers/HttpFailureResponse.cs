namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// The body the server answers with when it refuses a posted request.
    /// </summary>
    public class HttpFailureResponse
    {
        public string Response { get; set; }
        public List<string> Messages { get; set; }
    }
}
