namespace TeamApp.Services
{
    /// <summary>
    /// Class: Resource
    /// Purpose:
	///		This class contains the methods for Resource.
    /// </summary>
    public class Resource : _Microsoft.Android.Resource.Designer.Resource
    {
        /// <summary>
        /// Function: Resource()
        /// Purpose: Resource
        /// </summary>
        public Resource()
        {
        }
    }
}
