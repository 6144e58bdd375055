// Stands in for Telerik UI for Blazor: a toggle button of a TelerikButtonGroup.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
    public class ButtonGroupToggleButton : ComponentBase, IDisposable
    {
        [CascadingParameter] private TelerikButtonGroup Group { get; set; }

        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public bool Selected { get; set; }
        [Parameter] public EventCallback<bool> SelectedChanged { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public bool Enabled { get; set; } = true;

        protected override void OnInitialized() => Group?.Buttons.Add(this);

        public void Dispose() => Group?.Buttons.Remove(this);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "k-button btn " + (Selected ? "btn-primary k-selected" : "btn-outline-primary"));
            builder.AddAttribute(3, "aria-pressed", Selected ? "true" : "false");
            builder.AddAttribute(4, "disabled", !Enabled);
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
            builder.AddContent(6, ChildContent);
            builder.CloseElement();
        }

        private async Task Click(MouseEventArgs args)
        {
            await OnClick.InvokeAsync(args);
            bool single = Group?.SelectionMode == ButtonGroupSelectionMode.Single;
            await SetSelectedAsync(single || !Selected);
            if (Selected && Group != null)
            {
                await Group.SelectedAsync(this);
            }
        }

        internal async Task SetSelectedAsync(bool selected)
        {
            if (Selected != selected)
            {
                Selected = selected;
                await SelectedChanged.InvokeAsync(selected);
                StateHasChanged();
            }
        }
    }
}
