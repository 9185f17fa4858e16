using System;
using System.Collections.Generic;

namespace Brarovo.VideoUtils.Protocol
{
    public class VersionInfo
    {
        public string Version { get; set; }
    }

    public class VideoEncoderInfo
    {
        /// <summary>
        /// The encoder's program name, e.g. "ffmpeg.exe".
        /// </summary>
        public string Encoder { get; set; }
    }

    /// <summary>
    /// The reply to videoinfo2: how many fragments a span has and each one's file extension.
    /// </summary>
    public class VideoCountInfo
    {
        public VideoCountInfo()
        {
            files = new List<string>();
        }

        public int result { get; set; }
        public List<string> files { get; set; }
    }

    /// <summary>
    /// The recorded files that cover a span, as paths on the agent's machine.
    /// </summary>
    public class LocalFilesInfo
    {
        public LocalFilesInfo()
        {
            Files = new List<LocalFileInfo>();
        }

        /// <summary>
        /// The agent's storage root, replaced by the local storage path when one is set.
        /// </summary>
        public string DefaultPath { get; set; }
        public List<LocalFileInfo> Files { get; set; }
    }

    public class LocalFileInfo
    {
        public string FileName { get; set; }
        /// <summary>
        /// When the file's recording began, agent wall clock.
        /// </summary>
        public DateTime FileStartDate { get; set; }
        /// <summary>
        /// The file's length in seconds.
        /// </summary>
        public double Duration { get; set; }
        /// <summary>
        /// Seconds from the file start where the span begins.
        /// </summary>
        public double From { get; set; }
        /// <summary>
        /// Seconds from the file start where the span ends.
        /// </summary>
        public double To { get; set; }
    }
}
