using System;
using System.IO;
using System.Net;
using System.Text;
using Brarovo.Framework.Common;
using log4net;

namespace Brarovo.VideoUtils
{
    /// <summary>
    /// Video time (seconds since 1970-01-01 of the agent's local wall clock), file durations and a plain HTTP post.
    /// </summary>
    public static class IPCameraUtils
    {
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(IPCameraUtils));
        private static ILog Log { get { return LogWrapper.Log; } }

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
        private static readonly DateTime EpochUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly Guid AsfHeaderObject = new Guid("75B22630-668E-11CF-A6D9-00AA0062CE6C");
        private static readonly Guid AsfFilePropertiesObject = new Guid("8CABDCA1-A947-11CF-8EE4-00C00C205365");

        /// <summary>
        /// The video time of <paramref name="time"/> plus <paramref name="delta"/> seconds.
        /// </summary>
        public static long GetTimeStamp(long delta, DateTime time)
        {
            return (long)Math.Floor((time - Epoch).TotalSeconds) + delta;
        }

        public static DateTime FromVideoTime(long timeStamp)
        {
            return Epoch.AddSeconds(timeStamp);
        }

        public static TimeSpan FromVideoTimeDelta(long seconds)
        {
            return TimeSpan.FromSeconds(seconds);
        }

        public static DateTime FromUnixTime(long seconds)
        {
            return EpochUtc.AddSeconds(seconds);
        }

        /// <summary>
        /// The length in seconds of an AVI or ASF file, told by its container header; 0 when it cannot be read.
        /// </summary>
        public static double GetVideoDuration(string fileName)
        {
            try
            {
                byte[] head = ReadHead(fileName, 16);
                if (head.Length >= 4 && Encoding.ASCII.GetString(head, 0, 4) == "RIFF")
                {
                    return GetAviFileLength(fileName);
                }
                if (head.Length == 16 && new Guid(head) == AsfHeaderObject)
                {
                    return GetAsfFileLength(fileName);
                }
            }
            catch (Exception e)
            {
                Log.Error("GetVideoDuration failed: " + fileName, e);
            }
            return 0;
        }

        public static double GetDurationDirectShow(string fileName)
        {
            return GetVideoDuration(fileName);
        }

        /// <summary>
        /// Seconds from the AVI main header: total frames times microseconds per frame.
        /// </summary>
        public static double GetAviFileLength(string fileName)
        {
            byte[] head = ReadHead(fileName, 4096);
            for (int i = 12; i + 28 <= head.Length; i++)
            {
                if (head[i] == 'a' && head[i + 1] == 'v' && head[i + 2] == 'i' && head[i + 3] == 'h')
                {
                    // avih data: dwMicroSecPerFrame at 0, dwTotalFrames at 16 (after the 8-byte chunk header).
                    long microSecPerFrame = BitConverter.ToUInt32(head, i + 8);
                    long totalFrames = BitConverter.ToUInt32(head, i + 24);
                    return totalFrames * microSecPerFrame / 1000000.0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Seconds from the ASF file properties object: play duration less preroll.
        /// </summary>
        public static double GetAsfFileLength(string fileName)
        {
            using (var reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                if (new Guid(reader.ReadBytes(16)) != AsfHeaderObject)
                {
                    return 0;
                }
                reader.ReadInt64();
                uint count = reader.ReadUInt32();
                reader.ReadInt16();
                for (uint i = 0; i < count; i++)
                {
                    long start = reader.BaseStream.Position;
                    var id = new Guid(reader.ReadBytes(16));
                    long size = reader.ReadInt64();
                    if (id == AsfFilePropertiesObject)
                    {
                        // File ID, file size, creation date and packet count come before the durations.
                        reader.BaseStream.Seek(16 + 8 + 8 + 8, SeekOrigin.Current);
                        ulong playDuration = reader.ReadUInt64();
                        reader.ReadUInt64();
                        ulong preroll = reader.ReadUInt64();
                        return playDuration / 1e7 - preroll / 1000.0;
                    }
                    if (size < 24)
                    {
                        break;
                    }
                    reader.BaseStream.Seek(start + size, SeekOrigin.Begin);
                }
            }
            return 0;
        }

        /// <summary>
        /// Posts <paramref name="data"/> and returns the reply text. With <paramref name="catchErrors"/>
        /// a failure is logged and gives null instead of an exception.
        /// </summary>
        public static string SendPost(string url, string data, string login, string password, string contentType, bool catchErrors)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers.Add(HttpRequestHeader.ContentType, contentType ?? "application/json; charset=utf-8");
                    if (!string.IsNullOrEmpty(login))
                    {
                        client.Credentials = new NetworkCredential(login, password);
                    }
                    return client.UploadString(url, "POST", data ?? string.Empty);
                }
            }
            catch (Exception e)
            {
                if (!catchErrors)
                {
                    throw;
                }
                Log.Error("SendPost failed: " + url, e);
                return null;
            }
        }

        private static byte[] ReadHead(string fileName, int count)
        {
            using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var buffer = new byte[Math.Min(count, stream.Length)];
                int read = 0;
                while (read < buffer.Length)
                {
                    int n = stream.Read(buffer, read, buffer.Length - read);
                    if (n == 0)
                    {
                        break;
                    }
                    read += n;
                }
                if (read < buffer.Length)
                {
                    Array.Resize(ref buffer, read);
                }
                return buffer;
            }
        }
    }
}
