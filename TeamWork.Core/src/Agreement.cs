/*
 * Describes an employee agreement over an optional date span, on top of BaseItem's Id and Title,
 * with optional position and agreement-type ids.
 */
using System;

namespace TeamWork.Core
{
    public class Agreement : BaseItem
    {
        public Agreement()
        {
            // Seeded here so PositionRecord is non-null on a new object; it becomes null only if a
            // caller assigns null.
            PositionRecord = new Position();
        }

        // Employee.Id
        public int? EmployeeId { get; set; }

        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }

        public int? PositionId { get; set; }    // The PositionAssignment.Id.  Null or -1 for not assigned.

        public int?  AgreementTypeId { get; set; }  // PositionAssignment.AgreementTypeId

        public Position PositionRecord { get; set; }
    }
}
