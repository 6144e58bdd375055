using System;
using System.Collections.Generic;

using System.Linq;


namespace TeamWork.Core
{
    /*
     * An employee schedule for the day that has been grouped
     * from time blocks obtained from a query
     */
    /// <summary>
    /// A class that holds information about the blocks for an employee
    /// at a given day.  s a special input to program the 
    /// data entry controls for days.
    /// </summary>
    public class EmpDay
    {
        // The employee
        private int id;
        private string name;

        // The day
        private DateTime date;

        // the block list at a certain instant
        private List<EmpTimeBlock> blocks;

        // This nullable will be set ONLY if a block with a start has been found on the day
        private DateTime? minstart;

        /// <summary>
        /// Constructor helps sort the list of blocks and handles
        /// some initialization code
        /// </summary>
        /// <param name="Id">Employee ID</param>
        /// <param name="Name">Employee Name</param>
        /// <param name="date">The day</param>
        /// <param name="foundBlocks">A list of blocks from the query</param>
        public EmpDay(int Id, string Name, DateTime date, List<EmpTimeBlock> foundBlocks)
        {
            this.id = Id;
            this.name = Name;
            // Only the calendar day is kept, so 14:30 on a day is stored as 00:00 of that day.
            this.date = date.Date;
            // The caller's list is kept, not copied, and the sort below reorders it in place. The
            // caller sees the new order, and later changes to that list show through Blocks.
            this.blocks = foundBlocks;

            // sort all blocks by beginning date/time
            blocks.Sort((a, b) =>
            {
                // Blocks with no start are placed ahead of those that have one, and dated blocks
                // follow in ascending start order.
                if (!a.Start.HasValue) return -1;
                if (!b.Start.HasValue) return 1;
                return a.Start.Value.CompareTo(b.Start.Value);
            });

            /* see if there's a first start */
            foreach (EmpTimeBlock b in blocks)
            {
                // This finds the earliest non-null start whatever the order. A null start leaves
                // minstart null, and the first dated block then sets it. For starts null, 08:00,
                // 09:30 it goes null, 08:00, 08:00. With no dated block it stays null.
                if ((minstart == null ||
                    (b.Start != null &&
                    b.Start.Value< minstart.Value)))
                {
                    minstart = b.Start;
                }

                // These flags only ever turn on; with an empty list both stay false.
                if (b.TypeId == (int)EmpTimeBlockType.Shift)
                {
                    this.HasShift = true;
                }

                if (b.TypeId == (int)EmpTimeBlockType.TimeEntry)
                {
                    this.HasTimeEntry = true;
                }
           }
        }

        /// <summary>
        /// Get or set the integer ID of the employee
        /// </summary>
        public int Id { get { return id; } }

        /// <summary>
        /// Get or set the name of the employee
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// Get or set the date of the user's state
        /// </summary>
        public DateTime Date
        {
            get
            {
                return date;
            }
        }

        /// <summary>
        /// Get or set the earliest start of some block
        /// </summary>
        public DateTime? MinStart
        {
            get
            {
                return minstart;
            }
        }


        /// <summary>
        /// True if there are any time blocks at all
        /// </summary>
        public bool HasBlocks { get { return blocks.Count > 0; } }

        /// <summary>
        /// Employee is scheduled for some work that day
        /// </summary>
        public bool HasShift { get; internal set; }

        /// <summary>
        /// Employee has logged time that day
        /// </summary>
        public bool HasTimeEntry { get; internal set; }

        /// <summary>
        /// Get the list of blocks
        /// The blocks are in multiple categories which can be distinguished 
        /// using the TypeID value
        /// </summary>
        public List<EmpTimeBlock> Blocks { get { return blocks; } }

    }

    /// <summary>
    /// A class that holds information about the blocks for an employee
    /// at a specific instant
    /// Used for inputs to edit data about the employee on days.
    /// </summary>
    public class EmpInstant
    {
        // The employee
        private int id;
        private string name;

        // The specific momment in time
        private DateTime instant;

        // the block list at a certain instant
        private List<EmpTimeBlock> blocks;

        // The object is initialized with the "latest" shift and time
        // object.  If it's null, the user has no shift or not timesheet 
        // record for the date given
        private EmpTimeBlock shift = null;
        private EmpTimeBlock timeentry = null;

        /// <summary>
        /// Construct a specific instant
        /// </summary>
        /// <param name="Id">Employee ID</param>
        /// <param name="Name">Name</param>
        /// <param name="atInstant">Date instant of the results</param>
        /// <param name="foundBlocks">Found blocks</param>
        public EmpInstant(int Id, string Name, DateTime atInstant, List<EmpTimeBlock> foundBlocks)
        {
            id = Id;
            name = Name;
            // Unlike EmpDay, the full time of day is kept here.
            instant = atInstant;
            // Kept by reference and sorted in place, as in EmpDay, so the caller's list is
            // reordered.
            blocks = foundBlocks;


            // Same ordering as EmpDay: no-start blocks first, then ascending start.
            blocks.Sort((a, b) =>
            {
                if (!a.Start.HasValue) return -1;
                if (!b.Start.HasValue) return 1;
                return a.Start.Value.CompareTo(b.Start.Value);
            });

            // The first shift and the first time block in sorted order are kept. A block with no
            // start wins over any dated one of its type, and among dated ones the earliest start
            // wins. The instant takes no part in the choice.
            foreach (EmpTimeBlock b in blocks)
            {
                // Get the current shift
                if (shift == null && b.TypeId == (int)EmpTimeBlockType.Shift)
                {
                    shift = b;
                }

                // Get the current timesheet entry
                if (timeentry == null && b.TypeId == (int)EmpTimeBlockType.TimeEntry)
                {
                    timeentry = b;
                }

            }

        }

        /// <summary>
        /// Get or set the integer ID of the employee
        /// </summary>
        public int Id { get { return id; } }

        /// <summary>
        /// Get or set the name of the employee
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// Get or set the moment of the employee's state
        /// </summary>
        public DateTime Instant
        {
            get
            {
                return instant;
            }
        }


        /// <summary>
        /// Get the list of blocks
        /// The blocks are in multiple categories which can be distinguished 
        /// using the TypeID value
        /// </summary>
        public List<EmpTimeBlock> Blocks { get { return blocks; } }


        /// <summary>
        /// True if there are any time blocks at all
        /// </summary>
        public bool HasBlocks { get { return blocks.Count > 0; } }

        /// <summary>
        /// Employee is scheduled for some work at the instant
        /// </summary>
        public bool HasShift { get { return shift != null; } }

        /// <summary>
        /// Employee has logged time at that instant
        /// </summary>
        public bool HasTimeEntry { get { return timeentry != null; } }

		/// <summary>
        /// If there's an active shift at the given moment, 
        /// get its start time
		/// </summary>
		public DateTime? ShiftStart { get { if (shift != null) return shift.Start; return null;  } }

        /// <summary>
        /// If there's an active shift at the given moment, 
        /// get its end time
        /// </summary>
        public DateTime? ShiftEnd { get { if (shift != null) return shift.End; return null; } }

        /// <summary>
        /// If there's an active clocked time at the given moment, 
        /// get its start time
        /// </summary>
        public DateTime? TimeStart { get { if (timeentry != null) return timeentry.Start; return null; } }

        /// <summary>
        /// If there's an active clocked time at the given moment, 
        /// get its end time
        /// </summary>
        public DateTime? TimeEnd { get { if (timeentry != null) return timeentry.End; return null; } }


    }
}
