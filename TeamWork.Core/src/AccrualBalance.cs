/*
 * Holds one accrual balance as plain settable properties: project and task text, a type id and
 * name, and a double amount.
 */
namespace TeamWork.Core
{
    public class AccrualBalance
    {
        public int BalanceId { get; set; }
        public string Project { get; set; }
        public string Task { get; set; }
        public int TypeId { get; set; }
        public string TypeName { get; set; }
        public double Balance { get; set; }
    }
}
