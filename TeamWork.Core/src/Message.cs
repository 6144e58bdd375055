/*
 * Represents a message on top of BaseItem, with notes, an optional date window, owner and reply
 * details, status flags and a list of CPackShare shares.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class Message : BaseItem
    {
        /// <summary>
        /// Creates an empty Shares list so callers can add to it at once. The public setter can
        /// still replace it later, including with null.
        /// </summary>
        public Message()
        {
            Shares = new List<CPackShare>();
        }
        public string Notes { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string OwnerName { get; set; }
        public bool AllowReplies { get; set; }
        public int ReplyCount { get; set; }
        public DateTime Created { get; set; }
        public bool IsMine { get; set; }
        public bool IsAlert { get; set; }
        public bool Enabled { get; set; }
        public List<CPackShare> Shares { get; set; }

        public string ItemType { get; set; }
        public int? SystemTypeId { get; set; }
        public int? SystemId { get; set; }
    }
}
