// Stands in for Telerik UI for Blazor: TelerikMaskedTextBox, here a plain text input (the pages set no mask).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikMaskedTextBox : TelerikInputBase<string>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", "k-maskedtextbox form-control " + Class);
            builder.AddAttribute(4, "disabled", !Enabled);
            builder.AddAttribute(5, "value", Value);
            builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValueAsync((string)e.Value)));
            builder.CloseElement();
        }
    }
}
