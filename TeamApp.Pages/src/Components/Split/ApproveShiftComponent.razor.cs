/*
 * Shows a read-only summary of one employee shift and, when the shift's approve flag is set, one
 * button that approves it through the shift service. OnInitialized builds the summary once from
 * ViewModel, and BuildRenderTree renders it as raw markup. On click, HandleSubmit approves the
 * shift and shows a toast. It then re-reads the shift, passes it to the parent through
 * ScheduleChanged, and either reopens the window through ShowWindowChanged on failure or reloads
 * the schedule page on success.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Components.Split;

public class ApproveShiftComponent : ComponentBase
{
    [Inject] private ITeamWorkApiWrapper _services { get; set; }
    [Inject] private UserState _userState { get; set; }
    [Inject] private NavigationManager _nav { get; set; }
    [Inject] private NotificationService _notify { get; set; }

    [Parameter] public EmpShift ViewModel { get; set; }
    [Parameter] public EmpShift Schedule { get; set; }
    [Parameter] public bool ShowWindow { get; set; }
    [Parameter] public EventCallback<bool> ShowWindowChanged { get; set; }
    [Parameter] public EventCallback<EmpShift> ScheduleChanged { get; set; }

    public bool ValidSubmit { get; set; }
    public Feedback<EmpShift> fbSplit { get; set; } = new Feedback<EmpShift>();
    public EmpSplitShift splitShift { get; set; }
    public SwapAction swapAction { get; set; }
    public string ShiftInfo { get; set; }

    public bool[] btnSelected { get; set; } = new bool[] { true, false, false, false };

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
        // ShiftInfo is emitted as a MarkupString so its <br> tags take effect, which is why
        // OnInitialized HTML-encodes the location and station names before concatenating them.
        // While ViewModel is null, ShiftInfo stays null and the alert is empty.
        builder.AddContent(8, (MarkupString)this.ShiftInfo);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (this.ViewModel != null && this.ViewModel.ShowApproveLink)
        {
            builder.AddMarkupContent(9, "<div class=\"row mt-1\"><div class=\"col-sm-12 font-weight-bold\">\r\n                Approve shift?\r\n            </div></div>\r\n        ");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row mt-4");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "mb-1 mb-sm-1 col-sm-12 col-md-4 col-lg-2");
            builder.OpenComponent<TelerikButton>(14);
            builder.AddComponentParameter(15, "Class", "w-100");
            builder.AddComponentParameter(16, "ThemeColor", "success");
            // Binding through EventCallback.Factory with this as receiver re-renders this
            // component when the handler's synchronous part returns. Changes HandleSubmit makes
            // after its first await need their own StateHasChanged.
            builder.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
            builder.AddAttribute(18, "ChildContent", (RenderFragment)(content => content.AddContent(19, "YES, I Approve")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        if(this.ViewModel != null)
        { 
            // Appending with += to a null string treats it as empty. The result is location and
            // station, then the day, date and time range, then hours, separated by <br>. The break
            // range is added only when both break times exist. N2 turns 7.5 hours into 7.50.
            this.ShiftInfo += $"{System.Net.WebUtility.HtmlEncode(this.ViewModel.LocName)}, {System.Net.WebUtility.HtmlEncode(this.ViewModel.StnName)}<br>" +
                              $"{this.ViewModel.Start.ToString("dddd, M/d/yyyy")}, {this.ViewModel.Start.ToString("h:mm tt")} - {this.ViewModel.End.ToString("h:mm tt")}"+
                              $"{(ViewModel.BreakStart.HasValue && ViewModel.BreakEnd.HasValue ? " (" + this.ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + this.ViewModel.BreakEnd.Value.ToString("h:mm tt") + ")" : "")}<br>" +
                              $"{this.ViewModel.Hours.ToString("N2")} hours";
        }
    }

    private async void HandleSubmit()
    {
        var fb = new Feedback();

        fb = await this._services.ShiftService.PutShiftApprove(ViewModel.Id);
        if (fb.Success)
        {
            this._notify.Success("Success!", 5000);
        }
        else
        {
            this._notify.Error($"{(fb.Message != null && fb.Message.Length > 0 ? fb.Message : "Error: Could not complete Action")}", 60000);
        }

        if (this.ViewModel != null)
        {
            // The shift is re-read whether or not approval succeeded, so the parent receives the
            // server's current state through ScheduleChanged.
            fbSplit = await this._services.ShiftService.GetEmpShift(this.ViewModel.Id);
        }

        if(fbSplit.Success)
        {   
            this.ViewModel = fbSplit.Data;
            await this.ScheduleChanged.InvokeAsync(this.ViewModel);
        }
        
        // On failure the dialog is kept open and the parent is told. StateHasChanged goes through
        // InvokeAsync because this async void handler resumes after the click callback has already
        // finished.
        if (!fb.Success)
        {
            this.ShowWindow = true;
            await this.ShowWindowChanged.InvokeAsync(ShowWindow);
            await this.InvokeAsync(StateHasChanged);
        }
        else
        {
            // Waits three seconds so the success toast can be seen, then forces a full browser
            // reload of /schedule instead of a client-side navigation.
            await Task.Delay(3000);
            _nav.NavigateTo("/schedule", true);
        }
    }

    private void HandleInvalidSubmit()
    {
        this.ValidSubmit = false;
    }
}
