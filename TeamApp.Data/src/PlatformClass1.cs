/*
 * Declares an empty public class with no members in the TeamApp.Data namespace.
 */
namespace TeamApp.Data
{
    public class PlatformClass1
    {
    }
}
