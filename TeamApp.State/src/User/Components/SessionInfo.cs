/*
 * The current session's id, API token and start time, persisted through BaseStateComponent in the
 * same way as AuthenticationInfo.
 */
using System.Runtime.CompilerServices;

namespace TeamApp.State.User.Components
{
	public class SessionInfo : BaseStateComponent<SessionInfo>
	{
		public SessionInfo() : base(nameof(SessionInfo))
		{
		}
		public string SessionId { get; set; }
		public string APIToken { get; set; }
		public DateTime Started { get; set; }
	}
}
