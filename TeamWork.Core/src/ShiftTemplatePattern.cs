/*
 * Adds an optional event pattern id to BaseShift. Two instances are equal only when both ids
 * match, including both null, and base.Equals agrees; a null argument never counts as equal.
 */
using System;

namespace TeamWork.Core
{
    public class ShiftTemplatePattern : BaseShift, IEquatable<ShiftTemplatePattern>
    {
        public int? EventPatternId { get; set; }
        public bool Equals(ShiftTemplatePattern other)
        {
            if (other == null)
                return false;
            return EventPatternId == other.EventPatternId &&
                base.Equals(other);
        }
    }
}
