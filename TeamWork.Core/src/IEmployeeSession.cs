/*
 * An employee session, adding enterprise and local employee ids and multi-location flags.
 */
namespace TeamWork.Core
{
    public interface IEmployeeSession : ISession
    {
        int EnterpriseEmployeeId { get; }
        bool MultipleLocations { get; }
        bool MultipleTimeZones { get; }
        int LocalEmployeeId { get; }
    }
}
