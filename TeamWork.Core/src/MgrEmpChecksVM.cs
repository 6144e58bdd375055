/*
 * Visibility flags for sections from crew and locations through availability, settings and ids to
 * agreements, clients and labor standards. Each is a plain bool, so all start false until set.
 */
namespace TeamWork.Core
{
	public class MgrEmpChecksVM
	{
        public bool ShowCrew { get; set; }

        public bool ShowLocation { get; set; }

        public bool ShowLocations { get; set; }

        public bool ShowStations { get; set; }

        public bool ShowAvailability { get; set; }

        public bool ShowPreferrred { get; set; }

        public bool ShowSettings { get; set; }

        public bool ShowIds { get; set; }

        public bool ShowAgreements { get; set; }

        public bool ShowClients { get; set; }

        public bool ShowLaborStandards { get; set; }
    }

}
