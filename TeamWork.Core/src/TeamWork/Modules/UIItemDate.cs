/*
 * A date field with an optional earliest date and latest date. Equality and hashing use only these
 * two bounds.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Modules
{
    public class UIItemDate : UIItem
    {
        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }



        /// <summary>
        /// Two items are equal when their MinDate and MaxDate match; two null dates count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Enabled, Visible and Required are not compared, so two items that differ only in
            // these flags are equal.
            if (obj is UIItemDate)
            {
                if (!this.MinDate.Equals(((UIItemDate)obj).MinDate) || !this.MaxDate.Equals(((UIItemDate)obj).MaxDate))
                {
                    return false;
                }
            }
            // Null and objects of any other type give false.
            return obj is UIItemDate;
        }

        public override int GetHashCode()
        {
            // The hash combines the same two dates that Equals compares, so equal items get equal
            // hashes.
            var hashCode = -689676128;
            hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.MinDate);
            hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.MaxDate);
            return hashCode;
        }

    }
}
