namespace TeamWork.Core
{
    /// <summary>
    /// Conversions between the transfer types.
    /// </summary>
    public static class DtoTools
    {
        public static BaseValueNull ToBaseValueNull(BaseValue value) => value.ToBaseValueNull();
    }
}
