using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// The agent's data format: UTF-8 JSON.
    /// </summary>
    public static class ProtocolHelper
    {
        /// <summary>
        /// The object the text holds, or null when it cannot be read.
        /// </summary>
        public static T Deserialize<T>(string text) where T : class
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the stream to its end; null when it cannot be read.
        /// </summary>
        public static T Deserialize<T>(Stream stream) where T : class
        {
            if (stream == null)
            {
                return null;
            }
            try
            {
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return Deserialize<T>(reader.ReadToEnd());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static byte[] SerializeObjectToBytes(object value)
        {
            return Encoding.UTF8.GetBytes(SerializeObject(value));
        }
    }
}
