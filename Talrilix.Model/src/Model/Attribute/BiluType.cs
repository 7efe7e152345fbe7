/*
 * Attaches a record code, a name and a content type to BiluTypeEnum members and reads them back
 * through reflection. Each extension method looks up the enum field by the name that ToString
 * returns and fetches every BiluTypeAttribute on it. It then keeps the value from the last
 * attribute in the returned array. A value that matches no field returns its ToString text, and a
 * field without the attribute returns an empty string. The two field-code methods cut fixed
 * two-character slices out of the eight-character BiluCode.
 */
using System;
using System.Linq;

namespace Talrilix.Model.Attribute
{
    /// <summary>
    /// AllowMultiple lets one member carry several instances, but every reader here keeps only the
    /// value from the last instance it sees.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class BiluTypeAttribute : System.Attribute
    {
        public String BiluCode { get; set; }
        public String BiluName { get; set; }
        public String ContentType { get; set; }
    }

    public static class BiluTypeExtension
    {
        public static string GetBiluCode(this Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum val)
        {
            System.Reflection.FieldInfo fi = val.GetType().GetField(val.ToString());
            // GetField returns null when the value matches no member name. For example,
            // (BiluTypeEnum)7 gives ToString "7", so the method returns "7".
            if (fi == null)
            {
                return val.ToString();
            }
            var attributes = (BiluTypeAttribute[])fi.GetCustomAttributes(typeof(BiluTypeAttribute), false);
            string code = string.Empty;
            if (attributes.Length > 0)
            {
                foreach (var attribute in attributes)
                {
                    code = attribute.BiluCode;
                }
            }
            return code;
        }

        public static string GetBiluName(this Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum val)
        {
            System.Reflection.FieldInfo fi = val.GetType().GetField(val.ToString());
            if (fi == null)
            {
                return val.ToString();
            }
            var attributes = (BiluTypeAttribute[])fi.GetCustomAttributes(typeof(BiluTypeAttribute), false);
            string Name = string.Empty;
            if (attributes.Length > 0)
            {
                foreach (var attribute in attributes)
                {
                    Name = attribute.BiluName;
                }
            }
            return Name;
        }

        /// <summary>
        /// None of the attributes on BiluTypeEnum set ContentType, so for those members this
        /// returns null rather than an empty string.
        /// </summary>
        public static string GetContentType(this Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum val)
        {
            System.Reflection.FieldInfo fi = val.GetType().GetField(val.ToString());
            if (fi == null)
            {
                return val.ToString();
            }
            var attributes = (BiluTypeAttribute[])fi.GetCustomAttributes(typeof(BiluTypeAttribute), false);
            string contentType = string.Empty;
            if (attributes.Length > 0)
            {
                foreach (var attribute in attributes)
                {
                    contentType = attribute.ContentType;
                }
            }
            return contentType;
        }

        public static string GetAjlxFieldCode(this Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum val)
        {
            System.Reflection.FieldInfo fi = val.GetType().GetField(val.ToString());
            if (fi == null)
            {
                return val.ToString();
            }
            var attributes = (BiluTypeAttribute[])fi.GetCustomAttributes(typeof(BiluTypeAttribute), false);
            string Code = string.Empty;
            if (attributes.Length > 0)
            {
                foreach (var attribute in attributes)
                {
                    // BiluCode must not be null here, since its Length is read. For "15001800" the
                    // result is "15". A code shorter than 8 characters leaves the result empty.
                    if (attribute.BiluCode.Length >= 8)
                    {
                        Code = attribute.BiluCode.Substring(0, 2);
                    }
                }
            }
            return Code;
        }
        public static string GetBllxFieldCode(this Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum val)
        {
            System.Reflection.FieldInfo fi = val.GetType().GetField(val.ToString());
            if (fi == null)
            {
                return val.ToString();
            }
            var attributes = (BiluTypeAttribute[])fi.GetCustomAttributes(typeof(BiluTypeAttribute), false);
            string Code = string.Empty;
            if (attributes.Length > 0)
            {
                foreach (var attribute in attributes)
                {
                    if (attribute.BiluCode.Length >= 8)
                    {
                        // This takes the fifth and sixth characters: "15001800" gives "18" and
                        // "15000100" gives "01".
                        Code = attribute.BiluCode.Substring(4, 2);
                    }
                }
            }
            return Code;
        }
    }
}
