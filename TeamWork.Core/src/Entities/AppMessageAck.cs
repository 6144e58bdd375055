/*
 * Records one subscriber's acknowledgement of a message, linked by MessageId and SubscriberId,
 * with created and updated times and a Status rendered as flag text.
 */
using TeamWork.Core.Enums;

namespace TeamWork.Core.Entities
{
    public class AppMessageAck
    {
        public long? Id { get; set; }
        public long? MessageId { get; set; }
        public DateTime? Created { get; set; }
        public int? SubscriberId { get; set; }
        public int? Status { get; set; }
        public DateTime? Updated { get; set; }
        public string? Note { get; set; }
        // ==========
        public DateTime? CreatedLocal { get; set; }
        /// <summary>
        /// CreatedLocal and UpdatedLocal are plain settable values; nothing in this class derives
        /// them from Created or Updated.
        /// </summary>
        public DateTime? UpdatedLocal { get; set; }
        // ==========
        public string? TopicName { get; set; }
        public string? SubscriberName { get; set; }
        // *** Read-Only ***
        public string? StatusText
        {
            get
            {
                if (Status == null)
                    return null;
    
                string _status = "";
                // Any int becomes an AppStatus here unchecked, and flag bits outside the seven
                // tested below add nothing to the text.
                AppStatus _appStatus = (AppStatus)Status.Value;
    
                // Tests run in a fixed order, so a Status holding both Success and Complete still
                // reads "Complete Success".
                if ((_appStatus & AppStatus.Processing) == AppStatus.Processing)
                    _status += "Processing ";
                if ((_appStatus & AppStatus.Complete) == AppStatus.Complete)
                    _status += "Complete ";
                if ((_appStatus & AppStatus.Success) == AppStatus.Success)
                    _status += "Success ";
                if ((_appStatus & AppStatus.Failure) == AppStatus.Failure)
                    _status += "Failure ";
                if ((_appStatus & AppStatus.Information) == AppStatus.Information)
                    _status += "Information ";
                if ((_appStatus & AppStatus.Warning) == AppStatus.Warning)
                    _status += "Warning ";
                if ((_appStatus & AppStatus.Error) == AppStatus.Error)
                    _status += "Error ";
    
                // A non-null Status that matches no test comes back as an empty string.
                return _status.Trim();
            }
        }
    }
}
