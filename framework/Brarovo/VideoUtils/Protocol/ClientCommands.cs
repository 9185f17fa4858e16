using System;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// Paths of the agent's HTTP commands; each is appended to the agent URL (http://host:port).
    /// </summary>
    public static class ClientCommands
    {
        public const string VideoProtocolCmd = "/video";
        public const string GetDevicesList = "/getdevices";
        public const string StorageCfgCmd = "/getstorage";
        public const string SetStorageCmd = "/setstorage-0-0-0-0-0";
        public const string VideoStorageListCmd = "/videostoragelist";
        public const string RemoveVideoFilesCmd = "/removevideofiles";
        public const string GetEncoderInfo = "/getencoderinfo";
        public const string GetVideoLocal = "/getvideolocal";
        public const string GetVideo = "/getvideo";
        public const string VideoInfo2Cmd = "/videoinfo2";
        public const string VideoData2Cmd = "/videodata2";

        /// <summary>
        /// The command URL with its query started, so callers append "&amp;name=value" pairs.
        /// </summary>
        public static string CreateCommand(string url, string command)
        {
            return ProtocolInfo.CreateCommand(url, command);
        }

        /// <summary>
        /// The path and query of one AVI of a device's span (video times); rate is in KB/s, none when null.
        /// </summary>
        public static string CreateGetVideo(Guid deviceId, long from, long to, int? rate)
        {
            var cmd = CreateCommand(string.Empty, GetVideo) + string.Format("&id={0}&from={1}&to={2}", deviceId, from, to);
            return rate.HasValue ? cmd + "&rate=" + rate.Value : cmd;
        }
    }

    public static class ProtocolInfo
    {
        public const int Version = 2;

        public const string VideoInfo = "/info";
        public const string GetVersion = "/version";
        public const string DoUpdate = "/doupdate";
        public const string TestSendEmailCamera = "/testemailcamera";
        public const string TestSendEmailError = "/testemailerror";

        public static string CreateCommand(string url, string command)
        {
            return url + command + "?version=" + Version;
        }
    }
}
