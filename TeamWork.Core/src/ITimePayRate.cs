/*
 * Pairs a pay rate with a bill rate, both held as decimal.
 */
namespace TeamWork.Core
{
    public interface ITimePayRate
    {
        decimal PayRate { get; set; }
        decimal BillRate { get; set; }
    }
}
