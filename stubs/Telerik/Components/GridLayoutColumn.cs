// Stands in for Telerik UI for Blazor: a column of TelerikGridLayout, of the given Width.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class GridLayoutColumn : ComponentBase
    {
        [CascadingParameter] private TelerikGridLayout Layout { get; set; }

        [Parameter] public string Width { get; set; }

        protected override void OnInitialized() => Layout?.Add(Layout.ColumnWidths, Width);
    }
}
