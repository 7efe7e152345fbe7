/*
 * Wraps an enum value so that its string form is the text of the DescriptionAttribute on the
 * matching enum field, for example when a list of these items is displayed through ToString.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    public class EnumItem<T>
    {
        public T EnumType { get; set; }
        public EnumItem(T enumType)
        {
            EnumType = enumType;
        }
        private string _description;
        public string DisplayName
        {
            get
            {
                Type type = typeof (T);
                // The field is looked up by the value's name, so a value that is not a named
                // member yields null.
                FieldInfo @field = type.GetField(EnumType.ToString());
                if (@field == null)
                    _description = null;
                if (@field ==null)
                    return _description;
                object[] objs = @field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Only the first DescriptionAttribute is used; with none, _description keeps
                // whatever an earlier read set, null at first.
                foreach (DescriptionAttribute attribute in objs)
                {
                    _description = attribute.Description;
                    break;
                }
                return _description;
            }
        }
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
