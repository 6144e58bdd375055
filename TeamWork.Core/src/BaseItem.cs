/*
 * Base record with an integer Id and a Title. Two items are equal only when their Ids match and
 * their Titles match, and two null Titles count as equal.
 */
using System;

namespace TeamWork.Core
{
    public class BaseItem : IEquatable<BaseItem>
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public bool Equals(BaseItem other)
        {
            if (other == null) return false;
            return (this.Id == other.Id || this.Id.Equals(other.Id))
                && (this.Title == other.Title || (object)this.Title != null && this.Title.Equals(other.Title));
        }

    }
}
