/*
 * Renders the time-card screen: a header toolbar, a month calendar that slides open, a weekday
 * row, a scrolling weekly agenda and a full-screen editor overlay. Cards live in the injected
 * TimeCardState, which this page clears and refills through CardService.GetTimeCards, appending
 * below or adding on top as the agenda asks for more. After each refill the page assigns a new
 * componentId, and the row and agenda are keyed on it, so both are rebuilt with the new cards.
 * Scrolling goes through a JS module imported after the first render, and cards are found by ids
 * formatted "yyyyMMdd".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.Time.Card;
using TeamWork.Core;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace TeamApp.Pages.Time.Card;

[Route("/time/card")]
public class Card : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Passed to the layout on initialization so the shared layout shows this page's title.
    /// </summary>
    private readonly string PageTitle = "Card";
    [CascadingParameter] public MainLayout Layout { get; set; }
    
    private TelerikCalendar CalendarRef { get; set; }
    private TelerikAnimationContainer TimeEditorModalRef { get; set; }
    
    /// <summary>
    /// MinDate reaches this many days before the current week's Sunday.
    /// </summary>
    private const int TwoWeeks = 14;
    /// <summary>
    /// MaxDate is measured from the current week's Sunday by this many days, which is six whole
    /// weeks.
    /// </summary>
    private const int SixWeeks = 42;
    
    private DateTime CurrentDate = DateTime.Today;
    private DateTime CurrentSelectedWeekDate = DateTime.Today;

    /// <summary>
    /// The week start is today minus DayOfWeek, with Sunday as 0, and then 14 more days are taken
    /// off. On a Wednesday that is 3 + 14 = 17 days back, a Sunday at midnight. It is read-only and
    /// set at construction, so the range stays fixed for the page's lifetime.
    /// </summary>
    private readonly DateTime MinDate = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek).AddDays(-TwoWeeks).Date;
    /// <summary>
    /// The week start plus 41 days is the Saturday of the sixth week at midnight. Subtracting 1 ms
    /// gives the last millisecond of the Friday before it, and every forward load and the header's
    /// next button are checked against this value.
    /// </summary>
    private readonly DateTime MaxDate = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek).AddDays(SixWeeks - 1).Subtract(TimeSpan.FromMilliseconds(1));

    /// <summary>
    /// Model handed to the editor form, replaced by every call to ToggleTimeEditorModal, whether it
    /// opens or closes the overlay.
    /// </summary>
    private TimeEditorInitViewModel TimeEditorInit = new();

    /// <summary>
    /// Builds the tree by hand with fixed sequence numbers, so a change to the markup needs its
    /// numbers kept unique and in order. The children get values and callbacks only, and every
    /// change of state returns here through this page's handlers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, """
            <style>
                .screen--time-card {
                    display: flex;
                    flex-direction: column;
                    flex: 1;
                }

                .calendar-container {
                    height: 0;
                    min-height: 0;
                    overflow: hidden;
                    transition: all 200ms linear;
                }

                .calendar-container.show {
                    height: 300px;
                    min-height: 300px;
                }

                .calendar-container .k-calendar {
                    border-color: transparent;
                }

                .calendar-container .k-calendar .k-calendar-header {
                    height: 0;
                    display: none;
                }

                .calendar-container .k-calendar .k-calendar-td.k-selected,
                .calendar-container .k-calendar .k-calendar-td.k-selected .k-calendar-cell-inner,
                .calendar-container .k-calendar .k-calendar-td.k-selected .k-link {
                    border-radius: 50%;
                    border-color: #375a7f;
                    background-color: #375a7f;
                }

                .z-index-9999 {
                    z-index: 9999;
                }
            </style>

            """);
        
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "screen--time-card vw-100 safe-area-height");
        
        builder.OpenComponent<HeaderToolBar>(3);
        builder.AddComponentParameter(4, "MinDate", MinDate);
        builder.AddComponentParameter(5, "MaxDate", MaxDate);
        builder.AddComponentParameter(6, "CurrentDate", CurrentDate);
        builder.AddComponentParameter(7, "ShowCalendar", showFullCalendar);
        builder.AddComponentParameter(8, "OnToggleCalendar", EventCallback.Factory.Create(this, ToggleFullCalendar));
        builder.AddComponentParameter(9, "OnPrevDate", EventCallback.Factory.Create(this, NavigateToPrevWeek));
        builder.AddComponentParameter(10, "OnNextDate", EventCallback.Factory.Create(this, NavigateToNextWeek));
        builder.AddComponentParameter(11, "OnResetCalendar", EventCallback.Factory.Create(this, HandleResetCalendar));
        builder.CloseComponent();
        
        builder.AddMarkupContent(12, "\r\n\r\n    ");
        
        builder.OpenElement(13, "div");
        // The "show" class animates the container from height 0 to 300px. The calendar stays
        // rendered while hidden, so CalendarRef is still valid when the panel is closed.
        builder.AddAttribute(14, "class", "calendar-container " + (showFullCalendar ? "show" : ""));
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "p-3 d-flex justify-content-center");
        builder.OpenComponent<TelerikCalendar>(17);
        builder.AddComponentParameter(18, "View", CalendarView.Month);
        builder.AddComponentParameter(19, "Min", MinDate);
        builder.AddComponentParameter(20, "Max", MaxDate);
        builder.AddComponentParameter(21, "Size", "large");
        // Picking a day reloads the cards around it. DateChanged below only tracks the month being
        // shown while paging, which also feeds the header's month title.
        builder.AddComponentParameter(22, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, HandleCalendarDateValueChange));
        builder.AddComponentParameter(23, "Date", CurrentDate);
        builder.AddComponentParameter(24, "DateChanged", EventCallback.Factory.Create<DateTime>(this, value => CurrentDate = value));
        // CalendarRef is null until this capture runs on the first render, and the navigation and
        // reset handlers call it without a check.
        builder.AddComponentReferenceCapture(25, value => CalendarRef = (TelerikCalendar)value);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        
        builder.AddMarkupContent(26, "\r\n\r\n    ");
        
        builder.OpenComponent<CalendarWeeklyRow>(27);
        builder.AddComponentParameter(28, "OnWeekDateChange", EventCallback.Factory.Create<DateTime>(this, HandleWeekDateChange));
        builder.AddComponentParameter(29, "CurrentSelectedWeekDate", CurrentSelectedWeekDate);
        // Rebuilt with the agenda, as it lists the same cards (a key of its own beside the agenda's).
        builder.SetKey((componentId, nameof(CalendarWeeklyRow)));
        builder.CloseComponent();
        
        builder.AddMarkupContent(30, "\r\n\r\n    ");
        
        builder.OpenComponent<CalendarWeeklyAgenda>(31);
        builder.AddComponentParameter(32, "HasMoreItems", hasMoreItems);
        builder.AddComponentParameter(33, "HasMoreTopItems", hasMoreTopItems);
        builder.AddComponentParameter(34, "OnLoadMoreItems", EventCallback.Factory.Create<bool>(this, HandleLoadMoreItems));
        builder.AddComponentParameter(35, "OnLoadMoreTopItems", EventCallback.Factory.Create<bool>(this, HandleLoadMoreTopItems));
        builder.AddComponentParameter(36, "ToggleTimeEditorModal", EventCallback.Factory.Create<TimeEditorInitViewModel>(this, ToggleTimeEditorModal));
        builder.AddComponentParameter(37, "UpdateCalendarCurrentDate", EventCallback.Factory.Create<DateTime>(this, UpdateCalendarCurrentDate));
        // Changing componentId changes this key and the row's tuple key together, so Blazor
        // disposes both and creates them fresh instead of updating them.
        builder.SetKey(componentId);
        builder.CloseComponent();
        
        builder.CloseElement();
        
        builder.AddContent(38, "    ");
        
        builder.OpenComponent<TelerikAnimationContainer>(39);
        builder.AddComponentParameter(40, "Top", "0");
        builder.AddComponentParameter(41, "Left", "0");
        builder.AddComponentParameter(42, "Width", "100%");
        builder.AddComponentParameter(43, "Class", "bg-white z-index-9999 vh-100");
        builder.AddComponentParameter(44, "AnimationType", AnimationType.Fade);
        // The editor is always present inside the container. ToggleAsync on the captured reference
        // shows or hides it, and no condition in the tree does.
        builder.AddComponentParameter(45, "ChildContent", (RenderFragment)(editorBuilder =>
        {
            editorBuilder.OpenComponent<TimeEditorForm>(46);
            editorBuilder.AddComponentParameter(47, "MinDate", MinDate);
            editorBuilder.AddComponentParameter(48, "MaxDate", MaxDate);
            editorBuilder.AddComponentParameter(49, "TimeEditorInit", TimeEditorInit);
            editorBuilder.AddComponentParameter(50, "ToggleTimeEditorModal", EventCallback.Factory.Create<TimeEditorInitViewModel>(this, ToggleTimeEditorModal));
            editorBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(51, value => TimeEditorModalRef = (TelerikAnimationContainer)value);
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // Layout is a cascading parameter and is used without a null check, so the page must
        // render inside MainLayout.
        Layout.UpdatePageTitle(PageTitle);

        // The state is the app's, not the page's: a card page of a tab closed a moment ago may not
        // have cleared it yet.
        _timeCardState.ClearState();
        await LoadWeeklyTimeCardsByDate(CurrentDate);
        
        // Renders with the loaded cards before the key changes below.
        await InvokeAsync(StateHasChanged);
        // The agenda first rendered before the cards came; a new key rebuilds it with them.
        componentId = Guid.NewGuid();
    }

    /// <summary>
    /// Null until the first render has finished, yet the scroll handlers dereference it with "!",
    /// so a click before the import completes would throw.
    /// </summary>
    private IJSObjectReference? JSHelper;
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            JSHelper = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./Pages/Time/Card/Card.razor.js");
        }
    }

    private Guid componentId = Guid.NewGuid();

    private bool showFullCalendar;
    
    /// <summary>
    /// Only flips the flag. The header title and the container's "show" class pick it up on the
    /// next render.
    /// </summary>
    private void ToggleFullCalendar() => showFullCalendar = !showFullCalendar;

    private async Task NavigateToPrevWeek()
    {
        // With the calendar open, the arrows page the calendar by a month and leave the cards
        // alone.
        if (showFullCalendar)
        {
            CalendarRef.NavigateTo(CurrentDate.AddMonths(-1), CalendarView.Month);
        }
        else
        {
            // Cards are kept one a day, so CurrentDate minus 7 matches the card of the same
            // weekday a week earlier.
            var prevDate = CurrentDate.AddDays(-7).ToString("yyyyMMdd");
            
            if (_timeCardState.Cards.Any(c => c.Id == prevDate))
            {
                // Card already in the state: scroll straight to it.
                await JSHelper!.InvokeVoidAsync("scrollCardToTopOfView", prevDate);
            }
            else
            {
                // Not loaded yet: scroll to the top edge first, then hand the id to the async
                // script call.
                await JSHelper!.InvokeVoidAsync("scrollToTop");
                await JSHelper!.InvokeVoidAsync("scrollCardToTopOfViewAsync", prevDate);
            }
        }
    }

    private async Task NavigateToNextWeek()
    {
        if (showFullCalendar)
        {
            CalendarRef.NavigateTo(CurrentDate.AddMonths(1), CalendarView.Month);
        }
        else
        {
            // Unlike the previous-week arrow, this jumps to the next week's Sunday. For a
            // Wednesday, CurrentDate minus 3 is its Sunday, and plus 7 gives the next Sunday's id.
            var currentWeekStart = CurrentDate.AddDays(-(int)CurrentDate.DayOfWeek);
            var nextDate = currentWeekStart.AddDays(7).ToString("yyyyMMdd");
            
            if (_timeCardState.Cards.Any(c => c.Id == nextDate))
            {
                await JSHelper!.InvokeVoidAsync("scrollCardToTopOfView", nextDate);
            }
            else
            {
                // Not loaded yet: scroll to the bottom edge, then hand the id to the async script
                // call.
                await JSHelper!.InvokeVoidAsync("scrollToBottom");
                await JSHelper!.InvokeVoidAsync("scrollCardToTopOfViewAsync", nextDate);
            }
        }
    }

    /// <summary>
    /// The order matters here: clear the state, reopen both load directions, load around today,
    /// render, then rekey, so the rebuilt agenda starts from the fresh cards.
    /// </summary>
    private async Task HandleResetCalendar()
    {
        var today = DateTime.Today;
        
        CurrentDate = today;
        CurrentSelectedWeekDate = today;
        
        CalendarRef.NavigateTo(today, CalendarView.Month);
        
        _timeCardState.ClearState();
        hasMoreItems = true;
        hasMoreTopItems = true;
        
        await LoadWeeklyTimeCardsByDate(today);
        
        await InvokeAsync(StateHasChanged);
        
        componentId = Guid.NewGuid();
    }

    /// <summary>
    /// Follows the same reload order as the reset. ToggleFullCalendar flips the flag that was true
    /// while the calendar was showing, which closes the panel the day was picked from.
    /// </summary>
    private async Task HandleCalendarDateValueChange(DateTime date)
    {
        CurrentDate = date;
        CurrentSelectedWeekDate = date;
        
        _timeCardState.ClearState();
        
        ToggleFullCalendar();
        hasMoreItems = true;
        hasMoreTopItems = true;
        
        await LoadWeeklyTimeCardsByDate(date);
        
        await InvokeAsync(StateHasChanged);
        componentId = Guid.NewGuid();
    }

    /// <summary>
    /// Choosing a weekday only scrolls to that card. CurrentDate and the loaded cards stay as they
    /// are.
    /// </summary>
    private async Task HandleWeekDateChange(DateTime date)
    {
        CurrentSelectedWeekDate = date;
        await JSHelper!.InvokeVoidAsync("scrollCardIntoView", date.ToString("yyyyMMdd"));
    }

    /// <summary>
    /// The agenda reports a date here, and both the header title and the calendar's month follow it
    /// without any reload.
    /// </summary>
    private void UpdateCalendarCurrentDate(DateTime date)
    {
        CurrentDate = date;
        CalendarRef.NavigateTo(date, CalendarView.Month);
    }

    /// <summary>
    /// The same callback opens and closes the overlay, because ToggleAsync flips its visibility.
    /// </summary>
    private async Task ToggleTimeEditorModal(TimeEditorInitViewModel model)
    {
        TimeEditorInit = model;
        await TimeEditorModalRef.ToggleAsync();
        // The editor closes with a blank model, after it has saved into the state: a new key
        // rebuilds the agenda with the changed cards.
        if (model.Id == null && model.CardDate == default)
            componentId = Guid.NewGuid();
    }
    
    /// <summary>
    /// On failure the state is left untouched and nothing is reported.
    /// </summary>
    private async Task LoadWeeklyTimeCardsByDate(DateTime date)
    {
        var result = await _services.CardService.GetTimeCards(date);

        if (result.Success)
        {
            _timeCardState.AddTimeCards(result.Data);
        }
    }
    
    /// <summary>
    /// Makes the same fetch as the overload above, but the results go to AddTopTimeCards. The
    /// overload is chosen by passing a second argument.
    /// </summary>
    private async Task LoadWeeklyTimeCardsByDate(DateTime date, bool? addToTop)
    {
        var result = await _services.CardService.GetTimeCards(date);

        if (result.Success)
        {
            _timeCardState.AddTopTimeCards(result.Data);
        }
    }

    /// <summary>
    /// Both flags start true and become false at an end of the range, until a reload around a new
    /// date sets them true again.
    /// </summary>
    private bool hasMoreItems = true;
    private bool hasMoreTopItems = true;
    
    /// <summary>
    /// Asks for the week reaching back from the first card. If the first card lies 3 days after
    /// MinDate, the date becomes MinDate minus 3, which fails the check, so top loading stops. With
    /// no cards nothing loads and the flag stays as it is.
    /// </summary>
    private async Task HandleLoadMoreTopItems()
    {
        if (_timeCardState.Cards.Any())
        {
            var date = _timeCardState.Cards.First().CardDate.AddDays(-6);
            
            if (DateTime.Compare(date, MinDate) >= 0)
            {
                await LoadWeeklyTimeCardsByDate(date, addToTop: true);
            }
            else
            {
                hasMoreTopItems = false;
            }
        }
        
        await InvokeAsync(StateHasChanged);
    }
    
    /// <summary>
    /// Asks for the day after the last card and loads only while that date is at or before MaxDate.
    /// Past it, hasMoreItems turns false until the next reset or calendar pick.
    /// </summary>
    private async Task HandleLoadMoreItems()
    {
        if (_timeCardState.Cards.Any())
        {
            var date = _timeCardState.Cards.Last().CardDate.AddDays(1);
            
            if (DateTime.Compare(date, MaxDate) <= 0)
            {
                await LoadWeeklyTimeCardsByDate(date);
            }
            else
            {
                hasMoreItems = false;
            }
        }
        
        await InvokeAsync(StateHasChanged);
    }
    
    /// <summary>
    /// Clears the shared state so that the next card page starts empty. JSHelper is disposed only
    /// if the first-render import ran.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        _timeCardState.ClearState();

        if (JSHelper is not null)
        {
            await JSHelper.DisposeAsync();
        }
    }

    /// <summary>
    /// App-wide card store, kept outside the page and shared with the child components that read
    /// Cards.
    /// </summary>
    [Inject] private TimeCardState _timeCardState { get; set; }
    [Inject] private ITeamWorkApiWrapper _services { get; set; }
    [Inject] private IJSRuntime JSRuntime { get; set; }
}
