/*
 * Derives from the Android resource designer's Resource class without adding members, so it is
 * reachable as TeamApp.Data.Resource.
 */
namespace TeamApp.Data
{
    public class Resource: _Microsoft.Android.Resource.Designer.Resource
    {

    }
}
