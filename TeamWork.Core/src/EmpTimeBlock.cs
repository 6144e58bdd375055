using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using TeamWork.DAO;

namespace TeamWork.Core
{
    /// <summary>
    /// Empasis uses a class of time blocks to generate jobs.  The idea is to take consistent
    /// information and turn it into jobs without having to hard code an entire set of operations.
    /// This class hold records that are categorized by the EmpTimeBlockType enum
    /// The blocks come in the form of an SQL query joining several parallel facts from the fbTimeBlock
    /// view.  They are returned as DataTable records readied into the EMpTimeBlock class.
    /// </summary>
    public class EmpTimeBlock
    {
        private TimeZoneInfo tz;
        private DateTime? start;
        private DateTime? end;
        private int type;
        private string name;
        private int id;

        private float? _hours = null;

        public EmpTimeBlock(TimeZoneInfo targetZone,
                        DateTime? targetStart,
                        DateTime? targetEnd,
                        int type, 
                        int id,
                        string name
                  )
        {
            this.id = id;
            this.tz = targetZone;
            this.start = targetStart;
            this.end = targetEnd;
            this.type = type;
            this.name = name;

            // SubBlocks starts as an empty list rather than null.
            this.SubBlocks = new List<EmpTimeBlock>();
        }

        /// <summary>
        /// The other needed features
        /// </summary>
        public DateTime? Start { get { return start; } }
        public DateTime? End { get { return end; } }
        public string Name { get { return name; } }
        public int Id { get { return id; } }
        public int TypeId { get { return type; } }
        /// <summary>
        /// An integer with no matching enum member gives its digits as the name.
        /// </summary>
        public string TypeName { get { return ((EmpTimeBlockType)TypeId).ToString(); } }


        /// <summary>
        /// Simple sets and gets
        /// </summary>
        public int? BusinessId { get; set; }
        public int? ScheduleId { get; set; }
        public int? LocalStationId { get; set; }
        public int? StationId { get; set; }
        public int? TaskId { get; set; }
        public int? ActivityId { get; set; }
        public int? LeaveTypeId { get; set; }
        public int? StatusId { get; set; }
        public string BusinessName { get; set; }
        public string StationName { get; set; }
        public string StatusName { get; set; }
        public string Note { get; set; }


        /// <summary>
		/// Set or return the number of hours.   The user can set this for 
		/// managing input amounts for shifts, or if they are not given, 
		/// they are determined to be the number of hours in the block.
        /// 
		/// Result is (End - Begin) / 60
		/// where begin is start=(DateTime.Now,0,0)
		/// and end is End=(DateTime.Now,23,59,59)
        /// </summary>
		public float? Hours
		{
			get
			{
                ///// Override for hours that come from a query ///
                if (_hours != null)
                {
                    // A set value, even 0, is returned as-is; setting null brings back the
                    // computed value.
                    return _hours.Value;
                }

				// A missing start counts as minute 0 and a missing end as minute 1440, so with
				// neither the result is 24.0.
				int begin = 0;
				int ending = 24 * 60;
				if (Start != null) begin = (Start.Value.Hour * 60) + Start.Value.Minute;
				if (End != null) ending = (End.Value.Hour * 60) + End.Value.Minute;

				// Only hour and minute count; date and seconds are dropped. An end at or before
				// the start is read as the next day. So 22:00 to 06:00 gives 1800 - 1320 = 480
				// minutes, 8.0 hours, and equal start and end give 24.0.
				if (ending <= begin) ending +=(24*60);  // assumes maximum 1 day span
				return (((float)((ending - begin))) / 60.0f);
			}
			set
			{
                _hours = value;
			}
		}


        /// <summary>
		/// Get or set a list of sub-block for building nested jobs inside of this
		/// job.  When a job is created using a QJobTemplate, parent blocks that
		/// contain and overlap with sub-blocks create groups.   Initially, this
		/// will be set automatically to include TIME nodes nested inside of a shift
		/// (where supported, otherwise, the user has to set it.)  The time blocks
		/// will create jobs parented to a group parent that represents the shift to which
		/// they are a part of.
        /// </summary>
        public List<EmpTimeBlock> SubBlocks { get; set; }


        /// <summary>
		/// Determine if two blocks overlap. This can be helpful for merging
		/// time blocks on shifts back together, or determining sub-blocks.
		/// The method can also be passed two blocks that are not of the
		/// same class. A missing start or end counts as open-ended.
		/// </summary>
		/// <param name="b">The block to check</param>
		/// <returns>True if the blocks overlap</returns>
		public bool Overlaps (EmpTimeBlock b)
        {
            // Ends are inclusive, so a block ending at 10:00 overlaps one starting at 10:00. The
            // test is symmetric: a.Overlaps(b) always equals b.Overlaps(a).
            return (Start == null || b.End == null || Start.Value <= b.End.Value) &&
                   (b.Start == null || End == null || b.Start.Value <= End.Value);
        }


        /// <summary>
		/// Make a key based off of a block's start and end. If one is 
		/// null the key is trucated. If both are null only the separators
		/// are returned. This string matches other block keys with the 
		/// same start offset and end offset. Often employee assigned 
		/// shifts follow patterns. Identifying the employee's typical start
		/// and end of day shifts is useful for displaying suggestions
		/// </summary>
		public string ShiftNameKey
		{
			get
			{
				// The key is "start~end~" with a missing side left empty. No start gives "~end~",
				// no end gives "start~~", and neither gives "~~".
				string text = "";
				if (Start != null) text = DateTimeUtility.MinuteOfDay(Start.Value).ToString();
				text += "~";
				if (End != null) text += DateTimeUtility.MinuteOfDay(End.Value).ToString();
				text += "~";
				return text;
			}
		}

        /// <summary>
        /// Clone this object as-is
        /// </summary>
        /// <returns>a copy</returns>
        public EmpTimeBlock Copy()
        {
            // Only zone, start, end, type, id and name carry over. The hours override, the
            // settable ids, names and note are left unset, and SubBlocks is a new empty list.
            return new EmpTimeBlock(tz, start, end, TypeId, Id, Name);
        }
    }
}
