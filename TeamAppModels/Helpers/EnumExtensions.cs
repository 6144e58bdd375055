using TeamWork.Core.Enums;

namespace TeamApp.Models.Helpers
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The enum value's Description text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value) => EnumHelper.GetDescription(value);
    }
}
