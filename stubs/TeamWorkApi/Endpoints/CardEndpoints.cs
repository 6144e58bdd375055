// Stands in for the company server's time card endpoints: the week's card, a new entry's form, an
// entry with its editor settings, adding and changing an entry, and flagging one as an error.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using TeamWork.Modules;
using TeamWork.Modules.Time.UI;
using TeamWorkApi.Store;
using TimeEntryEntity = TeamWork.Modules.Time.UI.TimeEntryEntity;

namespace TeamWorkApi.Endpoints;

public class CardEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/time/card", (string selectedDate, HttpContext http, TeamStore store) =>
            Day(selectedDate) is { } day ? Results.Json(store.CardOf(http.Employee(), day)) : NotADate());

        api.MapGet("/time/timeentry/add", (string startDate, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            if (Day(startDate) is not { } day)
                return NotADate();
            return Results.Json(new TimeEditorAddViewModel
            {
                Entry = new TimeEntryEntity { EmployeeId = me.Employee.Id, EmpName = me.Name, Date = day, LocationId = me.BusinessId },
                CanEdit = me.HasFeature(Feature.TimeLocalCard) && day <= me.NowLocal.Date,
                ShowLocations = true,
                ShowSchedule = true,
                Locations = Locations(me, store).Select(l => new Choice { Value = l.BusinessId ?? 0, Name = l.Name }).ToList(),
                Shifts = store.ShiftsOn(me.Employee.Id, day).Select(s => new TimeEditorShift { Start = s.Start, End = s.End, Hours = (float)s.Hours }).ToList()
            });
        });

        api.MapPut("/time/timeentry/new", (TimeEntryEntity entry, HttpContext http, TeamStore store) =>
        {
            entry.Id = null;
            return Saved(store.SaveCardEntry(http.Employee(), entry));
        });

        api.MapPut("/timeentry/put", (TimeEntryEntity entry, HttpContext http, TeamStore store) =>
            entry.Id == null ? Results.Text("No entry to change.", statusCode: StatusCodes.Status400BadRequest) : Saved(store.SaveCardEntry(http.Employee(), entry)));

        // The entry with its in and out times as On and Off, and what its editor offers; written
        // with Newtonsoft, as the editor's lists are JSON objects.
        api.MapGet("/timeentry/{id:int}", (int id, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var entry = store.FindTimeEntry(me.Employee.Id, id);
            if (entry == null)
                return Results.Text("No such entry.", statusCode: StatusCodes.Status404NotFound);
            TimeEntryEntity copy;
            lock (store.Lock)
            {
                copy = JsonConvert.DeserializeObject<TimeEntryEntity>(JsonConvert.SerializeObject(entry));
                copy.On = entry.InTime;
                copy.Off = entry.OutTime;
            }
            var config = new TimeEditConfig();
            config.Location.Visible = config.Schedule.Visible = true;
            var editable = entry.Status != TimeEntry.Void && me.HasFeature(Feature.TimeLocalCard);
            foreach (var item in new UIBase[] { config.OnDate, config.OnTime, config.OffTime, config.BreakHours, config.Location, config.ProjectTask,
                         config.Activity, config.EmployeeNotes, config.Alert, config.SaveAction, config.StatusErrorAction })
                item.Enabled = editable;
            config.Location.AvailableList = Locations(me, store).Select(l => JObject.FromObject(new { Id = l.BusinessId, l.Name })).ToList();
            config.Schedule.AvailableList = store.ShiftsOn(me.Employee.Id, entry.Date ?? me.NowLocal.Date)
                .Select(s => JObject.FromObject(new { s.Start, s.End, Hours = (float)s.Hours })).ToList();
            return Results.Content(JsonConvert.SerializeObject(new GetTimeEntryResponse { TimeEntry = copy, Config = config }), "application/json");
        });

        api.MapPut("/timeentry/empError", (int entryId, bool? isError, HttpContext http, TeamStore store) =>
            store.FlagTimeEntry(http.Employee().Employee.Id, entryId, isError ?? true) ? Results.Ok() : Results.Text("No such entry to flag.", statusCode: StatusCodes.Status404NotFound));
    }

    static DateTime? Day(string date) =>
        DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day) ? day : null;

    static IResult NotADate() => Results.Text("The date is not a yyyy-MM-dd date.", statusCode: StatusCodes.Status400BadRequest);

    static IResult Saved(string error) => error == null ? Results.Ok() : Results.Text(error, statusCode: StatusCodes.Status400BadRequest);

    static IEnumerable<TeamWork.Core.Entities.Business> Locations(EmployeeSession me, TeamStore store) =>
        store.Data.Locations.Where(l => me.Employee.LocationIds.Contains(l.BusinessId ?? 0));
}
