// Stand-in for the resource designer class that the Android build generates; this build has no
// Android resources, so it holds none.
namespace _Microsoft.Android.Resource.Designer
{
    public class Resource
    {
    }
}
