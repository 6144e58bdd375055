// Stands in for Telerik UI for Blazor: TelerikNotification, a corner stack of messages that close after a while.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Draws Bootstrap alerts in place of Telerik's notification markup.
    /// </summary>
    public class TelerikNotification : ComponentBase
    {
        private readonly List<NotificationModel> shown = new();

        /// <summary>
        /// A plain fragment here, given no NotificationModel, whereas Telerik's Template receives
        /// the model as its context.
        /// </summary>
        [Parameter] public RenderFragment Template { get; set; }
        [Parameter] public NotificationHorizontalPosition HorizontalPosition { get; set; } = NotificationHorizontalPosition.Right;
        [Parameter] public NotificationVerticalPosition VerticalPosition { get; set; } = NotificationVerticalPosition.Bottom;
        [Parameter] public string Class { get; set; }

        public void Show(NotificationModel model)
        {
            shown.Add(model);
            StateHasChanged();
            if (model.CloseAfter > 0)
            {
                _ = Task.Delay(model.CloseAfter).ContinueWith(_ => InvokeAsync(() => Hide(model)));
            }
        }

        private void Hide(NotificationModel model)
        {
            shown.Remove(model);
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (shown.Count == 0)
            {
                return;
            }
            string side = HorizontalPosition == NotificationHorizontalPosition.Left ? "left:1rem" : HorizontalPosition == NotificationHorizontalPosition.Right ? "right:1rem" : "left:50%;transform:translateX(-50%)";
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-notification-group " + Class);
            builder.AddAttribute(2, "style", $"position:fixed;{side};{(VerticalPosition == NotificationVerticalPosition.Top ? "top" : "bottom")}:1rem;z-index:10002");
            foreach (var model in shown)
            {
                builder.OpenElement(3, "div");
                builder.SetKey(model);
                builder.AddAttribute(4, "class", "k-notification alert d-flex alert-" + (model.ThemeColor == "error" ? "danger" : model.ThemeColor ?? "secondary"));
                builder.AddAttribute(5, "role", "alert");
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "flex-grow-1");
                if (Template != null)
                {
                    builder.AddContent(8, Template);
                }
                else
                {
                    builder.AddContent(9, model.Text);
                }
                builder.CloseElement();
                builder.OpenElement(10, "button");
                builder.AddAttribute(11, "type", "button");
                builder.AddAttribute(12, "class", "btn-close ms-2");
                builder.AddAttribute(13, "aria-label", "Close");
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, () => Hide(model)));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    public enum NotificationHorizontalPosition { Left, Center, Right }

    public enum NotificationVerticalPosition { Top, Bottom }
}
