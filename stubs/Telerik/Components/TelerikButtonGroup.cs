// Stands in for Telerik UI for Blazor: TelerikButtonGroup; in Single mode selecting one toggle button clears the others.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikButtonGroup : ComponentBase
    {
        internal readonly List<ButtonGroupToggleButton> Buttons = new();

        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public ButtonGroupSelectionMode SelectionMode { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-button-group btn-group");
            builder.AddAttribute(2, "role", "group");
            builder.OpenComponent<CascadingValue<TelerikButtonGroup>>(3);
            builder.AddComponentParameter(4, "Value", this);
            builder.AddComponentParameter(5, "IsFixed", true);
            builder.AddComponentParameter(6, "ChildContent", ChildContent);
            builder.CloseComponent();
            builder.CloseElement();
        }

        internal async Task SelectedAsync(ButtonGroupToggleButton selected)
        {
            if (SelectionMode != ButtonGroupSelectionMode.Single)
            {
                return;
            }
            foreach (var button in Buttons.Where(b => b != selected && b.Selected).ToList())
            {
                await button.SetSelectedAsync(false);
            }
        }
    }
}
