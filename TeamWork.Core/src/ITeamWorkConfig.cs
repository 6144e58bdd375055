/*
 * Describes the application-wide configuration an implementation must supply: asset and site URLs,
 * mail and notification addresses, DSN, queue, admin and mobile keys, locking rules and
 * database-down handling. Beyond plain settable values it exposes MapFilePath and ToAbsoluteUrl
 * for resolving paths and URLs, and a read-only Email object.
 */
namespace TeamWork.Core
{
    public interface ITeamWorkConfig
    {
        string JQueryUrl { get; set; }
        string StacktraceUrl { get; set; }
        string LibsFolderUrl { get; set; }
        string BootstrapFolderUrl { get; set; }
        string KendoFolderUrl { get; set; }
        string TeamWork5Url { get; set; }
        bool ServerSecure { get; set; }
        bool IsRootApplication { get; set; }
        string AdminKey { get; set; }
        /// <summary>
        /// An implementation that never sets CustomInstance reads as MultiTenant, the enum's zero
        /// value.
        /// </summary>
        TeamWorkInstance CustomInstance { get; set; }
        string InstanceId { get; set; }
        string SessionCookie { get; set; }
        string DSN { get; set; }
        string NotifyEmpFooter { get; set; }
        string NotifyMgrFooter { get; set; }
        string NotifyReturnAddress { get; set; }
        string MailFrom { get; set; }
        string ErrorMailTo { get; set; }
        string ErrorMailFrom { get; set; }
        string ErrorTracking { get; set; }
        string EmpPortalCode { get; set; }
        string AltLogoUrl { get; set; }
        string AppTitle { get; set; }
        /// <summary>
        /// DefaultEnterpriseId may be null, unlike DefaultDictionaryId, so callers must handle an
        /// absent default enterprise.
        /// </summary>
        int? DefaultEnterpriseId { get; set; }
        int DefaultDictionaryId { get; set; }

        string QueueService { get; set; }
        string QueueKey { get; set; }
        bool NotificationQueue { get; set; }

        string MobileKey { get; set; }

        //LOCKING SETTINGS
        int LockWindowMinutes { get; set; }
        int LockFailureCount { get; set; }
        bool LockByPortal { get; set; }
        bool LockByCode { get; set; }
        bool LockByUser { get; set; }
        bool LockByIP { get; set; }

        #region DbDown Settings
        /// <summary>
        /// Every database-down setting, counts and intervals included, is typed string, so
        /// consumers have to parse them themselves.
        /// </summary>
        string DbDown { get; set; }
        string DbDownEmailInterval { get; set; }
        string DbDownRestTime { get; set; }
        string DbDownCount { get; set; }
        string DbDownDownTimeBeforeLock { get; set; }
        string DbDownURL { get; set; }
        #endregion
        string MapFilePath(string urlToFile);
        string ToAbsoluteUrl(string url);
        ConfigEmail Email { get; }
    }
}
