/*
 * An Android-specific class that holds no state and does nothing.
 */
namespace TeamApp.State
{
	public class PlatformClass1
	{
		public PlatformClass1()
		{

		}
	}
}
