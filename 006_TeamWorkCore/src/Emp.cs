namespace TeamWork.Core
{
    /// <summary>
    /// An employee.
    /// </summary>
    public class Emp
    {
    }
}
