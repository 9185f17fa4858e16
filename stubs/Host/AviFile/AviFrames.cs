// Stand-in for the Windows AVI file API (AVIFile): a small RIFF reader and writer of MJPEG AVI files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Brarovo.AviFile
{
    /// <summary>The main header and the video frames of an AVI file.</summary>
    public class AviInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int MicroSecPerFrame { get; set; }
        /// <summary>dwTotalFrames of the main header (0 in a file still being written).</summary>
        public int TotalFrames { get; set; }
        /// <summary>The video stream's codec fourcc, e.g. "MJPG".</summary>
        public string Codec { get; set; }
        public bool HasAudio { get; set; }
        /// <summary>The whole video chunks ('00dc'/'00db') of the 'movi' list, in order.</summary>
        public List<byte[]> Frames { get; set; }

        public AviInfo()
        {
            Codec = "MJPG";
            Frames = new List<byte[]>();
        }

        /// <summary>Frames per second from the frame timing.</summary>
        public double Fps
        {
            get { return MicroSecPerFrame > 0 ? 1000000.0 / MicroSecPerFrame : 0; }
        }

        /// <summary>Duration in seconds: the header's frame count (or the frames read, when larger) times the frame time.</summary>
        public double Duration
        {
            get { return Math.Max(TotalFrames, Frames.Count) * (double)MicroSecPerFrame / 1000000.0; }
        }
    }

    /// <summary>Reads and writes AVI files of one video stream.</summary>
    public static class AviFrames
    {
        /// <summary>Reads the header and, when frames is true, the frames; a file still being written
        /// is read up to its last whole chunk.</summary>
        public static AviInfo Read(string path, bool frames = true)
        {
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                return Read(f, frames);
            }
        }

        public static AviInfo Read(Stream s, bool frames = true)
        {
            BinaryReader r = new BinaryReader(s);
            AviInfo info = new AviInfo();
            if (s.Length < 12 || Fourcc(r) != "RIFF")
            {
                throw new InvalidDataException("Not a RIFF file");
            }
            r.ReadUInt32();
            if (Fourcc(r) != "AVI ")
            {
                throw new InvalidDataException("Not an AVI file");
            }
            // The RIFF size may still be 0 or short in a growing file: the file length is the limit.
            ReadList(r, s.Length, info, frames);
            return info;
        }

        private static void ReadList(BinaryReader r, long end, AviInfo info, bool frames)
        {
            Stream s = r.BaseStream;
            while (s.Position + 8 <= end)
            {
                string id = Fourcc(r);
                long size = r.ReadUInt32();
                long data = s.Position;
                if (id == "LIST" || id == "RIFF")
                {
                    // A list still being written may claim more (or no) bytes than the file has.
                    size = size == 0 || data + size > end ? end - data : size;
                    string type = size >= 4 ? Fourcc(r) : "";
                    if (type != "movi" || frames)
                    {
                        ReadList(r, data + size, info, frames);
                    }
                }
                else if (data + size > end)
                {
                    return; // the last chunk is not whole yet
                }
                else if (id == "avih" && size >= 40)
                {
                    info.MicroSecPerFrame = r.ReadInt32();
                    r.ReadBytes(12);
                    info.TotalFrames = r.ReadInt32();
                    r.ReadBytes(12);
                    info.Width = r.ReadInt32();
                    info.Height = r.ReadInt32();
                }
                else if (id == "strh" && size >= 8)
                {
                    string type = Fourcc(r);
                    string handler = Fourcc(r);
                    if (type == "auds")
                    {
                        info.HasAudio = true;
                    }
                    else if (type == "vids" && handler.Trim('\0', ' ').Length > 0)
                    {
                        info.Codec = handler;
                    }
                }
                else if (id.Length == 4 && id.StartsWith("00") && (id.EndsWith("dc") || id.EndsWith("db")))
                {
                    info.Frames.Add(r.ReadBytes((int)size));
                }
                s.Position = data + size + (size & 1);
            }
        }

        private static string Fourcc(BinaryReader r)
        {
            return Encoding.ASCII.GetString(r.ReadBytes(4));
        }

        /// <summary>Writes a valid AVI (hdrl with avih and one vids strl, movi, idx1) of the given frames.</summary>
        public static void Write(string path, AviInfo info, IList<byte[]> frames)
        {
            using (FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Write(f, info, frames);
            }
        }

        public static void Write(Stream output, AviInfo info, IList<byte[]> frames)
        {
            int maxFrame = 0;
            foreach (byte[] fr in frames)
            {
                maxFrame = Math.Max(maxFrame, fr.Length);
            }
            int usec = info.MicroSecPerFrame > 0 ? info.MicroSecPerFrame : 200000;
            string codec = (info.Codec ?? "MJPG").PadRight(4).Substring(0, 4);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            Tag(w, "RIFF"); w.Write(0); Tag(w, "AVI ");
            Tag(w, "LIST"); w.Write(4 + 8 + 56 + 12 + 8 + 56 + 8 + 40); Tag(w, "hdrl");
            Tag(w, "avih"); w.Write(56);
            w.Write(usec);
            w.Write((int)((long)maxFrame * 1000000 / usec)); // max bytes per second
            w.Write(0);
            w.Write(0x10); // AVIF_HASINDEX
            w.Write(frames.Count);
            w.Write(0);
            w.Write(1); // streams
            w.Write(maxFrame);
            w.Write(info.Width);
            w.Write(info.Height);
            w.Write(new byte[16]);
            Tag(w, "LIST"); w.Write(4 + 8 + 56 + 8 + 40); Tag(w, "strl");
            Tag(w, "strh"); w.Write(56);
            Tag(w, "vids"); Tag(w, codec);
            w.Write(0); w.Write(0); w.Write(0);
            w.Write(usec); w.Write(1000000); // scale, rate
            w.Write(0); w.Write(frames.Count); w.Write(maxFrame);
            w.Write(-1); w.Write(0);
            w.Write((short)0); w.Write((short)0); w.Write((short)info.Width); w.Write((short)info.Height);
            Tag(w, "strf"); w.Write(40);
            w.Write(40); w.Write(info.Width); w.Write(info.Height);
            w.Write((short)1); w.Write((short)24); Tag(w, codec);
            w.Write(info.Width * info.Height * 3);
            w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            long moviSizePos = ms.Position + 4;
            Tag(w, "LIST"); w.Write(0); Tag(w, "movi");
            long moviStart = moviSizePos + 4;
            List<int> offsets = new List<int>();
            foreach (byte[] fr in frames)
            {
                offsets.Add((int)(ms.Position - moviStart));
                Tag(w, "00dc"); w.Write(fr.Length); w.Write(fr);
                if ((fr.Length & 1) != 0)
                {
                    w.Write((byte)0);
                }
            }
            long moviEnd = ms.Position;
            Tag(w, "idx1"); w.Write(frames.Count * 16);
            for (int i = 0; i < frames.Count; i++)
            {
                Tag(w, "00dc"); w.Write(0x10); w.Write(offsets[i]); w.Write(frames[i].Length);
            }
            w.Flush();
            ms.Position = moviSizePos;
            w.Write((int)(moviEnd - moviSizePos - 4));
            ms.Position = 4;
            w.Write((int)(ms.Length - 8));
            w.Flush();
            ms.WriteTo(output);
        }

        private static void Tag(BinaryWriter w, string fourcc)
        {
            w.Write(Encoding.ASCII.GetBytes(fourcc));
        }
    }
}
