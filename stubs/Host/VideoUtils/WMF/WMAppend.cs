// Stand-in for the Windows Media Format SDK appender: copies the bytes of the growing download and measures them.
using System;
using System.IO;

namespace Brarovo.VideoUtils.WMF
{
    public class WMAppend : IDisposable
    {
        /// <summary>
        /// Copies what src holds now into dst and returns the seconds dst holds, measured by IPCameraUtils.
        /// start and expectedDuration are not used: the whole file is copied.
        /// </summary>
        public double Append(string src, string dst, double start, double expectedDuration)
        {
            File.Copy(src, dst, true);
            return IPCameraUtils.GetVideoDuration(dst);
        }

        public void Dispose()
        {
        }
    }
}
