namespace TeamWork.Core
{
    /// <summary>
    /// An employee a shift can be swapped to.
    /// </summary>
    public class SwapEmployee
    {
    }
}
