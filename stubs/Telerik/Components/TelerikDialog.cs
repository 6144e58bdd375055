// Stands in for Telerik UI for Blazor: TelerikDialog, a modal box with a title, content and buttons while Visible.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    public class TelerikDialog : ComponentBase
    {
        [Parameter] public bool Visible { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public bool CloseOnOverlayClick { get; set; }
        [Parameter] public RenderFragment DialogContent { get; set; }
        [Parameter] public RenderFragment DialogButtons { get; set; }

        /// <summary>
        /// Closing here only sets this component's own Visible and there is no VisibleChanged
        /// callback, so a parent that passes Visible=true shows the dialog again on its next
        /// render. Telerik's dialog raises VisibleChanged when the user closes it.
        /// </summary>
        private void Close() => Visible = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Visible)
            {
                return;
            }
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-overlay");
            builder.AddAttribute(2, "style", "position:fixed;inset:0;background:rgba(0,0,0,.5);z-index:10000");
            if (CloseOnOverlayClick)
            {
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, Close));
            }
            builder.CloseElement();
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-dialog card");
            builder.AddAttribute(6, "role", "dialog");
            builder.AddAttribute(7, "style", $"position:fixed;z-index:10001;top:50%;left:50%;transform:translate(-50%,-50%);width:{Width ?? "auto"}");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "k-dialog-titlebar card-header d-flex");
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "k-dialog-title flex-grow-1");
            builder.AddContent(12, Title);
            builder.CloseElement();
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "btn-close");
            builder.AddAttribute(16, "aria-label", "Close");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, Close));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "k-dialog-content card-body");
            builder.AddContent(20, DialogContent);
            builder.CloseElement();
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "k-dialog-actions card-footer text-end");
            builder.AddContent(23, DialogButtons);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
