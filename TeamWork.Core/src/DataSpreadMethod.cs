/*
 * Ways of spreading data, with explicit values 0 to 3.
 */
namespace TeamWork.Core
{
    public enum DataSpreadMethod
    {
        None=0,
        Uniform=1,
        Profile=2,
        Duplicate=3
    }
}
