namespace TeamWork.Core.Policies
{
    /// <summary>
    /// Used to deploy policies and components to locations
    /// </summary>
    public class LocationComponent
    {
        /// <summary>
        /// either the PolicyHeaderId or ComponentId based on what included
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Both LocationId and LocationName are kept, so the name may be shown without a lookup.
        /// </summary>
        public int? LocationId { get; set; }
        public string LocationName { get; set; }

        //types available to the locations from security 151202
        public string Type { get; set; }
        /// <summary>
        /// TypeId is a non-nullable enum, so when it is not set it holds the enum's zero value.
        /// </summary>
        public ObjectType TypeId { get; set; }

        //component name for the location 151202
        public string Component { get; set; }
        public string ComponentName { get; set; }
        public int? ComponentId { get; set; }

        /// <summary>
        /// Dates may be null when no date range is given.
        /// </summary>
        public DatePair Dates { get; set; }
    }

    /// <summary>
    /// Used to type and deploy policies and components to locations
    /// </summary>
    public class PolicyLocationComponent
    {
        /// <summary>
        /// Lists are not created here, so any of them may be null.
        /// </summary>
        public IList<ComponentType> AvalableTypes { get; set; }

        public IList<Location> Locations { get; set; }
        public IList<EmpPolicies.PolicyItem> Components { get; set; }

        public IList<LocationComponent> Deployed { get; set; }
    }

    public class ComponentType
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Policy or a component type (PTAPolicy, LeavePolicy etc)
        /// </summary>
        public ObjectType ObjectType { get; set; }

        /// <summary>
        /// If a component type this is the Employee Policy this represents should be used for location security
        /// </summary>
        public string PurposeCode { get; set; }
    }
}
