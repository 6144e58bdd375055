/*
 * Names the enterprise, business, station, client and data type a day's values belong to, each as
 * an id beside its name, plus employee, date and day.
 */
namespace TeamWork.Core
{
    /// <summary>
    /// Who and what a day's totals belong to.
    /// </summary>
    public class BaseDayValues
    {
        /// <summary>
        /// Nothing ties an Id to its name; set both.
        /// </summary>
        public int EnterpriseId { get; set; }
        public string EnterpriseName { get; set; }
        public int BusinessId { get; set; }
        public string BusinessName { get; set; }
        public int StationId { get; set; }
        public string StationName { get; set; }
        public int ClientId { get; set; }
        public string ClientFullName { get; set; }
        public int EmployeeId { get; set; }
        public DateTime Date { get; set; }
        public int DayId { get; set; }
        public int DataTypeId { get; set; }
        public string DataTypeName { get; set; }
    }
}
