/*
 * Login settings and credentials, saved and loaded through BaseStateComponent under the component
 * name AuthenticationInfo. SingleSignOn and SingleSignOff start empty rather than null, unlike the
 * other strings.
 */
using System.Runtime.CompilerServices;

namespace TeamApp.State.User.Components
{
	public class AuthenticationInfo : BaseStateComponent<AuthenticationInfo>
	{
		public AuthenticationInfo() : base(nameof(AuthenticationInfo))
		{
		}
		public string BaseUrl { get; set; }
		public string Key { get; set; }
		public string Code { get; set; }
		public string User { get; set; }
		public string Pswd { get; set; }
        public string SingleSignOn { get; set; } = string.Empty;
        public string SingleSignOff { get; set; } = string.Empty;
    }
}
