namespace TeamWork.Core
{
    /// <summary>
    /// A value whose date and amount may be missing.
    /// </summary>
    public class BaseValueNull : BaseItem
    {
        public DateTime? Date { get; set; }
        public double? Value { get; set; }
    }
}
