using System;
using System.Threading.Tasks;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using Feedback = TeamApp.Models.Helpers.Feedback;

namespace TeamApp.Services.Interfaces;

/// <summary>
/// Time card operations: reading a week, and creating, editing and flagging entries.
/// </summary>
public interface ICardService : IWrapperBase
{
    /// <summary>
    /// Requests the setting to time cards for the current, or passed week
    /// </summary>
    /// <param name="selectedDate"></param>
    /// <returns></returns>
    Task<Feedback<TimeCard>> GetTimeCards(DateTime selectedDate);

    /// <summary>
    /// Gets all the data you need to create a new time entry
    /// </summary>
    /// <returns></returns>
    Task<Feedback<TimeEditorAddViewModel>> GetNewTimeEntry(DateTime startDate);

    /// <summary>
    /// Requests to create a new time entry in the system
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    Task<Feedback> CreateNewTimeEntry(TimeEntryFormModel entry);

    /// <summary>
    /// Get the data you need to update a time entry
    /// </summary>
    /// <param name="entryId"></param>
    /// <returns></returns>
    Task<Feedback<GetTimeEntryResponse>> GetTimeEntryById(int entryId);

    /// <summary>
    /// Adds an updated time entry
    /// </summary>
    /// <param name="entry"></param>
    /// <returns></returns>
    Task<Feedback> UpdateTimeEntry(TimeEntryFormModel entry);

    /// <summary>
    /// Flags an existing time entry as an error
    /// </summary>
    /// <param name="entryId"></param>
    /// <returns></returns>
    Task<Feedback> FlagTimeEntryAsError(int entryId);
}
