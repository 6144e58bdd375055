// Stands in for Telerik UI for Blazor: TelerikDrawer, a side menu over DrawerContent that lists Data through ItemsTemplate.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// While Expanded the menu lies over the content (Overlay mode) and a click beside it closes it;
    /// while collapsed, MiniMode keeps a narrow strip of the menu. Without an ItemsTemplate each
    /// item shows its Text and a click on it reports it through SelectedItemChanged.
    /// </summary>
    public class TelerikDrawer<TItem> : ComponentBase
    {
        [Parameter] public IEnumerable<TItem> Data { get; set; }
        [Parameter] public RenderFragment<IEnumerable<TItem>> ItemsTemplate { get; set; }
        [Parameter] public RenderFragment DrawerContent { get; set; }
        [Parameter] public TItem SelectedItem { get; set; }
        [Parameter] public EventCallback<TItem> SelectedItemChanged { get; set; }
        [Parameter] public bool Expanded { get; set; }
        [Parameter] public bool MiniMode { get; set; }
        [Parameter] public DrawerMode Mode { get; set; }

        /// <summary>
        /// Expanded changes only inside this component and there is no ExpandedChanged parameter.
        /// Telerik's drawer also raises ExpandedChanged when it toggles, so a two-way bound
        /// Expanded follows it.
        /// </summary>
        public Task ToggleAsync()
        {
            Expanded = !Expanded;
            StateHasChanged();
            return Task.CompletedTask;
        }

        private async Task Select(TItem item)
        {
            SelectedItem = item;
            await SelectedItemChanged.InvokeAsync(item);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var items = Data ?? Enumerable.Empty<TItem>();
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-drawer-container" + (Mode == DrawerMode.Overlay ? " k-drawer-overlay" : "") + (Expanded ? " k-drawer-expanded" : ""));
            builder.AddAttribute(2, "style", "position:relative;display:flex");
            if (Expanded && Mode == DrawerMode.Overlay)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "k-overlay");
                builder.AddAttribute(5, "style", "position:fixed;inset:0;background:rgba(0,0,0,.5);z-index:1000");
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, ToggleAsync));
                builder.CloseElement();
            }
            if (Expanded || MiniMode)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "k-drawer bg-white border-end" + (Expanded ? "" : " k-drawer-mini"));
                builder.AddAttribute(9, "style", (Expanded && Mode == DrawerMode.Overlay ? "position:fixed;top:0;bottom:0;left:0;z-index:1001;" : "") + (Expanded ? "width:240px" : "width:50px;overflow:hidden"));
                if (ItemsTemplate != null)
                {
                    builder.AddContent(10, ItemsTemplate(items));
                    builder.AddMarkupContent(20, "<style>.k-drawer-items ul{list-style:none;margin:0;padding:0}</style>");
                }
                else
                {
                    builder.OpenElement(11, "ul");
                    builder.AddAttribute(12, "class", "k-drawer-items list-unstyled");
                    foreach (TItem item in items)
                    {
                        builder.OpenElement(13, "li");
                        builder.AddAttribute(14, "class", "k-drawer-item p-2" + (Equals(item, SelectedItem) ? " k-selected" : ""));
                        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create(this, () => Select(item)));
                        // The item text is always read from a field named "Text", and no icon or
                        // link is drawn. Telerik's drawer takes its field names from TextField,
                        // IconField and UrlField, whose defaults are "Text", "Icon" and "Url".
                        builder.AddContent(16, item.GetFieldValue("Text"));
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "k-drawer-content flex-grow-1");
            builder.AddContent(19, DrawerContent);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
