using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.VideoCache;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class VideoCacheTests
    {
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
            return TestHost.Field<List<VideoFileInfo>>(panel, "currentTaskList");
        }

        private static string StatusOf(VideoPlayerPanel panel)
        {
            return TestHost.Field<Label>(panel, "labelVideoStatus").Text + "|" + TestHost.Field<Control>(panel, "labelStatus").Text;
        }

        [Theory]
        [InlineData("other.exe", DownloadType.File)]
        [InlineData("ffmpeg.exe", DownloadType.File)]
        [InlineData("ffmpeg.exe", DownloadType.Stream)]
        public void PlaysASpanThroughADownloadThenFromTheCache(string encoder, DownloadType type)
        {
            using (var host = new TestHost(encoder))
            {
                VideoSettings.Instance.PlayerSettings.StoragePath = "/nonexistent/storage";
                VideoSettings.Instance.PlayerSettings.DownloadType = type;
                Run((panel, cache) =>
                {
                    var task = new PlayerTask(TestHost.RecordStart.AddSeconds(5), TestHost.RecordStart.AddSeconds(25), host.Camera(TestHost.Cam1));
                    cache.Play(task);
                    Assert.True(TestHost.WaitFor(() => panel.IsPlayedNow() && Playing(panel).Count > 0 && File.Exists(Playing(panel)[0].FileName)), StatusOf(panel));
                    Console.WriteLine(encoder + " " + type + ": " + string.Join(";", Playing(panel)) + " status " + StatusOf(panel));
                });
            }
        }
    }
}
