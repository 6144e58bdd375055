/*
 * Renders and drives a modal form for adding or editing one time entry on a time card, building
 * its markup by hand from Telerik components. OnInitializedAsync picks the load path from
 * TimeEditorInit.Id: an existing entry is fetched by id and its config turned into choice lists,
 * or a new entry template is fetched for the card date. The pickers write StartTime and EndTime,
 * and UpdateForm turns those into the entry's On and Off timestamps and recalculates its hours. A
 * valid submit posts or puts the entry, refreshes the shared TimeCardState with the card for that
 * date, and asks the parent through ToggleTimeEditorModal to close the modal.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.Time.Card;
using TeamWork.Core;
using TeamWork.Modules.Time.UI;

namespace TeamApp.Pages.Time.Card;

/// <summary>
/// Markup comes from BuildRenderTree and its Render helpers rather than a template, and all form
/// state lives in the private fields below.
/// </summary>
public class TimeEditorForm : ComponentBase
{
    /// <summary>
    /// Fixed Yes and No options for the alert manager radio group, bound through Value to
    /// entry.IsEmployeeAlert, so true shows as Yes and false as No.
    /// </summary>
    public List<ChoiceBool> AlertManagerChoices = new()
    {
        new ChoiceBool() { Value = true, Name = "Yes" },
        new ChoiceBool() { Value = false, Name = "No" }
    };
    /// <summary>
    /// True while a create or update call runs; it disables both form buttons and switches the
    /// submit label to Saving.
    /// </summary>
    private bool isLoading = false;

    private bool validSubmit;
    [Inject]
    private NotificationService _notify { get; set; } = null!;

    /// <summary>
    /// Shared card state that UpdateTimeCard refreshes after a save or a flag, so views reading the
    /// card see the change.
    /// </summary>
    [Inject]
    private TimeCardState _timeCardState { get; set; } = null!;

    /// <summary>
    /// Gateway to the card service calls used for loading, saving, flagging and refreshing.
    /// </summary>
    [Inject]
    private ITeamWorkApiWrapper _services { get; set; } = null!;
    /// <summary>
    /// MinDate and MaxDate only bound the date picker, which is rendered disabled.
    /// </summary>
    [Parameter]
    public DateTime MinDate { get; set; }

    [Parameter]
    public DateTime MaxDate { get; set; }

    /// <summary>
    /// Invoked by HandleClose with a new, empty init model; the parent uses it to close the modal.
    /// </summary>
    [Parameter]
    public EventCallback<TimeEditorInitViewModel> ToggleTimeEditorModal { get; set; }

    /// <summary>
    /// Used to initialize the editor in edit mode if ID is specified. Use event callback for updating initialized data
    /// </summary>
    [Parameter]
    public TimeEditorInitViewModel TimeEditorInit { get; set; } = null!;

    /// <summary>
    /// Starts true so the first render shows LoadingComponent instead of the form;
    /// OnInitializedAsync clears it once loading finishes, whether or not the load succeeded.
    /// </summary>
    private bool isFetching = true;
    /// <summary>
    /// When true, every form item except Notes and Alert Manager gets the d-none class; the focus
    /// and blur handlers in RenderNotesItem toggle it.
    /// </summary>
    private bool IsHidden = false;
    /// <summary>
    /// Index into editor.Shifts of the highlighted shift, or null when none is selected; clicking
    /// the selected shift again clears it.
    /// </summary>
    private int? selectedShiftIndex;
    /// <summary>
    /// Card date the entry belongs to. UpdateForm joins it with the picker times to build On and
    /// Off, and UpdateTimeCard reloads the card for it.
    /// </summary>
    private DateTime selectedDateTime = DateTime.Today;
    /// <summary>
    /// Holds the lists, visibility flags and CanEdit that drive the form; the load methods fill it.
    /// </summary>
    private TimeEditorAddViewModel editor = new TimeEditorAddViewModel();

    /// <summary>
    /// The Put/Post entry object
    /// </summary>
    private TimeEntryFormModel entry = new TimeEntryFormModel();

    /// <summary>
    /// Picker values kept apart from entry.On and entry.Off, which are full DateTime values;
    /// UpdateForm copies them across onto the card date.
    /// </summary>
    private TimeOnly? StartTime;
    private TimeOnly? EndTime;

    /// <summary>
    /// Builds the header with the Add or Edit title, the status area and the close button, then
    /// places the form inside a SafeAreaScrollView. Sequence numbers are fixed per source position
    /// so the renderer can match frames between renders; any new element needs its own unused
    /// number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Edit mode follows the init parameter, not the loaded entry, so the title and the save
        // path in HandleValidSubmit agree on how the editor was opened.
        bool isEditMode = TimeEditorInit.Id.HasValue;
        // The status area appears only for a saved entry with a status other than 2. For example,
        // Id 5 with Status 0 shows the OK chip and the flag button, while Status 1 shows the ERROR
        // chip.
        bool showStatus = entry.Id.HasValue && entry.Status.HasValue && entry.Status.Value != 2;

        // Shift row styles: rounded outline, spacing between rows, a blue highlight for the
        // selected row and a three-column grid for icon, time span and hours.
        builder.AddMarkupContent(0, "<style>\r\n    .btn--shift {\r\n        border: 1px solid black;\r\n        border-radius: 20px;\r\n        padding: .5rem 1rem;\r\n    }\r\n\r\n    .btn--shift:not(:first-child) {\r\n        margin-top: 8px;\r\n    }\r\n\r\n    .btn--shift.selected {\r\n        border-color: rgb(13, 110, 253);\r\n        background: rgba(13, 110, 253, 0.15);\r\n    }\r\n\r\n    .btn--shift .btn--shift--content {\r\n        display: grid;\r\n        grid-template-columns: 16px 1fr 20%;\r\n    }\r\n</style>\r\n\r\n");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "d-flex flex-column");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "container border-bottom align-items-center py-2 px-3");
        builder.AddAttribute(5, "style", "display: grid; grid-template-columns: 80px 1fr 38px;");
        builder.OpenElement(6, "h6");
        builder.AddAttribute(7, "class", "mb-0");
        builder.AddContent(8, isEditMode ? "Edit" : "Add");
        builder.AddContent(9, " Entry");
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n        ");
        builder.OpenElement(11, "div");
        if (showStatus)
        {
            if (entry.Status.Value == 0)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "d-flex align-items-center");
                builder.OpenComponent<Chip>(14);
                builder.AddComponentParameter(15, "Type", "success");
                builder.AddAttribute(16, "ChildContent", (RenderFragment)(chipBuilder => chipBuilder.AddContent(17, "OK")));
                builder.CloseComponent();
                builder.AddMarkupContent(18, "\r\n                        ");
                builder.OpenComponent<TelerikButton>(19);
                builder.AddComponentParameter(20, "ThemeColor", "warning");
                builder.AddComponentParameter(21, "Rounded", "full");
                builder.AddComponentParameter(22, "FillMode", "solid");
                builder.AddComponentParameter(23, "Class", "ms-2");
                builder.AddComponentParameter(24, "Size", "small");
                // The flag button follows editor.CanEdit, so it stays disabled unless a load has
                // set that flag.
                builder.AddComponentParameter(25, "Enabled", editor.CanEdit);
                builder.AddComponentParameter(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, FlagAsError));
                builder.AddAttribute(27, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(28, "Flag As Error?")));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<Chip>(29);
                builder.AddComponentParameter(30, "Type", "error");
                builder.AddAttribute(31, "ChildContent", (RenderFragment)(chipBuilder => chipBuilder.AddContent(32, "ERROR")));
                builder.CloseComponent();
            }
        }
        builder.CloseElement();
        builder.AddMarkupContent(33, "\r\n        ");
        builder.OpenElement(34, "div");
        builder.OpenComponent<TelerikButton>(35);
        builder.AddComponentParameter(36, "Icon", FontIcon.X);
        builder.AddComponentParameter(37, "Rounded", "full");
        builder.AddComponentParameter(38, "FillMode", "solid");
        builder.AddComponentParameter(39, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClose));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(40, "\r\n    ");
        builder.OpenComponent<SafeAreaScrollView>(41);
        builder.AddComponentParameter(42, "OffsetHeight", "94");
        // The content fragment closes over isEditMode from this render, so the submit label
        // matches the header title.
        builder.AddAttribute(43, "ChildContent", (RenderFragment)(contentBuilder => RenderContent(contentBuilder, isEditMode)));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderContent(RenderTreeBuilder builder, bool isEditMode)
    {
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "Class", "flex-grow-1 px-3");
        // While isFetching is set only the loader renders, so the form items never read editor
        // lists before a load has run.
        if (isFetching)
        {
            builder.OpenComponent<LoadingComponent>(46);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<TelerikForm>(47);
            // The form model is the same object as entry, so the bound fields, OnFormUpdate and
            // the submit handlers all work on one instance.
            builder.AddComponentParameter(48, "Model", entry);
            // Each field change reaches OnFormUpdate with the field name, which decides whether
            // hours and timestamps are recomputed.
            builder.AddComponentParameter(49, "OnUpdate", EventCallback.Factory.Create<FormUpdateEventArgs>(this, OnFormUpdate));
            builder.AddComponentParameter(50, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            builder.AddComponentParameter(51, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleInvalidSubmit));
            builder.AddComponentParameter(52, "Columns", 2);
            builder.AddComponentParameter(53, "ColumnSpacing", "1rem;");
            // Validation uses data annotations on TimeEntryFormModel; HandleValidSubmit runs the
            // same rules again through Validate.
            builder.AddAttribute(54, "FormValidation", (RenderFragment)(validationBuilder =>
            {
                validationBuilder.OpenComponent<DataAnnotationsValidator>(55);
                validationBuilder.CloseComponent();
            }));
            builder.AddAttribute(56, "FormItems", (RenderFragment)RenderFormItems);
            builder.AddAttribute(249, "FormButtons", (RenderFragment)(buttonsBuilder => RenderFormButtons(buttonsBuilder, isEditMode)));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Lists the form items in display order. Schedule shows only when editor.ShowSchedule is set
    /// and at least one shift exists, and Activity only when editor.ShowActivities is set. Notes
    /// and Alert Manager carry no Class, so IsHidden never hides them.
    /// </summary>
    private void RenderFormItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FormItem>(57);
        builder.AddComponentParameter(58, "ColSpan", 2);
        builder.AddComponentParameter(59, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(60, "Template", (RenderFragment)RenderDateItem);
        builder.CloseComponent();
        if (editor.ShowSchedule && editor.Shifts.Any())
        {
            builder.OpenComponent<FormItem>(69);
            builder.AddComponentParameter(70, "ColSpan", 2);
            builder.AddComponentParameter(71, "Class", IsHidden ? "d-none" : "");
            builder.AddAttribute(72, "Template", (RenderFragment)RenderScheduleItem);
            builder.CloseComponent();
        }
        builder.OpenComponent<FormItem>(97);
        builder.AddComponentParameter(98, "ColSpan", 1);
        builder.AddComponentParameter(99, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(100, "Template", (RenderFragment)RenderStartTimeItem);
        builder.CloseComponent();
        builder.AddMarkupContent(111, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(112);
        builder.AddComponentParameter(113, "ColSpan", 1);
        builder.AddComponentParameter(114, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(115, "Template", (RenderFragment)RenderEndTimeItem);
        builder.CloseComponent();
        builder.AddMarkupContent(126, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(127);
        builder.AddComponentParameter(128, "ColSpan", 1);
        builder.AddComponentParameter(129, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(130, "Template", (RenderFragment)RenderBreakHoursItem);
        builder.CloseComponent();
        builder.AddMarkupContent(143, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(144);
        builder.AddComponentParameter(145, "ColSpan", 1);
        builder.AddComponentParameter(146, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(147, "Template", (RenderFragment)RenderCalculatedHoursItem);
        builder.CloseComponent();
        builder.AddMarkupContent(155, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(156);
        builder.AddComponentParameter(157, "ColSpan", 2);
        builder.AddComponentParameter(158, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(159, "Template", (RenderFragment)RenderLocationItem);
        builder.CloseComponent();
        builder.AddMarkupContent(178, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(179);
        builder.AddComponentParameter(180, "ColSpan", 2);
        builder.AddComponentParameter(181, "Class", IsHidden ? "d-none" : "");
        builder.AddAttribute(182, "Template", (RenderFragment)RenderProjectItem);
        builder.CloseComponent();
        if (editor.ShowActivities)
        {
            builder.OpenComponent<FormItem>(201);
            builder.AddComponentParameter(202, "ColSpan", 2);
            builder.AddComponentParameter(203, "Class", IsHidden ? "d-none" : "");
            builder.AddAttribute(204, "Template", (RenderFragment)RenderActivityItem);
            builder.CloseComponent();
        }
        builder.OpenComponent<FormItem>(220);
        builder.AddComponentParameter(221, "ColSpan", 2);
        builder.AddAttribute(222, "Template", (RenderFragment)RenderNotesItem);
        builder.CloseComponent();
        builder.AddMarkupContent(234, "\r\n\r\n                        ");
        builder.OpenComponent<FormItem>(235);
        builder.AddComponentParameter(236, "ColSpan", 2);
        builder.AddAttribute(237, "Template", (RenderFragment)RenderAlertManagerItem);
        builder.CloseComponent();
    }

    private void RenderDateItem(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikDatePicker<DateTime>>(61);
        builder.AddComponentParameter(62, "Format", "MM/dd/yyyy");
        builder.AddComponentParameter(63, "Min", MinDate);
        builder.AddComponentParameter(64, "Max", MaxDate);
        builder.AddComponentParameter(65, "Enabled", false);
        // The picker is disabled, so selectedDateTime keeps the card date set in
        // OnInitializedAsync; the ValueChanged handler only completes the two-way binding.
        builder.AddComponentParameter(66, "Value", selectedDateTime);
        builder.AddComponentParameter(67, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => selectedDateTime = value));
        builder.AddComponentParameter(68, "ValueExpression", (Expression<Func<DateTime>>)(() => selectedDateTime));
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows one clickable row per scheduled shift with a checkbox icon, the time span and the
    /// hours.
    /// </summary>
    private void RenderScheduleItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(73, "<label forclass=\"k-label k-form-label\">Schedule</label>\r\n                                    ");
        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "card");
        builder.AddAttribute(76, "style", "background-color: #F0F0F0;");
        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "card-body");
        // Pairs each shift with its index; the foreach variable is fresh on each iteration, so
        // every click handler captures its own index rather than the last one.
        foreach (var item in editor.Shifts.Select((value, i) => new { i, value }))
        {
            TimeEditorShift shift = item.value;
            bool isSelected = selectedShiftIndex == item.i;
            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleSelectShift(item.i)));
            // The selected row gets the selected class, which the styles in BuildRenderTree
            // highlight, and a checked icon below.
            builder.AddAttribute(81, "Class", "w-100 btn--shift " + (isSelected ? "selected" : ""));
            builder.OpenElement(82, "span");
            builder.AddAttribute(83, "class", "btn--shift--content w-100 align-items-center");
            builder.OpenComponent<TelerikFontIcon>(84);
            builder.AddComponentParameter(85, "Icon", (FontIcon?)(isSelected ? FontIcon.CheckboxChecked : FontIcon.Checkbox));
            builder.CloseComponent();
            builder.AddMarkupContent(86, "\r\n                                                        ");
            builder.OpenElement(87, "span");
            builder.AddAttribute(88, "class", "text-center");
            // The h:mm tt format gives a 12-hour clock, so a start of 13:30 shows as 1:30 PM in an
            // English culture.
            builder.AddContent(89, shift.Start.ToString("h:mm tt"));
            builder.AddContent(90, " - ");
            builder.AddContent(91, shift.End.ToString("h:mm tt"));
            builder.CloseElement();
            builder.AddMarkupContent(92, "\r\n                                                        ");
            builder.OpenElement(93, "span");
            builder.AddAttribute(94, "style", "text-align: right;");
            builder.AddContent(95, shift.Hours);
            builder.AddContent(96, " hrs");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderStartTimeItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(101, "<label for=\"startTimepicker\" class=\"k-label k-form-label\">Start Time *</label>\r\n                                ");
        builder.OpenComponent<CustomTimePicker>(102);
        builder.AddComponentParameter(103, "Id", "startTimepicker");
        builder.AddComponentParameter(104, "Enabled", editor.CanEdit);
        // The picker writes StartTime through ValueChanged, while OnInput runs the On case of
        // UpdateForm so entry.On and the hours follow the new time.
        builder.AddComponentParameter(105, "OnInput", EventCallback.Factory.Create<TimeOnly?>(this, () => UpdateForm("On", entry)));
        builder.AddComponentParameter(106, "Value", StartTime);
        builder.AddComponentParameter(107, "ValueChanged", EventCallback.Factory.Create<TimeOnly?>(this, value => StartTime = value));
        builder.CloseComponent();
        builder.AddMarkupContent(108, "\r\n                                ");
        builder.OpenComponent<TelerikValidationMessage<DateTime?>>(109);
        // The validation message points at entry.On, the model property, because StartTime is only
        // the picker's field.
        builder.AddComponentParameter(110, "For", (Expression<Func<DateTime?>>)(() => entry.On));
        builder.CloseComponent();
    }

    /// <summary>
    /// Mirrors the start picker for EndTime, entry.Off and the Off case of UpdateForm.
    /// </summary>
    private void RenderEndTimeItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(116, "<label for=\"endTimepicker\" class=\"k-label k-form-label\">End Time *</label>\r\n                                ");
        builder.OpenComponent<CustomTimePicker>(117);
        builder.AddComponentParameter(118, "Id", "endTimepicker");
        builder.AddComponentParameter(119, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(120, "OnInput", EventCallback.Factory.Create<TimeOnly?>(this, () => UpdateForm("Off", entry)));
        builder.AddComponentParameter(121, "Value", EndTime);
        builder.AddComponentParameter(122, "ValueChanged", EventCallback.Factory.Create<TimeOnly?>(this, value => EndTime = value));
        builder.CloseComponent();
        builder.AddMarkupContent(123, "\r\n                                ");
        builder.OpenComponent<TelerikValidationMessage<DateTime?>>(124);
        builder.AddComponentParameter(125, "For", (Expression<Func<DateTime?>>)(() => entry.Off));
        builder.CloseComponent();
    }

    /// <summary>
    /// Break hours bind straight to entry.BreakHours in quarter-hour steps with a floor of zero;
    /// the form's OnUpdate then recomputes hours through the BreakHours case.
    /// </summary>
    private void RenderBreakHoursItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(131, "<label for=\"breakHours\" class=\"k-label k-form-label\">Break Hours</label>\r\n                                ");
        builder.OpenComponent<TelerikNumericTextBox<float?>>(132);
        builder.AddComponentParameter(133, "Id", "breakHours");
        builder.AddComponentParameter(134, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(135, "Step", (float?)0.25f);
        builder.AddComponentParameter(136, "Min", (float?)0f);
        builder.AddComponentParameter(137, "Value", entry.BreakHours);
        builder.AddComponentParameter(138, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => entry.BreakHours = value));
        builder.AddComponentParameter(139, "ValueExpression", (Expression<Func<float?>>)(() => entry.BreakHours));
        builder.CloseComponent();
        builder.AddMarkupContent(140, "\r\n                                ");
        builder.OpenComponent<TelerikValidationMessage<float?>>(141);
        builder.AddComponentParameter(142, "For", (Expression<Func<float?>>)(() => entry.BreakHours));
        builder.CloseComponent();
    }

    /// <summary>
    /// Read-only display of entry.Hours, which only SetCalculatedHours and HandleSelectShift write.
    /// </summary>
    private void RenderCalculatedHoursItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(148, "<label for=\"calculatedHours\" class=\"k-label k-form-label\">Calculated Hours</label>\r\n                                ");
        builder.OpenComponent<TelerikNumericTextBox<float?>>(149);
        builder.AddComponentParameter(150, "Id", "calculatedHours");
        builder.AddComponentParameter(151, "Enabled", false);
        builder.AddComponentParameter(152, "Value", entry.Hours);
        builder.AddComponentParameter(153, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => entry.Hours = value));
        builder.AddComponentParameter(154, "ValueExpression", (Expression<Func<float?>>)(() => entry.Hours));
        builder.CloseComponent();
    }

    private void RenderLocationItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(160, "<label for=\"location\" class=\"k-label k-form-label\">Location *</label>\r\n                                    ");
        builder.OpenComponent<TelerikDropDownList<Choice, int?>>(161);
        // Location choices come from editor.Locations; in edit mode ToChoiceList builds them from
        // the config's Id and Name, and the selected Value binds to entry.LocationId.
        builder.AddComponentParameter(162, "Data", editor.Locations);
        builder.AddComponentParameter(163, "Id", "location");
        builder.AddComponentParameter(164, "Width", "100%");
        builder.AddComponentParameter(165, "TextField", "Name");
        builder.AddComponentParameter(166, "ValueField", "Value");
        builder.AddComponentParameter(167, "FillMode", "outline");
        builder.AddComponentParameter(168, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(169, "Value", entry.LocationId);
        builder.AddComponentParameter(170, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => entry.LocationId = value));
        builder.AddComponentParameter(171, "ValueExpression", (Expression<Func<int?>>)(() => entry.LocationId));
        // Auto popup height lets the list size itself to its items.
        builder.AddComponentParameter(172, "DropDownListSettings", (RenderFragment)(settingsBuilder =>
        {
            settingsBuilder.OpenComponent<DropDownListPopupSettings>(173);
            settingsBuilder.AddComponentParameter(174, "Height", "auto");
            settingsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(175, "\r\n                                    ");
        builder.OpenComponent<TelerikValidationMessage<int?>>(176);
        builder.AddComponentParameter(177, "For", (Expression<Func<int?>>)(() => entry.LocationId));
        builder.CloseComponent();
    }

    private void RenderProjectItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(183, "<label for=\"project\" class=\"k-label k-form-label\">Project / Task *</label>\r\n                                ");
        builder.OpenComponent<TelerikDropDownList<Choice, int?>>(184);
        builder.AddComponentParameter(185, "Data", editor.ProjectTasks);
        builder.AddComponentParameter(186, "Id", "project");
        builder.AddComponentParameter(187, "Width", "100%");
        builder.AddComponentParameter(188, "TextField", "Name");
        builder.AddComponentParameter(189, "ValueField", "Value");
        builder.AddComponentParameter(190, "FillMode", "outline");
        builder.AddComponentParameter(191, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(192, "Value", entry.ProjectTaskId);
        builder.AddComponentParameter(193, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => entry.ProjectTaskId = value));
        builder.AddComponentParameter(194, "ValueExpression", (Expression<Func<int?>>)(() => entry.ProjectTaskId));
        builder.AddComponentParameter(195, "DropDownListSettings", (RenderFragment)(settingsBuilder =>
        {
            settingsBuilder.OpenComponent<DropDownListPopupSettings>(196);
            settingsBuilder.AddComponentParameter(197, "Height", "auto");
            settingsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(198, "\r\n                                ");
        builder.OpenComponent<TelerikValidationMessage<int?>>(199);
        builder.AddComponentParameter(200, "For", (Expression<Func<int?>>)(() => entry.ProjectTaskId));
        builder.CloseComponent();
    }

    private void RenderActivityItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(205, "<label for=\"activity\" class=\"k-label k-form-label\">Activity</label>\r\n                                    ");
        // Activities bind by their Code string rather than a numeric id, unlike location and
        // project.
        builder.OpenComponent<TelerikDropDownList<ChoiceCode, string>>(206);
        builder.AddComponentParameter(207, "Data", editor.Activities);
        builder.AddComponentParameter(208, "Id", "activity");
        builder.AddComponentParameter(209, "Width", "100%");
        builder.AddComponentParameter(210, "TextField", "Name");
        builder.AddComponentParameter(211, "ValueField", "Code");
        builder.AddComponentParameter(212, "FillMode", "outline");
        builder.AddComponentParameter(213, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(214, "Value", entry.Activity);
        builder.AddComponentParameter(215, "ValueChanged", EventCallback.Factory.Create<string>(this, value => entry.Activity = value));
        builder.AddComponentParameter(216, "ValueExpression", (Expression<Func<string>>)(() => entry.Activity));
        builder.AddComponentParameter(217, "DropDownListSettings", (RenderFragment)(settingsBuilder =>
        {
            settingsBuilder.OpenComponent<DropDownListPopupSettings>(218);
            settingsBuilder.AddComponentParameter(219, "Height", "auto");
            settingsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderNotesItem(RenderTreeBuilder builder)
    {
        builder.OpenElement(223, "div");
        // The empty div carries focus and blur handlers that set and clear IsHidden, collapsing
        // every other item while it holds focus.
        builder.AddAttribute(224, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => { IsHidden = true; }));
        builder.AddAttribute(225, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, () => { IsHidden = false; }));
        builder.CloseElement();
        builder.AddMarkupContent(226, "\r\n                                ");
        builder.AddMarkupContent(227, "<label for=\"employeeNotes\" class=\"k-label k-form-label\">Notes</label>\r\n                                ");
        builder.OpenComponent<TelerikTextArea>(228);
        builder.AddComponentParameter(229, "Id", "employeeNotes");
        builder.AddComponentParameter(230, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(231, "Value", entry.EmployeeNotes);
        builder.AddComponentParameter(232, "ValueChanged", EventCallback.Factory.Create<string>(this, value => entry.EmployeeNotes = value));
        builder.AddComponentParameter(233, "ValueExpression", (Expression<Func<string>>)(() => entry.EmployeeNotes));
        builder.CloseComponent();
    }

    private void RenderAlertManagerItem(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(238, "<label for=\"alertManager\" class=\"k-label k-form-label\">Alert Manager</label>\r\n                                ");
        // Binds to a nullable bool, so an entry with no alert choice shows neither option
        // selected.
        builder.OpenComponent<TelerikRadioGroup<ChoiceBool, bool?>>(239);
        builder.AddComponentParameter(240, "Data", AlertManagerChoices);
        builder.AddComponentParameter(241, "Id", "alertManager");
        builder.AddComponentParameter(242, "ValueField", "Value");
        builder.AddComponentParameter(243, "TextField", "Name");
        builder.AddComponentParameter(244, "Enabled", editor.CanEdit);
        builder.AddComponentParameter(245, "Layout", RadioGroupLayout.Horizontal);
        builder.AddComponentParameter(246, "Value", entry.IsEmployeeAlert);
        builder.AddComponentParameter(247, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => entry.IsEmployeeAlert = value));
        builder.AddComponentParameter(248, "ValueExpression", (Expression<Func<bool?>>)(() => entry.IsEmployeeAlert));
        builder.CloseComponent();
    }

    /// <summary>
    /// Submit is enabled only when the entry can be edited and no save is running; Cancel stays
    /// enabled except during a save. The submit label reads Saving, Save or Add in that priority.
    /// </summary>
    private void RenderFormButtons(RenderTreeBuilder builder, bool isEditMode)
    {
        builder.OpenComponent<TelerikButton>(250);
        builder.AddComponentParameter(251, "ButtonType", ButtonType.Submit);
        builder.AddComponentParameter(252, "ThemeColor", "primary");
        builder.AddComponentParameter(253, "Rounded", "full");
        builder.AddComponentParameter(254, "FillMode", "solid");
        builder.AddComponentParameter(255, "Class", "w-50 mt-1");
        builder.AddComponentParameter(256, "Enabled", editor.CanEdit && !isLoading);
        builder.AddAttribute(257, "ChildContent", (RenderFragment)(contentBuilder =>
            contentBuilder.AddContent(258, isLoading ? "Saving" : isEditMode ? "Save" : "Add")));
        builder.CloseComponent();
        builder.AddMarkupContent(259, "\r\n                        ");
        builder.OpenComponent<TelerikButton>(260);
        builder.AddComponentParameter(261, "ButtonType", ButtonType.Button);
        builder.AddComponentParameter(262, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClose));
        builder.AddComponentParameter(263, "Rounded", "full");
        builder.AddComponentParameter(264, "FillMode", "solid");
        builder.AddComponentParameter(265, "Class", "w-50 mt-1");
        builder.AddComponentParameter(266, "Enabled", !isLoading);
        builder.AddAttribute(267, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddContent(268, "Cancel")));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        isFetching = true;
        // The card date is fixed here before either load, since the new entry request, the
        // timestamps and the card refresh all use it.
        selectedDateTime = TimeEditorInit.CardDate;

        // An Id means edit mode: fetch the stored entry; otherwise request a new entry template
        // for the card date.
        if (TimeEditorInit.Id.HasValue)
        {
            await LoadTimeEntryByIdAsync(TimeEditorInit.Id.Value);
        }
        else
        {
            await LoadNewTimeEntryAsync(TimeEditorInit.CardDate);
        }
        isFetching = false;
        // InvokeAsync runs the rerender on the renderer's dispatcher, replacing the loader with
        // the form.
        await InvokeAsync(() => StateHasChanged());
    }

    /// <summary>
    /// Fills entry and editor from a stored entry and its edit config. On failure nothing changes,
    /// so the form renders with the initial empty defaults.
    /// </summary>
    private async Task LoadTimeEntryByIdAsync(int entryId)
    {
        Feedback<GetTimeEntryResponse> result = await _services.CardService.GetTimeEntryById(entryId);

        if (result.Success)
        {
            TimeEditConfig config = result.Data.Config;
            // entry is a separate form copy made by a JSON round trip, while editor.Entry keeps
            // the response object as received.
            entry = ConvertType<TimeEntryFormModel>(result.Data.TimeEntry);
            editor.Entry = result.Data.TimeEntry;
            editor.Activities = ConvertType<List<ChoiceCode>>(config.Activity.AvailableList);
            editor.CanEdit = true;
            // Location and project lists arrive as JObjects and are mapped by their Id and Name
            // tokens; activities and shifts convert by JSON round trip instead.
            editor.Locations = ToChoiceList(config.Location.AvailableList);
            editor.ProjectTasks = ToChoiceList(config.ProjectTask.AvailableList);
            editor.Shifts = ConvertType<List<TimeEditorShift>>(config.Schedule.AvailableList);
            editor.ShowActivities = config.Activity.Visible;
            editor.ShowSchedule = config.Schedule.Visible;
            editor.ShowLocations = config.Location.Visible;

            // Seeds the pickers from the stored timestamps, dropping the date part; an On of D
            // 22:00 gives a StartTime of 22:00.
            if (entry.On.HasValue)
                StartTime = TimeOnly.FromDateTime(entry.On.Value);

            if (entry.Off.HasValue)
                EndTime = TimeOnly.FromDateTime(entry.Off.Value);
        }
    }

    /// <summary>
    /// Replaces editor with the template returned for the date and converts its Entry to a form
    /// model, which becomes both editor.Entry and entry, so both refer to one instance. On failure
    /// the initial empty editor and entry stay.
    /// </summary>
    private async Task LoadNewTimeEntryAsync(DateTime date)
    {
        Feedback<TimeEditorAddViewModel> config = await _services.CardService.GetNewTimeEntry(date);
        if (config.Success)
        {
            TimeEntryFormModel formEntry = ConvertType<TimeEntryFormModel>(config.Data.Entry);
            editor = config.Data;
            editor.Entry = formEntry;
            entry = formEntry;
        }
    }

    private void OnFormUpdate(FormUpdateEventArgs args)
    {
        // args.Model is the form's model, which is entry itself, so UpdateForm changes the same
        // object the fields are bound to.
        var newEntry = (TimeEntryFormModel)args.Model;
        UpdateForm(args.FieldName, newEntry);
    }

    /// <summary>
    /// fieldName selects what to sync. "On" and "Off" copy the picker time onto the card date, or
    /// clear it when the picker is empty, and every case recalculates the hours. An end time
    /// earlier than the start time is placed on the following day.
    /// </summary>
    private void UpdateForm(string fieldName, TimeEntryFormModel model)
    {
        switch (fieldName)
        {
            case "On":
                // Hours come from the picker fields, not from model.On or model.Off, so running
                // this before the assignments below gives the same result.
                SetCalculatedHours(StartTime, EndTime, model.BreakHours);
                if (StartTime.HasValue)
                {
                    DateOnly date = DateOnly.FromDateTime(selectedDateTime);
                    model.On = date.ToDateTime(StartTime.Value);
                    // With both times set, Off is rebuilt too, so moving the start past the end
                    // shifts the day. On card date D with start 22:00 and end 06:00, On becomes D
                    // 22:00 and Off D+1 06:00.
                    if (EndTime.HasValue)
                        model.Off = date.AddDays(EndTime < StartTime ? 1 : 0).ToDateTime(EndTime.Value);
                }
                else
                    model.On = null;
                break;
            case "Off":
                SetCalculatedHours(StartTime, EndTime, model.BreakHours);
                if (EndTime.HasValue)
                {
                    DateOnly date = DateOnly.FromDateTime(selectedDateTime);
                    // A lifted comparison with a null StartTime is false, so with no start time
                    // Off stays on the card date.
                    model.Off = date.AddDays(EndTime < StartTime ? 1 : 0).ToDateTime(EndTime.Value);
                }
                else
                    model.Off = null;
                break;
            // Reached from OnFormUpdate when the break box changes; the timestamps are left as
            // they are.
            case "BreakHours":
                SetCalculatedHours(StartTime, EndTime, model.BreakHours);
                break;
            default:
                break;
        }
        // Rerenders so the calculated hours box shows the new value.
        StateHasChanged();
    }

    /// <summary>
    /// Sets entry.Hours to the span from StartTime to EndTime minus breaks. TimeOnly subtraction
    /// wraps past midnight, so 22:00 to 06:00 gives 8, and with 0.5 break hours the result is 7.5.
    /// If the breaks exceed the span, entry.Hours keeps its previous value; if either time is
    /// missing it becomes null.
    /// </summary>
    private void SetCalculatedHours(TimeOnly? start, TimeOnly? end, float? breakHours)
    {
        if (start.HasValue && end.HasValue)
        {
            float hours = (float)(EndTime - StartTime)!.Value.TotalHours;
            var breaks = breakHours ?? 0;

            if (breaks <= hours)
            {
                entry.Hours = hours - breaks;
            }
        }
        else
        {
            entry.Hours = null;
        }
    }

    /// <summary>
    /// Toggles a schedule shift. Clicking the selected shift clears the times, hours and break
    /// hours; clicking another copies its start and end into the pickers. For a 09:00 to 17:00
    /// shift of 8 hours with 1 break hour, Hours is first set to 7, and the UpdateForm calls
    /// recompute the same 7 from the times and write On and Off.
    /// </summary>
    private void HandleSelectShift(int index)
    {
        if (index == selectedShiftIndex)
        {
            selectedShiftIndex = null;
            StartTime = null;
            EndTime = null;
            entry.Hours = null;
            entry.BreakHours = null;
        }
        else
        {
            selectedShiftIndex = index;
            TimeEditorShift selectedShift = editor.Shifts[index];
            StartTime = TimeOnly.FromDateTime(selectedShift.Start);
            EndTime = TimeOnly.FromDateTime(selectedShift.End);
            // This value only survives when the breaks exceed the shift's span, because
            // SetCalculatedHours then leaves Hours alone.
            entry.Hours = selectedShift.Hours - (entry.BreakHours ?? 0);
        }
        // Running both cases writes On and Off from the new times, or clears both after a
        // deselect.
        UpdateForm("On", entry);
        UpdateForm("Off", entry);
    }

    /// <summary>
    /// Runs after the form's own validation passes and checks again with Validate before saving.
    /// The modal closes once the call returns, whether it succeeded or not; CreateEntry and
    /// UpdateEntry report a failure through the notification service.
    /// </summary>
    private async void HandleValidSubmit(EditContext editContext)
    {
        if (editContext.Validate())
        {
            isLoading = true;
            TimeEntryFormModel dataToPost = (TimeEntryFormModel)editContext.Model;
            // The mode follows TimeEditorInit.Id, matching the Edit or Add title; dataToPost is
            // the same object as entry.
            if (TimeEditorInit.Id.HasValue)
                await UpdateEntry(dataToPost);
            else
                await CreateEntry(dataToPost);
            isLoading = false;
            HandleClose();
            await InvokeAsync(() => StateHasChanged());
        }
    }

    /// <summary>
    /// Posts a new entry; on success the card for the date is reloaded into shared state, otherwise
    /// the service message is shown as an error.
    /// </summary>
    private async Task CreateEntry(TimeEntryFormModel model)
    {
        Feedback result = await _services.CardService.CreateNewTimeEntry(model);
        if (result.Success)
            await UpdateTimeCard(selectedDateTime);
        else
            _notify.Error(result.Message!);
    }

    /// <summary>
    /// Same flow as CreateEntry, using the update call.
    /// </summary>
    private async Task UpdateEntry(TimeEntryFormModel model)
    {
        Feedback result = await _services.CardService.UpdateTimeEntry(model);
        if (result.Success)
            await UpdateTimeCard(selectedDateTime);
        else
            _notify.Error(result.Message!);
    }

    /// <summary>
    /// Reloads the card for the date and pushes it into TimeCardState; a failed fetch leaves the
    /// state as it was and shows no message.
    /// </summary>
    private async Task UpdateTimeCard(DateTime date)
    {
        Feedback<TimeCard> result = await _services.CardService.GetTimeCards(date);
        if (result.Success)
        {
            _timeCardState.UpdateTimeCards(result.Data!);
        }
    }

    /// <summary>
    /// Only a saved entry can be flagged. On success the card is refreshed, and then the modal
    /// closes, as after a save.
    /// </summary>
    private async Task FlagAsError()
    {
        if (entry.Id.HasValue)
        {
            var result = await _services.CardService.FlagTimeEntryAsError(entry.Id.Value);
            // A failed flag leaves the modal open and shows no message.
            if (result.Success)
            {
                await UpdateTimeCard(selectedDateTime);
                HandleClose();
            }
        }
    }

    private void HandleInvalidSubmit()
    {
        validSubmit = false;
    }

    /// <summary>
    /// Asks the parent to close by passing a new TimeEditorInitViewModel; the header close button,
    /// Cancel, a finished submit and a successful flag all come through here.
    /// </summary>
    private async void HandleClose()
    {
        await ToggleTimeEditorModal.InvokeAsync(new TimeEditorInitViewModel());
    }

    /// <summary>
    /// Maps between types by serializing to JSON and reading the text back as T, so properties are
    /// matched by name and any the target lacks are dropped. A null value serializes to null and
    /// comes back as null for reference types.
    /// </summary>
    private T ConvertType<T>(object value)
    {
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value))!;
    }

    /// <summary>
    /// Builds dropdown choices from raw JObjects by reading their Name and Id tokens; Id becomes
    /// the numeric Value that the location and project dropdowns bind.
    /// </summary>
    private List<Choice> ToChoiceList(IList<JObject> values)
    {
        return values.Select(v => new Choice()
        {
            Name = (string)v.SelectToken("Name")!,
            Value = (int)v.SelectToken("Id")!
        }).ToList();
    }
}
