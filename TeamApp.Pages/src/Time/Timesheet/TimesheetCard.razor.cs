/*
 * Renders one timesheet entry as a list item with an optional date column, a card of detail rows
 * and an Open button, followed by a modal window that hosts a TimeForm for the entry.
 * OnInitializedAsync copies Data.Id into TimeEditorInit, and the form receives that model along
 * with the allowed date range. IsVisible is the one flag behind the window. The Open button flips
 * it, the window's VisibleChanged clears it when the window closes itself, and the form sets it
 * through HandleVisibility.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using TeamWork.Core;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.Pages.Time.Common;

namespace TeamApp.Pages.Time.Timesheet;

public class TimesheetCard : ComponentBase
{
    [Parameter] public required TimesheetEntry Data { get; set; }

    [Parameter] public bool ShowDate { get; set; } = false;

    public bool IsVisible { get; set; } = false;

    private TimeEditorInitViewModel TimeEditorInit = new();

    [Inject] private ITeamWorkApiWrapper _services { get; set; } = default!;

    private TelerikAnimationContainer TimeEditorModalRef { get; set; } = default!;

    // Range for Time Date Picker
    private readonly DateTime MinDate = DateTime.Today.AddDays(0 - (int)DateTime.Today.DayOfWeek).AddDays(-TwoWeeks).Date;
    /// <summary>
    /// MinDate subtracts DayOfWeek (0 for Sunday) to reach the latest Sunday on or before today,
    /// then goes back 14 more days; for a Wednesday that is 3 + 14 = 17 days back, at midnight.
    /// MaxDate adds 41 days to that same Sunday, which is a Saturday at midnight, and subtracts 1
    /// ms, so it ends at 23:59:59.999 on the Friday before. Both values are fixed when the
    /// component instance is created.
    /// </summary>
    private readonly DateTime MaxDate = DateTime.Today.AddDays(0 - (int)DateTime.Today.DayOfWeek).AddDays(SixWeeks - 1).Subtract(new TimeSpan(0, 0, 0, 0, 1));
    private const int TwoWeeks = 14;
    private const int SixWeeks = 42;

    protected override async Task OnInitializedAsync()
    {
        // This runs once per instance, so TimeEditorInit keeps the Id that Data had at first
        // initialization even if the Data parameter changes later.
        TimeEditorInit = new()
        {
            Id = Data.Id,
        };

        await InvokeAsync(StateHasChanged);
    }

    private async Task ToggleTimeEditorModal()
    {
        await TimeEditorModalRef.ToggleAsync();
    }

    /// <summary>
    /// TimeForm calls this through OnVisibilityChanged, which lets the form open or close its own
    /// window; InvokeAsync runs StateHasChanged on the renderer's dispatcher.
    /// </summary>
    private async Task HandleVisibility(bool isVisible)
    {
        IsVisible = isVisible;

        await InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", "mb-3");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "template--main");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "text-center mt-3 text-muted");
        // The wrapper div is emitted either way and is filled only when ShowDate is set; Data.Date
        // is then read through .Value, so it must hold a date.
        if (ShowDate)
        {
            builder.OpenElement(6, "p");
            builder.AddAttribute(7, "class", "mb-0");
            // The "ddd", "MMM" and "yyyy" formats give a culture-dependent short weekday, a short
            // month and a four-digit year, with the day number shown between them.
            builder.AddContent(8, Data.Date.Value.ToString("ddd"));
            builder.CloseElement();

            builder.OpenElement(10, "h1");
            builder.AddAttribute(11, "class", "mb-0");
            builder.AddContent(12, Data.Date.Value.Day);
            builder.CloseElement();

            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "mb-0");
            builder.AddContent(16, Data.Date.Value.ToString("MMM"));
            builder.CloseElement();

            builder.OpenElement(18, "p");
            builder.AddAttribute(19, "class", "mb-0");
            builder.AddContent(20, Data.Date.Value.ToString("yyyy"));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "card");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "card-body");

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "d-flex align-items-center justify-content-between");
        builder.OpenElement(28, "div");
        builder.OpenElement(29, "h6");
        builder.AddAttribute(30, "style", "font-size: 1rem");
        builder.AddAttribute(31, "class", "mb-0");
        builder.AddContent(32, Data.ClientName);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Each row opens a region at its own sequence number, 8 apart. All rows but the first two
        // use the wide label, which reserves 30% of the row width.
        AddDetailRow(builder, 34, "Type", Data.Type, false);
        AddDetailRow(builder, 42, "Location", Data.LocName, false);
        AddDetailRow(builder, 50, "Project", Data.ProjectName, true);
        AddDetailRow(builder, 58, "Task", Data.TaskName, true);
        // "h:mm tt" gives a 12-hour time such as 1:05 PM, and "N2" gives two decimals, so 7.5
        // shows as 7.50; a missing value shows ---.
        AddDetailRow(builder, 66, "On", Data.On.HasValue ? Data.On.Value.ToString("h:mm tt") : "---", true);
        AddDetailRow(builder, 74, "Off", Data.Off.HasValue ? Data.Off.Value.ToString("h:mm tt") : "---", true);
        AddDetailRow(builder, 82, "Regular", Data.Regular.HasValue ? Data.Regular.Value.ToString("N2") : "---", true);
        AddDetailRow(builder, 90, "Total", Data.Total.HasValue ? Data.Total.Value.ToString("N2") : "---", true);

        builder.OpenElement(98, "div");
        builder.AddAttribute(99, "class", "d-flex justify-content-between");
        builder.AddMarkupContent(100, "<p style=\"font-size: 14px; min-width: 30%;\" class=\"mb-0\">Actions</p>\r\n                        ");
        builder.OpenElement(101, "p");
        builder.AddAttribute(102, "style", "font-size: 14px;");
        builder.AddAttribute(103, "class", "mb-0");
        builder.OpenComponent<TelerikButton>(104);
        // The callback's receiver is this component, so Blazor re-renders after the click and the
        // window below receives the new Visible value.
        builder.AddComponentParameter(105, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsVisible = !IsVisible; }));
        builder.AddComponentParameter(106, "Size", "sm");
        builder.AddComponentParameter(107, "ThemeColor", "secondary");
        builder.AddAttribute(108, "ChildContent", (RenderFragment)(content => content.AddContent(109, "Open")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // These closes end card-body, card, template--main and the li in that order, so the window
        // is rendered after the list item, not inside it.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<TelerikWindow>(111);
        builder.AddComponentParameter(112, "Width", "95%");
        builder.AddComponentParameter(113, "Height", "95%");
        builder.AddComponentParameter(114, "Modal", true);
        builder.AddComponentParameter(115, "Centered", true);
        builder.AddComponentParameter(116, "CloseOnOverlayClick", true);
        builder.AddComponentParameter(117, "Visible", IsVisible);
        // This keeps IsVisible in step when the window closes itself, for example on an overlay
        // click, so the flag does not stay true afterwards.
        builder.AddComponentParameter(118, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { IsVisible = value; }));
        builder.AddAttribute(119, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenComponent<TimeForm>(120);
            content.AddComponentParameter(121, "MinDate", MinDate);
            content.AddComponentParameter(122, "MaxDate", MaxDate);
            content.AddComponentParameter(123, "TimeEditorInit", TimeEditorInit);
            content.AddComponentParameter(124, "OnVisibilityChanged", EventCallback.Factory.Create<bool>(this, HandleVisibility));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits one label/value row inside its own region, which keeps the inner sequence numbers 0 to
    /// 9 apart from the caller's; wideLabel adds min-width: 30% to the label.
    /// </summary>
    private static void AddDetailRow(RenderTreeBuilder builder, int sequence, string label, object? value, bool wideLabel)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-content-between");
        builder.OpenElement(2, "p");
        builder.AddAttribute(3, "style", wideLabel ? "font-size: 14px; min-width: 30%;" : "font-size: 14px;");
        builder.AddAttribute(4, "class", "mb-0");
        builder.AddContent(5, label);
        builder.CloseElement();
        builder.OpenElement(6, "p");
        builder.AddAttribute(7, "style", "font-size: 14px;");
        builder.AddAttribute(8, "class", "mb-0");
        builder.AddContent(9, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
