// Stand-in for the DirectShow and VLC players' playback: a clock over the file's real duration, a black window, blank snapshots.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Brarovo.VideoUtils.Player
{
    /// <summary>
    /// The shared base of the file player stand-ins. Positions are seconds in the file; call it on the UI
    /// thread, where it also raises its events.
    /// </summary>
    public abstract class PlaybackClockPlayer : IVideoPlayer
    {
        private readonly PlaybackClock clock = new PlaybackClock();
        private readonly Panel window = new Panel { BackColor = Color.Black, Dock = DockStyle.Fill };
        private string fileName;

        public event VideoPlayerEventHandler PlayerEvent;
        public event VideoPlayerEndClip EndClip;

        protected PlaybackClockPlayer()
        {
            clock.Ended += (s, e) =>
            {
                if (EndClip != null)
                {
                    EndClip(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>The open file, null when none.</summary>
        protected string FileName
        {
            get { return fileName; }
        }

        public bool FullScreen { get; set; }

        public void SetWindowsControl(Control control)
        {
            control.Controls.Add(window);
        }

        public void RemoveWindowsControl(Control control)
        {
            control.Controls.Remove(window);
        }

        /// <summary>Opens a file, stopped at its start; its duration comes from IPCameraUtils.</summary>
        public bool OpenFile(string newFileName)
        {
            if (!File.Exists(newFileName))
            {
                throw new FileNotFoundException("Video file not found", newFileName);
            }
            clock.Pause();
            clock.Duration = IPCameraUtils.GetVideoDuration(newFileName);
            clock.Position = 0;
            fileName = newFileName;
            return true;
        }

        public void CloseFile()
        {
            clock.Pause();
            clock.Duration = 0;
            clock.Position = 0;
            fileName = null;
        }

        public void Play()
        {
            if (fileName == null)
            {
                throw new InvalidOperationException("No video file is open");
            }
            clock.Start();
            RaisePlayerEvent(VideoPlayerEventArgs.EvType.Running);
        }

        public void Pause()
        {
            clock.Pause();
            RaisePlayerEvent(VideoPlayerEventArgs.EvType.Paused);
        }

        /// <summary>Stops and rewinds to the start; the file stays open.</summary>
        public void Stop(string newFileName)
        {
            clock.Pause();
            clock.Position = 0;
        }

        public double GetCurrentPositionSec()
        {
            return clock.Position;
        }

        /// <summary>Seeks to pos (seconds in the file), first opening newFileName when it is another file.</summary>
        public bool SetCurrentPositionSec(double offset, double pos, string newFileName)
        {
            if (newFileName != null && newFileName != fileName)
            {
                OpenFile(newFileName);
            }
            clock.Position = pos;
            return true;
        }

        public void SetRate(double rate)
        {
            clock.Rate = rate;
        }

        /// <summary>A black bitmap of the window's size.</summary>
        public Bitmap CreateSnapshort(double position)
        {
            Bitmap bitmap = new Bitmap(Math.Max(window.Width, 1), Math.Max(window.Height, 1));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
            }
            return bitmap;
        }

        private void RaisePlayerEvent(VideoPlayerEventArgs.EvType type)
        {
            if (PlayerEvent != null)
            {
                PlayerEvent(this, new VideoPlayerEventArgs(type, type.ToString()));
            }
        }
    }
}
