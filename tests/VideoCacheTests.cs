using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.UI.VideoUtils.VideoCache;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class VideoCacheTests
    {
        /// <summary>
        /// The form is shown before the cache is built over the panel. The finally block closes the
        /// cache and then the panel, even when an assertion in the body throws.
        /// </summary>
        private static void Run(Action<VideoPlayerPanel, VideoCache> body)
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(480, 360) })
            {
                var panel = new VideoPlayerPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                var cache = new VideoCache(panel);
                try
                {
                    body(panel, cache);
                }
                finally
                {
                    cache.Close();
                    panel.Close();
                }
            }
        }

        private static List<VideoFileInfo> Playing(VideoPlayerPanel panel)
        {
            // TestHost.Field walks the base types, so the private list is found even if it is
            // declared on a base class of the panel.
            return TestHost.Field<List<VideoFileInfo>>(panel, "currentTaskList");
        }

        private static string StatusOf(VideoPlayerPanel panel)
        {
            // Joins both status labels with "|" so a failed wait shows what the panel reported in
            // the assertion message.
            return TestHost.Field<Label>(panel, "labelVideoStatus").Text + "|" + TestHost.Field<Control>(panel, "labelStatus").Text;
        }

        private static PlayerTask Task(TestHost host, double from, double to)
        {
            // Offsets are seconds after RecordStart on Cam1. For example, (5, 25) gives 10:00:05
            // to 10:00:25, a 20 s span.
            return new PlayerTask(TestHost.RecordStart.AddSeconds(from), TestHost.RecordStart.AddSeconds(to), host.Camera(TestHost.Cam1));
        }

        /// <summary>
        /// The expected file count depends on the encoder: other.exe yields two cache files and
        /// ffmpeg.exe yields one, for either download type.
        /// </summary>
        [Theory]
        [InlineData("other.exe", DownloadType.File, 2)]
        [InlineData("ffmpeg.exe", DownloadType.File, 1)]
        [InlineData("ffmpeg.exe", DownloadType.Stream, 1)]
        public void PlaysASpanThroughADownloadThenFromTheCache(string encoder, DownloadType type, int files)
        {
            using (var host = new TestHost(encoder))
            {
                var cachePath = VideoSettings.Instance.PlayerSettings.CachePath;
                VideoSettings.Instance.PlayerSettings.StoragePath = "/nonexistent/storage";
                VideoSettings.Instance.PlayerSettings.DownloadType = type;
                // Holds only while the panel plays exactly the expected number of files, all in
                // cachePath and all present on disk.
                Func<VideoPlayerPanel, bool> fromCache = panel => panel.IsPlayedNow() && Playing(panel).Count == files && Playing(panel).All(f => Path.GetDirectoryName(f.FileName) == cachePath && File.Exists(f.FileName));
                Run((panel, cache) =>
                {
                    cache.Play(Task(host, 5, 25));
                    Assert.True(TestHost.WaitFor(() => fromCache(panel)), StatusOf(panel));
                    // The expected durations must add up to the 20 s span, within 0.1 s either
                    // way.
                    Assert.InRange(Playing(panel).Sum(f => f.ExpectedDuration), 19.9, 20.1);
                    // The agent is gone: the same span can only come from the cache.
                    host.Agent.Stop();
                    cache.Play(Task(host, 5, 25));
                    // There is no WaitFor here, so the cached files must already be playing when
                    // Play returns.
                    Assert.True(fromCache(panel), StatusOf(panel));
                    Assert.Equal(TestHost.RecordStart.AddSeconds(5), Playing(panel)[0].StartTime);
                });
            }
        }

        [Fact]
        public void PlaysALocalAgentsRecordingsInPlace()
        {
            // The storage path is not overridden, so the files are played from the agent's own
            // video directory. The span 5–25 covers the clips starting at 10:00:00 and 10:00:15.
            using (var host = new TestHost())
            {
                Run((panel, cache) =>
                {
                    cache.Play(Task(host, 5, 25));
                    Assert.True(panel.IsPlayedNow(), StatusOf(panel));
                    Assert.Equal(new[] { "cam1_20261201_100000.avi", "cam1_20261201_100015.avi" }, Playing(panel).Select(f => Path.GetFileName(f.FileName)));
                    Assert.All(Playing(panel), f => Assert.Equal(host.Agent.Data.VideoDir, Path.GetDirectoryName(f.FileName)));
                });
            }
        }

        /// <summary>
        /// With the agent running, the span 3600–3620 has no recording, so LocalFileNotFound is
        /// expected. With the agent stopped, the 5–25 span fails with the download error instead.
        /// </summary>
        [Theory]
        [InlineData(true, "VideoDownloaderLocalFileNotFound")]
        [InlineData(false, "VideoDownloaderError")]
        public void EndsInThePanelsErrorLine(bool agentRunning, string error)
        {
            using (var host = new TestHost())
            {
                VideoSettings.Instance.PlayerSettings.StoragePath = "/nonexistent/storage";
                if (!agentRunning)
                {
                    host.Agent.Stop();
                }
                Run((panel, cache) =>
                {
                    cache.Play(agentRunning ? Task(host, 3600, 3620) : Task(host, 5, 25));
                    var line = TestHost.Field<Label>(panel, "labelVideoStatus");
                    Assert.True(TestHost.WaitFor(() => line.Visible), StatusOf(panel));
                    // Only the resource text before its first '{' placeholder is compared, because
                    // the full text is a format string.
                    Assert.Contains(TestHost.Res(error).Split('{')[0], line.Text);
                    Assert.False(panel.IsPlayedNow());
                });
            }
        }

        private static string FreshCachePath()
        {
            // The assignment expression yields the path it stores. The path lies under the home
            // directory that TestHost's static constructor set.
            return VideoSettings.Instance.PlayerSettings.CachePath = Path.Combine(Environment.GetEnvironmentVariable("VIDEOUTILS_HOME"), "cache-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Close with StoreCache true keeps the clip, cachefiles.xml and the record that a new
        /// VideoCacheExt can find. With StoreCache false, none of the three remain.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CloseKeepsOrDeletesTheClips(bool store)
        {
            using (var host = new TestHost())
            {
                var dir = FreshCachePath();
                VideoSettings.Instance.PlayerSettings.StoreCache = store;
                var cache = new VideoCacheExt();
                var name = cache.NextFileName("avi");
                File.Copy(Path.Combine(host.Agent.Data.VideoDir, "cam1_20261201_100000.avi"), name);
                cache.Add(new List<VideoCacheFileInfo> { new VideoCacheFileInfo(name, TestHost.RecordStart, 15, TestHost.Cam1) });
                // A fresh VideoCacheExt is used for each lookup, so the check after Close sees
                // only what Close left behind.
                Func<VideoCacheFileInfo> find = () => new VideoCacheExt().GetNextFile(TestHost.RecordStart, TestHost.Cam1, TestHost.RecordStart.AddSeconds(15));
                Assert.Equal(name, find().FileName);
                // A record of the same time, duration and camera is the same clip.
                Assert.Equal(new VideoCacheFileInfo("other.avi", TestHost.RecordStart, 15, TestHost.Cam1), find());
                cache.Close();
                Assert.Equal(store, File.Exists(name));
                Assert.Equal(store, File.Exists(Path.Combine(dir, "cachefiles.xml")));
                Assert.Equal(store, find() != null);
            }
        }

        /// <summary>
        /// Clips on Cam1 are A (0–30 s), B (20–50 s) and E (120–130 s). A lookup from 0 to 29 gets
        /// null because A ends at 30, past the span.
        /// </summary>
        [Theory]
        [InlineData(0, 300, "A")]
        [InlineData(18.6, 300, "B")] // B starts within 2 s and runs longer than A
        [InlineData(47.4, 300, "B")] // B still runs more than 2 s
        [InlineData(48, 300, null)] // B runs less than 2 s more, E starts more than 60 s later
        [InlineData(70, 300, "E")] // the next clip, within 60 s
        [InlineData(0, 29, null)] // A ends after the span
        [InlineData(0, 30, "A")]
        public void GetNextFileKeepsItsTolerances(double from, double to, string expected)
        {
            using (new TestHost())
            {
                Directory.CreateDirectory(FreshCachePath());
                var cache = new VideoCacheExt();
                Func<string, double, double, Guid, VideoCacheFileInfo> clip = (name, start, duration, camera) => new VideoCacheFileInfo(name, TestHost.RecordStart.AddSeconds(start), duration, camera);
                // C is on the other camera and covers 0–100 s, so any lookup that returns C would
                // show the camera filter failing.
                cache.Add(new List<VideoCacheFileInfo> { clip("A", 0, 30, TestHost.Cam1), clip("B", 20, 30, TestHost.Cam1), clip("E", 120, 10, TestHost.Cam1), clip("C", 0, 100, TestHost.IpCam) });
                var found = cache.GetNextFile(TestHost.RecordStart.AddSeconds(from), TestHost.Cam1, TestHost.RecordStart.AddSeconds(to));
                Assert.Equal(expected, found == null ? null : found.FileName);
            }
        }

        [Fact]
        public void NextFileNameSkipsTakenNames()
        {
            using (new TestHost())
            {
                var dir = FreshCachePath();
                var cache = new VideoCacheExt();
                var first = cache.NextFileName("avi");
                // NextFileName creates the cache directory itself.
                Assert.True(Directory.Exists(dir));
                // Cache files are named by a bare integer, so the number can be parsed and counted
                // forward.
                var k = int.Parse(Path.GetFileNameWithoutExtension(first));
                File.WriteAllText(Path.Combine(dir, (k + 1) + ".avi"), "");
                cache.Add(new List<VideoCacheFileInfo> { new VideoCacheFileInfo(Path.Combine(dir, (k + 2) + ".avi"), TestHost.RecordStart, 1, TestHost.Cam1) });
                // k+1 is taken on disk and k+2 by a cache record, so both are skipped. For
                // example, if first is 7.avi, then 8 and 9 are taken and the next name is 10.avi.
                Assert.Equal(Path.Combine(dir, (k + 3) + ".avi"), cache.NextFileName("avi"));
            }
        }
    }
}
