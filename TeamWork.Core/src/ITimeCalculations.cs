/*
 * Declares ProcessTime over an employee's date range in two overloads, one keyed by enterprise id
 * and one by ISession, with payPeriodId optional.
 */
namespace TeamWork.Core
{
    using System;

    public interface ITimeCalculations
    {
        void ProcessTime(int enterpriseId, int employeeId, DateTime firstDate, DateTime lastDate, int firstDateOfWeek, int firstHourOfWeek, int? payPeriodId = null);

        void ProcessTime(ISession session, int employeeId, DateTime firstDate, DateTime lastDate, int firstDateOfWeek, int firstHourOfWeek, int? payPeriodId = null);
    }
}
