/*
 * Carries one message with its topic name and acknowledgement fields, and turns the integer Status
 * into readable text by testing it against AppStatus flags.
 */
using TeamWork.Core.Enums;

namespace TeamWork.Core.Entities
{
    public class AppMessage
    {
        public long? Id { get; set; }
        public DateTime? Created { get; set; }
        public int? EnterpriseId { get; set; }
        public int? TopicId { get; set; }
        public int? Status { get; set; }
        public string? Data { get; set; }
        // ==========
        public DateTime? CreatedLocal { get; set; }
        // ==========
        public string? TopicName { get; set; }
        public long? AckId { get; set; }
        public int? AckStatus { get; set; }
        public string? AckNote { get; set; }
        // *** Read-Only ***
        public string? StatusText
        {
            get
            {
                // A null Status gives null text.
                if (Status == null)
                    return null;
  
                string _status = "";
                // The int is cast straight to AppStatus with no range check, so any bits that
                // match none of the seven tests below add no text.
                AppStatus _appStatus = (AppStatus)Status.Value;
  
                // Each test masks one flag, so several can match at once: Processing plus Complete
                // yields "Processing Complete", always in this fixed order.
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
  
                // Trim drops the trailing space; if a non-null Status matched no test, the result
                // is an empty string, not null.
                return _status.Trim();
            }
        }
    }
}
