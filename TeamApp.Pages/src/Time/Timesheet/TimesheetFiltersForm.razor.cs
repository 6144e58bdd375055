/*
 * Renders the timesheet date filter as a Telerik form on a 12-column grid. Units (3 columns) and
 * Calendar Range (9) fill the first row, and the Start and End dates (6 each) fill the second.
 * Each input writes straight into the parent-supplied FormModel through its ValueChanged lambda,
 * and HandleOnUpdate passes the form's OnUpdate on to the parent unchanged. The End picker is
 * enabled only while the range type is Range, a flag recomputed on each render.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TeamApp.Models.ViewModels;
using TeamApp.Models.Enums;
using Telerik.Blazor.Components;

namespace TeamApp.Pages.Time.Timesheet;
public class TimesheetFiltersForm : ComponentBase
{
    [Parameter] public DateFilter FormModel { get; set; } = default!;

    [Parameter] public EventCallback<FormUpdateEventArgs> OnUpdate { get; set; }

    /// <summary>
    /// These are the options for the Calendar Range dropdown, shown in this order. The dropdown
    /// reads the anonymous objects by property name through TextField "Label" and ValueField
    /// "Value", so those property names must stay in step with the settings below.
    /// </summary>
    public readonly List<object> DataList = new()
    {
        new { Value = DateRangeType.Range, Label = "Range" },
        new { Value = DateRangeType.Days, Label = "Day(s)" },
        new { Value = DateRangeType.Weeks, Label = "Week(s)" },
        new { Value = DateRangeType.Months, Label = "Month(s)" },
        new { Value = DateRangeType.Quarters, Label = "Quarter(s)" },
        new { Value = DateRangeType.Years, Label = "Year(s)" },
        new { Value = DateRangeType.YearsPrior, Label = "Year(s) Prior" },
    };

    /// <summary>
    /// Forwards the update with its arguments unchanged; if the parent bound no handler, invoking
    /// the empty EventCallback completes without doing anything.
    /// </summary>
    private async Task HandleOnUpdate(FormUpdateEventArgs args)
    {
        await OnUpdate.InvokeAsync(args);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This is read once per render. Choosing Range in the dropdown sets FormModel.Range
        // through a callback bound to this component, which triggers a re-render and so enables
        // the End picker.
        bool isRange = FormModel.Range == DateRangeType.Range;

        // The model is handed to the form, but every FormItem uses its own Template. Each input is
        // therefore bound through its own Value, ValueChanged and ValueExpression triple, with the
        // expression naming the model property the input edits.
        builder.OpenComponent<TelerikForm>(0);
        builder.AddComponentParameter(1, "Model", FormModel);
        builder.AddComponentParameter(2, "OnUpdate", EventCallback.Factory.Create<FormUpdateEventArgs>(this, HandleOnUpdate));
        builder.AddComponentParameter(3, "Columns", 12);
        builder.AddComponentParameter(4, "ColumnSpacing", "1rem;");
        builder.AddComponentParameter(5, "Class", "border-bottom");
        builder.AddAttribute(6, "FormItems", (RenderFragment)(items =>
        {
            items.OpenComponent<FormItem>(7);
            items.AddComponentParameter(8, "ColSpan", 3);
            items.AddAttribute(9, "Template", (RenderFragment)(template =>
            {
                template.AddMarkupContent(10, "<label for=\"units\" class=\"k-label k-form-label\">Units</label>\r\n                ");
                template.OpenComponent<TelerikNumericTextBox<int>>(11);
                template.AddComponentParameter(12, "Id", "units");
                // Entry is limited to whole numbers from 1 through 999, since the box is typed as
                // int.
                template.AddComponentParameter(13, "Min", 1);
                template.AddComponentParameter(14, "Max", 999);
                template.AddComponentParameter(15, "Value", FormModel.Units);
                template.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => { FormModel.Units = value; }));
                template.AddComponentParameter(17, "ValueExpression", (Expression<Func<int>>)(() => FormModel.Units));
                template.CloseComponent();
            }));
            items.CloseComponent();
            items.AddMarkupContent(18, "\r\n        ");

            items.OpenComponent<FormItem>(19);
            items.AddComponentParameter(20, "ColSpan", 9);
            items.AddAttribute(21, "Template", (RenderFragment)(template =>
            {
                template.AddMarkupContent(22, "<label for=\"range\" class=\"k-label k-form-label\">Calendar Range</label>\r\n                ");
                template.OpenComponent<TelerikDropDownList<object, DateRangeType>>(23);
                template.AddComponentParameter(24, "Data", DataList);
                template.AddComponentParameter(25, "Id", "range");
                template.AddComponentParameter(26, "Width", "100%");
                template.AddComponentParameter(27, "TextField", "Label");
                template.AddComponentParameter(28, "ValueField", "Value");
                template.AddComponentParameter(29, "FillMode", "outline");
                template.AddComponentParameter(30, "Value", FormModel.Range);
                template.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<DateRangeType>(this, (DateRangeType value) => { FormModel.Range = value; }));
                template.AddComponentParameter(32, "ValueExpression", (Expression<Func<DateRangeType>>)(() => FormModel.Range));
                template.AddAttribute(33, "DropDownListSettings", (RenderFragment)(settings =>
                {
                    settings.OpenComponent<DropDownListPopupSettings>(34);
                    // Auto height lets the popup grow to fit its content, so all seven options in
                    // DataList are listed.
                    settings.AddComponentParameter(35, "Height", "auto");
                    settings.CloseComponent();
                }));
                template.CloseComponent();
            }));
            items.CloseComponent();
            items.AddMarkupContent(36, "\r\n        ");

            items.OpenComponent<FormItem>(37);
            items.AddComponentParameter(38, "ColSpan", 6);
            items.AddAttribute(39, "Template", (RenderFragment)(template =>
            {
                template.AddMarkupContent(40, "<label for=\"start-date\" class=\"k-label k-form-label\">Start Date</label>\r\n                ");
                template.OpenComponent<TelerikDatePicker<DateTime>>(41);
                template.AddComponentParameter(42, "Format", "MM/dd/yyyy");
                template.AddComponentParameter(43, "Value", FormModel.Start);
                template.AddComponentParameter(44, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { FormModel.Start = value; }));
                template.AddComponentParameter(45, "ValueExpression", (Expression<Func<DateTime>>)(() => FormModel.Start));
                template.CloseComponent();
            }));
            items.CloseComponent();
            items.AddMarkupContent(46, "\r\n        ");

            items.OpenComponent<FormItem>(47);
            items.AddComponentParameter(48, "ColSpan", 6);
            items.AddAttribute(49, "Template", (RenderFragment)(template =>
            {
                template.AddMarkupContent(50, "<label for=\"end-date\" class=\"k-label k-form-label\">End Date</label>\r\n                ");
                // The picker is typed as nullable DateTime, so End can be left empty, while the
                // Start picker above is non-nullable and always holds a date.
                template.OpenComponent<TelerikDatePicker<DateTime?>>(51);
                template.AddComponentParameter(52, "Format", "MM/dd/yyyy");
                // End can be edited only for the Range type; for the other types the disabled
                // picker still shows whatever value End already holds.
                template.AddComponentParameter(53, "Enabled", isRange);
                template.AddComponentParameter(54, "Value", FormModel.End);
                template.AddComponentParameter(55, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { FormModel.End = value; }));
                template.AddComponentParameter(56, "ValueExpression", (Expression<Func<DateTime?>>)(() => FormModel.End));
                template.CloseComponent();
            }));
            items.CloseComponent();
        }));
        builder.CloseComponent();
    }

}
