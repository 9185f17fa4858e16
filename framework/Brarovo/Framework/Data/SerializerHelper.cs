/*
 * Turns settings objects into XML text with XmlSerializer and reads them back as a requested type.
 */
using System.IO;
using System.Xml.Serialization;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Settings objects to XML and back.
    /// </summary>
    public static class SerializerHelper
    {
        public static string SerializeSettings(object settings)
        {
            if (settings == null)
                return null;
            using (var writer = new StringWriter())
            {
                // The serializer is built for the runtime type, so a subclass is written with its
                // own fields.
                new XmlSerializer(settings.GetType()).Serialize(writer, settings);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Null for a missing or unreadable text.
        /// </summary>
        public static T DeserializeSettings<T>(string xml) where T : class
        {
            // Null or empty text, and any exception while reading, both give null, so a caller
            // cannot tell missing settings from unreadable ones.
            if (string.IsNullOrEmpty(xml))
                return null;
            try
            {
                using (var reader = new StringReader(xml))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
