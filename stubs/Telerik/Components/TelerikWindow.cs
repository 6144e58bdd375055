// Stands in for Telerik UI for Blazor: TelerikWindow, a fixed panel over the page while Visible.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// A Modal window lays an overlay behind itself; with CloseOnOverlayClick a click on it closes
    /// the window. Closing sets Visible to false through VisibleChanged.
    /// </summary>
    public class TelerikWindow : ComponentBase
    {
        [Parameter] public bool Visible { get; set; }
        [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
        /// <summary>
        /// Only Maximized changes the drawing, and StateChanged is never raised; Telerik also
        /// minimizes and raises StateChanged from its title bar actions.
        /// </summary>
        [Parameter] public WindowState State { get; set; }
        [Parameter] public EventCallback<WindowState> StateChanged { get; set; }
        [Parameter] public RenderFragment WindowTitle { get; set; }
        [Parameter] public RenderFragment WindowContent { get; set; }
        [Parameter] public RenderFragment WindowActions { get; set; }
        [Parameter] public bool Modal { get; set; }
        [Parameter] public bool CloseOnOverlayClick { get; set; }
        /// <summary>
        /// Centered is never read; this stub always centers the window.
        /// </summary>
        [Parameter] public bool Centered { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public string MaxHeight { get; set; }

        public async Task CloseAsync()
        {
            Visible = false;
            await VisibleChanged.InvokeAsync(false);
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Visible)
            {
                return;
            }
            if (Modal)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "k-overlay");
                builder.AddAttribute(2, "style", "position:fixed;inset:0;background:rgba(0,0,0,.5);z-index:10000");
                if (CloseOnOverlayClick)
                {
                    builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, CloseAsync));
                }
                builder.CloseElement();
            }
            bool maximized = State == WindowState.Maximized;
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-window card");
            builder.AddAttribute(6, "role", "dialog");
            builder.AddAttribute(7, "style", "position:fixed;z-index:10001;display:flex;flex-direction:column;top:50%;left:50%;transform:translate(-50%,-50%);"
                + $"width:{(maximized ? "100%" : Width ?? "auto")};height:{(maximized ? "100%" : Height ?? "auto")};max-height:{MaxHeight ?? "100%"}");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "k-window-titlebar card-header d-flex align-items-center");
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "k-window-title flex-grow-1");
            builder.AddContent(12, WindowTitle);
            builder.CloseElement();
            builder.OpenComponent<CascadingValue<TelerikWindow>>(13);
            builder.AddComponentParameter(14, "Value", this);
            builder.AddComponentParameter(15, "IsFixed", true);
            builder.AddComponentParameter(16, "ChildContent", WindowActions);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "k-window-content card-body");
            builder.AddAttribute(19, "style", "overflow:auto;flex:1 1 auto");
            builder.AddContent(20, WindowContent);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
