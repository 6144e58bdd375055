namespace TeamWork.Core
{
    /// <summary>
    /// A dated, counted value with a title.
    /// </summary>
    public class BaseValue : BaseItemCount
    {
        public DateTime Date { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }

        public BaseValueNull ToBaseValueNull()
        {
            return new BaseValueNull { Id = Id, Title = Title, Date = Date, Value = Value };
        }
    }
}
