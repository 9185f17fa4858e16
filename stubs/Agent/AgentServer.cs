// Stand-in for the video agent: an HttpListener that answers the library's agent requests from its data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Brarovo.AviFile;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.AgentStub
{
    /// <summary>
    /// The agent on http://127.0.0.1:port/, working on a copy of the sample data. Usable in-process:
    /// <c>var agent = new AgentServer(); agent.Start(18081, null, "ffmpeg.exe"); ... agent.Stop();</c>
    /// </summary>
    public class AgentServer
    {
        public const int DefaultPort = 8081;

        private HttpListener listener;
        private Thread thread;

        /// <summary>The committed sample data, copied to the output folder beside the program.</summary>
        public static string SampleDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"); }
        }

        /// <summary>The data copy the agent works on.</summary>
        public AgentData Data { get; private set; }

        /// <summary>The encoder name the agent reports.</summary>
        public string Encoder { get; private set; }

        /// <summary>The agent URL without a trailing slash, e.g. http://127.0.0.1:8081.</summary>
        public string Url { get; private set; }

        /// <summary>
        /// Copies the sample data into <paramref name="dataDir"/> (a new temp folder when null) and starts
        /// listening. A null <paramref name="encoder"/> keeps the one in agent.json.
        /// </summary>
        public void Start(int port, string dataDir, string encoder)
        {
            dataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "VideoAgentStub-" + Guid.NewGuid().ToString("N"));
            AgentData.Copy(SampleDir, dataDir);
            Data = new AgentData(Path.GetFullPath(dataDir));
            Encoder = encoder ?? Data.Load<AgentInfo>("agent.json").Encoder;
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true, Name = "VideoAgentStub" };
            thread.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void Listen()
        {
            var l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                Handle(context.Request, response);
            }
            catch (Exception e)
            {
                try
                {
                    Send(response, 500, Encoding.UTF8.GetBytes(e.Message), "text/plain; charset=utf-8", 0);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = request.Url.AbsolutePath;
            var query = request.QueryString;
            switch (path)
            {
                case ClientCommands.GetEncoderInfo:
                    Json(response, new VideoEncoderInfo { Encoder = Encoder });
                    return;
                case ClientCommands.VideoProtocolCmd + ClientCommands.GetDevicesList:
                    Json(response, new VideoConnectionInfoList { Devices = Data.Devices });
                    return;
                case ProtocolInfo.VideoInfo + ProtocolInfo.GetVersion:
                    Json(response, new VersionInfo { Version = Data.Load<AgentInfo>("agent.json").Version });
                    return;
                case ClientCommands.StorageCfgCmd:
                    Json(response, Data.Load<VideoStorageCfgList>("storage.json"));
                    return;
                case ClientCommands.SetStorageCmd:
                    {
                        var cfg = ProtocolHelper.Deserialize<VideoStorageCfgList>(BodyText(request));
                        if (cfg == null)
                        {
                            Text(response, 400, "bad storage config");
                            return;
                        }
                        Data.Save("storage.json", cfg);
                        Text(response, 200, "OK");
                        return;
                    }
                case ClientCommands.VideoStorageListCmd:
                    Send(response, 200, Encoding.UTF8.GetBytes(FilesList().ToString()), "text/xml; charset=utf-8", 0);
                    return;
                case ClientCommands.RemoveVideoFilesCmd:
                    {
                        var devices = ProtocolHelper.Deserialize<VideoDevicesList>(BodyText(request));
                        if (devices == null || devices.DeviceIds == null)
                        {
                            Text(response, 400, "bad device list");
                            return;
                        }
                        Text(response, 200, Data.RemoveRecordings(devices.DeviceIds).ToString(CultureInfo.InvariantCulture));
                        return;
                    }
                case ClientCommands.GetVideoLocal:
                    Json(response, LocalFiles(new Guid(query["id"]), long.Parse(query["from"]), long.Parse(query["to"])));
                    return;
                case ClientCommands.GetVideo:
                    {
                        var pieces = Data.Pieces(new Guid(query["id"]), long.Parse(query["from"]), long.Parse(query["to"]));
                        var rate = query["rate"] != null ? int.Parse(query["rate"]) : 0;
                        SendAvi(response, pieces, rate);
                        return;
                    }
                case ProtocolInfo.VideoInfo + ProtocolInfo.DoUpdate:
                    File.WriteAllBytes(Path.Combine(Data.Dir, "update.bin"), Body(request));
                    Text(response, 200, "OK");
                    return;
                case ProtocolInfo.TestSendEmailCamera:
                case ProtocolInfo.TestSendEmailError:
                    {
                        var body = BodyText(request);
                        if (ProtocolHelper.Deserialize<NotificationConfig>(body) == null)
                        {
                            Text(response, 400, "bad notification config");
                            return;
                        }
                        lock (Data)
                        {
                            File.AppendAllText(Path.Combine(Data.Dir, "outbox.txt"),
                                DateTime.Now.ToString("s") + " " + path.TrimStart('/') + " " + body + Environment.NewLine);
                        }
                        Text(response, 200, "OK");
                        return;
                    }
            }
            // /videoinfo2-{time}-{minus}-{plus}-{index}-{device id} and /videodata2-... (the id holds dashes too).
            var parts = path.Split(new[] { '-' }, 6);
            if (parts.Length == 6 && (parts[0] == ClientCommands.VideoInfo2Cmd || parts[0] == ClientCommands.VideoData2Cmd))
            {
                var time = long.Parse(parts[1]);
                var pieces = Data.Pieces(new Guid(parts[5]), time - long.Parse(parts[2]), time + long.Parse(parts[3]));
                var index = int.Parse(parts[4]);
                if (parts[0] == ClientCommands.VideoInfo2Cmd)
                {
                    var info = new VideoCountInfo { result = pieces.Count };
                    info.files.AddRange(pieces.Select(p => Path.GetExtension(p.Path).TrimStart('.').ToLowerInvariant()));
                    Json(response, info);
                }
                else if (index >= 0 && index < pieces.Count)
                {
                    SendAvi(response, new List<AgentData.Piece> { pieces[index] }, 0);
                }
                else
                {
                    Text(response, 404, "no fragment " + index);
                }
                return;
            }
            Text(response, 404, "unknown request " + path);
        }

        /// <summary>The stored-files list: root/v (one per device)/i (one per file), values from each file's header.</summary>
        private XElement FilesList()
        {
            var root = new XElement("root");
            foreach (var device in Data.Recordings.GroupBy(r => r.DeviceId))
            {
                var v = new XElement("v");
                foreach (var r in device.OrderBy(r => r.Start))
                {
                    var path = Data.FilePath(r);
                    if (!File.Exists(path))
                    {
                        continue;
                    }
                    var avi = AviFrames.Read(path, false);
                    var begin = IPCameraUtils.GetTimeStamp(0, r.Start);
                    v.Add(new XElement("i",
                        new XElement("filePath", path),
                        new XElement("devicePath", r.DeviceId.ToString().ToUpperInvariant()),
                        new XElement("begin", new DateTimeOffset(DateTime.SpecifyKind(r.Start, DateTimeKind.Local)).ToUnixTimeSeconds()),
                        new XElement("beginLocal", begin),
                        new XElement("end", (long)Math.Round(avi.Duration)),
                        new XElement("fileSizeKb", new FileInfo(path).Length / 1024),
                        new XElement("resolution", avi.Width + "x" + avi.Height),
                        new XElement("fps", avi.Fps.ToString("0.##", CultureInfo.InvariantCulture)),
                        new XElement("videoCodec", avi.Codec.Trim('\0', ' ')),
                        new XElement("audio", avi.HasAudio ? "true" : "false")));
                }
                root.Add(v);
            }
            return root;
        }

        /// <summary>The recordings in place that cover the span, with the span's seconds within each file.</summary>
        private LocalFilesInfo LocalFiles(Guid deviceId, long from, long to)
        {
            var info = new LocalFilesInfo { DefaultPath = Data.VideoDir + Path.DirectorySeparatorChar };
            foreach (var p in Data.Pieces(deviceId, from, to))
            {
                info.Files.Add(new LocalFileInfo
                {
                    FileName = p.Path,
                    FileStartDate = p.Recording.Start,
                    Duration = p.Duration,
                    From = Math.Max(0, from - p.Begin),
                    To = Math.Min(p.Duration, to - p.Begin)
                });
            }
            return info;
        }

        /// <summary>One AVI of the pieces' frames (timing of the first piece); 404 when there are none.</summary>
        private static void SendAvi(HttpListenerResponse response, List<AgentData.Piece> pieces, int rateKb)
        {
            if (pieces.Count == 0)
            {
                Text(response, 404, "no video in the span");
                return;
            }
            var frames = new List<byte[]>();
            foreach (var p in pieces)
            {
                frames.AddRange(p.Avi.Frames.GetRange(p.First, p.Last - p.First));
            }
            var avi = new MemoryStream();
            AviFrames.Write(avi, pieces[0].Avi, frames);
            Send(response, 200, avi.ToArray(), "video/avi", rateKb);
        }

        private static void Json(HttpListenerResponse response, object value)
        {
            Send(response, 200, ProtocolHelper.SerializeObjectToBytes(value), "application/json; charset=utf-8", 0);
        }

        private static void Text(HttpListenerResponse response, int status, string text)
        {
            Send(response, status, Encoding.UTF8.GetBytes(text), "text/plain; charset=utf-8", 0);
        }

        /// <summary>Sends the body; with a rate, in pieces no faster than rateKb KB per second.</summary>
        private static void Send(HttpListenerResponse response, int status, byte[] body, string contentType, int rateKb)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            var output = response.OutputStream;
            if (rateKb <= 0)
            {
                output.Write(body, 0, body.Length);
                return;
            }
            var started = DateTime.UtcNow;
            var chunk = Math.Max(1, rateKb * 1024 / 10);
            for (var sent = 0; sent < body.Length; sent += chunk)
            {
                var due = started.AddSeconds(sent / (rateKb * 1024.0)) - DateTime.UtcNow;
                if (due > TimeSpan.Zero)
                {
                    Thread.Sleep(due);
                }
                output.Write(body, sent, Math.Min(chunk, body.Length - sent));
                output.Flush();
            }
        }

        private static string BodyText(HttpListenerRequest request)
        {
            return Encoding.UTF8.GetString(Body(request));
        }

        private static byte[] Body(HttpListenerRequest request)
        {
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
