// Stands in for Telerik UI for Blazor: TelerikAnimationContainer, a fixed panel whose content exists only while shown.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikAnimationContainer : ComponentBase
    {
        private bool shown;

        [Parameter] public RenderFragment ChildContent { get; set; }
        /// <summary>
        /// AnimationType is ignored, so the content appears and disappears at once, where Telerik
        /// animates it.
        /// </summary>
        [Parameter] public AnimationType AnimationType { get; set; }
        [Parameter] public string Top { get; set; }
        [Parameter] public string Left { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public string Class { get; set; }

        public Task ToggleAsync()
        {
            shown = !shown;
            StateHasChanged();
            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (shown)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "k-animation-container " + Class);
                builder.AddAttribute(2, "style", $"position:fixed;z-index:9999;overflow:auto;top:{Top ?? "0"};left:{Left ?? "0"};width:{Width ?? "auto"}");
                builder.AddContent(3, ChildContent);
                builder.CloseElement();
            }
        }
    }
}
