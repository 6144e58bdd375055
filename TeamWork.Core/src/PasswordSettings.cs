/*
 * Two password rule flags, for complexity and for no repeats, both false by default.
 */
namespace TeamWork.Core
{
    public class PasswordSettings
    {
        public bool IsComplexPassword { get; set; }
        public bool IsNoRepeat { get; set; }
    }
}
