/*
 * Draws the card page's top bar: a calendar toggle, previous and next arrows around a title, and a
 * reset button. It holds no state of its own. Each button invokes a parent callback, and the
 * parent changes its fields and renders the bar again with new parameters. The title is the month
 * name while the calendar is open and the Sunday-to-Saturday week containing CurrentDate
 * otherwise.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace TeamApp.Pages.Time.Card;

public class HeaderToolBar : ComponentBase
{
    [Parameter] public DateTime MinDate { get; set; }
    
    [Parameter] public DateTime MaxDate { get; set; }
    
    [Parameter] public DateTime CurrentDate { get; set; }
    
    [Parameter] public bool ShowCalendar { get; set; }
    
    [Parameter] public EventCallback OnToggleCalendar { get; set; }
    
    [Parameter] public EventCallback OnPrevDate { get; set; }
    
    [Parameter] public EventCallback OnNextDate { get; set; }

    [Parameter] public EventCallback OnResetCalendar { get; set; }

    /// <summary>
    /// All titles and enable flags are recomputed from the parameters on every render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var monthTitle = CurrentDate.ToString("MMMM");
        var weekStart = CurrentDate.AddDays(-(int)CurrentDate.DayOfWeek);
        var weekEnd = weekStart.AddDays(6);
        // The month abbreviation is printed on both ends, so a week that runs from the 30th of one
        // month into the next shows two different months.
        var weekTitle = $"{weekStart.ToString("MMM")} {weekStart.Day} - {weekEnd.ToString("MMM")} {weekEnd.Day}";
        // MinDate is a Sunday at midnight. In its own week weekStart equals it, as long as
        // CurrentDate carries no time of day, so the strict comparison disables going back any
        // further.
        var canGoPrev = weekStart > MinDate;
        // In the sixth week weekEnd is week start plus 41 days, a Saturday midnight, which is 1 ms
        // past MaxDate, so the button is disabled. In the fifth week weekEnd is plus 34 days and
        // it stays enabled.
        var canGoNext = weekEnd < MaxDate;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container border-bottom bg-white");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "py-2");
        // Gives the toggle and reset columns a fixed 10% each and the middle the rest, so the
        // title stays centred.
        builder.AddAttribute(4, "style", "display: grid; grid-template-columns: 10% 1fr 10%;");
        
        builder.OpenElement(5, "div");
        builder.OpenComponent<TelerikButton>(6);
        builder.AddComponentParameter(7, "Icon", (object)FontIcon.Calendar);
        builder.AddComponentParameter(8, "Rounded", "full");
        builder.AddComponentParameter(9, "FillMode", "flat");
        builder.AddComponentParameter(10, "ThemeColor", "secondary");
        builder.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnToggleCalendar));
        builder.CloseComponent();
        builder.CloseElement();
        
        builder.AddMarkupContent(12, "\r\n        ");
        
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "d-flex align-items-center justify-content-center");
        builder.OpenComponent<TelerikButton>(15);
        builder.AddComponentParameter(16, "Icon", (object)FontIcon.ChevronLeft);
        builder.AddComponentParameter(17, "Rounded", "full");
        builder.AddComponentParameter(18, "FillMode", "flat");
        builder.AddComponentParameter(19, "ThemeColor", "secondary");
        builder.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnPrevDate));
        builder.AddComponentParameter(21, "Enabled", canGoPrev);
        builder.CloseComponent();
        
        builder.AddMarkupContent(22, "\r\n            ");
        
        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "d-block mx-3 text-center");
        builder.AddAttribute(25, "style", "width: 120px;");
        // The span's width is fixed at 120px so the arrows don't shift as the title text changes.
        builder.AddContent(26, ShowCalendar ? monthTitle : weekTitle);
        builder.CloseElement();
        
        builder.AddMarkupContent(27, "\r\n            ");
        
        builder.OpenComponent<TelerikButton>(28);
        builder.AddComponentParameter(29, "Icon", (object)FontIcon.ChevronRight);
        builder.AddComponentParameter(30, "Rounded", "full");
        builder.AddComponentParameter(31, "FillMode", "flat");
        builder.AddComponentParameter(32, "ThemeColor", "secondary");
        builder.AddComponentParameter(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnNextDate));
        builder.AddComponentParameter(34, "Enabled", canGoNext);
        builder.CloseComponent();
        builder.CloseElement();
        
        builder.AddMarkupContent(35, "\r\n        ");
        
        builder.OpenElement(36, "div");
        builder.OpenComponent<TelerikButton>(37);
        builder.AddComponentParameter(38, "Icon", (object)FontIcon.ArrowRotateCcw);
        builder.AddComponentParameter(39, "Rounded", "full");
        builder.AddComponentParameter(40, "FillMode", "flat");
        builder.AddComponentParameter(41, "ThemeColor", "success");
        builder.AddComponentParameter(42, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnResetCalendar));
        builder.CloseComponent();
        builder.CloseElement();
        
        builder.CloseElement();
        builder.CloseElement();
    }
    
    /// <summary>
    /// The click arguments are dropped, because the parent's callbacks take none.
    /// </summary>
    private async Task HandleOnToggleCalendar() => await OnToggleCalendar.InvokeAsync();
    private async Task HandleOnPrevDate() => await OnPrevDate.InvokeAsync();
    private async Task HandleOnNextDate() => await OnNextDate.InvokeAsync();
    private async Task HandleOnResetCalendar() => await OnResetCalendar.InvokeAsync();
}
