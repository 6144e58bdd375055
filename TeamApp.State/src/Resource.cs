/*
 * Makes the Android resource designer's Resource members reachable under the TeamApp.State
 * namespace and adds nothing of its own.
 */
using _Microsoft.Android.Resource.Designer;

namespace TeamApp.State
{
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource()
		{

		}
	}
}
