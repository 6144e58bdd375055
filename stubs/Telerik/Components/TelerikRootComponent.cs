// Stands in for Telerik UI for Blazor: TelerikRootComponent, which cascades the DialogFactory and shows its alerts.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikRootComponent : ComponentBase, IDisposable
    {
        private readonly DialogFactory dialogs = new DialogFactory();

        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void OnInitialized() => dialogs.Changed += Rerender;

        public void Dispose() => dialogs.Changed -= Rerender;

        private void Rerender() => InvokeAsync(StateHasChanged);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<DialogFactory>>(0);
            builder.AddComponentParameter(1, "Value", dialogs);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", ChildContent);
            builder.CloseComponent();
            // Only the first alert is drawn, with a single OK button; Telerik's root also shows
            // confirm and prompt dialogs.
            if (dialogs.Alerts.Count > 0)
            {
                var alert = dialogs.Alerts[0];
                builder.OpenComponent<TelerikDialog>(4);
                builder.AddComponentParameter(5, "Visible", true);
                builder.AddComponentParameter(6, "Title", alert.Title);
                builder.AddComponentParameter(7, "DialogContent", (RenderFragment)(content => content.AddContent(8, alert.Text)));
                builder.AddComponentParameter(9, "DialogButtons", (RenderFragment)(buttons =>
                {
                    buttons.OpenElement(10, "button");
                    buttons.AddAttribute(11, "type", "button");
                    buttons.AddAttribute(12, "class", "k-button btn btn-primary");
                    buttons.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, dialogs.Close));
                    buttons.AddContent(14, "OK");
                    buttons.CloseElement();
                }));
                builder.CloseComponent();
            }
        }
    }
}
