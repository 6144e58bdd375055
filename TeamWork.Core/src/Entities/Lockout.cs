/*
 * Records one lockout entry: the client IP, business code, user name and type, when the lockout
 * happened and when it was undone, plus an Enforce flag.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class Lockout
    {
        public int? Id { get; set; }
        public string UserIP { get; set; }
        public DateTime? LockoutDate { get; set; }
        public string BusinessCode { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string UserType { get; set; }
        public Int16? Enforce { get; set; }
        public DateTime? Undo { get; set; }

        /// <summary>
        /// Shows "No" when Enforce is null or 0 and "Yes" for any other value, including negative
        /// ones.
        /// </summary>
        public string EnforceText { get { return Enforce == null || Enforce.Value == 0 ? "No" : "Yes"; } }
    }
}
