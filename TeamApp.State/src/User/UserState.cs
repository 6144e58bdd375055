/*
 * Gathers what is held about the signed-in user: credentials, session, employee configuration,
 * preferences and notification options. Login status is a private flag that changes only through
 * UserLoggedIn and UserLoggedOut.
 */
using System.Collections.Generic;
using System.Linq;
using TeamApp.State.Models;
using TeamWork.Core;

namespace TeamApp.State.User
{
	public class UserState
	{
		public UserState()
		{
			// Components start as empty defaults, and nothing here calls Load, so stored values
			// appear only if a caller loads them or assigns them.
			AuthenticationInfo = new Components.AuthenticationInfo();
			SessionInfo = new Components.SessionInfo();
			Configuration = new EmployeeConfiguration();
			Preferences = new EmpPreferences();
			AvailableNotifications = new List<AvailableNotification>();
		}
		public Components.AuthenticationInfo AuthenticationInfo { get; set; }
		public Components.SessionInfo SessionInfo { get; set; }
		private bool isUserLoggedIn { get; set; }
		public bool IsUserLoggedIn()
		{
			return isUserLoggedIn;
		}
		public void UserLoggedIn()
		{
			isUserLoggedIn = true;
		}
		public void UserLoggedOut()
		{
			isUserLoggedIn = false;
			// Only the in-memory password is cleared; the stored file keeps its contents until
			// Save is called.
			AuthenticationInfo.Pswd = string.Empty;
		}
		public EmployeeConfiguration Configuration { get; set; }
		public EmpPreferences Preferences { get; set; }
		public IList<AvailableNotification> AvailableNotifications { get; set; }
		
		/// <summary>
		/// True when every notification is enabled, and also when the list is empty. The setter
		/// enables or disables every notification.
		/// </summary>
		public bool IsSubscribedToAllNotifications { get => AvailableNotifications.All(x=>x.Enabled == true); set { foreach (var notification in AvailableNotifications) notification.Enabled = value; } }
	}
}
