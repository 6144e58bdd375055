/*
 * Code-behind for a Blazor dialog that puts a shift up for swap or trade. On init it builds a
 * one-line summary of the shift. On submit it packs the selected employee, comments and deadline
 * into a SwapAction and sends it through the shift service. The action type depends on which
 * btnSelected flag is set. It then shows a notification, reloads the bound Schedule, and reports
 * the dialog's visibility to the parent through the Changed callbacks.
 */
using Microsoft.AspNetCore.Components;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Components.Swap;

public partial class SwapShiftClaimComponent
{
    [Parameter]
    public EmpSwapShift ViewModel { get; set; }

    [Parameter]
    public EmpShift Schedule { get; set; }

    [Parameter]
    public bool ShowWindow { get; set; }

    [Parameter]
    public EventCallback<bool> ShowWindowChanged { get; set; }

    [Parameter]
    public EventCallback<EmpShift> ScheduleChanged { get; set; }

    public bool ValidSubmit { get; set; }
    public SwapAction swapAction { get; set; }

    public int? SwapEmployee { get; set; }
    public string Comments { get; set; }
    public DateTime? OfferDeadline { get; set; }
    public bool[] btnSelected { get; set; } = new bool[] { true, false, false, false};
    public string ShiftInfo { get; set; }

    [Inject]
    private ITeamWorkApiWrapper _services { get; set; }
    [Inject]
    private UserState _userState { get; set; }
    [Inject]
    private NotificationService _notify { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The summary holds location, station, weekday and date, the start–end times, the break
        // times when both exist, and the hours to two decimals. It stays empty when ViewModel is
        // null.
        ShiftInfo += ViewModel == null ? "" : ViewModel.LocName + ", " + ViewModel.StnName + ", " + ViewModel.Start.ToString("ddd M/d/yyyy") + " [" + ViewModel.Start.ToString("h:mm tt") + " - " + ViewModel.End.ToString("h:mm tt") + (ViewModel.BreakStart.HasValue && ViewModel.BreakEnd.HasValue ? ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + ViewModel.BreakEnd.Value.ToString("h:mm tt") : "") + ")], " + ViewModel.Hours.ToString("N2"); 
    }

    private void SwapEmpSelectList_OnChangeHandler(object input)
    {
        // Unboxing accepts only a boxed int or null; any other input type throws
        // InvalidCastException.
        SwapEmployee = (int?)input;
    }

    private async void HandleSubmit()
    {
        Feedback fb = new Feedback();
        var fbShift = new Feedback<EmpShift>();

        // Blank comments become null, and toShiftId is never set here.
        SwapAction swap = new SwapAction
        {
            toLocalEmpId = SwapEmployee != null ? SwapEmployee.Value : null,
            tradeNote = !string.IsNullOrEmpty(Comments) ? Comments : null,
            tradeDeadline = OfferDeadline != null ? OfferDeadline.Value : null,
        };

        // The flags are checked in order and the first true one wins. If none of the first three
        // is set, no request is sent and fb keeps its default.
        if (btnSelected[0]) //Swap
        {
            swap.action = SwapActionType.Take;
            fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
        }
        else if (btnSelected[1]) //Trade
        {
            swap.action = SwapActionType.Trade;
            // A failed validation call leaves isValidated unset, and the put still goes ahead
            // whatever CanTrade is.
            var tradeShift = await _services.ShiftService.GetShiftSwapValidate(ViewModel.Id, swap.toLocalEmpId, swap.toShiftId, false);
            if (tradeShift.Success)
            {
                swap.isValidated = tradeShift.Data.CanTrade;
            }
            // The validation call runs before this deadline check, so it happens even when the
            // form is then rejected.
            if(OfferDeadline != null)
            {
                fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
            } else
            {
                fb = fb.WARNING("The Offer Deadline field is required!");
            }
        }
        else if (btnSelected[2]) //Both
        {
            swap.action = SwapActionType.Both;
            if (OfferDeadline != null && !string.IsNullOrEmpty(Comments))
            {
                fb = await _services.ShiftService.PutShiftSwap(ViewModel.Id, swap);
            }
            else
            {
                fb = fb.WARNING("The Comments and Offer Deadline fields are required!");
            }
        }
        if (fb.Success)
        {
            _notify.Success("Success!", 5000);
        } else
        {
            _notify.Error(!string.IsNullOrEmpty(fb.Message) ? fb.Message : "Error: Could not complete Action", 60000);
        }
        // The schedule is reloaded even after a failed swap, so the parent always receives the
        // latest server copy.
        if (this.Schedule != null)
        {
            fbShift = await _services.ShiftService.GetEmpShift(this.Schedule.Id);
        }
        if (fbShift.Success)
        {
            this.Schedule = fbShift.Data;
            await this.ScheduleChanged.InvokeAsync(this.Schedule);
        }
        // On failure the window stays open so the user can correct the fields.
        if (!fb.Success)
        {
            this.ShowWindow = true;
        } else
        {
            this.ShowWindow = false;
        }
        await this.ShowWindowChanged.InvokeAsync(this.ShowWindow);
        // StateHasChanged is called through InvokeAsync because this point runs after several
        // awaits.
        await InvokeAsync(StateHasChanged);
    }
    private void HandleInvalidSubmit()
    {
        this.ValidSubmit = false;
    }
}
