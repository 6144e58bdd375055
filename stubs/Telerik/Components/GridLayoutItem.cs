// Stands in for Telerik UI for Blazor: an item of TelerikGridLayout, placed at Row and Column (counted from 1).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class GridLayoutItem : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public int? Row { get; set; }
        [Parameter] public int? Column { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-grid-layout-item");
            builder.AddAttribute(2, "style", (Row.HasValue ? $"grid-row:{Row};" : "") + (Column.HasValue ? $"grid-column:{Column}" : ""));
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }
}
