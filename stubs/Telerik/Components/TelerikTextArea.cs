// Stands in for Telerik UI for Blazor: TelerikTextArea, a plain textarea.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikTextArea : TelerikInputBase<string>
    {
        [Parameter] public bool AutoSize { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "textarea");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "class", "k-textarea form-control " + Class);
            // AutoSize sets rows to the line count, at least 3, unlike Telerik's height-to-content
            // resizing.
            builder.AddAttribute(3, "rows", AutoSize ? Math.Max(3, (Value ?? "").Split('\n').Length) : 3);
            builder.AddAttribute(4, "disabled", !Enabled);
            builder.AddAttribute(5, "value", Value);
            builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync((string)e.Value)));
            builder.CloseElement();
        }
    }
}
