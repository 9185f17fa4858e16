using System;
using System.IO;

namespace Brarovo.Common
{
    /// <summary>
    /// The client's settings: the home folder and the central server's address.
    /// </summary>
    public static class Config
    {
        public static string HomePath
        {
            get { return SharedConfig.HomePath; }
        }

        /// <summary>
        /// VIDEOUTILS_SERVER when set, else localhost.
        /// </summary>
        public static string ServerAddr
        {
            get
            {
                var server = Environment.GetEnvironmentVariable("VIDEOUTILS_SERVER");
                return string.IsNullOrEmpty(server) ? "localhost" : server;
            }
        }
    }

    /// <summary>
    /// Settings shared by the client's programs.
    /// </summary>
    public static class SharedConfig
    {
        /// <summary>
        /// VIDEOUTILS_HOME when set, else the folder VideoUtils under the user's application data.
        /// </summary>
        public static string HomePath
        {
            get
            {
                var home = Environment.GetEnvironmentVariable("VIDEOUTILS_HOME");
                if (!string.IsNullOrEmpty(home))
                    return home;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VideoUtils");
            }
        }
    }
}
