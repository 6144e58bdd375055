/*
 * Shows a summary of one shift and lets the user choose where to split it in two, previewing both
 * resulting time ranges before submitting. OnInitialized builds the summary and preselects the
 * middle split time, and OnChange recomputes the preview whenever the drop-down commits a new
 * choice. Both write Shift1String, Shift2String and ShiftSplitTime, and HandleSubmit sends
 * ShiftSplitTime to the shift API. The refreshed shift then goes back to the parent through
 * ScheduleChanged. A failure keeps the window open through ShowWindowChanged, while a success
 * reloads the schedule page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Models.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamApp.ComponentLibrary.Components.Button;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.ComponentLibrary.Components.Grid;
using TeamWork.Core;
using static TeamApp.ComponentLibrary.Components.Grid.ColumnBase;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Telerik.DataSource.Extensions;
using TeamApp.Models.Configuration.Validator;
using TeamWork.Logging;

namespace TeamApp.Pages.Components.Split
{
    public class SplitShiftComponent : ComponentBase
    {
        #region Injections

        [Inject]
        private ITeamWorkApiWrapper _services { get; set; }

        [Inject]
        private UserState _userState { get; set; }

        [Inject]
        private NotificationService _notify { get; set; }

        [Inject]
        private NavigationManager _nav { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// The shift being split; it supplies the summary, the split-time choices and the Id sent
        /// to the API. When it is null the summary is empty and no split controls render.
        /// </summary>
        [Parameter]
        public EmpSplitShift ViewModel { get; set; }

        /// <summary>
        /// Must be non-null, because the layout reads ShowSplitLink from it without a check;
        /// HandleSubmit replaces it with a fresh copy from the API and reports that through
        /// ScheduleChanged.
        /// </summary>
        [Parameter]
        public EmpShift Schedule { get; set; }

        /// <summary>
        /// Two-way bound with ShowWindowChanged; this component only ever sets it to true, after a
        /// failed split.
        /// </summary>
        [Parameter]
        public bool ShowWindow { get; set; } = false;
        [Parameter]
        public EventCallback<bool> ShowWindowChanged { get; set; }

        [Parameter]
        public EventCallback<EmpShift> ScheduleChanged { get; set; }

        #endregion

        #region Dependency Values

        //Flow Control Stuff
        public bool ValidSubmit { get; set; }





        /// <summary>
        /// Holds the latest shift refetch; it is created up front so HandleSubmit can test Success
        /// even when Schedule is null and no refetch happens.
        /// </summary>
        public Feedback<EmpShift> fbSplit { get; set; } = new Feedback<EmpShift>();
        public Feedback<EmpSplitShift> fbSplit2 { get; set; } = new Feedback<EmpSplitShift>();

        public EmpSplitShift splitShift { get; set; }
        public SwapAction swapAction { get; set; }
        public string ShiftInfo { get; set; }

        /// <summary>
        /// Value of the chosen split Choice; it starts at 0 and is set to the middle choice in
        /// OnInitialized.
        /// </summary>
        public int SelectedSplitShiftTimeId { get; set; }


        /// <summary>
        /// The split point as a full DateTime and the value HandleSubmit sends; it stays at
        /// default(DateTime) when there are no split times.
        /// </summary>
        public DateTime ShiftSplitTime { get; set; }
        public string Shift1String { get; set; }
        public double Shift1Length { get; set; }

        public string Shift2String { get; set; }
        public double Shift2Length { get; set; }



        #endregion

        #region Layout

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row mb-1 mt-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-sm-12");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "alert alert-info p-1");
            // Rendered as raw markup because ShiftInfo carries <br> tags. Location and station
            // names are HTML-encoded before they go in.
            builder.AddContent(8, (MarkupString)ShiftInfo);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The split controls need both the schedule's ShowSplitLink flag and a view model;
            // when CanSplit is false they are still rendered but hidden with d-none.
            if (Schedule.ShowSplitLink && ViewModel != null)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "row mt-1 " + (ViewModel.CanSplit ? "" : "d-none"));

                // Split time selection
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "col-sm-12");
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "row");
                builder.AddMarkupContent(15, "<div class=\"col-sm-12 col-md-2\">*End/Start:</div>\r\n                    ");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "col-sm-12 col-md-6");
                builder.OpenComponent<Telerik.Blazor.Components.TelerikDropDownList<Choice, int>>(18);
                builder.AddComponentParameter(19, "Data", ViewModel.SplitTimes);
                builder.AddComponentParameter(20, "TextField", "Name");
                builder.AddComponentParameter(21, "ValueField", "Value");
                builder.AddComponentParameter(22, "DefaultText", "Select a Time");
                builder.AddComponentParameter(23, "Id", "TimeId");
                builder.AddComponentParameter(24, "Width", "100%");
                // ValueChanged below stores the new id, and OnChange then reads
                // SelectedSplitShiftTimeId to rebuild the preview.
                builder.AddComponentParameter(25, "OnChange", EventCallback.Factory.Create<object>(this, OnChange));
                builder.AddComponentParameter(26, "Value", SelectedSplitShiftTimeId);
                // Only stores the id; the preview strings are recomputed in OnChange, not here.
                builder.AddComponentParameter(27, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => { SelectedSplitShiftTimeId = value; }));
                builder.AddComponentParameter(28, "ValueExpression", (Expression<Func<int>>)(() => SelectedSplitShiftTimeId));
                // The popup's height follows the list between 200px and 300px and scrolls beyond
                // that.
                builder.AddComponentParameter(29, "DropDownListSettings", (RenderFragment)(settings =>
                {
                    settings.OpenComponent<Telerik.Blazor.Components.DropDownListPopupSettings>(30);
                    settings.AddComponentParameter(31, "Height", "auto");
                    settings.AddComponentParameter(32, "MaxHeight", "300px");
                    settings.AddComponentParameter(33, "MinHeight", "200px");
                    settings.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(34, "\r\n            ");

                // First shift
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "col-sm-12");
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "row");
                builder.AddMarkupContent(39, "<div class=\"col-sm-12 col-md-2\">Shift #1:</div>\r\n                    ");
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "col-sm-12 col-md-6 text-center");
                builder.OpenElement(42, "strong");
                builder.AddContent(43, Shift1String);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(44, "\r\n            ");

                // Second shift
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "col-sm-12");
                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "row");
                builder.AddMarkupContent(49, "<div class=\"col-sm-12 col-md-2\">Shift #2:</div>\r\n                    ");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "col-sm-12 col-md-6 text-center");
                builder.OpenElement(52, "strong");
                builder.AddContent(53, Shift2String);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.AddMarkupContent(54, "\r\n        ");

                // Submit button
                builder.OpenElement(55, "div");
                builder.AddAttribute(56, "class", "row mt-4");
                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "mb-1 mb-sm-1 col-sm-12 col-md-4 col-lg-2");
                builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(59);
                builder.AddComponentParameter(60, "Class", "w-100");
                builder.AddComponentParameter(61, "ThemeColor", "success");
                // HandleSubmit is a void method, so the callback re-renders once when it first
                // awaits; later state changes need the explicit re-render inside it.
                builder.AddComponentParameter(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
                builder.AddComponentParameter(63, "ChildContent", (RenderFragment)(content => content.AddContent(64, "SPLIT SHIFT")));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        #endregion

        #region Methods
        protected override void OnInitialized()
        {
            if (ViewModel != null)
            {
                // Location and station are HTML-encoded because ShiftInfo is rendered as raw
                // markup. The break range in parentheses appears only when both BreakStart and
                // BreakEnd have values, and hours use N2, so 7.5 shows as 7.50.
                ShiftInfo = $"{WebUtility.HtmlEncode(ViewModel.LocName)}, {WebUtility.HtmlEncode(ViewModel.StnName)}<br>{ViewModel.Start.ToString("ddd, M/d/yyyy")}, {ViewModel.Start.ToString("h:mm tt")} - {ViewModel.End.ToString("h:mm tt")}{((ViewModel.BreakStart.HasValue && ViewModel.BreakEnd.HasValue) ? (" (" + ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel.BreakEnd.Value.ToString("h:mm tt") + ")") : "")}" +
                $"<br>{ViewModel.Hours.ToString("N2")} hours";
            }
            else
            {
                ShiftInfo = "";
            }

            // With no split times, the selection, both preview strings and ShiftSplitTime keep
            // their defaults.
            if (ViewModel != null && ViewModel.SplitTimes.Any())
            {
                int count = ViewModel.SplitTimes.Count();
                // Integer division picks the middle choice, or the later of the two middle ones
                // for an even count: 5 choices give index 2 (the third), and 4 choices also give
                // index 2.
                int middle = count / 2;
                SelectedSplitShiftTimeId = ViewModel.SplitTimes.ElementAt(middle).Value;
                Shift1String = $"{ViewModel.Start.ToString("h:mm tt")} - {ViewModel.SplitTimes.ElementAt(middle).Name}";
                Shift1Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.Start.ToString("h:mm tt"), ViewModel.SplitTimes.ElementAt(middle).Name);
                // The length label is added only when the helper reports a positive number of
                // hours.
                if (Shift1Length > 0)
                {
                    Shift1String += " (" + Shift1Length.ToString() + "hrs)";
                }

                Shift2String = $"{ViewModel.SplitTimes.ElementAt(middle).Name} - {ViewModel.End.ToString("h:mm tt")}";
                Shift2Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.SplitTimes.ElementAt(middle).Name, ViewModel.End.ToString("h:mm tt"));
                if (Shift2Length > 0)
                {
                    Shift2String += " (" + Shift2Length.ToString() + "hrs)";
                }

                //Shift Split Time
                ShiftSplitTime = Models.Helpers.MyDateTime.TimeInShift(ViewModel.Start, ViewModel.SplitTimes.ElementAt(middle).Name);
            }

        }

        public bool[] btnSelected { get; set; } = new[] { true, false, false, false };

        /// <summary>
        /// Sends the split, reports the outcome and refreshes the parent's copy of the shift
        /// whatever the outcome, then either keeps the window open or reloads the schedule page.
        /// </summary>
        private async void HandleSubmit()
        {
            Feedback fb = new Feedback();
            // Uses ShiftSplitTime as last set by OnInitialized or OnChange; the shift is
            // identified by ViewModel.Id, not by Schedule.Id.
            fb = await _services.ShiftService.PutShiftSplit(ViewModel.Id, ShiftSplitTime);


            if (fb.Success)
            {
                _notify.Success("Success!", 5000);
            }
            else
            {
                // Falls back to a generic message when the API returns none.
                _notify.Error((!string.IsNullOrEmpty(fb.Message)) ? fb.Message : "Error: Could not complete Action", 5000);
            }


            //Update the Schedule Model
            if (Schedule != null)
            {
                // The refetch also runs after a failed split, so the parent's schedule matches the
                // server state either way.
                fbSplit = await _services.ShiftService.GetEmpShift(Schedule.Id);
            }

            // When Schedule is null, no refetch runs and this tests whatever fbSplit already
            // holds: the initial object or an earlier result.
            if (fbSplit.Success)
            {
                Schedule = fbSplit.Data;
                await ScheduleChanged.InvokeAsync(Schedule);
            }

            if (!fb.Success)
            {
                ShowWindow = true;
                await ShowWindowChanged.InvokeAsync(ShowWindow);
                // InvokeAsync re-renders on the renderer's context, which is needed because this
                // runs after awaits that the event callback no longer tracks.
                await InvokeAsync(() => StateHasChanged());
            }
            else
            {
                // The 3-second wait leaves the 5-second success notice on screen before the forced
                // navigation reloads the whole app at /schedule, which discards this component's
                // state.
                await Task.Delay(3000);
                _nav.NavigateTo("/schedule", true);
            }
        }

        /// <summary>
        /// Recomputes the preview for the newly selected id using the same steps as OnInitialized;
        /// an id with no matching choice leaves the previous preview in place.
        /// </summary>
        private void OnChange()
        {
            if (ViewModel.SplitTimes.Any(w => w.Value == SelectedSplitShiftTimeId))
            {
                // The block runs only when a choice has the selected id, so FirstOrDefault below
                // always finds one.
                Shift1String = $"{ViewModel.Start.ToString("h:mm tt")} - {ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name}";
                Shift1Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.Start.ToString("h:mm tt"), ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name);
                if (Shift1Length > 0)
                {
                    Shift1String += " (" + Shift1Length.ToString() + "hrs)";
                }

                Shift2String = $"{ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name} - {ViewModel.End.ToString("h:mm tt")}";
                Shift2Length = Models.Helpers.MyDateTime.DifferenceInHours(ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name, ViewModel.End.ToString("h:mm tt"));
                if (Shift2Length > 0)
                {
                    Shift2String += " (" + Shift2Length.ToString() + "hrs)";
                }

                //Shift Split Time
                ShiftSplitTime = Models.Helpers.MyDateTime.TimeInShift(ViewModel.Start, ViewModel.SplitTimes.Where(w => w.Value == SelectedSplitShiftTimeId).FirstOrDefault().Name);
            }
            // Called outside the guard, so the component re-renders even when the preview is
            // unchanged.
            StateHasChanged();
        }


        private void HandleInvalidSubmit()
        {
            ValidSubmit = false;
        }

        #endregion
    }
}
