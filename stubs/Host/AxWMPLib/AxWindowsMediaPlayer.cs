// Stand-in for the Windows Media Player ActiveX control (AxWMPLib): a black control over a playback clock, no decoding.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Player;
using WMPLib;

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class _WMPOCXEvents_MediaErrorEvent
    {
        public object pMediaObject;

        public _WMPOCXEvents_MediaErrorEvent(object pMediaObject)
        {
            this.pMediaObject = pMediaObject;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    /// <summary>
    /// Plays a file for its real duration (IPCameraUtils) and ends with wmppsMediaEnded; an http, https,
    /// rtsp or mms URL is a live stream: play buffers for network.bufferingTime, with bufferingProgress
    /// rising, then plays with no end. Setting URL does not start playing (no auto start).
    /// Use it on the UI thread, where its events are raised.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPControls, IWMPSettings, IWMPNetwork
    {
        private readonly PlaybackClock clock = new PlaybackClock();
        private string url;
        private bool live;
        private int bufferingTime = 5000;
        private int bufferingProgress;
        private WMPPlayState state = WMPPlayState.wmppsUndefined;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        /// <summary>
        /// Never raised in this stub, whereas the ActiveX control raises its error event when an
        /// error occurs.
        /// </summary>
        public event EventHandler ErrorEvent;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            clock.Ended += (s, e) => SetState(WMPPlayState.wmppsMediaEnded);
            clock.Tick += ClockTick;
        }

        /// <summary>Kept for the designer code; not used.</summary>
        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return url; }
            set
            {
                clock.Pause();
                url = value;
                bufferingProgress = 0;
                if (String.IsNullOrEmpty(value))
                {
                    clock.Duration = 0;
                    clock.Position = 0;
                    SetState(WMPPlayState.wmppsUndefined);
                    return;
                }
                String lower = value.ToLowerInvariant();
                live = lower.StartsWith("http:") || lower.StartsWith("https:") || lower.StartsWith("rtsp:") || lower.StartsWith("mms:");
                clock.Duration = live ? Double.PositiveInfinity : File.Exists(value) ? IPCameraUtils.GetVideoDuration(value) : 0;
                clock.Position = 0;
                SetState(WMPPlayState.wmppsReady);
            }
        }

        public IWMPControls Ctlcontrols
        {
            get { return this; }
        }

        public IWMPSettings settings
        {
            get { return this; }
        }

        public IWMPNetwork network
        {
            get { return this; }
        }

        public bool fullScreen { get; set; }

        public WMPPlayState playState
        {
            get { return state; }
        }

        void IWMPControls.play()
        {
            if (String.IsNullOrEmpty(url) || state == WMPPlayState.wmppsPlaying || state == WMPPlayState.wmppsBuffering)
            {
                return;
            }
            if (!live && !File.Exists(url))
            {
                if (MediaError != null)
                {
                    MediaError(this, new _WMPOCXEvents_MediaErrorEvent(url));
                }
                return;
            }
            if (state == WMPPlayState.wmppsMediaEnded)
            {
                clock.Position = 0;
            }
            clock.Start();
            SetState(live && bufferingProgress < 100 ? WMPPlayState.wmppsBuffering : WMPPlayState.wmppsPlaying);
        }

        void IWMPControls.pause()
        {
            clock.Pause();
            SetState(WMPPlayState.wmppsPaused);
        }

        void IWMPControls.stop()
        {
            clock.Pause();
            clock.Position = 0;
            bufferingProgress = 0;
            SetState(WMPPlayState.wmppsStopped);
        }

        double IWMPControls.currentPosition
        {
            get { return clock.Position; }
            set { clock.Position = value; }
        }

        double IWMPSettings.rate
        {
            get { return clock.Rate; }
            set { clock.Rate = value; }
        }

        int IWMPNetwork.bufferingTime
        {
            get { return bufferingTime; }
            set { bufferingTime = value; }
        }

        int IWMPNetwork.bufferingProgress
        {
            get { return bufferingProgress; }
        }

        /// <summary>A nominal 25 frames per second while playing.</summary>
        int IWMPNetwork.frameRate
        {
            get { return state == WMPPlayState.wmppsPlaying ? 2500 : 0; }
        }

        /// <summary>
        /// Both init calls do nothing here, while the ActiveX wrapper uses EndInit to set up the
        /// hosted control.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void ClockTick(object sender, EventArgs e)
        {
            if (state != WMPPlayState.wmppsBuffering)
            {
                return;
            }
            // Progress grows by a fixed step on each clock tick, not by the data received as with
            // a real stream: the step is 10000 / bufferingTime but at least 1, so the default 5000
            // gives 2 per tick and reaches 100 after 50 ticks, and any bufferingTime above 10000
            // gives 1.
            bufferingProgress = Math.Min(100, bufferingProgress + Math.Max(1, 100 * 100 / Math.Max(bufferingTime, 1)));
            if (bufferingProgress == 100)
            {
                clock.Position = 0;
                SetState(WMPPlayState.wmppsPlaying);
            }
        }

        private void SetState(WMPPlayState newState)
        {
            if (state == newState)
            {
                return;
            }
            state = newState;
            if (PlayStateChange != null)
            {
                PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
            }
        }

        protected override void Dispose(bool disposing)
        {
            clock.Pause();
            base.Dispose(disposing);
        }
    }
}
