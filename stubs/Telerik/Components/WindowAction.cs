// Stands in for Telerik UI for Blazor: a title bar action of TelerikWindow; the pages use Close.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class WindowAction : ComponentBase
    {
        [CascadingParameter] private TelerikWindow Window { get; set; }

        [Parameter] public string Name { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only Close draws a button here; Telerik's Minimize and Maximize actions draw
            // nothing.
            if (Name == "Close" && Window != null)
            {
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "type", "button");
                builder.AddAttribute(2, "class", "k-window-action btn-close");
                builder.AddAttribute(3, "aria-label", "Close");
                builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, Window.CloseAsync));
                builder.CloseElement();
            }
        }
    }
}
