/*
 * Groups an employee's hour totals into a Week entry, a Days list and seven separate Day1 to Day7
 * properties. None of these are created here. Each Totals carries a date, an optional work status
 * and Slices of DayTotal. Each DayTotal gives the hours for one hour type and category, with an
 * optional date and a description.
 */
namespace TeamWork.Core.Time
{
    using System;
    using System.Collections.Generic;
    public class EmpOvertime
    {
        public int EmpId { get; set; }
        public string EmpName { get; set; }
        public EmployeeWorkStatus? Status { get; set; }
        public Totals Week { get; set; }
        public List<Totals> Days { get; set; }
        public Totals Day1 { get; set; }
        public Totals Day2 { get; set; }
        public Totals Day3 { get; set; }
        public Totals Day4 { get; set; }
        public Totals Day5 { get; set; }
        public Totals Day6 { get; set; }
        public Totals Day7 { get; set; }
    }
    public class Totals
    {
        public DateTime Date { get; set; }
        public EmployeeWorkStatus? Status { get; set; }
        public List<DayTotal> Slices { get; set; }
    }
    public class DayTotal
    {
        public DateTime? Date { get; set; }
        public HourType Type { get; set; }
        public Category Category { get; set; }
        public decimal Hours { get; set; }
        public string Desc { get; set; }
    }
}
