/*
 * Renders the pay-period bar: previous and next buttons around a Start date picker, with the End
 * date shown as plain text. Edits to Start go straight into the FormModel object the parent passed
 * in. Each button click or date commit is forwarded through a Handle method to a parameterless
 * parent EventCallback, and this component computes no dates itself. Both arrow buttons are
 * disabled while the range type is Range.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using FontIcon = Telerik.FontIcons.FontIcon;
using TeamApp.Models.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Models.ViewModels;

namespace TeamApp.Pages.Time.Timesheet;

public class TimesheetToolBar : ComponentBase
{
    [Parameter] public bool ShowForm { get; set; } = false;

    [Parameter] public DateFilter FormModel { get; set; } = default!;

    [Parameter] public EventCallback OnToggleShowForm { get; set; }

    [Parameter] public EventCallback OnChange { get; set; }

    [Parameter] public EventCallback OnPrevDate { get; set; }

    [Parameter] public EventCallback OnNextDate { get; set; }

    [Parameter] public EventCallback OnReset { get; set; }

    private async Task HandleOnToggleShowForm()
    {
        await OnToggleShowForm.InvokeAsync();
    }

    /// <summary>
    /// Each Handle method invokes its parent callback with no arguments, whatever argument type the
    /// triggering event carries.
    /// </summary>
    private async Task HandleOnChange()
    {
        await OnChange.InvokeAsync();
    }


    private async Task HandleOnPrevDate()
    {
        await OnPrevDate.InvokeAsync();
    }

    private async Task HandleOnNextDate()
    {
        await OnNextDate.InvokeAsync();
    }

    private async Task HandleOnReset()
    {
        await OnReset.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This is recomputed on every render, so a change to FormModel.Range takes effect here
        // only when this component next renders.
        bool isRange = FormModel.Range == DateRangeType.Range;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container border-bottom bg-white");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "py-2");
        builder.AddMarkupContent(4, "<div class=\"w-100 text-center\"><span>Pay Period</span></div>\r\n        ");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "align-items-center justify-content-center");

        builder.OpenComponent<TelerikButton>(7);
        builder.AddComponentParameter(8, "Icon", FontIcon.ChevronLeft);
        builder.AddComponentParameter(9, "Rounded", "full");
        builder.AddComponentParameter(10, "FillMode", "solid");
        builder.AddComponentParameter(11, "Enabled", !isRange);
        // The parameterless handler overload is used here, so the click's MouseEventArgs are
        // dropped and the parent receives only the signal.
        builder.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnPrevDate));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n            ");

        builder.OpenComponent<TelerikDatePicker<DateTime>>(14);
        builder.AddComponentParameter(15, "Width", "150px");
        builder.AddComponentParameter(16, "Format", "MM/dd/yyyy");
        // ValueChanged stores each picked date in FormModel.Start, on the same object the parent
        // supplied. OnChange then sends a parameterless notice upward, and the parent can read the
        // new date from that shared object.
        builder.AddComponentParameter(17, "OnChange", EventCallback.Factory.Create<object>(this, HandleOnChange));
        builder.AddComponentParameter(18, "Value", FormModel.Start);
        builder.AddComponentParameter(19, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { FormModel.Start = value; }));
        builder.AddComponentParameter(20, "ValueExpression", (Expression<Func<DateTime>>)(() => FormModel.Start));
        builder.CloseComponent();
        builder.AddMarkupContent(21, "\r\n            ");
        builder.AddMarkupContent(22, "<span> - </span>\r\n            ");

        builder.OpenElement(23, "span");
        // End is display-only in this bar. A null End, or a null FormModel, renders an empty span;
        // otherwise the date is formatted as MM/dd/yyyy.
        builder.AddContent(24, FormModel?.End?.ToString("MM/dd/yyyy") ?? "");
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n            ");

        builder.OpenComponent<TelerikButton>(26);
        builder.AddComponentParameter(27, "Icon", FontIcon.ChevronRight);
        builder.AddComponentParameter(28, "Rounded", "full");
        builder.AddComponentParameter(29, "FillMode", "solid");
        builder.AddComponentParameter(30, "Enabled", !isRange);
        builder.AddComponentParameter(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnNextDate));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

}
