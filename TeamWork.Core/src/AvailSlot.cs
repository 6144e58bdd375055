/*
 * Holds a span from a start value to an end value with an availability flag, gives its length as
 * minutes and as hours, and builds the overlap of two spans.
 */
using System;

namespace TeamWork.Core {
    public class AvailSlot {
        protected internal int _start = 0;
        protected internal int _end = 0;
        /// <summary>
        /// Starts as true, so a slot built without the flag counts as available.
        /// </summary>
        protected internal bool _isOn = true;

        public AvailSlot() { }

        public AvailSlot(int startSlot, int endSlot) {
            _start = startSlot;
            _end = endSlot;
        }

        public AvailSlot(int startSlot, int endSlot, bool isOn) {
            _start = startSlot;
            _end = endSlot;
            _isOn = isOn;
        }

        public int Start {
            get { return _start; }
        }

        public int End {
            get { return _end; }
        }

        public int Minutes {
            get { return _end - _start; }
        }

        public float Hours {
            get {
                // For example, start 60 and end 150 give 90 minutes, which is 1.5 hours.
                return Convert.ToSingle(Minutes) / 60.0f;
            }
        }

        public bool IsAvailable {
            get { return _isOn; }
        }

        public AvailSlot Intersection(AvailSlot compareTo) {

            var overlapStart = (Math.Max(Start, compareTo.Start));
            var overlapEnd = (Math.Min(End, compareTo.End));

            // Spans that only touch, such as 0–60 and 60–120, give no overlap and return null. The
            // new slot is always marked available, whatever either input's flag says.
            if (overlapStart < overlapEnd)
                return new AvailSlot( overlapStart, overlapEnd );

            return null;
        }
    }
}
