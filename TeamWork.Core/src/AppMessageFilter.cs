/*
 * Carries optional criteria for selecting app messages. Each member is nullable, so it stays null
 * when unset, and MinCreated with MaxCreated give a creation-time window.
 */
using System;

namespace TeamWork.Core
{
    public class AppMessageFilter
    {
        public int? EnterpriseId { get; set; }
        public int? SubscriberId { get; set; }

        public bool? SubscriberAcknowledged { get; set; }

        public int? TopicId { get; set; }
        public string TopicName { get; set; }

        public DateTime? MinCreated { get; set; }
        public DateTime? MaxCreated { get; set; }

        public int? Status { get; set; }

        public int? AreaId { get; set; }
    }
}
