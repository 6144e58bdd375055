/*
 * Carries one image as a Base64 string, which the class neither checks nor decodes.
 */
namespace TeamWork.Core
{
    public class Photo
    {
        public string Base64Image { get; set; }
    }
}
