// Stand-in for the Windows Media Player type library (WMPLib): play states, the player's parts and media durations.
using System;
using Brarovo.VideoUtils;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsBuffering = 6,
        wmppsMediaEnded = 8,
        wmppsReady = 10
    }

    public interface IWMPControls
    {
        void play();
        void pause();
        void stop();
        /// <summary>Seconds.</summary>
        double currentPosition { get; set; }
    }

    public interface IWMPSettings
    {
        double rate { get; set; }
    }

    public interface IWMPNetwork
    {
        /// <summary>Milliseconds a stream buffers before it plays.</summary>
        int bufferingTime { get; set; }
        /// <summary>Percent, 0 to 100.</summary>
        int bufferingProgress { get; }
        /// <summary>Frames per hundred seconds.</summary>
        int frameRate { get; }
    }

    public interface IWMPMedia
    {
        /// <summary>Seconds.</summary>
        double duration { get; }
    }

    /// <summary>The windowless player object: only media durations.</summary>
    public class WindowsMediaPlayer
    {
        public IWMPMedia newMedia(string url)
        {
            return new Media(IPCameraUtils.GetVideoDuration(url));
        }

        private sealed class Media : IWMPMedia
        {
            public Media(double duration)
            {
                this.duration = duration;
            }

            public double duration { get; private set; }
        }
    }
}
