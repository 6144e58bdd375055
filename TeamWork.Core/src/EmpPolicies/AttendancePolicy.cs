/*
 * Holds attendance settings as a tree of nested limit objects under one PolicyComponent subclass,
 * where every Limit pairs an optional minute threshold with optional points. The constructors
 * create each nested list and Limit up front. A freshly built AttendancePolicy can therefore be
 * read down to Shift.LateIn or Break.Short without null checks, though any setter can still
 * replace these objects with null.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class AttendancePolicy : PolicyComponent
    {
        /// <summary>
        /// Shift thresholds are lists, so several tiers can be held for each case; each list starts
        /// empty.
        /// </summary>
        public class Limits
        {
            public Limits()
            {
                LateIn = new List<Limit>();
                EarlyIn = new List<Limit>();
                LateOut = new List<Limit>();
                EarlyOut = new List<Limit>();
            }

            public IList<Limit> LateIn { get; set; }
            public IList<Limit> EarlyIn { get; set; }
            public IList<Limit> LateOut { get; set; }
            public IList<Limit> EarlyOut { get; set; }
        }

        /// <summary>
        /// Break thresholds are single Limit objects rather than lists, and CountMin, CountMax and
        /// CountPoint stay null until set.
        /// </summary>
        public class BreakLimits
        {
            public BreakLimits()
            {
                Short = new Limit();
                Long = new Limit();
                LateIn = new Limit();
                EarlyIn = new Limit();
                LateOut = new Limit();
                EarlyOut = new Limit();
            }

            public Limit Short { get; set; }
            public Limit Long { get; set; }
            public Limit LateIn { get; set; }
            public Limit EarlyIn { get; set; }
            public Limit LateOut { get; set; }
            public Limit EarlyOut { get; set; }

            public int? CountMin { get; set; }
            public int? CountMax { get; set; }
            public decimal? CountPoint { get; set; }
        }

        /// <summary>
        /// Minutes, Points and Id are all nullable, so an unset value reads as null rather than
        /// zero.
        /// </summary>
        public class Limit
        {
            public int? Minutes { get; set; }
            public decimal? Points { get; set; }

            public int? Id { get; set; }
        }

        public AttendancePolicy()
        {
            Shift = new Limits();
            Break = new BreakLimits();
            NotScheduled = new Limit();
        }

        public Limits Shift { get; set; }
        public BreakLimits Break { get; set; }
        public Limit NotScheduled { get; set; }
        /// <summary>
        /// Absent is non-nullable and defaults to false, unlike the nullable flags around it.
        /// </summary>
        public bool Absent { get; set; }
        public decimal? AbsentPoints { get; set; }

        public bool? IgnoreLocation { get; set; }
        public bool? Enabled { get; set; }
        public int? MatchLogic { get; set; }
    }
}
