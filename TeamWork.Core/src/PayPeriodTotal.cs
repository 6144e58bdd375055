/*
 * Holds the figures for one leaf of the pay-period tree: counts, double hours and decimal
 * calculated hours. Each is a plain settable property that PayPeriodFolderTotals sums through
 * IPayPeriodTotal. Nothing is derived here; folders add up exactly what callers assign.
 */
namespace TeamWork.Core
{
    public class PayPeriodTotal : IPayPeriodTotal
    {
        public PayPeriodTotal() { }

        /// <summary>
        /// Marks the record as a leaf by setting Location to true, and links it to its folder
        /// through ParentId. The parameterless constructor leaves Location false and ParentId null.
        /// </summary>
        public PayPeriodTotal(int id, string name, int folderId)
        {
            this.Location = true;
            this.Id = id;
            this.Name = name;
            this.ParentId = folderId;
        }

        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Neither constructor sets FolderPath, so it stays null until a caller assigns it.
        /// </summary>
        public string FolderPath { get; set; }
        public bool Location { get; set; }
        public int Approved { get; set; }
        public int Locked { get; set; }
        public int EnterpriseLocked { get; set; }
        public int Employees { get; set; }
        public int Entries { get; set; }
        public double TotalHours { get; set; }
        public double BillableHours { get; set; }
        public double PaidHours { get; set; }
        public double UnpaidHours { get; set; }
        public double LeaveHours { get; set; }
        public double UnpaidLeaveHours { get; set; }
        public int Voids { get; set; }
        public int Open { get; set; }
        public int Errors { get; set; }

        public int CalcedCount { get; set; }
        public decimal CalcedRegularHours { get; set; }
        public decimal CalcedOverTimeHours { get; set; }
        public decimal CalcedPremiumHours { get; set; }
        public decimal CalcedLeaveHours { get; set; }
        public decimal CalcedHolidayHours { get; set; }
        public decimal CalcedUnPaidHours { get; set; }
        public decimal CalcedBreakHours { get; set; }
        public decimal CalcedRestBreakHours { get; set; }
        public decimal CalcedTotalHours { get; set; }

        /// <summary>
        /// Styles stays null unless a caller assigns it; neither constructor creates the list.
        /// </summary>
        public IList<ClientStyle> Styles { get; set; }
    }
}
