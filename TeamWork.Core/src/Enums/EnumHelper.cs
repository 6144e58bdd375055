/*
 * Returns display text for any enum value: the text of the DescriptionAttribute on the matching
 * member if there is one, otherwise the value's ToString() name.
 */
using System.ComponentModel;
using System.Reflection;

namespace TeamWork.Core.Enums
{
    public static class EnumHelper
    {
        public static String GetDescription(Enum en)
        {
            Type type = en.GetType();

            // For a flags combination or an undefined number, ToString() gives no single member
            // name, so GetMember finds nothing and the method falls back to ToString().
            MemberInfo[] memInfo = type.GetMember(en.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute),
                                                                false);

                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }

            return en.ToString();
        }
    }
}
