// Stands in for Telerik UI for Blazor: a column of TelerikGrid, showing Field or its Template.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class GridColumn : ComponentBase, IDisposable
    {
        [CascadingParameter] private IGridColumnOwner Grid { get; set; }

        [Parameter] public string Field { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public bool? Visible { get; set; }
        [Parameter] public bool Groupable { get; set; } = true;
        [Parameter] public string Width { get; set; }
        [Parameter] public decimal MinResizableWidth { get; set; }
        [Parameter] public RenderFragment<object> Template { get; set; }
        [Parameter] public RenderFragment FooterTemplate { get; set; }
        [Parameter] public RenderFragment<GridGroupHeaderTemplateContext> GroupHeaderTemplate { get; set; }

        protected override void OnInitialized() => Grid?.AddColumn(this);

        public void Dispose() => Grid?.RemoveColumn(this);
    }

    /// <summary>The grid a column registers with.</summary>
    internal interface IGridColumnOwner
    {
        void AddColumn(GridColumn column);
        void RemoveColumn(GridColumn column);
    }
}
