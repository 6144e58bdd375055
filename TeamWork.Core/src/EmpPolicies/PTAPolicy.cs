namespace TeamWork.Core.EmpPolicies
{
    /// <summary>
    /// The constructor creates both PTA settings, so Activity and ProjectTask start non-null.
    /// </summary>
    public class PTAPolicy : PolicyComponent
    {
        /// <summary>
        /// Policy is 0, the enum default, so an unset non-nullable value reads as Policy.
        /// UseLocation is nullable to tell "unset" apart from that.
        /// </summary>
        public enum PTAAvail
        {
            /// <summary>
            /// V5 only uses this and LocationOnly but the enforce location works differently
            /// if needed they will have to change or more likely during upgrade
            /// add component to $ony locations that is Location Only so PTA will provide
            /// services for projects for those locations
            /// </summary>
            Policy = 0,
            LocationOnly = 1,
            SuperSet = 2,
            Intersection = 3
        }

        public PTAPolicy()
        {
            Activity = new PTA();
            ProjectTask = new PTA();
        }

        public bool? UseTimeStationMapping { get; set; }

        public PTA ProjectTask { get; set; }
        public PTA Activity { get; set; }

        /// <summary>
        /// Deployed starts as an empty list. Default and Required are nullable and null means not
        /// set.
        /// </summary>
        public class PTA
        {
            public PTA()
            {
                Deployed = new List<int>();
            }

            public int? Default { get; set; }
            public IList<int> Deployed { get; set; }
            public PTAAvail? UseLocation { get; set; }
            public bool? Required { get; set; }
        }
    }
}
