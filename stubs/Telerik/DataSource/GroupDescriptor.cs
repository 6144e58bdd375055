// Stands in for Telerik UI for Blazor: the group descriptor a grid state carries.
namespace Telerik.DataSource
{
    public class GroupDescriptor
    {
        public string Member { get; set; }
        public Type MemberType { get; set; }
    }
}
