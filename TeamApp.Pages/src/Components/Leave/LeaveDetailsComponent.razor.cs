/*
 * Builds a leave-request form as a hand-written render tree, binding Telerik inputs straight to
 * the cascaded LeaveRequest so the parent sees each edit as it happens. OnInitialized runs before
 * the first render: it fills in missing start and end dates and seeds MaxDays and DaysPlaceholder,
 * which the Days box reads. Entering a day count moves End and asks the leave service for the
 * daily hours. Changing either time picker asks for them too. Each reply that carries data
 * replaces the per-day rows and the read-only total, then the component re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Telerik.Blazor.Services;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamWork.Core;
using TeamApp.Models.Helpers;
using TeamApp.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Threading.Tasks;
using TeamApp.Models.Enumerations;
using System;

namespace TeamApp.Pages.Components.Leave;

public class LeaveDetailsComponent : ComponentBase
{
    /// <summary>
    /// Shared request model that every callback below writes into directly; the render tree,
    /// OnInitialized, UpdateHours and UpdateDays all read and change this one instance.
    /// </summary>
    [CascadingParameter] public LeaveRequest ViewModel { get; set; } = null!;
    [Inject] private ITeamWorkApiWrapper _services { get; set; } = null!;
    [Inject] private NotificationService _notify { get; set; } = null!;
    [Inject] private NavigationManager _navMgr { get; set; } = null!;
    [Inject] private UserState _userState { get; set; } = null!;


    /// <summary>
    /// Upper bound for the Days box, set once in OnInitialized, so later changes to the model's own
    /// maximum are not reflected until the component is recreated.
    /// </summary>
    public int MaxDays { get; set; }
    /// <summary>
    /// Value shown in the Days box, kept apart from ViewModel.Days because the box is bound one
    /// way; the edit arrives through UpdateDays, which writes both.
    /// </summary>
    public int DaysPlaceholder { get; set; }


    /// <summary>
    /// The integer sequence numbers are fixed positions the renderer uses to diff one render
    /// against the next, so new elements need fresh numbers rather than renumbering existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        // Leave type
        builder.AddMarkupContent(2, "<div class=\"row\"><div class=\"col my-auto\"><span>Leave Type*:</span></div></div>\r\n    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "row");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "col");
        // Nullable int value type lets the list show the "Select" default text while TypeId is
        // still null.
        builder.OpenComponent<TelerikDropDownList<LeaveType, int?>>(7);
        builder.AddComponentParameter(8, "Data", ViewModel.LeaveTypes);
        builder.AddComponentParameter(9, "TextField", "Title");
        builder.AddComponentParameter(10, "ValueField", "Id");
        builder.AddComponentParameter(11, "DefaultText", "Select");
        builder.AddComponentParameter(12, "Id", "typeid");
        builder.AddComponentParameter(13, "Width", "100%");
        builder.AddComponentParameter(14, "Value", ViewModel.TypeId);
        builder.AddComponentParameter(15, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { ViewModel.TypeId = value; }));
        // ValueExpression tells the component which model property it edits, which form validation
        // uses to attach messages to the right field.
        builder.AddComponentParameter(16, "ValueExpression", (Expression<Func<int?>>)(() => ViewModel.TypeId));
        builder.AddComponentParameter(17, "DropDownListSettings", (RenderFragment)(settings =>
        {
            settings.OpenComponent<DropDownListPopupSettings>(18);
            settings.AddComponentParameter(19, "Height", "auto");
            settings.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(20, "\r\n    ");

        // Dates
        builder.AddMarkupContent(21, "<div class=\"row mt-3\"><div class=\"col my-auto\"><span>Dates*:</span></div></div>\r\n    ");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "row");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "col");
        // Start date cannot be before today or after the current End, so with this picker alone
        // Start never passes End; picking a start does not move End.
        builder.OpenComponent<TelerikDatePicker<DateTime>>(26);
        builder.AddComponentParameter(27, "Min", DateTime.Today);
        builder.AddComponentParameter(28, "Max", ViewModel.End);
        builder.AddComponentParameter(29, "Format", "d");
        builder.AddComponentParameter(30, "Value", ViewModel.Start);
        builder.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { ViewModel.Start = value; }));
        builder.AddComponentParameter(32, "ValueExpression", (Expression<Func<DateTime>>)(() => ViewModel.Start));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(33, "\r\n        ");
        builder.AddMarkupContent(34, "<div class=\"col-auto p-0\"><span>-</span></div>\r\n        ");
        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "col");
        // End date ranges from the current Start to one year from today; the bounds are
        // re-evaluated on each render, so moving Start immediately narrows this picker.
        builder.OpenComponent<TelerikDatePicker<DateTime>>(37);
        builder.AddComponentParameter(38, "Min", ViewModel.Start);
        builder.AddComponentParameter(39, "Max", DateTime.Today.AddYears(1));
        builder.AddComponentParameter(40, "Format", "d");
        builder.AddComponentParameter(41, "Value", ViewModel.End);
        builder.AddComponentParameter(42, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { ViewModel.End = value; }));
        builder.AddComponentParameter(43, "ValueExpression", (Expression<Func<DateTime>>)(() => ViewModel.End));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(44, "\r\n    ");

        // Days
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "row mt-3");
        builder.AddMarkupContent(47, "<div class=\"col-auto my-auto\"><span>Days*:</span></div>\r\n        ");
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "col");
        // Hidden input carries ViewModel.Days as a form value; the visible numeric box below is
        // what the user actually edits.
        builder.OpenElement(50, "input");
        builder.AddAttribute(51, "type", "hidden");
        builder.AddAttribute(52, "value", BindConverter.FormatValue(ViewModel.Days));
        builder.AddAttribute(53, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { ViewModel.Days = value; }, ViewModel.Days));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(54, "\r\n            ");
        // Days box limited to 1 through MaxDays; its ValueChanged goes through UpdateDays, so
        // entering a count also moves End and fetches new hours.
        builder.OpenComponent<TelerikNumericTextBox<int>>(55);
        builder.AddComponentParameter(56, "Placeholder", "Days*");
        builder.AddComponentParameter(57, "Min", 1);
        builder.AddComponentParameter(58, "Max", MaxDays);
        builder.AddComponentParameter(59, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => UpdateDays(value)));
        builder.AddComponentParameter(60, "Value", DaysPlaceholder);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(61, "\r\n    ");

        // Times
        builder.AddMarkupContent(62, "<div class=\"row mt-3\"><div class=\"col my-auto\"><span>Times:</span></div></div>\r\n    ");
        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "row");
        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "col");
        // Start time picker shares ViewModel.Start with the start date picker, and both time
        // pickers call UpdateHours from OnChange after the value is committed.
        builder.OpenComponent<TelerikTimePicker<DateTime>>(67);
        builder.AddComponentParameter(68, "Min", ViewModel.Start.Date > DateTime.Today ? DateTime.Today : DateTime.Now);
        // One tick before End keeps the start time strictly earlier than the end time. The minimum
        // is the current moment when the start is today, so a past time cannot be picked.
        builder.AddComponentParameter(69, "Max", ViewModel.End.AddTicks(-1L));
        builder.AddComponentParameter(70, "Format", "hh:mm tt");
        builder.AddComponentParameter(71, "Size", "sm");
        builder.AddComponentParameter(72, "OnChange", EventCallback.Factory.Create<object>(this, UpdateHours));
        builder.AddComponentParameter(73, "Value", ViewModel.Start);
        builder.AddComponentParameter(74, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { ViewModel.Start = value; }));
        builder.AddComponentParameter(75, "ValueExpression", (Expression<Func<DateTime>>)(() => ViewModel.Start));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(76, "\r\n        ");
        builder.AddMarkupContent(77, "<div class=\"col-auto my-auto p-0\"><span>-</span></div>\r\n        ");
        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "col");
        // End time picker may not go below Start and is capped by ViewModel.MaxDate rather than by
        // a value computed here.
        builder.OpenComponent<TelerikTimePicker<DateTime>>(80);
        builder.AddComponentParameter(81, "Min", ViewModel.Start);
        builder.AddComponentParameter(82, "Max", ViewModel.MaxDate);
        builder.AddComponentParameter(83, "Format", "hh:mm tt");
        builder.AddComponentParameter(84, "Size", "sm");
        builder.AddComponentParameter(85, "OnChange", EventCallback.Factory.Create<object>(this, UpdateHours));
        builder.AddComponentParameter(86, "Value", ViewModel.End);
        builder.AddComponentParameter(87, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { ViewModel.End = value; }));
        builder.AddComponentParameter(88, "ValueExpression", (Expression<Func<DateTime>>)(() => ViewModel.End));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(89, "\r\n    ");

        // Hours per day
        bool hasDayHours = ViewModel.DayHours != null && ViewModel.DayHours.Any();
        builder.OpenElement(90, "div");
        builder.AddAttribute(91, "class", "row mt-3 " + (hasDayHours ? "" : "d-none"));
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "col-12");
        if (hasDayHours)
        {
            // One row per day item; Id and Title ride along in hidden inputs, and edits to Value
            // write into the item only, so the total Hours is not recomputed until UpdateHours or
            // UpdateDays runs again.
            foreach (BaseValueNull item in ViewModel.DayHours!)
            {
                builder.OpenElement(94, "div");
                builder.AddAttribute(95, "class", "row mb-1");
                builder.OpenElement(96, "input");
                builder.AddAttribute(97, "type", "hidden");
                builder.AddAttribute(98, "value", BindConverter.FormatValue(item.Id));
                builder.AddAttribute(99, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Id = value; }, item.Id));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(100, "\r\n                        ");
                builder.OpenElement(101, "input");
                builder.AddAttribute(102, "type", "hidden");
                builder.AddAttribute(103, "value", BindConverter.FormatValue(item.Title));
                builder.AddAttribute(104, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => { item.Title = value; }, item.Title));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(105, "\r\n                        ");
                builder.OpenElement(106, "div");
                builder.AddAttribute(107, "class", "col");
                // Items without a date show an empty cell instead of failing on the missing value.
                builder.AddContent(108, item.Date.HasValue ? item.Date.Value.ToString("MMM-dd") : "");
                builder.CloseElement();
                builder.AddMarkupContent(109, "\r\n                        ");
                builder.OpenElement(110, "div");
                builder.AddAttribute(111, "class", "col");
                builder.OpenComponent<TelerikNumericTextBox<double?>>(112);
                // Per-day hours may be cleared to null but not go below zero.
                builder.AddComponentParameter(113, "Min", (double?)0);
                builder.AddComponentParameter(114, "Arrows", false);
                builder.AddComponentParameter(115, "Value", item.Value);
                builder.AddComponentParameter(116, "ValueChanged", EventCallback.Factory.Create<double?>(this, (double? value) => { item.Value = value; }));
                builder.AddComponentParameter(117, "ValueExpression", (Expression<Func<double?>>)(() => item.Value));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(118, "\r\n    ");

        // Total hours
        builder.OpenElement(119, "div");
        builder.AddAttribute(120, "class", "row mt-3");
        builder.AddMarkupContent(121, "<div class=\"col-auto  my-auto\"><span>Hours:</span></div>\r\n        ");
        builder.OpenElement(122, "div");
        builder.AddAttribute(123, "class", "col");
        // Total is display-only (Enabled false); it changes only when UpdateHours or UpdateDays
        // writes ViewModel.Hours.
        builder.OpenComponent<TelerikNumericTextBox<double>>(124);
        builder.AddComponentParameter(125, "Placeholder", "Hours");
        builder.AddComponentParameter(126, "Enabled", false);
        builder.AddComponentParameter(127, "Min", 0d);
        builder.AddComponentParameter(128, "Arrows", false);
        builder.AddComponentParameter(129, "Value", ViewModel.Hours);
        builder.AddComponentParameter(130, "ValueChanged", EventCallback.Factory.Create<double>(this, (double value) => { ViewModel.Hours = value; }));
        builder.AddComponentParameter(131, "ValueExpression", (Expression<Func<double>>)(() => ViewModel.Hours));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(132, "\r\n    ");

        // Comments
        builder.OpenElement(133, "div");
        builder.AddAttribute(134, "class", "row mt-3");
        builder.OpenElement(135, "div");
        builder.AddAttribute(136, "class", "col-2");
        builder.OpenElement(137, "span");
        builder.AddMarkupContent(138, "\r\n                Comment(s)");
        // The asterisk marks the comment as required only when the model's CommentRequired flag is
        // set.
        builder.AddContent(139, ViewModel.CommentRequired ? "*" : "");
        builder.AddMarkupContent(140, ":\r\n            ");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(141, "\r\n    ");
        builder.OpenElement(142, "div");
        builder.AddAttribute(143, "class", "row mt-3");
        builder.OpenElement(144, "div");
        builder.AddAttribute(145, "class", "col-12 col-sm-12");
        builder.OpenComponent<TelerikTextArea>(146);
        builder.AddComponentParameter(147, "Value", ViewModel.Notes);
        builder.AddComponentParameter(148, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { ViewModel.Notes = value; }));
        builder.AddComponentParameter(149, "ValueExpression", (Expression<Func<string>>)(() => ViewModel.Notes));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(150, "\r\n    ");

        // Status
        bool hasStatus = !string.IsNullOrEmpty(ViewModel.StatusText);
        builder.OpenElement(151, "div");
        builder.AddAttribute(152, "class", "row mt-3");
        builder.AddMarkupContent(153, "<div class=\"col-2\"><span>\r\n                Status*:\r\n            </span></div>\r\n        ");
        builder.OpenElement(154, "div");
        builder.AddAttribute(155, "class", "col text-center");
        builder.OpenElement(156, "span");
        builder.AddAttribute(157, "class", "leave-data-status " + (hasStatus ? ViewModel.StatusText.ToUpper() : "requesting"));
        builder.AddContent(158, hasStatus ? ViewModel.StatusText.ToUpper() : "REQUESTING");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(159, "\r\n    ");

        // Actions
        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "row mt-4");
        builder.OpenElement(162, "div");
        builder.AddAttribute(163, "class", "col justify-content-start");
        // Each action button appears only when its own model flag is set, and the flags are
        // checked independently, so any mix of Delete, Close and Save can show.
        if (ViewModel.CanDelete)
        {
            builder.OpenComponent<TelerikButton>(164);
            builder.AddComponentParameter(165, "ThemeColor", "error");
            builder.AddAttribute(166, "ChildContent", (RenderFragment)(content => content.AddContent(167, "Delete")));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(168, "\r\n        ");
        builder.OpenElement(169, "div");
        builder.AddAttribute(170, "class", "col justify-content-end");
        if (ViewModel.CanCancel)
        {
            builder.OpenComponent<TelerikButton>(171);
            builder.AddComponentParameter(172, "ThemeColor", "error");
            builder.AddComponentParameter(173, "FillMode", "outline");
            builder.AddAttribute(174, "ChildContent", (RenderFragment)(content => content.AddContent(175, "Close")));
            builder.CloseComponent();
        }
        if (ViewModel.CanEdit)
        {
            builder.OpenComponent<TelerikButton>(176);
            builder.AddComponentParameter(177, "ThemeColor", "primary");
            builder.AddAttribute(178, "ChildContent", (RenderFragment)(content => content.AddContent(179, "Save")));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs once before the first render, so the pickers and the Days box never see default dates
    /// or an unset maximum.
    /// </summary>
    protected override void OnInitialized()
    {
        // Dates the request does not have yet start at today, so a new request opens as a one-day
        // request from today.
        if (ViewModel.End == default)
            ViewModel.End = DateTime.Today;
        // With both dates defaulted to today, a new request opens as a one-day request.
        if (ViewModel.Start == default)
            ViewModel.Start = DateTime.Today;
        // Falls back to 365 when there is no model; otherwise the model's maximum is converted to
        // int for the numeric box's Max.
        this.MaxDays = this.ViewModel is null ? 365 : Convert.ToInt32(this.ViewModel.MaxDays);
        // Seeds the Days box with the saved count so an existing request shows its value rather
        // than zero.
        DaysPlaceholder = ViewModel.Days;
    }

    /// <summary>
    /// Sends the whole current model to the leave service to recalculate daily hours. On success
    /// with a non-empty list, the per-day rows are replaced by converted copies and the total is
    /// their sum, for example 8, 8 and 4 giving 20. A failed or empty reply leaves the previous
    /// rows and total as they were. The re-render is requested in both cases, through InvokeAsync
    /// so it runs on the renderer's context after the await.
    /// </summary>
    private async Task UpdateHours()
    {
        // Placeholder instance, replaced by the service result on the next line.
        Feedback<List<BaseValue>> response = new();
        response = await _services.LeaveService.PutCalcDailyHours(this.ViewModel);
        if (response.Success && response.Data is not null && response.Data.Any())
        {
            this.ViewModel.DayHours = response.Data.Select(d => d.ToBaseValueNull()).ToList();
            ViewModel.Hours = response.Data.Sum(s => s.Value);
        }
        await InvokeAsync(StateHasChanged);
    }
    /// <summary>
    /// Applies a new day count. It stores the count in both DaysPlaceholder and the model, then
    /// moves End so the range covers exactly that many calendar days counted from Start. End has to
    /// be set before the service call, because the service receives the whole model and computes
    /// from it. The recalculated daily rows and total replace the local values only when the reply
    /// succeeds with data.
    /// </summary>
    private async Task UpdateDays(int value)
    {
        Feedback<List<BaseValue>> response = new();
        DaysPlaceholder = value;
        ViewModel.Days = value;
        // A count of 1 makes End equal Start, and a count of 3 puts End two days after Start; the
        // time of day is carried over from Start.
        ViewModel.End = ViewModel.Start.AddDays(value - 1);
        // Provisional total taken from the Start and End difference; it is kept only when the
        // service reply below is unsuccessful or empty.
        ViewModel.Hours = (ViewModel.Start - ViewModel.End).TotalHours;
        response = await _services.LeaveService.PutCalcDailyHours(this.ViewModel);
        if (response.Success && response.Data is not null && response.Data.Any())
        {
            this.ViewModel.DayHours = response.Data.Select(d => d.ToBaseValueNull()).ToList();
            ViewModel.Hours = response.Data.Sum(s => s.Value);
        }
        // Re-render after the await so the moved End, the new rows and the new total all appear
        // together.
        await InvokeAsync(StateHasChanged);
    }

    public void UpdateLeaveRequest()
    {
    }
}
