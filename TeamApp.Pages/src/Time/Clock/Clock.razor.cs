/*
 * Runs a time clock page: it loads the user's clock state from the service wrapper, shows how long
 * the current clock-on has run, and lets the user clock on, off or transfer, attaching GPS
 * coordinates when a location is known. Each load rebuilds the work and shift period lists and the
 * per-minute flag arrays from the response, then re-renders. A one-second timer updates the
 * current time and, while clocked on, the elapsed time. The clock-on start is also kept in
 * SecureStorage under "_lastStartTime" so it can be restored before the server responds.
 * OnInitializedAsync subscribes to the refresh event, which Dispose removes, and every clock
 * action and refresh ends in GetTimeClock.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Location = Microsoft.Maui.Devices.Sensors.Location;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Helpers;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Models;
using TeamApp.Pages.Time.Common;
using TeamApp.Services.Interfaces;
using TeamApp.Services.Wrappers;
using TeamApp.Services;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State;
using TeamWork.Core;

namespace TeamApp.Pages.Time.Clock;

public partial class Clock : ComponentBase, IDisposable
{
    /// <summary>
    /// Every fetch, clock-on and clock-off call in this component goes through its ClockService
    /// property.
    /// </summary>
    [Inject]
    private ITeamWorkApiWrapper _services { get; set; }

    /// <summary>
    /// Its OnRefreshRequested event is subscribed in OnInitializedAsync and removed in Dispose, so
    /// the handler stops firing once the page is gone.
    /// </summary>
    [Inject]
    private RefreshService _refreshSvc { get; set; }

    [Inject]
    private LocationService LocationService { get; set; }

    /// <summary>
    /// Must be non-null, because every refresh path calls UpdatePageTitle on it directly.
    /// </summary>
    [CascadingParameter]
    public MainLayout Layout { get; set; }

    [Inject]
    private NotificationService _notify { get; set; }

    [Inject]
    private NavigationManager _navMgr { get; set; }

    /// <summary>
    /// Supplies Configuration.ShortTimeFormat for ReturnOnOffString and the TimeZoneId checked
    /// before saving the start time.
    /// </summary>
    [Inject]
    private UserState _userState { get; set; }

    /// <summary>
    /// Starts as an empty TimeClock so the timer and markup can read it before the first fetch, and
    /// is replaced on each successful GetTimeClock.
    /// </summary>
    public TimeClock timeClock { get; set; } = new TimeClock();

    private readonly string PageTitle = "Clock";

    /// <summary>
    /// Feeds ProgressValue and ProgressText, for example 90 minutes gives 6.25 percent and "1h 30m
    /// worked today".
    /// </summary>
    public double MinutesWorkedToday = 0;

    /// <summary>
    /// 1440 minutes, which sizes the per-minute arrays and is the divisor in ProgressValue.
    /// </summary>
    public const double MinutesInADay = 24 * 60;
    private bool[] workHours = new bool[24 * 2];
    private bool[] shiftHours = new bool[24 * 2];
    /// <summary>
    /// One flag per minute of the day at index hour*60+minute, rebuilt from workPeriods on each
    /// GetTimeClock.
    /// </summary>
    private bool[] workMinutes = new bool[(int)MinutesInADay];
    private bool[] shiftMinutes = new bool[(int)MinutesInADay];
    private TimeEditorInitViewModel TimeEditorInit { get; set; }
    private const int TwoWeeks = 14;
    private const int SixWeeks = 42;

    private readonly DateTime MinDate;
    private readonly DateTime MaxDate;
    public DateTime StartTime;
    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why its handlers go
    /// through InvokeAsync; each refresh replaces it and Dispose releases it.
    /// </summary>
    private System.Timers.Timer _timer;
    /// <summary>
    /// Null when no location was obtained, in which case clock actions send 0 for latitude and
    /// longitude.
    /// </summary>
    private Location currentLocation;

    public bool IsVisible { get; set; }
    public bool ShowMap { get; set; } = false;
    PermissionStatus status { get; set; }

    private Choice SelectedProjectTask { get; set; }
    private Location location { get; set; }

    /// <summary>
    /// Percentage of the full day worked, from 0 at no minutes to 100 at 1440.
    /// </summary>
    public double ProgressValue => (MinutesWorkedToday / MinutesInADay) * 100;

    // This method initializes the _workHours array based on the context of when a clock-on action occurs.
    private void InitializeOrUpdateWorkMinutes(List<WorkPeriod> workPeriods)
    {
        // Clear the array first (assuming you want to update, not incrementally add)
        workMinutes = new bool[(int)MinutesInADay]; // Reinitializes all values to false
        // Iterate over the provided list of work periods
        foreach (var period in workPeriods)
        {
            // A period that crosses midnight is skipped, not split; an entry with no Off time gets
            // DateTime.MinValue as its end, so its dates differ and it is skipped too.
            if (period.StartTime.Date == period.EndTime.Date) // Ensure periods are within the same day
            {
                // Example: 09:15 to 17:30 gives 555 and 1050, marking indices 555 through 1049, so
                // the end minute itself stays false; an end before the start marks nothing.
                int startMinute = (period.StartTime.Hour * 60) + period.StartTime.Minute;
                int endMinute = (period.EndTime.Hour * 60) + period.EndTime.Minute;

                // Loop through the minutes during which the user is clocked on
                for (int minute = startMinute; minute < endMinute; minute++)
                {
                    // Hour and Minute keep every computed index within 0 to 1439, so this check
                    // holds for each value the loop produces.
                    if (minute < workMinutes.Length)
                    {
                        workMinutes[minute] = true; // Mark this minute as 'on'
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same conversion as InitializeOrUpdateWorkMinutes but fills shiftMinutes from shift periods,
    /// again starting from an all-false array so earlier shifts never linger.
    /// </summary>
    private void InitializeOrUpdateShiftMinutes(List<WorkPeriod> shiftPeriods)
    {
        // Clear the array first (assuming you want to update, not incrementally add)
        shiftMinutes = new bool[(int)MinutesInADay]; // Reinitializes all values to false

        // Iterate over the provided list of work periods
        foreach (var period in shiftPeriods)
        {
            // Overnight shifts are left out of the timeline entirely.
            if (period.StartTime.Date == period.EndTime.Date) // Ensure periods are within the same day
            {
                int startMinute = (period.StartTime.Hour * 60) + period.StartTime.Minute;
                int endMinute = (period.EndTime.Hour * 60) + period.EndTime.Minute;

                // Loop through the minutes during which the user is clocked on
                for (int minute = startMinute; minute < endMinute; minute++)
                {
                    if (minute < shiftMinutes.Length)
                    {
                        shiftMinutes[minute] = true; // Mark this minute as 'on'
                    }
                }
            }
        }
    }

    /// <summary>
    /// Latitude then longitude, set only during initialization and only when a location was found;
    /// RefreshAsync does not update it.
    /// </summary>
    public double[] GPSLoc { get; set; }

    /// <summary>
    /// Subscribes first, then resolves location and the stored start time, starts the timer, and
    /// only then fetches clock state, so the display ticks while the request is pending.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Subscribe to the refresh event
        _refreshSvc.OnRefreshRequested += HandleRefreshRequested;

        Layout.UpdatePageTitle(PageTitle);

        // Get current location
        currentLocation = await LocationService.GetCurrentLocationAsync();
        // A null location leaves GPSLoc null.
        if(currentLocation != null )
        {
            GPSLoc = [currentLocation.Latitude, currentLocation.Longitude];
        }
        

        // Try To Set Initial Work Time
        var _workTime = await SecureStorage.Default.GetAsync("_lastStartTime");
        // Restores the last saved clock-on start so the elapsed time has a base before
        // GetTimeClock replaces it.
        if (!string.IsNullOrEmpty(_workTime))
        {
            LastStartTime = DateTime.Parse(_workTime);
        }

        _timer = new System.Timers.Timer(1000); // Update frequency in milliseconds
        _timer.Elapsed += TimerElapsed;
        _timer.Start();

        await GetTimeClock();

    }

    /// <summary>
    /// The event is synchronous, so the async refresh is started through InvokeAsync on the
    /// renderer's context and not awaited.
    /// </summary>
    private void HandleRefreshRequested()
    {
        // Call an async method from the sync event handler
        InvokeAsync(async () => await RefreshAsync());
    }
    /// <summary>
    /// Repeats the initialization steps without subscribing again, and disposes the old timer
    /// before creating a new one so only one timer ticks.
    /// </summary>
    private async Task RefreshAsync()
    {
        Layout.UpdatePageTitle(PageTitle);


        // Get current location
        currentLocation = await LocationService.GetCurrentLocationAsync();
        


        // Try To Set Initial Work Time
        var _workTime = await SecureStorage.Default.GetAsync("_lastStartTime");
        if (!string.IsNullOrEmpty(_workTime))
        {
            LastStartTime = DateTime.Parse(_workTime);
        }

        _timer?.Dispose();
        _timer = new System.Timers.Timer(1000); // Update frequency in milliseconds
        _timer.Elapsed += TimerElapsed;
        _timer.Start();

        await GetTimeClock();

    }

    /// <summary>
    /// Unsubscribing matters because RefreshService outlives the page and would otherwise keep
    /// calling into a disposed component.
    /// </summary>
    public void Dispose()
    {
        // Unsubscribe from the event when the page is disposed
        _refreshSvc.OnRefreshRequested -= HandleRefreshRequested;

        // Clean up resources as necessary
        _timer?.Dispose();
    }



    /// <summary>
    /// Lighter than RefreshAsync: it keeps the current location and stored start time and only
    /// restarts the timer and re-fetches clock state.
    /// </summary>
    private async Task Refresh()
    {
        Layout.UpdatePageTitle(PageTitle);


        _timer?.Dispose();
        _timer = new System.Timers.Timer(1000); // Update frequency in milliseconds
        _timer.Elapsed += TimerElapsed;
        _timer.Start();

        await GetTimeClock();
    }


    /// <summary>
    /// Requests permission only when the check does not return Granted, and keeps the final status
    /// in the status property as well as returning it.
    /// </summary>
    public async Task<PermissionStatus> CheckAndRequestLocationPermissionAsync()
    {
        //Current Status
        status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

        //Not Obtained, Ask
        if (status != PermissionStatus.Granted)
        {
            status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
        }

        return status;
    }

    /// <summary>
    /// A failed response leaves timeClock and both period lists as they were, yet the minute arrays
    /// are still rebuilt from those lists and the page re-renders.
    /// </summary>
    private async Task GetTimeClock()
    {
        Feedback<TimeClock> resp = new Feedback<TimeClock>();
        // The initial Feedback instance is replaced by this result.
        resp = await _services.ClockService.Clock(null, false);

        if (resp.Success)
        {
            timeClock = resp.Data;

            // Cleared only on success, so each successful fetch fully replaces the previous
            // periods.
            shiftPeriods.Clear();
            workPeriods.Clear();

            if (timeClock.IsOn)
            {
                // Falls back to CurrentDateTime, the last timer tick, when the server gives no
                // ClockOn.
                LastStartTime = timeClock?.ClockOn ?? CurrentDateTime; // Set Time To Actual TIme

                // Assuming you want to save the LastStartTime when the clock is turned on
                if (_userState != null && _userState.Configuration != null && !string.IsNullOrEmpty(_userState.Configuration.TimeZoneId))
                {
                    // Save the LastStartTime formatted according to your requirements
                    await SecureStorage.Default.SetAsync("_lastStartTime", LastStartTime.ToString("MM/dd/yyyy hh:mm:ss"));
                }
                else
                {
                    // Fallback with default formatting
                    await SecureStorage.Default.SetAsync("_lastStartTime", LastStartTime.ToString("MM/dd/yyyy hh:mm:ss"));
                }

            }

            // Each shift is a JObject read by its "Start" and "End" keys.
            if (timeClock.Shifts != null && timeClock.Shifts.Any())
            {
                // Process each shift in the list
                foreach (JObject shift in timeClock.Shifts)
                {
                    // Extract the On and Off times from the shift
                    DateTime shiftOn = shift["Start"].ToObject<DateTime>();
                    DateTime shiftOff = shift["End"].ToObject<DateTime>();

                    // Create a new WorkPeriod for each shift
                    shiftPeriods.Add(new WorkPeriod
                    {
                        StartTime = shiftOn,
                        EndTime = shiftOff
                    });

                }
            }

            // Missing On or Off values become DateTime.MinValue, which the same-day check in the
            // minute builders then excludes for open entries.
            if (timeClock.Entries != null && timeClock.Entries.Any())
            {
                foreach (var entry in timeClock.Entries)
                {
                    // Both On and Off are DateTime? (nullable DateTime)
                    DateTime startTime = entry.On ?? DateTime.MinValue;
                    DateTime endTime = entry.Off ?? DateTime.MinValue;

                    // Create a new WorkPeriod for each entry
                    workPeriods.Add(new WorkPeriod
                    {
                        StartTime = startTime,
                        EndTime = endTime
                    });
                }
            }
        }

        // The timelines are drawn once workPeriods and shiftPeriods are filled.
        InitializeOrUpdateWorkMinutes(workPeriods);

        // Runs whether or not the request succeeded.
        InitializeOrUpdateShiftMinutes(shiftPeriods);

        // Uses InvokeAsync because this method is also reached from the refresh event path.
        await InvokeAsync(StateHasChanged);
    }

    private DateTime CurrentDateTime { get; set; }

    /// <summary>
    /// Runs once a second off the UI thread; it always updates CurrentDateTime but only recomputes
    /// elapsed time while the clock is on.
    /// </summary>
    private void TimerElapsed(object source, System.Timers.ElapsedEventArgs e)
    {
        CurrentDateTime = DateTime.Now;
        if (timeClock != null && timeClock.IsOn)
        {
            // Format and display the elapsed time
            SetElapsedTime(LastStartTime, DateTime.UtcNow);

        }

        // Update the UI
        InvokeAsync(StateHasChanged);
    }


    /// <summary>
    /// Sets time elapsed in hh:mm:ss format
    /// </summary>
    private void SetElapsedTime(DateTime lastStartTime, DateTime currentDateTime)
    {
        //Interval
        TimeSpan ts = currentDateTime - lastStartTime;

        // Hours come from TotalHours cast to int, so they go past 24 instead of wrapping; 26h 5m
        // 3s shows as "26:05:03".
        FormattedClockDateTime = $"{(int)ts.TotalHours:00}:{ts.Minutes:00}:{ts.Seconds:00}";
        // Fractional hours, for example 1h 30m gives 1.5.
        FormattedClockTotalHrs = ts.TotalHours;
    }

    /// <summary>
    /// Full day and month names with 12-hour time and an AM/PM marker, taken from the last timer
    /// tick.
    /// </summary>
    private string FormattedDateTime => CurrentDateTime.ToString("dddd, MMMM dd, yyyy h:mm:ss tt");

    private string FormattedClockDateTime { get; set; }
    private double FormattedClockTotalHrs { get; set; }

    public DateTime LastStartTime { get; set; }
    public DateTime LastEndTime { get; set; }

    /// <summary>
    /// Only re-renders, marshalled through InvokeAsync for the same timer-thread reason as
    /// TimerElapsed.
    /// </summary>
    private void ClockTimerElapsed(object source, System.Timers.ElapsedEventArgs e)
    {
        // Update the UI
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The startTime argument is not used; it only re-renders, and since StateHasChanged is called
    /// directly it must run on the renderer's thread.
    /// </summary>
    public void GetElapsedTime(DateTime startTime)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Example: 135 minutes gives "2h 15m worked today"; both parts are truncated, not rounded.
    /// </summary>
    public string ProgressText => $"{(int)(MinutesWorkedToday / 60)}h {(int)(MinutesWorkedToday % 60)}m worked today";

    /// <summary>
    /// Builds "On - Off" in the user's short time format: only On gives just the start, and only
    /// Off gives the text starting with " - ".
    /// </summary>
    private string ReturnOnOffString(TimesheetEntry entry)
    {
        //String Building
        string retString = string.Empty;
        if (entry.On.HasValue)
        {
            retString = entry.On.Value.ToString(_userState.Configuration.ShortTimeFormat);

        }
        if (entry.Off.HasValue)
        {
            retString += " - " + entry.Off.Value.ToString(_userState.Configuration.ShortTimeFormat);
        }
        return retString;
    }

    private List<WorkPeriod> workPeriods { get; set; } = new List<WorkPeriod>();

    private List<WorkPeriod> shiftPeriods { get; set; } = new List<WorkPeriod>();

    private TelerikAnimationContainer TimeEditorModalRef { get; set; }

    /// <summary>
    /// Coordinates are cast to float for the service, or sent as 0 when there is no location; a
    /// failure shows an error notification, and the state is re-fetched either way.
    /// </summary>
    private async Task ClockOn()
    {
        Feedback statusResponse = new Feedback();

        if (currentLocation != null)
        {
            double latitude = currentLocation.Latitude;
            double longitude = currentLocation.Longitude;

            statusResponse = await _services.ClockService.ClockOn(locationId: timeClock.LocationId,
                                                                projectTaskId: timeClock.ProjectTaskId,
                                                                Activity: "",
                                                                useThisDateTime: null,
                                                                latitude: (float)latitude,
                                                                longitude: (float)longitude,
                                                                clientId: timeClock.ClientId);

        } 
        else
        {
            statusResponse = await _services.ClockService.ClockOn(locationId: timeClock.LocationId,
                                                                projectTaskId: timeClock.ProjectTaskId,
                                                                Activity: "",
                                                                useThisDateTime: null,
                                                                latitude: 0,
                                                                longitude: 0,
                                                                clientId: timeClock.ClientId);
        }
        

        if (!statusResponse.Success)
        {
            _notify.Error(statusResponse.Message, 0);
        }

        await GetTimeClock();
    }

    /// <summary>
    /// The clock-off result is not checked; the following fetch shows whatever state the server now
    /// reports.
    /// </summary>
    private async Task ClockOff()
    {
        if (currentLocation != null)
        {
            float latitude = (float)currentLocation.Latitude;
            float longitude = (float)currentLocation.Longitude;

            await _services.ClockService.ClockOff(null,
                                                                null,
                                                                latitude,
                                                                longitude,
                                                                null,
                                                                null);
        }
        else
        {
            await _services.ClockService.ClockOff(null,
                                                            null,
                                                            0,
                                                            0,
                                                            null,
                                                            null);
        }

        await GetTimeClock();

    }


    /// <summary>
    /// Sends the same clock-on request as ClockOn using the location, task and client currently
    /// held in timeClock, but shows no notification on failure.
    /// </summary>
    private async Task ClockTransfer()
    {

        if (currentLocation != null)
        {
            float latitude = (float)currentLocation.Latitude;
            float longitude = (float)currentLocation.Longitude;

            await _services.ClockService.ClockOn(locationId: timeClock.LocationId,
                                                                    projectTaskId: timeClock.ProjectTaskId,
                                                                    Activity: "",
                                                                    useThisDateTime: null,
                                                                    latitude: latitude,
                                                                    longitude: longitude,
                                                                    clientId: timeClock.ClientId);
        }
        else
        {
            await _services.ClockService.ClockOn(locationId: timeClock.LocationId,
                                                                    projectTaskId: timeClock.ProjectTaskId,
                                                                    Activity: "",
                                                                    useThisDateTime: null,
                                                                    latitude: 0,
                                                                    longitude: 0,
                                                                    clientId: timeClock.ClientId);
        }

        await GetTimeClock();
    }

    private async Task SetSelectedProjectTask(int choice)
    {
        // FirstOrDefault leaves SelectedProjectTask null when no task has that value.
        SelectedProjectTask = timeClock.ProjectTasks.Where(w => w.Value == choice).FirstOrDefault();
        await InvokeAsync(StateHasChanged);
    }

    private async Task ToggleTimeEditorModal(int id)
    {
        // A new view model each time, so the editor opens for exactly the given entry id.
        TimeEditorInit = new TimeEditorInitViewModel() { Id = id };
        IsVisible = true;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Called when the editor's visibility changes; Refresh re-fetches clock state so edits made in
    /// the editor appear.
    /// </summary>
    private async Task HandleVisibility(bool isVisible)
    {
        IsVisible = isVisible;
        await Refresh();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Start and end pair for an entry or shift; when converted to minutes, the end is exclusive.
    /// </summary>
    public class WorkPeriod
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
