/*
 * Deserializes a string into an object of type T with XmlSerializer, turning the text into bytes
 * and reading them back with the caller's encoding.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Talrilix.SpeechPlatform.Utils
{
    class XmlHelper
    {
        public static T XmlDeserialize<T>(string s, Encoding encoding)
        {
            // An empty string is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(s))
            {
                throw new ArgumentNullException("s");
            }
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }
            var mySerializer = new XmlSerializer(typeof(T));
            // Because the same encoding writes and reads the bytes, the text round-trips, and the
            // chosen encoding, not any XML declaration, decides the decoding.
            using (var ms = new MemoryStream(encoding.GetBytes(s)))
            {
                using (var sr = new StreamReader(ms, encoding))
                {
                    return (T)mySerializer.Deserialize(sr);
                }
            }
        }
    }
}
