// Stand-in for the video agent: its devices, recordings and settings, kept as JSON files in a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarovo.AviFile;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using Newtonsoft.Json;

namespace Brarovo.AgentStub
{
    /// <summary>One recorded file: the device, the file name in the video folder and its start (agent wall clock).</summary>
    public class Recording
    {
        public Guid DeviceId { get; set; }
        public string File { get; set; }
        public DateTime Start { get; set; }
    }

    /// <summary>The encoder name and version the agent reports.</summary>
    public class AgentInfo
    {
        public string Encoder { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// The agent's data folder: devices.json, recordings.json, storage.json, agent.json and video/*.avi;
    /// outbox.txt and update.bin are written by requests.
    /// </summary>
    public class AgentData
    {
        private readonly object sync = new object();

        public AgentData(string dir)
        {
            Dir = dir;
        }

        public string Dir { get; private set; }

        public string VideoDir
        {
            get { return Path.Combine(Dir, "video"); }
        }

        /// <summary>Copies the folder <paramref name="source"/> (its files and subfolders) into <paramref name="target"/>.</summary>
        public static void Copy(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                System.IO.File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(source))
            {
                Copy(dir, Path.Combine(target, Path.GetFileName(dir)));
            }
        }

        public T Load<T>(string name)
        {
            lock (sync)
            {
                return JsonConvert.DeserializeObject<T>(System.IO.File.ReadAllText(Path.Combine(Dir, name)));
            }
        }

        public void Save(string name, object value)
        {
            lock (sync)
            {
                System.IO.File.WriteAllText(Path.Combine(Dir, name), JsonConvert.SerializeObject(value, Formatting.Indented));
            }
        }

        public List<VideoConnectionInfo> Devices
        {
            get { return Load<List<VideoConnectionInfo>>("devices.json"); }
        }

        public List<Recording> Recordings
        {
            get { return Load<List<Recording>>("recordings.json"); }
        }

        public string FilePath(Recording r)
        {
            return Path.Combine(VideoDir, r.File);
        }

        /// <summary>Deletes the recordings (files and list rows) of the given device ids, compared without case.</summary>
        public int RemoveRecordings(IEnumerable<string> deviceIds)
        {
            var ids = new HashSet<string>(deviceIds.Select(i => i.ToUpperInvariant()));
            lock (sync)
            {
                var all = Recordings;
                var removed = all.Where(r => ids.Contains(r.DeviceId.ToString().ToUpperInvariant())).ToList();
                foreach (var r in removed)
                {
                    System.IO.File.Delete(FilePath(r));
                    all.Remove(r);
                }
                Save("recordings.json", all);
                return removed.Count;
            }
        }

        /// <summary>One recording's piece of a span: the file's header and frames, its video time and the frame range.</summary>
        public class Piece
        {
            public Recording Recording;
            public string Path;
            public AviInfo Avi;
            public long Begin;
            public int First;
            public int Last;

            public double Duration
            {
                get { return Avi.Duration; }
            }
        }

        /// <summary>
        /// The recordings of the device that overlap the span [from, to) of video time, in time order, each with
        /// the frames [First, Last) that cover the span.
        /// </summary>
        public List<Piece> Pieces(Guid deviceId, long from, long to)
        {
            var pieces = new List<Piece>();
            foreach (var r in Recordings.Where(r => r.DeviceId == deviceId).OrderBy(r => r.Start))
            {
                var path = FilePath(r);
                if (!System.IO.File.Exists(path))
                {
                    continue;
                }
                var avi = AviFrames.Read(path);
                var begin = IPCameraUtils.GetTimeStamp(0, r.Start);
                var frameSec = avi.MicroSecPerFrame / 1000000.0;
                if (avi.Frames.Count == 0 || frameSec <= 0 || begin >= to || begin + avi.Duration <= from)
                {
                    continue;
                }
                var first = Math.Max(0, (int)Math.Floor((from - begin) / frameSec));
                var last = Math.Min(avi.Frames.Count, (int)Math.Ceiling((to - begin) / frameSec));
                if (first < last)
                {
                    pieces.Add(new Piece { Recording = r, Path = path, Avi = avi, Begin = begin, First = first, Last = last });
                }
            }
            return pieces;
        }
    }
}
