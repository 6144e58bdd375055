/*
 * Billing balance for one enterprise: its name, current balance, last month's amount and months
 * remaining, all held as plain values.
 */
namespace TeamWork.Core.Models
{
    public class BillingBalance
    {
        public int EnterpriseId { get; set; }

        public string Name { get; set; }

        public double Balance { get; set; }

        public double LastMonth { get; set; }

        public double MonthsRemaining { get; set; }
    }
}
