// Stands in for Telerik UI for Blazor: TelerikValidationSummary, every message of the form.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikValidationSummary : ComponentBase
    {
        [Parameter] public string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ValidationSummary>(0);
            builder.AddComponentParameter(1, "class", "k-validation-summary text-danger " + Class);
            builder.CloseComponent();
        }
    }
}
