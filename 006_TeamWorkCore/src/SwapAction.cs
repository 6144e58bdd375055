namespace TeamWork.Core
{
    /// <summary>
    /// What an employee asks for when swapping a shift.
    /// </summary>
    public class SwapAction
    {
    }
}
