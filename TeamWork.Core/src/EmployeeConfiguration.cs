/*
 * Builds the feature configuration for one employee, split into nested config objects for each
 * area, such as schedule, swap, time, leave and bidding. The session constructor copies locale and
 * identity values from the session. Each nested config then reads feature grants and enterprise
 * settings from that same session and enterprise configuration. The parameterless constructor sets
 * only the current culture and creates default nested configs, so most flags stay false.
 */
using Newtonsoft.Json;
using System.Globalization;

namespace TeamWork.Core
{
    public class EmployeeConfiguration
    {
		/// <summary>
		/// Creates every nested config, so Employee, Schedule and the rest are never null after
		/// this constructor. TimeZoneId, the formats, Id and Name stay unset, and FirstDayOfWeek is
		/// Sunday, the enum's zero value. Among the nested parameterless constructors, only
		/// LeaveConfig's sets a flag to true.
		/// </summary>
		public EmployeeConfiguration()
		{
			CultureName = CultureInfo.CurrentCulture.Name;
			Employee = new EmpConfig();
			Schedule = new ScheduleConfig();
			Swap = new SwapConfig();
			Time = new TimeConfig();
			Leave = new LeaveConfig();
			Credentials = new CredentialsConfig();
			Invoices = new InvoicesConfig();
			Bidding = new BiddingConfig();
			Events = new EventsConfig();
		}

		/// <summary>
		/// The session must also implement IEmployeeSession. If it does not, the cast used to read
		/// Id throws InvalidCastException and no object is built.
		/// </summary>
		public EmployeeConfiguration(EnterpriseConfiguration entConfig, ISession session)
        {
			TimeZoneId = session.TimeZoneLocal.Id;
			CultureName = session.Culture.Name;
			ShortDateFormat = session.ShortDateFormat;
			ShortTimeFormat = session.ShortTimeFormat;
			FirstDayOfWeek = session.FirstDayOfWeek;
			Name = session.Name;
			Id = ((IEmployeeSession)session).EnterpriseEmployeeId;

			Employee = new EmpConfig(entConfig, session);
			Schedule = new ScheduleConfig(entConfig, session);
			Swap = new SwapConfig(entConfig, session);
			Time = new TimeConfig(entConfig, session);
			Leave = new LeaveConfig(entConfig, session);
			Credentials = new CredentialsConfig(entConfig, session);
			Invoices = new InvoicesConfig(entConfig, session);
			Bidding = new BiddingConfig(entConfig, session);
			Events = new EventsConfig(entConfig, session);
		}

		public string TimeZoneId { get; set; }

		public string CultureName { get; set; }

		public string ShortDateFormat { get; set; }

		public string ShortTimeFormat { get; set; }

		public System.DayOfWeek FirstDayOfWeek { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public EmpConfig Employee { get; set; }

        public ScheduleConfig Schedule { get; set; }

		public SwapConfig Swap { get; set; }

		public LeaveConfig Leave { get; set; }


		public TimeConfig Time { get; set; }

		public CredentialsConfig Credentials { get; set; }

		public InvoicesConfig Invoices { get; set; }

		public BiddingConfig Bidding { get; set; }

        public EventsConfig Events { get; set; }

        public class ScheduleConfig
        {
			public ScheduleConfig()
			{
			}

			/// <summary>
			/// Show is always true here, while the parameterless constructor leaves it false.
			/// </summary>
			public ScheduleConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = true;
				ShowOthersSchedules = session.HasFeature(Feature.ScheduleELocalView);
				ShowClients = session.HasFeature(Feature.Clients);
			}
			public bool Show { get; set; }

			public bool ShowOthersSchedules { get; set; }

			public bool ShowClients { get; set; }

        }

        public class SwapConfig
        {
			public SwapConfig()
			{
			}

			public SwapConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = session.HasFeature(Feature.ScheduleLocalViewSwapboard);
			}
			public bool Show { get; set; }
		}

        public class LeaveConfig
        {
			public LeaveConfig()
			{
				Show = true;
			}

			/// <summary>
			/// Leave is shown by both constructors. Adding your own leave and viewing others' leave
			/// depend on two separate feature grants.
			/// </summary>
			public LeaveConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = true;
				CanAdd = session.HasFeature(Feature.EmployeesLocalEditDaysOff);
				ShowOthers = session.HasFeature(Feature.EmployeesLocalViewDaysOff);
			}

			public bool Show { get; set; }

			public bool CanAdd { get; set; }

			public bool ShowOthers { get; set; }
        }

        public class TimeConfig
        {
			public TimeConfig()
			{
			}

			/// <summary>
			/// All flags stay false unless the session has the Time feature. Within it, the
			/// QR-clock setting replaces the normal clock, so ShowClock and ShowQrClock are never
			/// both true. Example: with the clock feature on and the QR setting on, ShowQrClock is
			/// true and ShowClock is false.
			/// </summary>
			public TimeConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				if (session.HasFeature(Feature.Time))
				{
					Show = true;
					ShowClock = session.HasFeature(Feature.TimeLocalClockIn);
					if (ShowClock && session.EnterpriseSettingOn(Setting.TimeQrClock))
					{
						ShowQrClock = true;
						ShowClock = false;
                    }
					ShowCard = session.HasFeature(Feature.TimeLocalCard);
					// With no employee policy, ShowCardHours keeps its default of false. Comparing
					// with true also turns a null setting into false.
					if (session.EmpPolicy != null)
					{
						ShowCardHours = session.EmpPolicy.TimeSettings.CardHourEntry == true; //for CA we can have this flag nulll
					}
                  
                    // Comparing with true turns a null enterprise flag into false. ShowAttendance
                    // below works the same way.
                    ShowGeoLocation = entConfig.Time.GeoViewer == true;
					ShowAttendance = entConfig.Time.TimeAttendance == true;
				}
			}
			public bool Show { get; set; }

			public bool ShowClock { get; set; }

			public bool ShowQrClock { get; set; }

			public bool ShowCard { get; set; }

			public bool ShowCardHours { get; set; }

			public bool ShowGeoLocation { get; set; }

			public bool ShowAttendance { get; set; }

			public bool ShowClients { get; set; }
		}


		public class EmpConfig
        {
			public EmpConfig()
			{
			}

			/// <summary>
			/// ShowReports depends on the session's enterprise id matching one fixed value, not on
			/// any feature grant.
			/// </summary>
			public EmpConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				ShowOthersInfo = session.HasFeature(Feature.EmployeesLocal);
				ShowReports = session.EnterpriseId == 143;
                CanEditPersonalInfo = session.HasFeature(Feature.EmployeesLocalEditPersonalInfo);
            }

			public bool CanEditPersonalInfo { get; set; }
            public bool ShowOthersInfo { get; set; }
			public bool ShowReports { get; set; }
        }

		public class CredentialsConfig
        {
			public CredentialsConfig()
			{
			}

			public CredentialsConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = session.HasFeature(Feature.Credentials);
			}

			public bool Show { get; set; }
		}

		public class InvoicesConfig
        {
			public InvoicesConfig()
			{
			}

			public InvoicesConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = session.EnterpriseSettingOn(Setting.Invoicing);
			}

			public bool Show { get; set; }
		}

        public class EventsConfig
        {
            public EventsConfig()
            {
            }
            /// <summary>
            /// The two event settings are read independently, so both can be on at once.
            /// </summary>
            public EventsConfig(EnterpriseConfiguration entConfig, ISession session)
            {
				EventsAsTasks = session.EnterpriseSettingOn(Setting.EventAsTask);
                EventsAsShift = session.EnterpriseSettingOn(Setting.EventAsShift);
            }

            public bool EventsAsTasks { get; set; }

            public bool EventsAsShift { get; set; }

        }

        public class BiddingConfig
        {
			public BiddingConfig()
			{
			}
			/// <summary>
			/// Show is true if either feature is granted. Example: with SchToursLocal granted and
			/// LeaveLocal not, Show and ShowShift are true and ShowLeave is false.
			/// </summary>
			public BiddingConfig(EnterpriseConfiguration entConfig, ISession session)
			{
				Show = session.HasFeature(Feature.SchToursLocal) || session.HasFeature(Feature.LeaveLocal);
				ShowShift = session.HasFeature(Feature.SchToursLocal);
				ShowLeave = session.HasFeature(Feature.LeaveLocal);
			}
			public bool Show { get; set; }

			public bool ShowShift { get; set; }

			public bool ShowLeave { get; set; }

        }

    }
}
