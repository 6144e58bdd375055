/*
 * One entry in a rotation day pattern. It holds an enabled flag, Days, a sort order, and
 * availability stored both as the AvailTimes string and as the TimeSlots list.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class MgrEmpRotationPattern
    {
		/// <summary>
		/// TimeSlots starts empty, so it is never null after construction.
		/// </summary>
		public MgrEmpRotationPattern()
		{
            TimeSlots = new List<AvailTime>();
        }

        public int? Id { get; set; }

        public bool Enabled { get; set; }

		public short? Days { get; set; }

		public short? SortOrder { get; set; }

		public string AvailTimes { get; set; }

		public List<AvailTime> TimeSlots { get; set; }
    }
}
