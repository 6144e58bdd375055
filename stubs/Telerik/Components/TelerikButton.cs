// Stands in for Telerik UI for Blazor: TelerikButton, a plain button (a submit button unless ButtonType says otherwise).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
    public class TelerikButton : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public ButtonType ButtonType { get; set; } = ButtonType.Submit;
        [Parameter] public bool Enabled { get; set; } = true;
        [Parameter] public object Icon { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public string ThemeColor { get; set; }
        [Parameter] public string FillMode { get; set; }
        [Parameter] public string Rounded { get; set; }
        [Parameter] public string Size { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", ButtonType.ToString().ToLowerInvariant());
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", ButtonClass(ThemeColor, FillMode, Size, Rounded) + " " + Class);
            builder.AddAttribute(4, "title", Title);
            builder.AddAttribute(5, "disabled", !Enabled);
            if (OnClick.HasDelegate)
            {
                builder.AddAttribute(6, "onclick", OnClick);
            }
            if (Icon != null)
            {
                builder.OpenComponent<TelerikFontIcon>(7);
                builder.AddComponentParameter(8, "Icon", Icon);
                builder.CloseComponent();
            }
            builder.AddContent(9, ChildContent);
            builder.CloseElement();
        }

        /// <summary>
        /// Bootstrap classes for the theme color ("base" when none), fill mode, size and rounding.
        /// </summary>
        internal static string ButtonClass(string themeColor, string fillMode, string size, string rounded)
        {
            // Bootstrap classes stand in for Telerik's own k-button-solid and sizing classes; here
            // ThemeColor "base" becomes light and "error" becomes danger.
            string color = themeColor == null || themeColor == "base" ? "light" : themeColor == "error" ? "danger" : themeColor;
            string fill = fillMode == "flat" || fillMode == "link" ? "btn-link" : fillMode == "outline" ? "btn-outline-" + color : "btn-" + color;
            return "k-button btn " + fill + (size == "sm" ? " btn-sm" : size == "lg" ? " btn-lg" : "") + (rounded == "full" ? " rounded-pill" : "");
        }
    }
}
