/*
 * Shows a summary of a split shift and, when the schedule allows merging, a button that asks the
 * API to merge it with the previous back-to-back shift. OnInitialized builds the HTML summary once
 * from ViewModel, and BuildRenderTree renders it as raw markup above the button. HandleSubmit
 * calls the merge endpoint and reports the outcome in a notification. It then reloads the schedule
 * and passes it to the parent through ScheduleChanged, and finally either reloads the schedule
 * page or sets ShowWindow back to true through ShowWindowChanged.
 */
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using TeamApp.Models.Helpers;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Components.Split;

public class MergeShiftComponent : ComponentBase
{
    [Parameter] public EmpSplitShift ViewModel { get; set; }
    [Parameter] public EmpShift Schedule { get; set; }
    [Parameter] public bool ShowWindow { get; set; }
    [Parameter] public EventCallback<bool> ShowWindowChanged { get; set; }
    [Parameter] public EventCallback<EmpShift> ScheduleChanged { get; set; }
    public bool ValidSubmit { get; set; }
    public Feedback<EmpShift> fbSplit { get; set; } = new();
    public bool[] btnSelected { get; set; } = [true, false, false, false];
    public EmpSplitShift splitShift { get; set; }
    public SwapAction swapAction { get; set; }
    public string ShiftInfo { get; set; }

    [Inject] private ITeamWorkApiWrapper _services { get; set; }
    [Inject] private UserState _userState { get; set; }
    [Inject] private NavigationManager _nav { get; set; }
    [Inject] private NotificationService _notify { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row mb-1 mt-1");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-sm-12");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "alert alert-info");
        // Cast to MarkupString so the br tags built in OnInitialized become line breaks; the
        // location and station names are HTML-encoded there before being joined. If ViewModel was
        // null, ShiftInfo is still null and nothing is shown.
        builder.AddContent(8, (MarkupString)ShiftInfo);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The merge section needs both the schedule's ShowMergeLink flag and a view model. When
        // CanSplit is false, d-none hides only the heading row, not the button row.
        if(Schedule.ShowMergeLink && ViewModel != null)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row mt-1 " + (ViewModel.CanSplit ? "" : "d-none"));
            builder.AddMarkupContent(11, "<div class=\"col-sm-12 font-weight-bold\">Merge with previous back-to-back shift?</div>");
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "row mt-4");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "mb-1 mb-sm-1 col-sm-12 col-md-4 col-lg-2");
            builder.OpenComponent<TelerikButton>(17);
            builder.AddComponentParameter(18, "Class", "w-100");
            builder.AddComponentParameter(19, "ThemeColor", "dark");
            builder.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(content => content.AddContent(22, "MERGE SHIFT")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        if(ViewModel != null)
        {
            // Appending to the null string yields just the new text. The break part appears only
            // when both BreakStart and BreakEnd have values, giving for example "8:00 AM - 4:30 PM
            // (12:00 PM-12:30 PM)". A Hours value of 7.5 with N2 reads "7.50 hours".
            ShiftInfo +=
                WebUtility.HtmlEncode(ViewModel.LocName) + ", " + WebUtility.HtmlEncode(ViewModel.StnName) +
                    "<br>" +
                ViewModel.Start.ToString("dddd, M/d/yyyy") + ", " + ViewModel.Start.ToString("h:mm tt") + " - " + ViewModel.End.ToString("h:mm tt") +
                (ViewModel.BreakStart != null && ViewModel.BreakEnd != null ? " (" + ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel.BreakEnd.Value.ToString("h:mm tt") + ")" : "") +
                    "<br>" +
                ViewModel.Hours.ToString("N2") + " hours";
        }
    }

    private async void HandleSubmit()
    {
        var fb = new Feedback();

        // Replaces the empty Feedback created above with the merge result.
        fb = await _services.ShiftService.PutSplitShiftMerge(ViewModel.Id);

        if(fb.Success)
        {
            _notify.Success("Success!", 5000);
        }
        else
        {
            _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : "Error: Could not complete Action", 60000);
        }

        if(Schedule != null)
        {
            // The shift is re-fetched whether or not the merge succeeded, so the parent receives
            // its current state either way.
            this.fbSplit = await _services.ShiftService.GetEmpShift(Schedule.Id);
        }

        if(fbSplit.Success)
        {
            Schedule = fbSplit.Data;
            await ScheduleChanged.InvokeAsync(Schedule);
        }

        if(fb.Success)
        {
            // After a 3-second pause, navigation passes forceLoad true, which does a full page
            // reload of /schedule and discards this component's state.
            await Task.Delay(3000);
            _nav.NavigateTo("/schedule", true);
        }
        else
        {
            // On failure the window is kept open, and the parent is told through the two-way
            // binding callback.
            ShowWindow = true;
            await ShowWindowChanged.InvokeAsync(ShowWindow);
            // InvokeAsync runs StateHasChanged on the renderer's synchronization context.
            await InvokeAsync(StateHasChanged);
        }
    }

    private void HandleInvalidSubmit()
    {
        ValidSubmit = false;
    }
}
