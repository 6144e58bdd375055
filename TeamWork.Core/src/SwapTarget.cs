namespace TeamWork.Core
{
    /// <summary>
    /// The shift and employee a swap points at.
    /// </summary>
    public class SwapTarget
    {
    }
}
