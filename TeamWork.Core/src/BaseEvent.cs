/*
 * An event item with start and end times, an all-day flag and an on flag, whose equality covers
 * its times and base item.
 */
using System;

namespace TeamWork.Core
{
    public class BaseEvent : BaseItem, IEquatable<BaseEvent>
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsAllDay { get; set; }

        /// <summary>
        /// New events start with On as true.
        /// </summary>
        private bool _on = true;
        public bool On { get => _on; set => _on = value; }

        /// <summary>
        /// IsAllDay and On are not compared, and a null other is never equal.
        /// </summary>
        public bool Equals(BaseEvent other)
        {
            if (other == null) return false;
            return (Start == other.Start || Start.Equals(other.Start))
                && (End == other.End || End.Equals(other.End))
                && base.Equals(other);
        }
    }
}
