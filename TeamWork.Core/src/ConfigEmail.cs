namespace TeamWork.Core
{
    /// <summary>
    /// Email configuration definition
    /// </summary>
	public class ConfigEmail
	{
		/// <summary>
		/// Global "from" for emails.
		/// </summary>
		public string GlobalMailFrom { get; set; }
	}
}
