namespace TeamWork.Core
{
    /// <summary>
    /// A shift on the swapboard.
    /// </summary>
    public class SwapShift : BaseShift
    {
    }
}
