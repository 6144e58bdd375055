namespace TeamWork.Core
{
    /// <summary>
    /// How many shifts are on the swapboard on a date.
    /// </summary>
    public class SwapboardCount
    {
    }
}
