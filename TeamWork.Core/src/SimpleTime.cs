/*
 * Holds one time entry: date, in and out times with local counterparts, minutes, employee and
 * event ids with names, an error flag, type and id. Every member except the names is nullable.
 */
using System;

namespace TeamWork.Core
{
    public class SimpleTime
    {
        public DateTime? Date { get; set; }

        public DateTime? In { get; set; }
        public DateTime? Out { get; set; }
        public int? Minutes { get; set; }

        public int? EmployeeId { get; set; }
        public string Employee { get; set; }

        public int? EventId { get; set; }
        public string Event { get; set; }

        public bool? IsError { get; set; }

        public int? TypeId { get; set; }
        public int? Id { get; set; }

        public string FullName { get; set; }

        public DateTime? LocalIn { get; set; }
        public DateTime? LocalOut { get; set; }
    }
}
