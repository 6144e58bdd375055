/*
 * Shows a one-shift summary and a single "Yes" button that takes the shift off the swap board
 * through the shift service. Clicking the button reports the result to the user, reloads the
 * parent's shift when one is bound, and passes the new window visibility back through the two
 * change callbacks. ViewModel must be set before the component starts, because the summary and the
 * reclaim both read it.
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

namespace TeamApp.Pages.Components.Swap;


public class SwapShiftReclaimComponent : ComponentBase
{
    #region Dependency Injection

    [Inject]
    private ITeamWorkApiWrapper _services { get; set; }
    [Inject]
    private UserState _userState { get; set; }
    [Inject]
    private NotificationService _notify { get; set; }

    #endregion Dependency Injection

    #region Parameters

    [Parameter]
    public EmpSwapShift ViewModel { get; set; }
    [Parameter]
    public EmpShift? Schedule { get; set; }
    [Parameter]
    public bool ShowWindow { get; set; }
    [Parameter]
    public EventCallback<bool> ShowWindowChanged { get; set; }
    [Parameter]
    public EventCallback<EmpShift> ScheduleChanged { get; set; }

    #endregion Parameters

    #region Properties

    public int? SwapEmployee { get; set; }
    public String? Comments { get; set; }
    public DateTime? OfferDeadline { get; set; }
    public String ShiftInfo { get; set; }

    #endregion Properties

    #region Rendering

    /// <summary>
    /// The sequence numbers are fixed literals so the renderer can match nodes between renders;
    /// keep them unique and increasing when changing the markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "container-fluid");

        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "row mb-1 mt-1");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "col-sm-12");
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "alert alert-info");
        __builder.AddContent(8, ShiftInfo);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.AddMarkupContent(9, "\r\n        ");
        __builder.AddMarkupContent(10, "<div><strong>Remove shift from the Swap Board?</strong></div>\r\n        ");

        __builder.OpenElement(11, "div");
        __builder.AddAttribute(12, "class", "row mt-4");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "col justify-content-end");
        __builder.OpenComponent<TelerikButton>(15);
        __builder.AddComponentParameter(16, "ThemeColor", "primary");
        __builder.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
        __builder.AddComponentParameter(18, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(19, "Yes");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.CloseElement();
    }

    #endregion Rendering

    #region Initialization

    protected override async Task OnInitializedAsync()
    {
        // ShiftInfo starts as null, so appending leaves only the built text, or an empty string
        // when ViewModel is null. The break range appears only when both break times exist, and
        // hours show two decimals, so 7.5 becomes 7.50.
        ShiftInfo += ViewModel != null ? $"{ViewModel.LocName}, {ViewModel.StnName}, {ViewModel.Start.ToString("ddd M/d/yyyy")} [{ViewModel.Start.ToString("h:mm tt")} - {ViewModel.End.ToString("h:mm tt")}{(ViewModel.BreakStart != null && ViewModel.BreakEnd != null ? $"{ViewModel.BreakStart.Value.ToString("h:mm tt")}-{ViewModel.BreakEnd.Value.ToString("h:mm tt")}" : "")})], {ViewModel.Hours.ToString("N2")}" : "";
    }

    #endregion Initialization

    #region Event Handlers

    private void SwapEmpSelectList_OnChangeHandler(Object input)
    {
        SwapEmployee = (int?)input;
    }

    #endregion Event Handlers

    #region CRUD

    /// <summary>
    /// Submit & Save
    /// </summary>
    private async void HandleSubmit()
    {
        Feedback fb = new();
        // When Schedule is null this default instance is never replaced, so the ScheduleChanged
        // call below depends on its default Success value.
        Feedback<EmpShift>? fbShift = new();

        // The reclaim is keyed by the swap record's Id, not by the schedule's Id.
        fb = await _services.ShiftService.ReclaimShiftSwap(ViewModel.Id);
        if (fb.Success)
        {
            _notify.Success("Success!", 5000);
        }
        else
        {
            // A blank service message falls back to generic text, and errors get a much longer
            // duration argument than the success notice.
            _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : "Error: Could not complete Action", 60000);
        }

        // Refresh shift, if provided
        if (Schedule != null)
        {
            // The shift is reloaded even when the reclaim failed, so the parent still receives
            // current data.
            fbShift = await _services.ShiftService.GetEmpShift(Schedule.Id);
        }
        if (fbShift.Success)
        {
            // The local parameter is replaced before ScheduleChanged is raised, so the parent
            // binding gets the reloaded shift.
            Schedule = fbShift.Data;
            await ScheduleChanged.InvokeAsync(Schedule);
        }

        // The window closes only on success and stays open after a failure so the user can retry.
        ShowWindow = fb.Success ? false : true;
        await ShowWindowChanged.InvokeAsync(ShowWindow);
        // HandleSubmit is async void, so the click callback returns at its first await and the
        // framework's automatic re-render comes too early. This call renders again once the work
        // has finished.
        await InvokeAsync(StateHasChanged);
    }

    #endregion CRUD
}
