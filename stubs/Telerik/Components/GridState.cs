// Stands in for Telerik UI for Blazor: the grid state a page sets in OnStateInit (grouping and collapsed groups).
using Telerik.DataSource;

namespace Telerik.Blazor.Components
{
    public class GridState<TItem>
    {
        public ICollection<GroupDescriptor> GroupDescriptors { get; set; } = new List<GroupDescriptor>();

        /// <summary>Indexes of the groups that start collapsed, in the order the groups are shown.</summary>
        public ICollection<int> CollapsedGroups { get; set; } = new List<int>();
    }

    public class GridStateEventArgs<TItem>
    {
        public GridState<TItem> GridState { get; set; }
    }

    public class GridGroupHeaderTemplateContext
    {
        /// <summary>The value the rows of the group share.</summary>
        public object Value { get; set; }
    }
}
