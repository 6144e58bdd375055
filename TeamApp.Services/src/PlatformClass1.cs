namespace TeamApp.Services
{
    /// <summary>
    /// Class: PlatformClass1
    /// Purpose:
	///		This class contains the methods for Platform Class1.
    /// </summary>
    public class PlatformClass1
    {
        /// <summary>
        /// Function: PlatformClass1()
        /// Purpose: PlatformClass1
        /// </summary>
        public PlatformClass1()
        {
        }
    }
}
