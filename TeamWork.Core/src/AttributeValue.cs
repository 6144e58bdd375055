using System;

namespace TeamWork.Core
{
    /// <summary>
    /// Value of an attribute key for an entity over an optional DateStart to DateEnd period.
    /// </summary>
    public class AttributeValue
    {
        public int? Id { get; set; }
        // Value Key
        public int? KeyId { get; set; }
        public string KeyName { get; set; }

        /// <summary>
        /// Identifies the entity kind. EntityId and EntityExternalId identify the instance within
        /// that kind.
        /// </summary>
        public string Entity { get; set; }      // == Employee, Book, etc.    == AttributeKeys.Object
        public string EntityExternalId { get; set; }

        /// <summary>
        /// A long, unlike the other ids, which are int.
        /// </summary>
        public long? EntityId { get; set; }      // == AttributeKeys.ObjectId
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Value { get; set; }
        public string Note { get; set; }

        public string InputType { get; set; } 
        public string InputPattern { get; set; }  // same as validRegex
        /// <summary>
        /// A plain int that defaults to 0 when not set.
        /// </summary>
        public int EmpAccess { get; set; }
        public string Code { get; set; }   // The id string in the ids array.
    }
}
