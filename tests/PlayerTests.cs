/*
 * Exercises the video player panel end to end inside a real, shown form. The panel tests each open
 * a TestHost and host a VideoPlayerPanel through WithPanel. They feed the panel play or download
 * tasks built from the host's two sample recordings, then drive its buttons, mouse handlers and
 * public methods, reading private fields by name through TestHost.Field. The player backend is
 * chosen in the shared VideoSettings singleton before playback starts, so the panel's player field
 * shows which class was built. Waits poll with TestHost.WaitFor. The last test drives a live
 * camera view on its own, with no panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.UI.Common;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Player;
using Xunit;
using CameraSettings = Brarovo.VideoUtils.Protocol.IPCameraSettings;

namespace Brarovo.VideoUtils.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Minimal IEventHelper; its Description is the text the event test expects SelectEvents to
        /// put into the event label.
        /// </summary>
        private class EventText : IEventHelper
        {
            public string Description { get; set; }
        }

        /// <summary>
        /// Hosts a docked panel in a shown 480x360 form so its controls get handles and real sizes.
        /// It then runs the test body and closes the panel in finally, even when an assertion
        /// throws. The form is disposed afterwards, because the using block ends after the finally.
        /// </summary>
        private static void WithPanel(Action<VideoPlayerPanel> body)
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(480, 360) })
            {
                var panel = new VideoPlayerPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                try
                {
                    body(panel);
                }
                finally
                {
                    panel.Close();
                }
            }
        }

        /// <summary>
        /// The span 10:00:10-10:00:30 over the two sample recordings: the last 5 s of the first, all of the second.
        /// </summary>
        private static List<VideoFileInfo> Span(TestHost host)
        {
            var dir = host.Agent.Data.VideoDir;
            // Each entry wraps a 15 s cache file plus three numbers. The seek test reads them this
            // way: 3.5 s on the track is 13.5 s into the first file, and 12.5 s is 7.5 s into the
            // second. The span totals 5 + 15 = 20 s, matching InitNew(20) and the track bar's end
            // value of 20000.
            return new List<VideoFileInfo>
            {
                new VideoFileInfo(new VideoCacheFileInfo(Path.Combine(dir, "cam1_20261201_100000.avi"), TestHost.RecordStart, 15, TestHost.Cam1), 5, 10, 0),
                new VideoFileInfo(new VideoCacheFileInfo(Path.Combine(dir, "cam1_20261201_100015.avi"), TestHost.RecordStart.AddSeconds(15), 15, TestHost.Cam1), 15, 0, 5)
            };
        }

        /// <summary>
        /// Reads a private field by name through reflection, so renaming a panel field breaks these
        /// tests at run time rather than at compile time.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return TestHost.Field<T>(o, name);
        }

        /// <summary>
        /// Looks up a panel button by its field name and fires its Click handler as a user click
        /// would.
        /// </summary>
        private static void Click(VideoPlayerPanel panel, string button)
        {
            Get<Button>(panel, button).PerformClick();
        }

        /// <summary>
        /// Runs once per backend. The setting is written before the panel starts playing, and the
        /// player field must then hold the matching class.
        /// </summary>
        [Theory]
        [InlineData(PlayerType.MediaPlayerClassic, typeof(VideoPlayerDS))]
        [InlineData(PlayerType.WindowsMediaPlayer, typeof(VideoPlayerWM))]
        [InlineData(PlayerType.VlcPlugin, typeof(VideoPlayerVlc))]
        public void PlaysRecordedVideoWithItsControls(PlayerType type, Type playerClass)
        {
            using (var host = new TestHost())
            {
                VideoSettings.Instance.PlayerSettings.PlayerType = type;
                WithPanel(panel =>
                {
                    var events = new List<string>();
                    var shown = DateTime.MinValue;
                    panel.PrevClipClick += (s, e) => events.Add("prev");
                    panel.NextClipClick += (s, e) => events.Add("next");
                    panel.EndClip += (s, e) => events.Add("end");
                    // Keeps the last time the panel reported as shown, so the test can wait until
                    // playback moves past the span's start.
                    panel.VideoUpdate += (s, e) => shown = e.Time;
                    var files = Span(host);
                    panel.CameraName = "Касса 1";
                    // The timeline is sized for the 20 s span before the two tasks are queued.
                    // Playing is asserted only after the second task, which is queued with true.
                    panel.InitNew(20);
                    panel.AddPlayTask(files[0], false);
                    panel.AddPlayTask(files[1], true);
                    Assert.IsType(playerClass, Get<object>(panel, "player"));
                    Assert.True(panel.IsPlayedNow());
                    // Playback begins 10 s into the first file, so a shown time past RecordStart
                    // plus 10.2 s proves that frames are advancing. The wait gives up after 5 s.
                    Assert.True(TestHost.WaitFor(() => shown > TestHost.RecordStart.AddSeconds(10.2), 5));
                    // The label joins the shown time and the camera name, for example "10:00:10 -
                    // Касса 1".
                    Assert.Equal(shown.ToString("HH:mm:ss - ") + "Касса 1", Get<Control>(panel, "labelDateTime").Text);

                    // The play button toggles: the first click pauses and the second resumes.
                    Click(panel, "buttonPlay");
                    Assert.False(panel.IsPlayedNow());
                    Click(panel, "buttonPlay");
                    Assert.True(panel.IsPlayedNow());
                    // Two clicks step the speed to x5. The end-of-clip wait below relies on this
                    // speed.
                    Click(panel, "buttonChangeRatio");
                    Click(panel, "buttonChangeRatio");
                    Assert.Equal("x5", Get<Control>(panel, "buttonChangeRatio").Text);
                    // Each button raises its event once. The exact event list checked below
                    // depends on that.
                    Click(panel, "buttonPrevious");
                    Click(panel, "buttonNext");

                    // Two event descriptions are joined into one visible label, and passing null
                    // hides the label again.
                    panel.SelectEvents(new[] { new EventText { Description = "Открыт ящик" }, new EventText { Description = "Чек" } });
                    var eventLabel = Get<Label>(panel, "labelEventText");
                    Assert.True(eventLabel.Visible);
                    Assert.Contains("Открыт ящик", eventLabel.Text);
                    Assert.Contains("Чек", eventLabel.Text);
                    panel.SelectEvents(null);
                    Assert.False(eventLabel.Visible);

                    // The last 15 s at x5 end the clip within a few seconds.
                    Assert.True(TestHost.WaitFor(() => events.Contains("end"), 10), string.Join(",", events));
                    // Because the whole list must match, EndClip fired exactly once and no other
                    // event was recorded.
                    Assert.Equal(new[] { "prev", "next", "end" }, events);
                    Assert.False(panel.IsPlayedNow());
                    // At the end, the track bar sits at the span's length in milliseconds: 20 s
                    // gives 20000.
                    Assert.Equal(20000, Get<Brarovo.UI.VideoUtils.Player.TrackBar>(panel, "trackBar").Value);

                    string message;
                    // A snapshot is expected from every backend except Windows Media Player, which
                    // must return null.
                    var snapshot = panel.SnapShot(-1, out message);
                    Assert.Equal(type != PlayerType.WindowsMediaPlayer, snapshot != null);
                    // The second context-menu item switches the player to full screen.
                    panel.ContextMenu.MenuItems[1].PerformClick();
                    Assert.True(Get<IVideoPlayer>(panel, "player").FullScreen);

                    // Stop rewinds the track bar to 0.
                    Click(panel, "buttonStop");
                    Assert.Equal(0, Get<Brarovo.UI.VideoUtils.Player.TrackBar>(panel, "trackBar").Value);
                    // After SetError, IsErrorOrNull reports true and the status label shows the
                    // message.
                    panel.SetError("Нет связи");
                    Assert.True(panel.IsErrorOrNull());
                    Assert.Equal("Нет связи", Get<Label>(panel, "labelVideoStatus").Text);
                    Assert.True(Get<Label>(panel, "labelVideoStatus").Visible);
                });
            }
        }

        [Fact]
        public void TrackBarSeeksAcrossFiles()
        {
            using (var host = new TestHost())
            {
                WithPanel(panel =>
                {
                    var files = Span(host);
                    panel.CameraName = "Касса 1";
                    panel.SetPlayTask(files);
                    // A single click on play. The player field is then read as VideoPlayerDS.
                    Click(panel, "buttonPlay");
                    var track = Get<Brarovo.UI.VideoUtils.Player.TrackBar>(panel, "trackBar");
                    var player = Get<VideoPlayerDS>(panel, "player");
                    // seek second on the track -> file, second in the file
                    foreach (var seek in new[] { Tuple.Create(12.5, 1, 7.5), Tuple.Create(3.5, 0, 13.5), Tuple.Create(20.0, 1, 15.0) })
                    {
                        // Converts a track second to a pixel x: milliseconds times the bar's
                        // deltaPosition, plus half the bar height minus one, then rounded. For
                        // example, 12.5 s gives 12500 times deltaPosition plus that offset.
                        var x = (int)Math.Round(seek.Item1 * 1000 * Get<double>(track, "deltaPosition") + track.Height / 2 - 1);
                        foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                        {
                            // The protected handlers are invoked on Control by reflection. Virtual
                            // dispatch then runs the bar's own overrides, as for a real left click
                            // at (x, 2).
                            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(track, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 2, 0) });
                        }
                        // Expected file and offset: 3.5 s falls in file 0 at 10 + 3.5 = 13.5 s,
                        // 12.5 s falls in file 1 at 12.5 - 5 = 7.5 s, and 20 s is file 1's end at
                        // 15 s.
                        Assert.Equal(seek.Item2, Get<int>(panel, "currentTask"));
                        Assert.Equal(files[seek.Item2].FileName, Get<string>(player, "fileName"));
                        // A tolerance of 0.1 s either way allows for where the player actually
                        // lands.
                        Assert.InRange(player.GetCurrentPositionSec(), seek.Item3 - 0.1, seek.Item3 + 0.1);
                        // The date label follows the file's start time plus the player's position.
                        Assert.Equal(files[seek.Item2].StartTime.AddSeconds(player.GetCurrentPositionSec()).ToString("HH:mm:ss - ") + "Касса 1", Get<Control>(panel, "labelDateTime").Text);
                    }
                });
            }
        }

        [Fact]
        public void PlaysAFileWhileItDownloads()
        {
            using (var host = new TestHost())
            {
                WithPanel(panel =>
                {
                    // Uses the configured cache folder and creates it if it is absent.
                    var dir = VideoSettings.Instance.PlayerSettings.CachePath;
                    Directory.CreateDirectory(dir);
                    var growing = Path.Combine(dir, "growing.avi");
                    // The second sample recording supplies the bytes that are written out piece by
                    // piece.
                    var bytes = File.ReadAllBytes(Span(host)[1].FileName);
                    // Builds a new info for the growing file on every call. It starts 15 s after
                    // RecordStart and is 15 s long.
                    Func<VideoFileInfo> info = () => new VideoFileInfo(new VideoCacheFileInfo(growing, TestHost.RecordStart.AddSeconds(15), 15, TestHost.Cam1), 15, 0, 0);
                    var track = Get<Brarovo.UI.VideoUtils.Player.TrackBar>(panel, "trackBar");
                    var marks = new List<double>();
                    // FileShare.Read lets the panel open the file while this stream is still
                    // writing to it.
                    using (var file = new FileStream(growing, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        // The first 24000 bytes are flushed to disk before the download task is
                        // handed to the panel.
                        file.Write(bytes, 0, 24000);
                        file.Flush();
                        panel.InitNew(15);
                        panel.SetDownloadTask(new List<VideoFileInfo> { info() });
                        // Appends the rest in 16000-byte pieces, one per second. After each piece
                        // it records the track's downloaded mark, or 0 when the bar has none.
                        for (var written = 24000; written < bytes.Length; written += 16000)
                        {
                            file.Write(bytes, written, Math.Min(16000, bytes.Length - written));
                            file.Flush();
                            // The condition is never true, so this call just waits out its 1 s
                            // limit.
                            TestHost.WaitFor(() => false, 1);
                            marks.Add(track.TrackDownloaded.GetValueOrDefault());
                        }
                        // Playback must already have started from the partial file. The status
                        // label's text is the failure message.
                        Assert.True(panel.IsPlayedNow(), Get<Label>(panel, "labelVideoStatus").Text);
                        panel.SetDownloadProgress(60);
                        Assert.Equal(60, Get<ProgressBar>(panel, "progressBar1").Value);
                    }
                    // The first mark must be above 0 and the last one larger, showing the mark
                    // grows as bytes arrive.
                    Assert.True(marks.Last() > marks.First() && marks.First() > 0, string.Join(",", marks));
                    // Finishing the only file clears the downloaded mark and the status text, and
                    // the same file keeps playing in place.
                    panel.FinishDownload(new List<VideoFileInfo> { info() });
                    Assert.Null(track.TrackDownloaded);
                    Assert.Equal("", Get<Control>(panel, "labelStatus").Text);
                    Assert.Equal(growing, Get<List<VideoFileInfo>>(panel, "currentTaskList")[0].FileName);
                    Assert.Equal(growing, Get<string>(Get<object>(panel, "player"), "fileName"));
                    Assert.True(panel.IsPlayedNow());

                    // A task of two files prepares the second when the first is finished, and ends with the second.
                    var second = Path.Combine(dir, "second.avi");
                    // The second download is a byte copy of the first file.
                    File.Copy(growing, second, true);
                    panel.SetDownloadTask(new List<VideoFileInfo> { info(), new VideoFileInfo(new VideoCacheFileInfo(second, TestHost.RecordStart.AddSeconds(30), 15, TestHost.Cam1), 15, 0, 15) });
                    // Finishing the first file makes the second one the temporary download, while
                    // its task entry already points into the Downloaded subfolder.
                    panel.FinishDownload(new List<VideoFileInfo> { info() });
                    Assert.Equal(second, Get<string>(panel, "downloadTmpFile"));
                    Assert.Equal(Path.Combine(dir, "Downloaded", "second.avi"), Get<List<VideoFileInfo>>(panel, "currentTaskList")[1].FileName);
                    // Finishing the second file ends the task: there is no temporary file and no
                    // downloaded mark.
                    panel.FinishDownload(new List<VideoFileInfo> { info() });
                    Assert.Null(track.TrackDownloaded);
                    Assert.Null(Get<string>(panel, "downloadTmpFile"));
                });
            }
        }

        [Fact]
        public void LiveViewReachesPlaying()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(320, 240) })
            {
                form.Show();
                // VideoPlayerWM is used here only through ICameraViewControl, as a live view.
                ICameraViewControl view = new VideoPlayerWM();
                // CreateView must succeed and place the player's control inside the form.
                Assert.True(view.CreateView(form, new CameraSettings { CameraIP = "rtsp://127.0.0.1/live" }));
                Assert.Contains(view.GetControl(), form.Controls.Cast<Control>());
                // Stop comes before any Start, then Start runs twice. The second Start must leave
                // the first buffering timer disabled.
                view.Stop();
                view.Start();
                var firstTimer = Get<Timer>(view, "bufferingTimer");
                view.Start();
                Assert.False(firstTimer.Enabled);
                // While buffering, the event label is visible and fps reads 0. Within 10 s the
                // view must reach 25 fps and hide the label.
                var buffering = Get<Label>(view, "labelEventText");
                Assert.True(buffering.Visible);
                Assert.Equal(0, view.GetFps());
                Assert.True(TestHost.WaitFor(() => view.GetFps() == 25 && !buffering.Visible, 10), buffering.Text);
                // Stopping drops fps back to 0.
                view.Stop();
                Assert.Equal(0, view.GetFps());
            }
        }
    }
}
