/*
 * Data for a hire screen: a start date, and locations, stations, policies and applications as
 * BaseItem lists. It also holds the employee id, a possible duplicate employee id with its
 * message, and a CanHire flag. The lists are not created here and stay null until assigned.
 */
namespace TeamWork.Core.Recruiting
{
    using System;
    using System.Collections.Generic;

    public class HireVm
    {
        public DateTime StartDate { get; set; }

        public List<BaseItem> Locations { get; set; }

        public List<BaseItem> Stations { get; set; }

        public List<BaseItem> Policies { get; set; }

        public List<BaseItem> Applications { get; set; }

        public int? EmployeeId { get; set; }

        public int? DuplicateEmployeeId { get; set; }

        public string DuplicateMessage { get; set; }

        public bool CanHire { get; set; }
    }
}
