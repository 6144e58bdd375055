/*
 * Defines configuration objects for time screens and the time entry record they work with.
 * TimeConfigBase groups six UIList selectors shared by time screens. TimeEditConfig adds the
 * UIItem fields, a reason list and the UIAction buttons of the edit view. TimeEntryEntity is a
 * plain data record holding the clock, employee and manager times, hours, notes, geo strings,
 * distances and ids of one entry. Its nullable fields stay null until set, apart from Latitude and
 * Longitude, which are plain floats.
 */
using System;
using System.Linq;

namespace TeamWork.Modules.Time.UI
{
    /// <summary>
    /// Base for time screen configs; derived classes get the location, project task, activity,
    /// schedule, report location and client lists from it.
    /// </summary>
    public class TimeConfigBase
    {
        public UIList Location { get; set; }
        public UIList ProjectTask { get; set; }
        public UIList Activity { get; set; }
        public UIList Schedule { get; set; }
        public UIList ReportLocation { get; set; }
        public UIList Client { get; set; }

        /// <summary>
        /// Gives each of the six lists a new UIList, so none of them is null after default
        /// construction.
        /// </summary>
        public TimeConfigBase()
        {
            Location = new UIList();
            ProjectTask = new UIList();
            Activity = new UIList();
            Schedule = new UIList();
            ReportLocation = new UIList();
            Client = new UIList();
        }

        /// <summary>
        /// Assigns the six lists from toCopy one by one; toCopy must not be null, and only these
        /// six base properties are taken.
        /// </summary>
        public TimeConfigBase(TimeConfigBase toCopy)
        {
            Location = toCopy.Location;
            ProjectTask = toCopy.ProjectTask;
            Activity = toCopy.Activity;
            Schedule = toCopy.Schedule;
            ReportLocation = toCopy.ReportLocation;
            Client = toCopy.Client;
        }
    }

    /// <summary>
    /// Edit view config; most fields are UIItem, but OnDate, OffDate and OffTime are UIItemDate,
    /// and Reason is a UIList like the base lists.
    /// </summary>
    public class TimeEditConfig : TimeConfigBase
    {
        public UIItem EmpName { get; set; }
        public UIItem Status { get; set; }
        public UIItem Source { get; set; }
        public UIItemDate OnDate { get; set; }
        public UIItemDate OffDate { get; set; }
        public UIItem OnTime { get; set; }
        public UIItemDate OffTime { get; set; }
        public UIItem ClockOnTime { get; set; }
        public UIItem ClockOffTime { get; set; }
        public UIItem EmployeeOnTime { get; set; }
        public UIItem EmployeeOffTime { get; set; }
        public UIItem BreakHours { get; set; }
        public UIItem Hours { get; set; }
        public UIItem EmployeeNotes { get; set; }
        public UIItem ManagerNotes { get; set; }
        public UIList Reason { get; set; }
        public UIItem Alert { get; set; }

        public UIAction StatusOKAction { get; set; }
        public UIAction StatusErrorAction { get; set; }
        public UIAction StatusVoidAction { get; set; }
        public UIAction ClockOffAction { get; set; }
        public UIAction GoToLeaveAction { get; set; }
        public UIAction DeleteAction { get; set; }
        public UIAction SaveAction { get; set; }
        public UIAction TransferAction { get; set; }
        public UIAction AttendanceAction { get; set; }
        public UIAction AttendanceVoidAction { get; set; }
        public UIAction AttendanceConfirmAction { get; set; }
        public UIAction SplitAction { get; set; }
        public UIAction HistoryAction { get; set; }

        /// <summary>
        /// The base constructor runs first to create the six lists. Then every item, the reason
        /// list and all thirteen actions get new instances, so no property is null after
        /// construction.
        /// </summary>
        public TimeEditConfig() : base()
        {
            EmpName = new UIItem();
            Status = new UIItem();
            Source = new UIItem();
            OnDate = new UIItemDate();
            OffDate = new UIItemDate();
            OnTime = new UIItem();
            OffTime = new UIItemDate();
            ClockOnTime = new UIItem();
            ClockOffTime = new UIItem();
            EmployeeOnTime = new UIItem();
            EmployeeOffTime = new UIItem();
            BreakHours = new UIItem();
            Hours = new UIItem();
            EmployeeNotes = new UIItem();
            ManagerNotes = new UIItem();
            Reason = new UIList();
            Alert = new UIItem();

            StatusOKAction = new UIAction();
            StatusErrorAction = new UIAction();
            StatusVoidAction = new UIAction();
            ClockOffAction = new UIAction();
            GoToLeaveAction = new UIAction();
            DeleteAction = new UIAction();
            SaveAction = new UIAction();
            TransferAction = new UIAction();
            AttendanceAction = new UIAction();
            AttendanceVoidAction = new UIAction();
            AttendanceConfirmAction = new UIAction();
            SplitAction = new UIAction();
            HistoryAction = new UIAction();
        }
    }


    /// <summary>
    /// ClockOn/ClockOff, EmpOn/EmpOff and On/Off hold the clocked, employee and manager versions of
    /// the times. ClockHours is a double while Hours and BreakHours are floats.
    /// </summary>
    public class TimeEntryEntity
    {
        public int? Id { get; set; }
        public int? LocationId { get; set; }
        public int? ReportLocationId { get; set; }
        public int? ClientId { get; set; }
        public int? EmployeeId { get; set; }
        public string EmpName { get; set; }
        public int? ShiftId { get; set; }
        public int? StnId { get; set; }
        public int? TimeOffId { get; set; }
        public string Type { get; set; }                // Type of entry (IN/OUT)
        public int? Status { get; set; }                // 1/0 - to report on or not
        public DateTime? ClockOn { get; set; }          // When did employee clock on
        public DateTime? ClockOff { get; set; }         // When did employee clock off 
        public double? ClockHours { get; set; }         // # of clocked hours (calculated or entered)
        public DateTime? EmpOn { get; set; }            // Employee self-entered/changed
        public DateTime? EmpOff { get; set; }
        public DateTime? On { get; set; }               // Manager entered/changed 
        public DateTime? Off { get; set; }
        public float? Hours { get; set; }               // # of hours (calculated or entered)
        public DateTime? Date { get; set; }             // For which work date
        public int? ProjectTaskId { get; set; }         // For which PT 
        public string Activity { get; set; }            // For which Activity 
        public string Location1 { get; set; }           // L1 - From Google
        public string Location2 { get; set; }           // L2 - Tag
        public string GeoOn { get; set; }               // "lat, lng"

        public string GeoOff { get; set; }
        public float? DistOnLocation { get; set; }      // Mtrs from location
        public float? DistOffLocation { get; set; }
        public float? DistOnEmployee { get; set; }      // Mtrs from employee latest clock on/off
        public float? DistOffEmployee { get; set; }
        public float? DistOnClient { get; set; }        // Mtrs from location of client
        public float? DistOffClient { get; set; }
        public bool? IsEmployeeAlert { get; set; }      // Did employee edit the entry (OT Change)?
        public string EmployeeNotes { get; set; }       // Notes from employee (if self entered)
        public string ManagerNotes { get; set; }        
        public float? BreakHours { get; set; }          // Break hours (used in calculation)
        public string ClockReason { get; set; }         
        /// <summary>
        /// Unlike the nullable fields, Latitude and Longitude are non-nullable floats and read 0
        /// when never set.
        /// </summary>
        public float Latitude { get; set; }
        public float Longitude { get; set; }
        public int? PolicyId { get; set; }
    }
}
