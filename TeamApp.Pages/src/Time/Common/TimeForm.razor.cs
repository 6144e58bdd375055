/*
 * Renders and runs the add/edit dialog for a single time entry, and saves the result back through
 * the card service. On initialization it loads either an existing entry or the data for a new one.
 * That load fills the bound form model, the editor's lookup lists (locations, project tasks,
 * activities, shifts) and an optional config whose flags enable or disable each field. Start and
 * end times are kept as times of day apart from the model; UpdateForm joins them with the picked
 * date into the model's On and Off values and recomputes the hours. A valid submit creates or
 * updates the entry, refreshes the shared time card state for the date and asks the parent to hide
 * the dialog through OnVisibilityChanged.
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
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State;
using TeamApp.State.Time.Card;
using TeamWork.Core;

namespace TeamApp.Pages.Time.Common
{
    public class TimeForm : ComponentBase
    {
        #region Injectables

        /// <summary>
        /// Shared time card state; it receives fresh card data after a save or a flag, so other
        /// views showing the cards can pick it up.
        /// </summary>
        [Inject]
        TimeCardState _timeCardState { get; set; } = default!;

        /// <summary>
        /// Gateway to the card service used for every load, create, update, flag and card refresh
        /// in this component.
        /// </summary>
        [Inject]
        ITeamWorkApiWrapper _services { get; set; } = default!;

        #endregion Injectables

        #region Parameters

        /// <summary>
        /// Lower bound passed to the date picker's Min.
        /// </summary>
        [Parameter]
        public DateTime MinDate { get; set; }

        /// <summary>
        /// Upper bound passed to the date picker's Max.
        /// </summary>
        [Parameter]
        public DateTime MaxDate { get; set; }

        [Parameter]
        public EventCallback<TimeEditorInitViewModel> ToggleTimeEditorModal { set; get; }

        /// <summary>
        /// Invoked with false by ChangeVisibility; the parent uses it to close the dialog after
        /// cancel, save or flag.
        /// </summary>
        [Parameter]
        public EventCallback<bool> OnVisibilityChanged { set; get; }

        /// <summary>
        /// Supplies the card date and, in edit mode, the entry Id; a null Id means add mode
        /// throughout the component.
        /// </summary>
        [Parameter]
        public TimeEditorInitViewModel TimeEditorInit { get; set; } = default!;

        #endregion Parameters

        #region Private variables

        private const FontIcon CloseIcon = FontIcon.X;
        private const FontIcon SelectedShiftIcon = FontIcon.CheckboxChecked;
        private const FontIcon UnselectedShiftIcon = FontIcon.Checkbox;
        private const RadioGroupLayout AlertManagerLayout = RadioGroupLayout.Horizontal;

        /// <summary>
        /// Options for the Alert Manager radio group, bound to entry.IsEmployeeAlert through their
        /// Value; a null value leaves neither option selected.
        /// </summary>
        public List<ChoiceBool> AlertManagerChoices = new()
        {
            new(){ Value = true, Name = "Yes"},
            new() { Value = false, Name = "No"}
        };

        public double[]? GPS;

        /// <summary>
        /// Calendar day of the entry. It starts as today, is replaced by the card date on init and
        /// by the stored date in edit mode, and supplies the day part of On and Off.
        /// </summary>
        private DateTime selectedDateTime = DateTime.Today;

        /// <summary>
        /// Lookup lists, visibility flags and CanEdit for the form. Add mode replaces it with the
        /// service response; edit mode fills its members from config.
        /// </summary>
        private TimeEditorAddViewModel editor = new();

        /// <summary>
        /// Index into editor.Shifts of the highlighted shift, or null when none is selected.
        /// </summary>
        private int? selectedShiftIndex;
        /// <summary>
        /// Time of day from the start picker. It is held apart from entry.On, which UpdateForm
        /// rebuilds from this value and selectedDateTime.
        /// </summary>
        private TimeOnly? StartTime;
        /// <summary>
        /// Time of day from the end picker; UpdateForm turns it into entry.Off, pushing it to the
        /// next day when it is earlier than StartTime.
        /// </summary>
        private TimeOnly? EndTime;

        #endregion Private variables

        #region Body variables

        /// <summary>
        /// Per-field enable and visibility settings, set only in edit mode. While it is null, each
        /// field falls back to enabled.
        /// </summary>
        private TeamWork.Modules.Time.UI.TimeEditConfig? config;
        /// <summary>
        /// Model bound to the TelerikForm and validated by data annotations. It is what gets sent
        /// to create or update.
        /// </summary>
        private TimeEntryFormModel entry { get; set; } = new TimeEntryFormModel();
        /// <summary>
        /// While true, the body shows LoadingComponent in place of the form.
        /// </summary>
        private bool isFetching { get; set; } = false;
        /// <summary>
        /// True while a save is in flight; it disables both buttons and changes the submit text to
        /// "Saving".
        /// </summary>
        private bool isLoading { get; set; } = false;
        private bool validSubmit { get; set; } = false;
        /// <summary>
        /// When true, the start time form item gets the d-none class.
        /// </summary>
        private bool IsHidden { get; set; } = false;

        #endregion Body variables

        #region Layout

        /// <summary>
        /// Builds a header (title, status area, close button) above a scroll view whose body is
        /// rendered by RenderBody.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A supplied Id means edit mode: the title reads "Edit Entry" and submit calls
            // UpdateEntry.
            var isEditMode = TimeEditorInit.Id.HasValue;
            // Status is shown only for saved entries with a status other than 2. Status 0 shows an
            // OK chip plus a flag button, and any other shown value shows an ERROR chip.
            var showStatus = entry.Id.HasValue && entry.Status.HasValue && entry.Status.Value != 2;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");

            // Header
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container border-bottom align-items-center py-2 px-3");
            // Three grid columns: the title gets 80px, the status area takes the rest and the
            // close button gets 38px.
            builder.AddAttribute(4, "style", "display: grid; grid-template-columns: 80px 1fr 38px;");
            builder.OpenElement(5, "h6");
            builder.AddAttribute(6, "class", "mb-0");
            builder.AddContent(7, isEditMode ? "Edit" : "Add");
            builder.AddContent(8, " Entry");
            builder.CloseElement();

            builder.OpenElement(9, "div");
            if (showStatus)
            {
                // The null-forgiving access is covered by showStatus, which already checked
                // HasValue.
                if (entry.Status!.Value == 0)
                {
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "d-flex align-items-center");
                    builder.OpenComponent<Chip>(12);
                    builder.AddComponentParameter(13, "Type", "success");
                    builder.AddAttribute(14, "ChildContent", (RenderFragment)(content => content.AddContent(0, "OK")));
                    builder.CloseComponent();
                    builder.OpenComponent<TelerikButton>(15);
                    builder.AddComponentParameter(16, "ThemeColor", "warning");
                    builder.AddComponentParameter(17, "Rounded", "full");
                    builder.AddComponentParameter(18, "FillMode", "solid");
                    builder.AddComponentParameter(19, "Class", "ms-2");
                    builder.AddComponentParameter(20, "Size", "small");
                    // The flag button follows editor.CanEdit, which edit mode sets to true.
                    builder.AddComponentParameter(21, "Enabled", editor.CanEdit);
                    builder.AddComponentParameter(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, FlagAsError));
                    builder.AddAttribute(23, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Flag As Error?")));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenComponent<Chip>(24);
                    builder.AddComponentParameter(25, "Type", "error");
                    builder.AddAttribute(26, "ChildContent", (RenderFragment)(content => content.AddContent(0, "ERROR")));
                    builder.CloseComponent();
                }
            }
            builder.CloseElement();

            builder.OpenElement(27, "div");
            builder.OpenComponent<TelerikButton>(28);
            builder.AddComponentParameter(29, "Icon", (object)CloseIcon);
            builder.AddComponentParameter(30, "Rounded", "full");
            builder.AddComponentParameter(31, "FillMode", "solid");
            // The header close button hides the dialog through the parent, the same way Cancel
            // does, without saving.
            builder.AddComponentParameter(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ChangeVisibility));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Body
            builder.OpenComponent<SafeAreaScrollView>(33);
            // Passes a fixed height offset, presumably to leave room for the header above the
            // scroll area.
            builder.AddComponentParameter(34, "OffsetHeight", "94");
            builder.AddAttribute(35, "ChildContent", (RenderFragment)(body => RenderBody(body, isEditMode)));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Shows a loading indicator while fetching, otherwise the two-column TelerikForm. Its
        /// field, button and validation slots come from the Render* methods below.
        /// </summary>
        private void RenderBody(RenderTreeBuilder builder, bool isEditMode)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "Class", "flex-grow-1 px-3");
            if (isFetching)
            {
                builder.OpenComponent<LoadingComponent>(2);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<TelerikForm>(3);
                builder.AddComponentParameter(4, "Model", entry);
                // Field changes reported by the form go to OnFormUpdate, which recalculates times
                // and hours for On, Off and BreakHours.
                builder.AddComponentParameter(5, "OnUpdate", EventCallback.Factory.Create<FormUpdateEventArgs>(this, OnFormUpdate));
                builder.AddComponentParameter(6, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
                builder.AddComponentParameter(7, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleInvalidSubmit));
                builder.AddComponentParameter(8, "Columns", 2);
                builder.AddComponentParameter(9, "ColumnSpacing", "1rem;");
                builder.AddComponentParameter(10, "Class", "custom-form");
                builder.AddAttribute(11, "FormItems", (RenderFragment)RenderFormItems);
                builder.AddAttribute(12, "FormButtons", (RenderFragment)(buttons => RenderFormButtons(buttons, isEditMode)));
                builder.AddAttribute(13, "FormValidation", (RenderFragment)RenderFormValidation);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Lays out the form items in a fixed order. Schedule and Activity appear only when the
        /// editor enables them; the span of 2 makes an item full width and 1 makes it half width.
        /// </summary>
        private void RenderFormItems(RenderTreeBuilder builder)
        {
            // The date always comes first, so a shift or time chosen later is applied to the
            // picked day.
            AddFormItem(builder, 0, 2, RenderDateField);

            if (editor.ShowSchedule && editor.Shifts.Any())
                AddFormItem(builder, 1, 2, RenderScheduleField);

            AddFormItem(builder, 2, 1, RenderStartTimeField, IsHidden ? "d-none" : "");
            AddFormItem(builder, 3, 1, RenderEndTimeField);
            AddFormItem(builder, 4, 1, RenderBreakHoursField);
            AddFormItem(builder, 5, 1, RenderCalculatedHoursField);
            AddFormItem(builder, 6, 2, RenderLocationField);
            AddFormItem(builder, 7, 2, RenderProjectTaskField);

            if (editor.ShowActivities)
                AddFormItem(builder, 8, 2, RenderActivityField);

            AddFormItem(builder, 9, 2, RenderNotesField);
            AddFormItem(builder, 10, 2, RenderAlertManagerField);
            AddFormItem(builder, 11, 2, RenderManagerNotesField);
        }

        /// <summary>
        /// Wraps each item in a region so its inner sequence numbers start again at 0 without
        /// clashing with other items. The outer sequence keeps items stable in diffing when
        /// optional ones are skipped.
        /// </summary>
        private static void AddFormItem(RenderTreeBuilder builder, int sequence, int colSpan, RenderFragment template, string? cssClass = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<FormItem>(0);
            builder.AddComponentParameter(1, "ColSpan", colSpan);
            // With no class given the Class parameter is not added at all, while an empty string
            // is passed as given.
            if (cssClass != null) builder.AddComponentParameter(2, "Class", cssClass);
            builder.AddAttribute(3, "Template", template);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Date picker bound to selectedDateTime rather than to the model; the model only sees the
        /// date through the On and Off values rebuilt below.
        /// </summary>
        private void RenderDateField(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikDatePicker<DateTime>>(0);
            builder.AddComponentParameter(1, "Format", "MM/dd/yyyy");
            builder.AddComponentParameter(2, "Min", MinDate);
            builder.AddComponentParameter(3, "Max", MaxDate);
            builder.AddComponentParameter(4, "Enabled", config?.OnDate.Enabled ?? true);
            builder.AddComponentParameter(5, "Value", selectedDateTime);
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value =>
            {
                selectedDateTime = value;
                // Changing the day rebuilds On and Off so both move to the new date while keeping
                // their times of day.
                UpdateForm("On", entry);
                UpdateForm("Off", entry);
            }));
            builder.AddComponentParameter(7, "ValueExpression", (Expression<Func<DateTime>>)(() => selectedDateTime));
            builder.CloseComponent();
        }

        /// <summary>
        /// Draws each shift as a clickable row with a checkbox icon, start and end times and hours.
        /// Clicking a row calls HandleSelectShift with its index.
        /// </summary>
        private void RenderScheduleField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label forclass=\"k-label k-form-label\">Schedule</label>");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "card");
            builder.AddAttribute(3, "style", "background-color: #F0F0F0;");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card-body");

            // Pairs each shift with its position so the click handler and the selection check use
            // the same index into editor.Shifts.
            foreach (var (shift, index) in editor.Shifts.Select((value, i) => (value, i)))
            {
                var isSelected = selectedShiftIndex == index;

                builder.OpenElement(6, "div");
                // Each loop pass has its own index variable, so every row's handler keeps the
                // index of its own shift.
                builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleSelectShift(index)));
                builder.AddAttribute(8, "Class", "w-100 btn--shift " + (isSelected ? "selected" : ""));
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "btn--shift--content w-100 align-items-center");
                builder.OpenComponent<TelerikFontIcon>(11);
                builder.AddComponentParameter(12, "Icon", (FontIcon?)(isSelected ? SelectedShiftIcon : UnselectedShiftIcon));
                builder.CloseComponent();
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "class", "text-center");
                builder.AddContent(15, shift.Start.ToString("h:mm tt"));
                builder.AddContent(16, " - ");
                builder.AddContent(17, shift.End.ToString("h:mm tt"));
                builder.CloseElement();
                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "style", "text-align: right;");
                builder.AddContent(20, shift.Hours);
                builder.AddContent(21, " hrs");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The start picker writes only to StartTime; OnInput then asks UpdateForm to rebuild
        /// entry.On and the hours.
        /// </summary>
        private void RenderStartTimeField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"startTimepicker\" class=\"k-label k-form-label\">Start Time *</label>");
            builder.OpenComponent<CustomTimePicker>(1);
            builder.AddComponentParameter(2, "Id", "startTimepicker");
            builder.AddComponentParameter(3, "Enabled", config?.OnTime.Enabled ?? true);
            builder.AddComponentParameter(4, "OnInput", EventCallback.Factory.Create<TimeOnly?>(this, () => UpdateForm("On", entry)));
            builder.AddComponentParameter(5, "Value", StartTime);
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<TimeOnly?>(this, value => StartTime = value));
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationMessage<DateTime?>>(7);
            // Validation messages target entry.On, the value UpdateForm derives from StartTime,
            // not the picker's own value.
            builder.AddComponentParameter(8, "For", (Expression<Func<DateTime?>>)(() => entry.On));
            builder.CloseComponent();
        }

        private void RenderEndTimeField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"endTimepicker\" class=\"k-label k-form-label\">End Time *</label>");
            builder.OpenComponent<CustomTimePicker>(1);
            builder.AddComponentParameter(2, "Id", "endTimepicker");
            builder.AddComponentParameter(3, "Enabled", config?.OffTime.Enabled ?? true);
            builder.AddComponentParameter(4, "OnInput", EventCallback.Factory.Create<TimeOnly?>(this, () => UpdateForm("Off", entry)));
            builder.AddComponentParameter(5, "Value", EndTime);
            builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<TimeOnly?>(this, value => EndTime = value));
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationMessage<DateTime?>>(7);
            // As with the start field, errors show for the derived entry.Off.
            builder.AddComponentParameter(8, "For", (Expression<Func<DateTime?>>)(() => entry.Off));
            builder.CloseComponent();
        }

        /// <summary>
        /// Break hours move in quarter-hour steps and cannot go below zero; changes reach
        /// UpdateForm through the form's OnUpdate with the field name BreakHours.
        /// </summary>
        private void RenderBreakHoursField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"breakHours\" class=\"k-label k-form-label\">Break Hours</label>");
            builder.OpenComponent<TelerikNumericTextBox<float?>>(1);
            builder.AddComponentParameter(2, "Id", "breakHours");
            builder.AddComponentParameter(3, "Enabled", config?.BreakHours.Enabled ?? true);
            builder.AddComponentParameter(4, "Step", (float?)0.25f);
            builder.AddComponentParameter(5, "Min", (float?)0f);
            builder.AddComponentParameter(6, "Value", entry.BreakHours);
            builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => entry.BreakHours = value));
            builder.AddComponentParameter(8, "ValueExpression", (Expression<Func<float?>>)(() => entry.BreakHours));
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationMessage<float?>>(9);
            builder.AddComponentParameter(10, "For", (Expression<Func<float?>>)(() => entry.BreakHours));
            builder.CloseComponent();
        }

        /// <summary>
        /// Read-only display of entry.Hours, which only SetCalculatedHours and HandleSelectShift
        /// write.
        /// </summary>
        private void RenderCalculatedHoursField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"calculatedHours\" class=\"k-label k-form-label\">Calculated Hours</label>");
            builder.OpenComponent<TelerikNumericTextBox<float?>>(1);
            builder.AddComponentParameter(2, "Id", "calculatedHours");
            builder.AddComponentParameter(3, "Enabled", false);
            builder.AddComponentParameter(4, "Value", entry.Hours);
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => entry.Hours = value));
            builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<float?>>)(() => entry.Hours));
            builder.CloseComponent();
        }

        private void RenderLocationField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"location\" class=\"k-label k-form-label\">Location *</label>");
            // Stores the chosen Choice.Value as entry.LocationId; the list comes from
            // editor.Locations.
            builder.OpenComponent<TelerikDropDownList<TeamWork.Core.Choice, int?>>(1);
            builder.AddComponentParameter(2, "Data", editor.Locations);
            builder.AddComponentParameter(3, "Id", "location");
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "TextField", "Name");
            builder.AddComponentParameter(6, "ValueField", "Value");
            builder.AddComponentParameter(7, "FillMode", "outline");
            builder.AddComponentParameter(8, "Enabled", config?.Location.Enabled ?? true);
            builder.AddComponentParameter(9, "Value", entry.LocationId);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => entry.LocationId = value));
            builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<int?>>)(() => entry.LocationId));
            builder.AddAttribute(12, "DropDownListSettings", (RenderFragment)RenderAutoHeightPopup);
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationMessage<int?>>(13);
            builder.AddComponentParameter(14, "For", (Expression<Func<int?>>)(() => entry.LocationId));
            builder.CloseComponent();
        }

        private void RenderProjectTaskField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"project\" class=\"k-label k-form-label\">Project / Task *</label>");
            // Stores the chosen Choice.Value as entry.ProjectTaskId; the list comes from
            // editor.ProjectTasks.
            builder.OpenComponent<TelerikDropDownList<TeamWork.Core.Choice, int?>>(1);
            builder.AddComponentParameter(2, "Data", editor.ProjectTasks);
            builder.AddComponentParameter(3, "Id", "project");
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "TextField", "Name");
            builder.AddComponentParameter(6, "ValueField", "Value");
            builder.AddComponentParameter(7, "FillMode", "outline");
            builder.AddComponentParameter(8, "Enabled", config?.ProjectTask.Enabled ?? true);
            builder.AddComponentParameter(9, "Value", entry.ProjectTaskId);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => entry.ProjectTaskId = value));
            builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<int?>>)(() => entry.ProjectTaskId));
            builder.AddAttribute(12, "DropDownListSettings", (RenderFragment)RenderAutoHeightPopup);
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationMessage<int?>>(13);
            builder.AddComponentParameter(14, "For", (Expression<Func<int?>>)(() => entry.ProjectTaskId));
            builder.CloseComponent();
        }

        private void RenderActivityField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"activity\" class=\"k-label k-form-label\">Activity</label>");
            // Unlike the other lists, this one is keyed by the string Code of each ChoiceCode and
            // stores it in entry.Activity.
            builder.OpenComponent<TelerikDropDownList<ChoiceCode, string>>(1);
            builder.AddComponentParameter(2, "Data", editor.Activities);
            builder.AddComponentParameter(3, "Id", "activity");
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "TextField", "Name");
            builder.AddComponentParameter(6, "ValueField", "Code");
            builder.AddComponentParameter(7, "FillMode", "outline");
            builder.AddComponentParameter(8, "Enabled", config?.Activity.Enabled ?? true);
            builder.AddComponentParameter(9, "Value", entry.Activity);
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => entry.Activity = value));
            builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<string>>)(() => entry.Activity));
            builder.AddAttribute(12, "DropDownListSettings", (RenderFragment)RenderAutoHeightPopup);
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared popup setting that lets each dropdown list grow to the height of its items.
        /// </summary>
        private static void RenderAutoHeightPopup(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DropDownListPopupSettings>(0);
            builder.AddComponentParameter(1, "Height", "auto");
            builder.CloseComponent();
        }

        private void RenderNotesField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"employeeNotes\" class=\"k-label k-form-label\">Notes</label>");
            builder.OpenComponent<TelerikTextArea>(1);
            builder.AddComponentParameter(2, "Id", "employeeNotes");
            builder.AddComponentParameter(3, "Enabled", config?.EmployeeNotes.Enabled ?? true);
            builder.AddComponentParameter(4, "Value", entry.EmployeeNotes);
            builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => entry.EmployeeNotes = value));
            builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<string>>)(() => entry.EmployeeNotes));
            builder.CloseComponent();
        }

        private void RenderAlertManagerField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"alertManager\" class=\"k-label k-form-label\">Alert Manager</label>");
            builder.OpenComponent<TelerikRadioGroup<ChoiceBool, bool?>>(1);
            builder.AddComponentParameter(2, "Data", AlertManagerChoices);
            builder.AddComponentParameter(3, "Id", "alertManager");
            builder.AddComponentParameter(4, "ValueField", "Value");
            builder.AddComponentParameter(5, "TextField", "Name");
            builder.AddComponentParameter(6, "Enabled", config?.Alert.Enabled ?? true);
            builder.AddComponentParameter(7, "Layout", AlertManagerLayout);
            builder.AddComponentParameter(8, "Value", entry.IsEmployeeAlert);
            builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => entry.IsEmployeeAlert = value));
            builder.AddComponentParameter(10, "ValueExpression", (Expression<Func<bool?>>)(() => entry.IsEmployeeAlert));
            builder.CloseComponent();
        }

        /// <summary>
        /// Manager notes are shown as plain text in a div and cannot be edited here.
        /// </summary>
        private void RenderManagerNotesField(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<label for=\"managerNotes\" class=\"k-label k-form-label\">Manager Notes</label>");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "Id", "managerNotes");
            builder.AddAttribute(3, "class", "mb-4 bg-light");
            builder.AddContent(4, entry.ManagerNotes);
            builder.CloseElement();
        }

        /// <summary>
        /// Submit and Cancel buttons; Cancel closes the dialog without saving.
        /// </summary>
        private void RenderFormButtons(RenderTreeBuilder builder, bool isEditMode)
        {
            builder.OpenComponent<TelerikButton>(0);
            builder.AddComponentParameter(1, "ButtonType", ButtonType.Submit);
            builder.AddComponentParameter(2, "ThemeColor", "primary");
            builder.AddComponentParameter(3, "Rounded", "full");
            builder.AddComponentParameter(4, "FillMode", "solid");
            builder.AddComponentParameter(5, "Class", "w-50 mt-1");
            // With a config and no save in flight, the config's SaveAction flag decides. Otherwise
            // the button is enabled exactly when nothing is saving, which for a null config means
            // always.
            builder.AddComponentParameter(6, "Enabled", config != null && !isLoading ? config.SaveAction.Enabled : !isLoading);
            // Label order: "Saving" during a save, otherwise "Save" in edit mode and "Add" in add
            // mode.
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(0, isLoading ? "Saving" : isEditMode ? "Save" : "Add")));
            builder.CloseComponent();

            builder.OpenComponent<TelerikButton>(8);
            builder.AddComponentParameter(9, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ChangeVisibility));
            builder.AddComponentParameter(11, "Rounded", "full");
            builder.AddComponentParameter(12, "FillMode", "solid");
            builder.AddComponentParameter(13, "Class", "w-50 mt-1");
            builder.AddComponentParameter(14, "Enabled", !isLoading);
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Cancel")));
            builder.CloseComponent();
        }

        /// <summary>
        /// Checks the model's data annotations and lists every failure in a summary at the top of
        /// the form.
        /// </summary>
        private static void RenderFormValidation(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DataAnnotationsValidator>(0);
            builder.CloseComponent();
            builder.OpenComponent<TelerikValidationSummary>(1);
            builder.AddComponentParameter(2, "Class", "validation-summary-class");
            builder.CloseComponent();
        }

        #endregion Layout

        #region Page Events

        /// <summary>
        /// Starts from an empty model. Edit mode fetches the entry by Id, and add mode fetches the
        /// new-entry data for the card date.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Replaces any model from an earlier render so the form always starts empty before the
            // load.
            entry = new TimeEntryFormModel();

            // Set before the awaits so the first render during loading shows the spinner, not an
            // empty form.
            isFetching = true;
            // In add mode this is the final date; edit mode later replaces it with the stored
            // entry date.
            selectedDateTime = TimeEditorInit.CardDate;

            // Edit mode
            if (TimeEditorInit.Id.HasValue)
            {
                // Load entry
                await LoadTimeEntryByIdAsync(TimeEditorInit.Id.Value);
            }
            else
            {
                // Add mode has no entry to read, so the service supplies a prefilled entry and
                // lookup data for the card date.
                await LoadNewTimeEntryAsync(TimeEditorInit.CardDate);
            }

            isFetching = false;
            // Rerenders once loading ends so the form replaces the spinner.
            await InvokeAsync(StateHasChanged);
        }

        #endregion Page Events

        #region Private methods

        /// <summary>
        /// Fills entry, config, the editor lists and the start and end times from the stored entry.
        /// On a failed response only isFetching changes and the form stays empty.
        /// </summary>
        private async Task LoadTimeEntryByIdAsync(int entryId)
        {
            var response = await _services.CardService.GetTimeEntryById(entryId);
            if (response.Success)
            {
                config = response.Data.Config;
                // Falls back to the current moment if the response carries no entry date.
                selectedDateTime = response?.Data?.TimeEntry?.Date ?? DateTime.Now;
                // Round-trips the service entry through JSON so the form edits its own copy;
                // editor.Entry keeps the service object itself.
                entry = ConvertType<TimeEntryFormModel>(response.Data.TimeEntry);
                editor.Entry = response.Data.TimeEntry;
                // The activity and schedule lists are converted by JSON round trip into typed
                // lists, while locations and project tasks are mapped by ToChoiceList from their
                // Name and Id.
                editor.Activities = ConvertType<List<ChoiceCode>>(config.Activity.AvailableList);
                editor.CanEdit = true;
                editor.Locations = ToChoiceList(config.Location.AvailableList);
                editor.ProjectTasks = ToChoiceList(config.ProjectTask.AvailableList);
                editor.Shifts = ConvertType<List<TimeEditorShift>>(config.Schedule.AvailableList);
                editor.ShowActivities = config.Activity.Visible;
                editor.ShowSchedule = config.Schedule.Visible;
                editor.ShowLocations = config.Location.Visible;

                // Only the time of day is kept; the calendar day stays in selectedDateTime and
                // both are joined again in UpdateForm.
                if (entry.On.HasValue) StartTime = TimeOnly.FromDateTime(entry.On ?? DateTime.Now);
                if (entry.Off.HasValue) EndTime = TimeOnly.FromDateTime(entry.Off ?? DateTime.Now);
            }
            isFetching = false;
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// On success the whole editor comes from the service, and editor.Entry and entry are the
        /// same object, so edits to the form are visible through both. On failure, the empty model
        /// and editor stay in place.
        /// </summary>
        private async Task LoadNewTimeEntryAsync(DateTime date)
        {
            var resp = await _services.CardService.GetNewTimeEntry(date);
            if (resp.Success)
            {
                var model = ConvertType<TimeEntryFormModel>(resp.Data.Entry);

                editor = resp.Data;
                editor.Entry = model;
                entry = model;
            }
        }

        /// <summary>
        /// Bridges the form's OnUpdate to UpdateForm using the changed field's name; fields other
        /// than On, Off and BreakHours only cause a rerender.
        /// </summary>
        private void OnFormUpdate(FormUpdateEventArgs args)
        {
            var model = (TimeEntryFormModel)args.Model;
            UpdateForm(args.FieldName, model);
        }

        /// <summary>
        /// Recomputes hours and rebuilds the On or Off values for the named field, then rerenders.
        /// Start and end times come from the StartTime and EndTime fields, not from the model
        /// passed in.
        /// </summary>
        private void UpdateForm(string fieldName, TimeEntryFormModel model)
        {
            switch (fieldName)
            {
                case "On":
                    SetCalculatedHours(StartTime, EndTime, model.BreakHours);
                    if (StartTime != null)
                    {
                        // The stored On value takes the calendar day from the date picker and the
                        // time of day from the start picker. Changing the date rebuilds On and
                        // Off as well.
                        var localDate = DateOnly.FromDateTime(selectedDateTime);
                        // Example: for day D, a start of 22:00 and an end of 06:00, On becomes D
                        // 22:00 and Off becomes D+1 06:00.
                        model.On = localDate.ToDateTime(StartTime.Value);
                        // Off is rebuilt here as well so it keeps the right day when the start
                        // moves past or before the end.
                        if (EndTime != null)
                            model.Off = localDate.AddDays(EndTime < StartTime ? 1 : 0).ToDateTime(EndTime.Value);
                    }
                    else model.On = null;
                    break;

                case "Off":
                    SetCalculatedHours(StartTime, EndTime, model.BreakHours);
                    if (EndTime != null)
                    {
                        // Off uses the same day as On. An end time earlier than the start time
                        // lands on the next day, as the calculated hours wrap past midnight.
                        var localDate = DateOnly.FromDateTime(selectedDateTime);
                        // Example: for day D, a start of 08:00 and an end of 16:30, Off becomes D
                        // 16:30, since the end is not earlier than the start.
                        model.Off = localDate.AddDays(EndTime < StartTime ? 1 : 0).ToDateTime(EndTime.Value);
                    }
                    else model.Off = null;
                    break;

                case "BreakHours":
                    // A break change only alters the hours; On and Off keep their values.
                    SetCalculatedHours(StartTime, EndTime, model.BreakHours);

                    break;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Sets entry.Hours to the start-to-end span minus the break, or clears it when either time
        /// is missing. If the break exceeds the span, Hours keeps its previous value.
        /// </summary>
        private void SetCalculatedHours(TimeOnly? start, TimeOnly? end, float? breakHours)
        {
            if (start != null && end != null)
            {
                // TimeOnly subtraction wraps past midnight. Example: 06:00 minus 22:00 gives 8
                // hours, so with a 0.5 break, Hours becomes 7.5.
                var calculatedHours = (float)((EndTime - StartTime)?.TotalHours);

                var breakHrs = breakHours ?? 0;

                if (breakHrs <= calculatedHours)
                    entry.Hours = calculatedHours - breakHrs;
            }
            else
            {
                entry.Hours = null;
            }

        }

        /// <summary>
        /// Clicking the selected shift clears the selection, the times and both hour values;
        /// clicking another one loads its start and end times.
        /// </summary>
        private void HandleSelectShift(int index)
        {
            if (index == selectedShiftIndex)
            {
                // Unselect shift
                selectedShiftIndex = null;
                StartTime = null;
                EndTime = null;
                entry.Hours = null;
                entry.BreakHours = null;
            }
            else
            {
                // Select shift
                selectedShiftIndex = index;
                // The shift's start and end are reduced to times of day, so the shift's own date
                // does not carry over; the day still comes from selectedDateTime.
                var shift = editor.Shifts[index];
                StartTime = TimeOnly.FromDateTime(shift.Start);
                EndTime = TimeOnly.FromDateTime(shift.End);
                // Example: a shift of 8 hours with a break of 0.5 gives 7.5. The UpdateForm calls
                // below recompute the value from the times.
                entry.Hours = shift.Hours - (entry.BreakHours ?? 0);
            }

            // Both calls are needed so On and Off are rebuilt from the new or cleared times.
            UpdateForm("On", entry);
            UpdateForm("Off", entry);
        }

        /// <summary>
        /// Validates again, then creates or updates depending on add or edit mode. The dialog
        /// closes after the call returns whether or not the service reported success; only a
        /// successful save refreshes the card state.
        /// </summary>
        private async void HandleValidSubmit(EditContext editContext)
        {
            if (editContext.Validate())
            {
                isLoading = true;
                var model = (TimeEntryFormModel)editContext.Model;
                // Edit or add is decided by the init Id, not by the model's own Id.
                if (TimeEditorInit.Id.HasValue) await UpdateEntry(model);
                else await CreateEntry(model);
                isLoading = false;
                await ChangeVisibility();
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Sends the new entry, and on success reloads the cards for the selected day.
        /// </summary>
        private async Task CreateEntry(TimeEntryFormModel model)
        {
            var response = await _services.CardService.CreateNewTimeEntry(model);
            if (response.Success)
            {
                await UpdateTimeCard(selectedDateTime);
            }
        }

        /// <summary>
        /// Sends the edited entry, and on success reloads the cards for the selected day.
        /// </summary>
        private async Task UpdateEntry(TimeEntryFormModel model)
        {
            var response = await _services.CardService.UpdateTimeEntry(model);
            if (response.Success)
            {
                await UpdateTimeCard(selectedDateTime);
            }
        }

        /// <summary>
        /// Loads the cards for the given date and hands them to the shared TimeCardState; a failed
        /// load leaves the state unchanged.
        /// </summary>
        private async Task UpdateTimeCard(DateTime date)
        {
            var card = await _services.CardService.GetTimeCards(date);
            if (card.Success)
            {
                _timeCardState.UpdateTimeCards(card.Data);
            }
        }

        /// <summary>
        /// Only saved entries can be flagged. On success the dialog closes first and the cards for
        /// the selected day are then reloaded.
        /// </summary>
        private async Task FlagAsError()
        {
            if (entry.Id != null)
            {
                var feedback = await _services.CardService.FlagTimeEntryAsError(entry.Id.Value);
                if (feedback.Success)
                {
                    await ChangeVisibility();

                    await UpdateTimeCard(selectedDateTime);
                }
            }
        }

        private void HandleInvalidSubmit()
        {
            validSubmit = false;
        }

        /// <summary>
        /// Passes false to the parent; the visibility change itself happens in the parent's
        /// handler.
        /// </summary>
        private async Task ChangeVisibility() => await OnVisibilityChanged.InvokeAsync(false);

        /// <summary>
        /// Converts between shapes by serializing to JSON and reading the result back as T with
        /// Newtonsoft. Members match by name, and any not present in T are dropped.
        /// </summary>
        private T ConvertType<T>(object value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// Maps each JObject's Name token to Choice.Name and its Id token, cast to int, to
        /// Choice.Value; each object is expected to carry both.
        /// </summary>
        private List<TeamWork.Core.Choice> ToChoiceList(IList<JObject> values)
        {
            return values.Select(v => new TeamWork.Core.Choice() { Name = (string)v.SelectToken("Name"), Value = (int)v.SelectToken("Id") }).ToList();
        }

        #endregion Private methods
    }
}
