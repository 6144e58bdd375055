// Stands in for Telerik UI for Blazor: TelerikGridLayout, a CSS grid whose rows, columns and items the page lists.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikGridLayout : ComponentBase
    {
        internal readonly List<string> RowHeights = new();
        internal readonly List<string> ColumnWidths = new();

        [Parameter] public RenderFragment GridLayoutRows { get; set; }
        [Parameter] public RenderFragment GridLayoutColumns { get; set; }
        [Parameter] public RenderFragment GridLayoutItems { get; set; }
        [Parameter] public string RowSpacing { get; set; }
        [Parameter] public string ColumnSpacing { get; set; }

        /// <summary>A row or column adds its size once it is set up; the grid then lays out again.</summary>
        internal void Add(List<string> sizes, string size)
        {
            sizes.Add(size ?? "auto");
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-grid-layout");
            builder.AddAttribute(2, "style", $"display:grid;grid-template-rows:{string.Join(" ", RowHeights.DefaultIfEmpty("auto"))};"
                + $"grid-template-columns:{string.Join(" ", ColumnWidths.DefaultIfEmpty("1fr"))};row-gap:{RowSpacing ?? "0"};column-gap:{ColumnSpacing ?? "0"}");
            builder.OpenComponent<CascadingValue<TelerikGridLayout>>(3);
            builder.AddComponentParameter(4, "Value", this);
            builder.AddComponentParameter(5, "IsFixed", true);
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(7, GridLayoutRows);
                content.AddContent(8, GridLayoutColumns);
                content.AddContent(9, GridLayoutItems);
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
