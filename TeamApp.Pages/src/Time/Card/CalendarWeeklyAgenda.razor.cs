/*
 * Declares the parameters a parent passes in: paging flags, load-more callbacks and editor
 * callbacks. It hands add and edit requests back to that parent by invoking ToggleTimeEditorModal
 * with a new TimeEditorInitViewModel.
 */
using Microsoft.AspNetCore.Components;
using TeamApp.Models.ViewModels;
using TeamApp.State.Models;
using TeamApp.State.Time.Card;

namespace TeamApp.Pages.Time.Card;
public partial class CalendarWeeklyAgenda
{
    [Parameter]
    public bool HasMoreItems { get; set; }

    [Parameter]
    public bool HasMoreTopItems { get; set; }

    [Parameter]
    public EventCallback<bool> OnLoadMoreItems { get; set; }

    [Parameter]
    public EventCallback<bool> OnLoadMoreTopItems { get; set; }

    [Parameter]
    public EventCallback<TimeEditorInitViewModel> ToggleTimeEditorModal { get; set; }

    [Parameter]
    public EventCallback<DateTime> UpdateCalendarCurrentDate { get; set; }

    [Inject]
    private TimeCardState _timeCardState { get; set; }

    /// <summary>
    /// Rounds to two decimals and always shows both digits, so 7.5 becomes "7.50". The separator
    /// follows the current culture.
    /// </summary>
    private string ConvertToTwoDecimalPlace(double value) => value.ToString("0.00");

    /// <summary>
    /// Add path: only CardDate is set, so Id is left unset.
    /// </summary>
    private async Task HandleAddEditEntry(DateTime date)
    {
        await ToggleTimeEditorModal.InvokeAsync(new()
        {
            CardDate = date
        });
    }

    /// <summary>
    /// Edit path: also passes the entry's id.
    /// </summary>
    private async Task HandleAddEditEntry(DateTime date, int id)
    {
        await ToggleTimeEditorModal.InvokeAsync(new()
        {
            CardDate = date,
            Id = id
        });
    }
}
