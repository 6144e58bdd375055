// Stands in for Telerik UI for Blazor: TelerikFontIcon, a span with the icon's glyph or the given icon class.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.FontIcons;

namespace Telerik.Blazor.Components
{
    public class TelerikFontIcon : ComponentBase
    {
        /// <summary>A FontIcon; any other value is taken as an icon class name.</summary>
        [Parameter] public object Icon { get; set; }
        [Parameter] public string IconClass { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string ThemeColor { get; set; }
        [Parameter] public string Size { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string name = Icon is FontIcon icon ? "k-i-" + icon.ToString().ToLowerInvariant() : Icon?.ToString();
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", $"k-icon k-font-icon {name} {IconClass} {Class}" + (ThemeColor != null ? " text-" + ThemeColor : "") + (Size == "lg" ? " fs-5" : ""));
            builder.AddAttribute(2, "aria-hidden", "true");
            if (Icon is FontIcon glyph)
            {
                builder.AddContent(3, FontIconGlyphs.Glyph(glyph));
            }
            builder.CloseElement();
        }
    }
}
