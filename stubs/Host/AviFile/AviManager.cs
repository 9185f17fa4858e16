// Stand-in for the AVI file API's stream copy (AviManager): rewrites the whole frames of a growing AVI as a valid AVI.
using System;
using System.Collections.Generic;

namespace Brarovo.AviFile
{
    public static class AviManager
    {
        /// <summary>
        /// Writes to dst a valid AVI of the whole frames src holds from start for up to duration seconds,
        /// so that dst's header tells how much is there. MJPEG frames are independent images.
        /// </summary>
        public static void CopyAvi(string src, string dst, double start, double duration)
        {
            AviInfo info = AviFrames.Read(src);
            double fps = info.Fps;
            int first = Math.Min(info.Frames.Count, (int)(start * fps + 1e-6));
            int count = Math.Min(info.Frames.Count - first, (int)(duration * fps + 1e-6));
            List<byte[]> frames = info.Frames.GetRange(first, count);
            AviFrames.Write(dst, info, frames);
        }
    }
}
