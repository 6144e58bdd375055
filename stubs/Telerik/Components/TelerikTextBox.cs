// Stands in for Telerik UI for Blazor: TelerikTextBox, a plain text input in a span.k-textbox, as Telerik renders it.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikTextBox : TelerikInputBase<string>
    {
        [Parameter] public bool Password { get; set; }
        [Parameter] public string Placeholder { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "k-textbox k-input");
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", Password ? "password" : "text");
            builder.AddAttribute(2, "id", Id);
            // Class and Width go on the inner input here; Telerik puts them on the outer
            // span.k-textbox.
            builder.AddAttribute(3, "class", "k-input-inner form-control " + Class);
            builder.AddAttribute(4, "style", WidthStyle);
            builder.AddAttribute(5, "placeholder", Placeholder);
            builder.AddAttribute(6, "disabled", !Enabled);
            builder.AddAttribute(7, "value", Value);
            builder.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync((string)e.Value)));
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
