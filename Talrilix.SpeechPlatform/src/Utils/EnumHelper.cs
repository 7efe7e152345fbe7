/*
 * Turns an enum value into display text: the Description attribute on its field when one is
 * present, otherwise the value's own name.
 */
using System;

namespace Talrilix.SpeechPlatform.Utils
{
    public class EnumHelper
    {
        public static string GetEnumDescription(Enum enumValue)
        {
            try
            {
                String value = enumValue.ToString();
                // A combined flags value or an undefined number has no single field with that
                // name, so GetField returns null and the next line throws; the catch then falls
                // back to ToString, giving text such as "A, B" or "5".
                System.Reflection.FieldInfo field = enumValue.GetType().GetField(value);
                object[] objs = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (objs.Length == 0)
                {
                    return value;
                }
                System.ComponentModel.DescriptionAttribute da =
                    (System.ComponentModel.DescriptionAttribute)objs[0];
                return da.Description;
            }
            catch (Exception)
            {
                return enumValue.ToString();
            }
        }
    }
}
