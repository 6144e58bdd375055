/*
 * Permission flags for the deployment sections. Folders, locations, stations, agreements, labor
 * standards, clients and credentials each have a Show, CanAdd and CanDelete flag. Local skills use
 * Show and CanUpdate instead. Every flag is a plain bool, so a section stays hidden and locked
 * until it is set.
 */
namespace TeamWork.Core
{
	public class MgrEmpDeploymentVM
	{
		public bool ShowFolders { get; set; }

		public bool CanAddFolders { get; set; }

		public bool CanDeleteFolders { get; set; }

		public bool ShowLocations { get; set; }

		public bool CanAddLocations { get; set; }

		public bool CanDeleteLocations { get; set; }

		public bool ShowStations { get; set; }

		public bool CanAddStations { get; set; }

		public bool CanDeleteStations { get; set; }

        /// <summary>
        /// Has no add or delete flags to go with it, and neither does ManageAccessOverride.
        /// </summary>
        public bool ShowStationNote { get; set; }

        public bool ShowAgreements { get; set; }

		public bool CanAddAgreements { get; set; }

		public bool CanDeleteAgreements { get; set; }

        public bool ManageAccessOverride { get; set; }

        public bool ShowLaborStandards { get; set; }

		public bool CanAddLaborStandards { get; set; }

		public bool CanDeleteLaborStandards { get; set; }

		public bool ShowClients { get; set; }

		public bool CanAddClients { get; set; }

		public bool CanDeleteClients { get; set; }

		public bool ShowCredentials { get; set; }

		public bool CanAddCredentials { get; set; }

		public bool CanDeleteCredentials { get; set; }

		public bool ShowLocalSkills { get; set; }

		public bool CanUpdateLocalSkills { get; set; }


	}
}
