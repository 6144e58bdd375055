// Stands in for Telerik UI for Blazor: TelerikLoader, a small spinner while Visible.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Draws a Bootstrap spinner span instead of Telerik's k-loader segment markup.
    /// </summary>
    public class TelerikLoader : ComponentBase
    {
        [Parameter] public bool Visible { get; set; } = true;
        [Parameter] public string Class { get; set; }
        [Parameter] public string ThemeColor { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Visible)
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "class", $"k-loader spinner-border spinner-border-sm text-{ThemeColor} {Class}");
                builder.AddAttribute(2, "role", "status");
                builder.CloseElement();
            }
        }
    }
}
