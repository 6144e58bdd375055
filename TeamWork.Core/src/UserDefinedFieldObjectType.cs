/*
 * Gives string constants for six object kinds. Business uses the text "account", not "business".
 */
namespace TeamWork.Core
{
    public class UserDefinedFieldObjectType
    {
        public const string Enterprise = "enterprise";
        public const string Business = "account";
        public const string Station = "station";
        public const string Employee = "employee";
        public const string Client = "client";
        public const string User = "user";
    }
}
