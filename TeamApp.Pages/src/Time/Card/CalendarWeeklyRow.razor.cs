/*
 * Passes a chosen week date straight up to the parent through OnWeekDateChange.
 */
using Microsoft.AspNetCore.Components;
using TeamApp.State.Time.Card;

namespace TeamApp.Pages.Time.Card;
public partial class CalendarWeeklyRow
{
    [Parameter]
    public DateTime CurrentSelectedWeekDate { get; set; }

    [Parameter]
    public EventCallback<DateTime> OnWeekDateChange { get; set; }

    [Inject]
    private TimeCardState _timeCardState { get; set; }

    /// <summary>
    /// Forwards the date without checking or adjusting it.
    /// </summary>
    private async Task HandleOnWeekDateChange(DateTime date)
    {
        await OnWeekDateChange.InvokeAsync(date);
    }
}
