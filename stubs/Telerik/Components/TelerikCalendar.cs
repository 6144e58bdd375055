// Stands in for Telerik UI for Blazor: TelerikCalendar, a month table to page through and pick a day from.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Date is the month shown; paging or NavigateTo reports it through DateChanged. Picking a day
    /// reports it through ValueChanged. Days outside Min and Max cannot be picked.
    /// </summary>
    public class TelerikCalendar : ComponentBase
    {
        /// <summary>
        /// The picked day is kept only in this field and drives the highlight, whereas Telerik
        /// takes the selected day from a Value parameter, which this stub does not have.
        /// </summary>
        private DateTime value;

        [Parameter] public DateTime Date { get; set; }
        [Parameter] public EventCallback<DateTime> DateChanged { get; set; }
        [Parameter] public EventCallback<DateTime> ValueChanged { get; set; }
        /// <summary>
        /// Only the month table is drawn and paged, and View is stored but never shown, unlike
        /// Telerik, which also has year, decade and century views.
        /// </summary>
        [Parameter] public CalendarView View { get; set; }
        [Parameter] public EventCallback<CalendarView> ViewChanged { get; set; }
        /// <summary>
        /// SelectionMode is ignored here, so a click always picks one day, where Telerik can also
        /// select Multiple days or a Range.
        /// </summary>
        [Parameter] public CalendarSelectionMode SelectionMode { get; set; }
        [Parameter] public DateTime Min { get; set; } = new DateTime(1900, 1, 1);
        [Parameter] public DateTime Max { get; set; } = new DateTime(2099, 12, 31);
        [Parameter] public RenderFragment<DateTime> MonthCellTemplate { get; set; }
        [Parameter] public string Size { get; set; }

        protected override void OnParametersSet()
        {
            if (Date == default)
            {
                Date = DateTime.Today;
            }
        }

        public void NavigateTo(DateTime date, CalendarView view)
        {
            Date = date;
            View = view;
            DateChanged.InvokeAsync(date);
            StateHasChanged();
        }

        private Task Page(int months)
        {
            Date = Date.AddMonths(months);
            return DateChanged.InvokeAsync(Date);
        }

        private Task Pick(DateTime day)
        {
            value = day;
            return ValueChanged.InvokeAsync(day);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var first = new DateTime(Date.Year, Date.Month, 1);
            // Weeks always start on Sunday here, whereas Telerik starts them on the current
            // culture's first day of the week.
            var start = first.AddDays(-(int)first.DayOfWeek);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-calendar " + (Size == "lg" || Size == "large" ? "fs-5" : ""));
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "k-calendar-header d-flex align-items-center");
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "btn btn-link");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => Page(-1)));
            builder.AddContent(8, "\u2039");
            builder.CloseElement();
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "k-calendar-title flex-grow-1 text-center");
            builder.AddContent(11, first.ToString("MMMM yyyy"));
            builder.CloseElement();
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "class", "btn btn-link");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create(this, () => Page(1)));
            builder.AddContent(16, "\u203A");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(17, "table");
            builder.AddAttribute(18, "class", "k-calendar-table table table-sm text-center mb-0");
            builder.OpenElement(19, "tr");
            for (int d = 0; d < 7; d++)
            {
                builder.OpenElement(20, "th");
                builder.AddContent(21, start.AddDays(d).ToString("ddd"));
                builder.CloseElement();
            }
            builder.CloseElement();
            for (var week = start; week <= first.AddMonths(1).AddDays(-1); week = week.AddDays(7))
            {
                builder.OpenElement(22, "tr");
                for (int d = 0; d < 7; d++)
                {
                    var day = week.AddDays(d);
                    builder.OpenElement(23, "td");
                    builder.AddAttribute(24, "class", "k-calendar-td" + (day.Month != first.Month ? " k-other-month text-muted" : "")
                        + (day == value ? " k-selected table-primary" : "") + (day == DateTime.Today ? " k-today fw-bold" : ""));
                    if (day >= Min.Date && day <= Max.Date)
                    {
                        builder.AddAttribute(25, "role", "button");
                        builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, () => Pick(day)));
                    }
                    else
                    {
                        builder.AddAttribute(27, "style", "opacity:.4");
                    }
                    if (MonthCellTemplate != null)
                    {
                        builder.AddContent(28, MonthCellTemplate(day));
                    }
                    else
                    {
                        builder.AddContent(29, day.Day);
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
