using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarovo.VideoUtils
{
    public delegate void VideoPlayerEventHandler(object sender, VideoPlayerEventArgs e);

    public delegate void VideoPlayerEndClip(object sender, EventArgs e);

    /// <summary>
    /// A file player that draws into a host control. Positions and durations are in seconds.
    /// </summary>
    public interface IVideoPlayer
    {
        event VideoPlayerEventHandler PlayerEvent;
        event VideoPlayerEndClip EndClip;

        void SetWindowsControl(Control control);
        void RemoveWindowsControl(Control control);
        bool OpenFile(string newFileName);
        void CloseFile();
        void Play();
        void Stop(string newFileName);
        void Pause();
        double GetCurrentPositionSec();
        bool SetCurrentPositionSec(double offset, double pos, string newFileName);
        void SetRate(double rate);
        Bitmap CreateSnapshort(double position);
        bool FullScreen { get; set; }
    }

    /// <summary>
    /// What a player reports: a state change (Paused, Running) or an error; a fatal error ends playback.
    /// </summary>
    public class VideoPlayerEventArgs : EventArgs
    {
        public enum EvType
        {
            Error,
            Paused,
            Running
        }

        public VideoPlayerEventArgs(EvType eventType, string message) : this(eventType, message, false)
        {
        }

        public VideoPlayerEventArgs(EvType eventType, string message, bool fatalError)
        {
            EventType = eventType;
            Message = message;
            FatalError = fatalError;
        }

        public EvType EventType { get; private set; }

        public string Message { get; private set; }

        public bool FatalError { get; private set; }
    }
}
