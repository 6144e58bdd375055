/*
 * Shows a summary of a shift offered for trade together with its trade status, optional comment,
 * offers and offer deadline, plus a RECLAIM button that withdraws the shift through the shift
 * service. OnInitializedAsync builds the summary text from ViewModel and fetches trade details by
 * its Id. The trade section renders only after that fetch succeeds. HandleSubmit reclaims the
 * shift, shows a toast, re-reads Schedule and hands it to the parent through ScheduleChanged. It
 * then reports through ShowWindowChanged whether the window should stay open.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Pages.Components.Swap;

public class SwapShiftTradeComponent : ComponentBase
{
    [Inject] private ITeamWorkApiWrapper _services { get; set; }
    [Inject] private UserState _userState { get; set; }
    [Inject] private NotificationService _notify { get; set; }

    [Parameter]
    public EmpSwapShift ViewModel { get; set; }
    [Parameter] 
    public EmpShift Schedule {  get; set; }
    [Parameter]
    public bool ShowWindow { get; set; }
    [Parameter]
    public EventCallback<bool> ShowWindowChanged { get; set; }
    [Parameter]
    public EventCallback<EmpShift> ScheduleChanged { get; set; }

    public bool ValidSubmit { get; set; }
    /// <summary>
    /// Stays null until GetShiftTradeInfo succeeds, and BuildRenderTree uses that null to hide the
    /// whole trade section and the button.
    /// </summary>
    public TradeShiftVM tradeShift { get; set; }
    /// <summary>
    /// Starts as an empty Feedback instead of null, before OnInitializedAsync replaces it with the
    /// service result.
    /// </summary>
    public Feedback<TradeShiftVM> fbTrade {  get; set; }  = new Feedback<TradeShiftVM>();
    public SwapAction swapAction { get; set; }
    public int? SwapEmployee { get; set; }
    public string Comments { get; set; }
    public DateTime? OfferDeadline { get; set; }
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
        // Passed as a plain string, so Blazor HTML-encodes it and the location and station names
        // need no manual encoding.
        builder.AddContent(8, this.ShiftInfo);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Schedule is read without a null check, so the parent must always supply it. The first
        // render happens before the awaited trade fetch finishes, while tradeShift is still null.
        // Only the summary shows until the fetch completes and Blazor re-renders.
        if (this.Schedule.ShowTradeLink && this.tradeShift != null)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row mt-1");

            builder.OpenElement(11, "div");
            // The comment block is always emitted but hidden with the Bootstrap d-none class when
            // ShowTradeNote is false.
            builder.AddAttribute(12, "class", "col-sm-12 " + (this.tradeShift.ShowTradeNote ? "" : "d-none"));
            builder.OpenElement(13, "div");
            builder.AddContent(14, "Comment: ");
            builder.OpenElement(15, "span");
            builder.AddContent(16, this.tradeShift.TradeNote);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "col-sm-12");
            builder.OpenElement(19, "div");
            builder.AddContent(20, "Status: ");
            builder.OpenElement(21, "span");
            builder.AddContent(22, this.tradeShift.TradeStatus);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-sm-12");
            builder.OpenElement(25, "div");
            builder.AddContent(26, "Offers: ");
            builder.OpenElement(27, "span");
            // When HasOffers is false, the fallback text is used and Offers is never enumerated.
            // Otherwise Count() walks the sequence.
            builder.AddContent(28, this.tradeShift.HasOffers ? $"Offers({this.tradeShift.Offers.Count()})" : "None at this time");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-sm-12");
            builder.OpenElement(31, "div");
            builder.AddContent(32, "Offer Deadline: ");
            builder.OpenElement(33, "span");
            // hh gives a two-digit 12-hour clock, so a deadline at 9:05 in the evening shows its
            // time as 09:05 PM.
            builder.AddContent(34, this.tradeShift.Deadline.ToString("MM/dd/yyyy hh:mm tt"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "row mt-1");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "col-sm-12");
            builder.OpenElement(39, "div");
            builder.AddContent(40, "Offers ");
            builder.AddContent(41, this.tradeShift.HasOffers ? $"({this.tradeShift.Offers.Count()})" : "");
            builder.CloseElement();

            // An offer list is printed only when the HasOffers flag is set and Offers actually
            // contains items. Every offer reuses sequence numbers 42 to 47. With no @key, Blazor's
            // diff matches the repeated offer divs by position.
            if (this.tradeShift.HasOffers && this.tradeShift.Offers.Any())
            {
                foreach (var offer in this.tradeShift.Offers)
                {
                    builder.OpenElement(42, "div");
                    builder.AddContent(43, offer.EmpName);
                    builder.AddContent(44, " - ");
                    builder.AddContent(45, offer.Start.ToString("MM/dd/yyyy hh:mm tt"));
                    builder.AddContent(46, " to ");
                    builder.AddContent(47, offer.End.ToString("MM/dd/yyyy hh:mm tt"));
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "row mt-4");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "mb-1 mb-sm-1 col-sm-12 col-md-4 col-lg-2");
            builder.OpenComponent<TelerikButton>(52);
            builder.AddComponentParameter(53, "Class", "w-100");
            builder.AddComponentParameter(54, "ThemeColor", "warning");
            builder.AddComponentParameter(55, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSubmit));
            builder.AddAttribute(56, "ChildContent", (RenderFragment)(content => content.AddContent(57, "RECLAIM")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        if (this.ViewModel != null)
        {
            // Builds one line: location, station, abbreviated weekday and date, then the time
            // range in square brackets with any break times appended when both exist, and finally
            // hours in N2 format, so 8 becomes 8.00.
            this.ShiftInfo += this.ViewModel == null ? "" : $"{this.ViewModel.LocName}, {this.ViewModel.StnName}, {this.ViewModel.Start.ToString("ddd M/d/yyyy")} [{this.ViewModel.Start.ToString("h:mm tt")} - {this.ViewModel.End.ToString("h:mm tt")}{(this.ViewModel.BreakStart.HasValue && this.ViewModel.BreakEnd.HasValue ? this.ViewModel.BreakStart.Value.ToString("h:mm tt") + "-" + this.ViewModel.BreakEnd.Value.ToString("h:mm tt") : "")})], {this.ViewModel.Hours.ToString("N2")}";

            // Because the call is awaited inside OnInitializedAsync, Blazor re-renders once it
            // completes. On failure tradeShift stays null, and neither the trade section nor the
            // button appears.
            this.fbTrade = await _services.ShiftService.GetShiftTradeInfo(ViewModel.Id);
            if (this.fbTrade.Success)
            {
                this.tradeShift = this.fbTrade.Data;
            }
        }
    }

    private void SwapEmpSelectList_OnChangeHandler(object input)
    {
        // This is an unboxing cast: a boxed int or null succeeds, and any other boxed type throws
        // InvalidCastException.
        this.SwapEmployee = (int?)input;
    }

    private async void HandleSubmit()
    {
        var fb = new Feedback();
        // Starts non-null so the Success check below has an object even when Schedule is null and
        // no refetch happens.
        var fbShift = new Feedback<EmpShift>();

        // Reclaims by ViewModel.Id, while the refetch below reads the shift by Schedule.Id.
        fb = await this._services.ShiftService.ReclaimShiftSwap(ViewModel.Id);

        if (fb.Success)
        {
            this._notify.Success("Success!", 5000);
        }
        else
        {
            this._notify.Error($"{(fb.Message != null && fb.Message.Length > 0 ? fb.Message : "Error: Could not complete Action")}", 60000); 
        }

        if (this.Schedule != null)
        {
            fbShift = await this._services.ShiftService.GetEmpShift(this.Schedule.Id);
        }

        if(fbShift.Success)
        { 
            this.Schedule = fbShift.Data;
            await ScheduleChanged.InvokeAsync(Schedule);
        }

        // Unlike approval, this handler stays on the page. The window is kept open after a failure
        // and closed on success, and the parent is informed in both cases through
        // ShowWindowChanged.
        if (!fb.Success)
        {
            this.ShowWindow = true;
        }
        else
        {
            this.ShowWindow = false;
        }

        await this.ShowWindowChanged.InvokeAsync(this.ShowWindow);
        // Needed because this async void handler resumes after the click's EventCallback has
        // already completed, so Blazor does not re-render for these later changes on its own.
        await this.InvokeAsync(StateHasChanged);
    }

    private void HandleInvalidSubmit()
    {
        // Marks the last submit as invalid by clearing ValidSubmit.
        this.ValidSubmit = false;
    }
}
