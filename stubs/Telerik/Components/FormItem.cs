// Stands in for Telerik UI for Blazor: a field of TelerikForm, spanning ColSpan of the form's columns.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class FormItem : ComponentBase
    {
        [Parameter] public RenderFragment Template { get; set; }
        [Parameter] public int ColSpan { get; set; } = 1;
        [Parameter] public string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-form-field mb-2 " + Class);
            builder.AddAttribute(2, "style", $"grid-column:span {Math.Max(ColSpan, 1)}");
            builder.AddContent(3, Template);
            builder.CloseElement();
        }
    }
}
