// Stands in for Telerik UI for Blazor: TelerikToggleButton, a button that switches Selected on each click.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Draws a Bootstrap button instead of Telerik's themed markup and lacks Telerik's OnClick and
    /// ThemeColor parameters.
    /// </summary>
    public class TelerikToggleButton : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public bool Selected { get; set; }
        [Parameter] public EventCallback<bool> SelectedChanged { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "k-button k-toggle-button btn " + (Selected ? "btn-primary k-selected" : "btn-outline-secondary"));
            builder.AddAttribute(3, "aria-pressed", Selected ? "true" : "false");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, Toggle));
            builder.AddContent(5, ChildContent);
            builder.CloseElement();
        }

        private Task Toggle()
        {
            Selected = !Selected;
            return SelectedChanged.InvokeAsync(Selected);
        }
    }
}
