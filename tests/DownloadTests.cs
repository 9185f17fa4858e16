/*
 * Tests the three video downloaders, the factory that picks among them, the agent clock delta and
 * the local-connection helper against TestHost's agent. That agent's recordings begin at
 * TestHost.RecordStart. Spans are given as seconds after RecordStart. Recorder gathers every
 * callback, and Run starts a download and waits for it to finish with at least one outcome.
 * Failures are produced in three ways: by a manual URL that is not an address, by a span an hour
 * after the recordings, or by TinyAgent serving fragments of only 10 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Framework;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.VideoCache;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Records every outcome a downloader reports; names files in its own temporary folder.
        /// </summary>
        private class Recorder : IDownloaderCallback
        {
            /// <summary>
            /// A new folder for each Recorder, named from a GUID, so output files of different
            /// tests never collide.
            /// </summary>
            public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dl-" + Guid.NewGuid().ToString("N"))).FullName;
            /// <summary>
            /// Outcomes is locked in Add and Text, so it can be read while a downloader is still
            /// reporting.
            /// </summary>
            public readonly List<string> Outcomes = new List<string>();
            public readonly List<Tuple<string, double>> Delivered = new List<Tuple<string, double>>();
            /// <summary>
            /// Keeps the highest progress reported, so a late lower value cannot move it back.
            /// </summary>
            public int Progress;
            private int count;

            private void Add(string outcome)
            {
                lock (Outcomes)
                {
                    Outcomes.Add(outcome);
                }
            }

            public string Text
            {
                get { lock (Outcomes) return string.Join("\n", Outcomes); }
            }

            public void OnError(BaseVideoDownloader d, string s) { Add("error " + s); }
            public void OnInformation(BaseVideoDownloader d) { }
            public string NextFileName() { return NextFileName("avi"); }
            /// <summary>
            /// count++ numbers the files 0, 1, 2 and so on, in the order they are asked for.
            /// </summary>
            public string NextFileName(string extention) { return Path.Combine(Dir, count++ + "." + extention); }
            public void OnAbort(BaseVideoDownloader d) { Add("abort"); }
            public void OnFilesPrepared(BaseVideoDownloader d, int n) { }
            public void OnDownloadProgress(BaseVideoDownloader d, int progress) { Progress = Math.Max(Progress, progress); }
            public void OnFilesNotFound(BaseVideoDownloader d) { Add("not found"); }
            public void OnStartDownload(BaseVideoDownloader d, List<string> files) { }

            public void OnDownloadCompleted(BaseVideoDownloader d, Dictionary<string, double> m)
            {
                Delivered.AddRange(m.Select(f => Tuple.Create(f.Key, f.Value)));
                Add("completed");
            }

            public void OnLocalFiles(BaseVideoDownloader d, List<VideoFileInfo> files)
            {
                Delivered.AddRange(files.Select(f => Tuple.Create(f.FileName, f.ExpectedDuration)));
                // Records each file as "Offset/OffsetFromStart", with files separated by ';'; for
                // example, "local 5/0;0/10".
                Add("local " + string.Join(";", files.Select(f => f.Offset + "/" + f.OffsetFromStart)));
            }
        }

        /// <summary>
        /// Builds a Cam1 task running from `from` to `to` seconds after RecordStart.
        /// </summary>
        private static PlayerTask Task(TestHost host, double from, double to)
        {
            return new PlayerTask(TestHost.RecordStart.AddSeconds(from), TestHost.RecordStart.AddSeconds(to), host.Camera(TestHost.Cam1));
        }

        private static void Run(BaseVideoDownloader d, Recorder r, PlayerTask task)
        {
            d.DownloadVideo(task);
            // Waits until Join reports the downloader has finished and at least one outcome
            // exists; on timeout the recorded outcomes become the failure message.
            Assert.True(TestHost.WaitFor(() => d.Join() && r.Outcomes.Count > 0, 20), r.Text);
        }

        private static void SetManualUrl(TestHost host, string url)
        {
            // Overrides the address for this agent only, then calls AgentHelper.Clear.
            VideoSettings.Instance.AgentAddressSettingses.Single(s => s.AgentId == host.AgentId).ManualUrl = url;
            AgentHelper.Clear();
        }

        /// <summary>
        /// A server of its own that lists one fragment for any span and answers every other request with 10 bytes.
        /// </summary>
        private static HttpListener TinyAgent(out string url)
        {
            // Listens on a free local port. The loop ends when GetContext throws after the
            // listener is closed, and the catch swallows that exception.
            url = "http://127.0.0.1:" + TestHost.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        // Paths starting with /videoinfo2 get a listing with result 1 and one
                        // "avi" file, whatever span was asked; every other path gets 10 zero
                        // bytes.
                        var body = context.Request.Url.AbsolutePath.StartsWith("/videoinfo2") ? Encoding.UTF8.GetBytes("{\"result\":1,\"files\":[\"avi\"]}") : new byte[10];
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// The ffmpeg encoder selects VideoDownloaderNew; any other encoder selects VideoDownloader
        /// when a storage path is set, and VideoDownloaderLocal when it is null.
        /// </summary>
        [Theory]
        [InlineData("other.exe", "/nonexistent/storage", typeof(VideoDownloader))]
        [InlineData("ffmpeg.exe", "/nonexistent/storage", typeof(VideoDownloaderNew))]
        [InlineData("other.exe", null, typeof(VideoDownloaderLocal))]
        public void FactorysDownloaderDeliversTheSpan(string encoder, string storagePath, Type expected)
        {
            using (var host = new TestHost(encoder))
            {
                VideoSettings.Instance.PlayerSettings.StoragePath = storagePath;
                var recorder = new Recorder();
                var downloader = VideoDownloaderFactory.Create(recorder, host.AgentId);
                Assert.IsType(expected, downloader);
                Run(downloader, recorder, Task(host, 5, 25));
                Assert.DoesNotContain("error", recorder.Text);
                // The span from 5 to 25 is 20 seconds, so the durations delivered must add up to
                // 20 within a tenth of a second.
                Assert.InRange(recorder.Delivered.Sum(f => f.Item2), 19.9, 20.1);
                Assert.All(recorder.Delivered, f => Assert.True(File.Exists(f.Item1)));
                // The local downloader hands out the agent's own recording files; the others write
                // into the Recorder's folder.
                var dir = expected == typeof(VideoDownloaderLocal) ? host.Agent.Data.VideoDir : recorder.Dir;
                Assert.All(recorder.Delivered, f => Assert.Equal(dir, Path.GetDirectoryName(f.Item1)));
                if (expected == typeof(VideoDownloaderLocal))
                {
                    // The first file is entered 5 seconds in and starts the span at 0; the second
                    // is entered at its start and begins 10 seconds into the span.
                    Assert.Equal("local 5/0;0/10", recorder.Text);
                }
            }
        }

        /// <summary>
        /// A manual URL of "no url" makes every type report an agent-not-found error. A span an
        /// hour later gives "not found", except VideoDownloaderNew, which reports an error.
        /// TinyAgent's 10-byte fragments give an error whose text depends on the type.
        /// </summary>
        [Theory]
        [InlineData(typeof(VideoDownloader), "no url", "error", "VideoDownloderAgentNotFound")]
        [InlineData(typeof(VideoDownloaderNew), "no url", "error", "VideoDownloderAgentNotFound")]
        [InlineData(typeof(VideoDownloaderLocal), "no url", "error", "VideoDownloderAgentNotFound")]
        [InlineData(typeof(VideoDownloader), "no files", "not found", null)]
        [InlineData(typeof(VideoDownloaderNew), "no files", "error", null)]
        [InlineData(typeof(VideoDownloaderLocal), "no files", "not found", null)]
        [InlineData(typeof(VideoDownloader), "too small", "error", "VideoDownloaderFailedDownloadVideoFragment")]
        [InlineData(typeof(VideoDownloaderNew), "too small", "error", "VideoDownloaderFailed")]
        public void ReportsEachFailure(Type type, string fault, string outcome, string text)
        {
            using (var host = new TestHost())
            {
                HttpListener tiny = null;
                string url = "no url";
                if (fault == "too small")
                {
                    tiny = TinyAgent(out url);
                }
                // "no files" keeps the agent's real address, so only the span causes the failure.
                if (fault != "no files")
                {
                    SetManualUrl(host, url);
                }
                var recorder = new Recorder();
                Run((BaseVideoDownloader)Activator.CreateInstance(type, recorder), recorder, fault == "no files" ? Task(host, 3605, 3625) : Task(host, 5, 25));
                // Every recorded outcome must start with the expected word, so an error followed
                // by "completed" also fails.
                Assert.All(recorder.Outcomes, o => Assert.StartsWith(outcome, o));
                if (text != null)
                {
                    Assert.Contains(TestHost.Res(text), recorder.Text);
                }
                if (tiny != null)
                {
                    // A failed fragment must leave no file behind in the Recorder's folder.
                    Assert.Empty(Directory.GetFiles(recorder.Dir));
                    tiny.Close();
                }
            }
        }

        [Fact]
        public void AbortEndsADownloadWithoutAResult()
        {
            using (var host = new TestHost("ffmpeg.exe"))
            {
                // Throttles the transfer so the download is still running when it is aborted.
                VideoSettings.Instance.PlayerSettings.DownloadBaudRate = 20;
                var recorder = new Recorder();
                var downloader = new VideoDownloaderNew(recorder);
                downloader.DownloadVideo(Task(host, 0, 30));
                Assert.True(TestHost.WaitFor(() => recorder.Progress > 5, 20));
                // Join returns false while the download thread is still alive.
                Assert.False(downloader.Join());
                downloader.Abort();
                Assert.True(TestHost.WaitFor(downloader.Join, 5));
                // Waits one more WaitFor period so that any late callback would show up before the
                // outcomes are checked.
                TestHost.WaitFor(() => false, 1);
                Assert.Equal("abort", recorder.Text);
            }
        }

        [Fact]
        public void AgentDeltaShiftsTheRequestedSpan()
        {
            using (var host = new TestHost())
            {
                ((InformationServiceStub)ServiceClientFactory.InformationService).SetAgentDelta(host.AgentId, -3600);
                Assert.Equal(-3600, AgentHelper.GetAgentDelta(host.AgentId));
                var recorder = new Recorder();
                Run(new VideoDownloaderLocal(recorder), recorder, Task(host, 3605, 3625));
                // With a delta of -3600, the span from 3605 to 3625 selects the same two
                // recordings as the span from 5 to 25 with no delta.
                Assert.Equal(new[] { "cam1_20261201_100000.avi", "cam1_20261201_100015.avi" }, recorder.Delivered.Select(f => Path.GetFileName(f.Item1)));
                Assert.StartsWith("local 5/", recorder.Text);
            }
        }

        /// <summary>
        /// A connection counts as local either with no manual URL and no storage path, or with a
        /// storage path that is the agent's real video folder. A storage path that does not exist,
        /// or a manual URL with no path, counts as remote.
        /// </summary>
        [Theory]
        [InlineData(null, null, true)]
        [InlineData(null, "/nonexistent/storage", false)]
        [InlineData("http://192.0.2.10:8081", null, false)]
        [InlineData("http://192.0.2.10:8081", "existing", true)]
        public void TellsALocalConnection(string url, string storagePath, bool local)
        {
            using (var host = new TestHost())
            {
                if (url != null)
                {
                    SetManualUrl(host, url);
                }
                VideoSettings.Instance.PlayerSettings.StoragePath = storagePath == "existing" ? host.Agent.Data.VideoDir : storagePath;
                Assert.Equal(local, LocalConnectionHelper.IsLocalConnection(host.AgentId));
            }
        }

        [Fact]
        public void LocalConnectionPlaysTheRecordingsInPlace()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                var panel = new VideoPlayerPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                var helper = new LocalConnectionHelper(panel);
                Assert.True(helper.IsLocalConnection(host.Camera(TestHost.Cam1)));
                // Process plays the recordings straight from the agent's folder and returns true
                // when it found some.
                Assert.True(helper.Process(TestHost.RecordStart.AddSeconds(5), TestHost.RecordStart.AddSeconds(25)));
                var playing = TestHost.Field<List<VideoFileInfo>>(panel, "currentTaskList");
                Assert.Equal(new[] { "cam1_20261201_100000.avi", "cam1_20261201_100015.avi" }, playing.Select(f => Path.GetFileName(f.FileName)));
                Assert.All(playing, f => Assert.Equal(host.Agent.Data.VideoDir, Path.GetDirectoryName(f.FileName)));
                // Offsets follow the same trace as the local downloader: 5 seconds into the first
                // file, and the second file starting 10 seconds into the span.
                Assert.Equal(new[] { 5.0, 0 }, playing.Select(f => f.Offset));
                Assert.Equal(new[] { 0, 10.0 }, playing.Select(f => f.OffsetFromStart));
                Assert.Equal(new[] { 10.0, 10.0 }, playing.Select(f => f.ExpectedDuration));
                Assert.True(panel.IsPlayedNow());
                // An hour later there are no recordings, so Process returns false.
                Assert.False(helper.Process(TestHost.RecordStart.AddHours(1), TestHost.RecordStart.AddHours(1).AddSeconds(20)));
                panel.Close();
            }
        }
    }
}
