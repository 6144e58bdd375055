/*
 * Renders a toolbar row for an attendance date filter, with a toggle button on the left, previous
 * and next arrows around a date-range label in the middle, and a reset button on the right. Each
 * click goes through a private handler that awaits the matching EventCallback parameter, so the
 * parent owns every state change and this component keeps nothing but its parameters. The label
 * text, label width and arrow enabled state are read from FormModel on each render, so FormModel
 * must be set before the first render.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Models.Enums;
using TeamApp.Models.ViewModels;
using Telerik.FontIcons;

namespace TeamApp.Pages.Time.Attendance;

public class AttendanceToolBar : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Computed once per render and used by both arrows, so a Day range disables stepping in
        // either direction from this toolbar.
        var isDayType = FormModel.Range == DateRangeType.Day;
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container border-bottom bg-white");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "py-2");
        // The two 10% side columns hold the toggle and reset buttons, and the middle column takes
        // the remaining width for the date navigation.
        __builder.AddAttribute(4, "style", "display: grid; grid-template-columns: 10% 1fr 10%;");
        __builder.OpenElement(5, "div");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(6);
        // Points up while ShowForm is true and down while it is false; the parent must pass back a
        // changed ShowForm for the icon to flip.
        __builder.AddComponentParameter(7, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object) (ShowForm ? Telerik.FontIcons.FontIcon.ChevronUp : Telerik.FontIcons.FontIcon.ChevronDown)));
        __builder.AddComponentParameter(8, "Rounded", (object) "full");
        __builder.AddComponentParameter(9, "FillMode", (object) "flat");
        __builder.AddComponentParameter(10, "ThemeColor", (object) "secondary");
        __builder.AddComponentParameter(11, "OnClick", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object) this, new System.Func<System.Threading.Tasks.Task>(this.HandleOnToggleShowForm))));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(12, "\r\n        ");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "d-flex align-items-center justify-content-center");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(15);
        __builder.AddComponentParameter(16, "Icon", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FontIcon>(FontIcon.ChevronLeft));
        __builder.AddComponentParameter(17, "Rounded", (object) "full");
        __builder.AddComponentParameter(18, "FillMode", (object) "solid");
        __builder.AddComponentParameter(19, "Enabled", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!isDayType));
        __builder.AddComponentParameter(20, "OnClick", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object) this, new System.Func<System.Threading.Tasks.Task>(this.HandleOnPrevDate))));
        __builder.CloseComponent();
        __builder.AddMarkupContent(21, "\r\n            ");
        __builder.OpenElement(22, "span");
        __builder.AddAttribute(23, "class", "d-block mx-2 text-center");
        Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder renderTreeBuilder1 = __builder;
        int num = 24;
        string str1 = "style";
        string str2;
        // A fixed width keeps the arrows from shifting as the text changes: 120px fits one
        // MM/dd/yyyy date (10 characters), and 190px fits "start - end" (23 characters).
        if (!FormModel.End.HasValue)
        {
            str2 = "width: 120px";
        }
        else
        {
            DateTime? end = FormModel.End;
            str2 = "width: " + (end.HasValue ? "190" : (object) (int?) null) + "px";
        }
        string str3 = str2;
        renderTreeBuilder1.AddAttribute(num, str1, (object) str3);
        // In a .NET custom format the slashes become the current culture's date separator, so the
        // shown separator can vary by culture.
        __builder.AddContent(25, FormModel.Start.ToString("MM/dd/yyyy"));
        Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder renderTreeBuilder2 = __builder;
        int num1 = 26;
        string str4;
        // With no End the label shows only the start date; otherwise " - " and the end date in the
        // same format are appended.
        if (!FormModel.End.HasValue)
        {
            str4 = "";
        }
        else
        {
            DateTime? end1 = FormModel.End;
            object obj = end1.HasValue ? (object) end1.GetValueOrDefault().ToString("MM/dd/yyyy") : (object) null;
            str4 = " - " + obj;
        }
        renderTreeBuilder2.AddContent(num1, str4);
        __builder.CloseElement();
        __builder.AddMarkupContent(27, "\r\n            ");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(28);
        __builder.AddComponentParameter(29, "Icon", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<FontIcon>(FontIcon.ChevronRight));
        __builder.AddComponentParameter(30, "Rounded", (object) "full");
        __builder.AddComponentParameter(31, "FillMode", (object) "solid");
        // Uses the same isDayType rule as the previous arrow, so both arrows are always enabled or
        // disabled together.
        __builder.AddComponentParameter(32, "Enabled", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!isDayType));
        __builder.AddComponentParameter(33, "OnClick", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object) this, new System.Func<System.Threading.Tasks.Task>(this.HandleOnNextDate))));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(34, "\r\n        ");
        __builder.OpenElement(35, "div");
        __builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(36);
        // The reset button has no enabled rule and can always be clicked; what a reset changes is
        // left to the parent's OnReset.
        __builder.AddComponentParameter(37, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object) Telerik.FontIcons.FontIcon.ArrowRotateCcw));
        __builder.AddComponentParameter(38, "Rounded", (object) "full");
        __builder.AddComponentParameter(39, "FillMode", (object) "flat");
        __builder.AddComponentParameter(40, "ThemeColor", (object) "success");
        __builder.AddComponentParameter(41, "OnClick", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object) this, new System.Func<System.Threading.Tasks.Task>(this.HandleOnReset))));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Only chooses the toggle icon's direction; showing or hiding the form itself happens outside
    /// this component.
    /// </summary>
    [Parameter] public bool ShowForm { get; set; }
    /// <summary>
    /// Dereferenced for Range at the top of each render, so a null value throws before anything is
    /// drawn.
    /// </summary>
    [Parameter] public DateFilter FormModel { get; set; }
    /// <summary>
    /// If a callback is left unset, its InvokeAsync completes without doing anything, so that
    /// button is inert.
    /// </summary>
    [Parameter] public EventCallback OnToggleShowForm { get; set; }
    [Parameter] public EventCallback OnPrevDate { get; set; }
    [Parameter] public EventCallback OnNextDate { get; set; }
    [Parameter] public EventCallback OnReset { get; set; }


    /// <summary>
    /// Awaiting the callback lets the parent's async work finish before the click is done;
    /// EventCallback also re-renders the parent that created it.
    /// </summary>
    private async Task HandleOnToggleShowForm()
    {
        await OnToggleShowForm.InvokeAsync();
    }

    /// <summary>
    /// Runs only while the range is not Day, because the button is disabled otherwise; the parent
    /// computes the earlier range.
    /// </summary>
    private async Task HandleOnPrevDate()
    {
        await OnPrevDate.InvokeAsync();
    }

    /// <summary>
    /// Mirrors HandleOnPrevDate for the next range, under the same Day-range restriction.
    /// </summary>
    private async Task HandleOnNextDate()
    {
        await OnNextDate.InvokeAsync();
    }

    /// <summary>
    /// Forwards the reset click unchanged.
    /// </summary>
    private async Task HandleOnReset()
    {
        await OnReset.InvokeAsync();
    }
}
