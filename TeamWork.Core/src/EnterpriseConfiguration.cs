/*
 * Holds one enterprise's feature switches and settings as plain data, with no logic. Top-level
 * booleans turn modules on or off. Related options are grouped into nested classes for policy,
 * passwords, kiosk, public pages, time and swap board. The constructor creates all six nested
 * groups, so code can read a sub-setting such as Time.StartOfDay without first checking the group
 * for null.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EnterpriseConfiguration
    {
        /// <summary>
        /// Nested groups are created with their defaults: false flags, zero numbers and null
        /// nullable values. TimeConfig.TimeFields is not created here and stays null until it is
        /// set.
        /// </summary>
        public EnterpriseConfiguration()
        {
            this.Policy = new PolicyConfig();
            this.PasswordManagement = new PasswordManagementConfig();
            this.Kiosk = new KioskConfig();
            this.PublicPages = new PublicPagesConfig();
            this.Time = new TimeConfig();
            this.Swap = new SwapConfig();
        }

        public int EnterpriseId { get; set; }

        public bool Collaboration { get; set; }
        public bool TextMessaging { get; set; }
        public bool Invoicing { get; set; }
        public bool Credentials { get; set; }
        public bool Forecasting { get; set; }
        public bool EnterpriseSchedule { get; set; }
        public bool Recruiting { get; set; }

        public bool TourBidding { get; set; }
        public bool CustomBidding { get; set; }

        public bool ClientManagement { get; set; }

        public bool RouteManagement { get; set; }

        public bool EventManagement { get; set; }
        public bool EventAsTask { get; set; }
        public bool EventAsShift { get; set; }

        public bool MemberManagement { get; set; }
        public bool EnforceRoleSecurity { get; set; }

        /// <summary>
        /// These three properties still hold and return values as usual. The Obsolete attribute
        /// only makes the compiler warn at each place that references them.
        /// </summary>
        [Obsolete]
        public bool StationGroups { get; set; }
        [Obsolete]
        public bool EnforceSmallBusinessRole { get; set; }
        [Obsolete]
        public bool LaborStandard { get; set; }

        public bool DeleteLocation { get; set; }

        public string AddInsFile { get; set; }

        public bool EmployeePlans { get; set; }
        public bool EmployeePlanAvailability { get; set; }
        public bool EnterpriseSkills { get; set; }
        public bool LimitAvailabilityToBusinessHours { get; set; }

        public bool LeaveManagement { get; set; }
        public bool LeaveAutoApprove { get; set; }
        /// <summary>
        /// LeaveShiftAction is a plain int code, and this class defines no meaning for its values.
        /// A new configuration starts at 0.
        /// </summary>
        public int LeaveShiftAction { get; set; }
        public bool LeaveEnforceLimits { get; set; }
        /// <summary>
        /// Nullable, so a missing default (null) is kept separate from an explicit 0 minutes.
        /// </summary>
        public int? LeaveDefaultMinutes { get; set; }

        public bool ForecastType { get; set; }

        public int EnterpriseShiftNote { get; set; }

        public string EventDispatchEmployeeField { get; set; }
        public string EventCreateEmployeeField { get; set; }

        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }

        public string ClockMessage { get; set; }

        public PolicyConfig Policy { get; set; }
        public PasswordManagementConfig PasswordManagement { get; set; }
        public KioskConfig Kiosk { get; set; }

        public PublicPagesConfig PublicPages { get; set; }

        public TimeConfig Time { get; set; }

        public SwapConfig Swap { get; set; }

        public class SwapConfig
        {
            public bool DoNotShowOpenShiftsOnSwapBoard { get; set; }
            public int SwapboardViewCount { get; set; }
            public int SwapboardResetMinutes { get; set; }
            public int SwapboardCacheExpiry { get; set; }
            public bool DirectedSwap { get; set; }
            public bool GlobalSwap { get; set; }
        }

        public class TimeConfig
        {
            /// <summary>
            /// A TimeSpan offset from midnight. An unset value is TimeSpan.Zero, which means
            /// midnight.
            /// </summary>
            public TimeSpan StartOfDay { get; set; }

            /// <summary>
            /// Nullable, so "not configured" (null) is kept separate from any weekday number that
            /// has been stored.
            /// </summary>
            public int? FirstWeekday { get; set; }

            public bool ClockToOnlyDefaultLocation { get; set; }

            public bool TimeEmployeeApprovals { get; set; }


            public bool TimeReviewEnforcement { get; set; }

            public bool AutoTimeSheetCreation { get; set; }
            

            public bool TimeAttendance { get; set; }
            public bool PayPeriodArchiveMonths { get; set; }

            public bool PayrollCorrections { get; set; }

            public bool ReportingLocation { get; set; }
            /// <summary>
            /// No constructor in this code creates this list. Check it for null before you
            /// enumerate or add to it.
            /// </summary>
            public IList<TimeField> TimeFields { get; set; }

            public bool Client { get; set; }
            public bool QrClock { get; set; }
            public bool Photos { get; set; }


            public bool GeoLocation { get; set; }
            public bool GeoViewer { get; set; }


            /// <summary>
            /// These three flags are separate booleans. Nothing here keeps them consistent with one
            /// another, for example that Greater or Lesser is only set when Different is.
            /// </summary>
            public bool HasDifferentTimeZone { get; set; }
            public bool HasGreaterTimeZone { get; set; }
            public bool HasLesserTimeZone { get; set; }
        }

        public class PublicPagesConfig
        {
            public bool PublicPagesLocation { get; set; }
            public bool PublicPagesEmployee { get; set; }
        }

        public class KioskConfig
        {
            public bool KioskBadgeField { get; set; }
            public bool KioskPinField { get; set; }

            public bool KioskMessages { get; set; }
        }

        public class PasswordManagementConfig
        {
            /// <summary>
            /// On sits beside the detail flags, but the flags can be set on their own. Nothing in
            /// this class clears or ignores them when On is false.
            /// </summary>
            public bool On { get; set; }

            /// <summary>
            /// Null means no expiry value has been stored; this is kept separate from 0.
            /// </summary>
            public int? PasswordExpiryDays { get; set; }
            public bool PasswordNoRepeat { get; set; }
            public bool PasswordIsComplex { get; set; }
        }
        public class PolicyConfig
        {
            /// <summary>
            /// Like PasswordManagementConfig.On, this switch does not control the policy flags
            /// below it. Each flag is stored on its own.
            /// </summary>
            public bool On { get; set; }

            public bool PolicyAttendance { get; set; }
            public bool PolicyRestBreak { get; set; }
            public bool PolicyOverTime { get; set; }
            public bool PolicyTimeClockRounding { get; set; }
            public bool PolicyShiftDiff { get; set; }

            public bool MultiPayperiod { get; set; }
            
        }
    }

}
