// Stands in for Telerik UI for Blazor: a row of TelerikGridLayout, of the given Height.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class GridLayoutRow : ComponentBase
    {
        [CascadingParameter] private TelerikGridLayout Layout { get; set; }

        [Parameter] public string Height { get; set; }

        protected override void OnInitialized() => Layout?.Add(Layout.RowHeights, Height);
    }
}
