/*
 * Adapts the Windows Media Player ActiveX control to the IVideoPlayer and ICameraViewControl
 * interfaces used by the player code. SetWindowsControl, or CreateView on first use, builds the
 * player and a caption label inside a host control and wires the player's events. Most other
 * members dereference windowsMediaPlayer, so one of these two must have run first. Player errors
 * are forwarded as PlayerEvent errors, and the end of a clip raises EndClip on a new thread. Start
 * and Stop drive a WinForms timer that shows a buffering progress caption until playback leaves
 * the buffering state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.GuiCommon.Properties; 
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;


namespace Brarovo.UI.VideoUtils.Player
{
    public class VideoPlayerWM:IVideoPlayer, ICameraViewControl
    {
        private AxWMPLib.AxWindowsMediaPlayer windowsMediaPlayer;
        private Label labelEventText;
        private static ILog Log { get { return LogWrapper.Log; }}
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(VideoPlayerWM));
        
        public event VideoPlayerEventHandler PlayerEvent;
        public event VideoPlayerEndClip EndClip;
        /// <summary>
        /// Latched by GetFps after the first failed frame rate read, so later calls return null
        /// without touching the control again.
        /// </summary>
        private bool isNotImplementFps = false;
        /// <summary>
        /// Created anew by each Start and disposed by the next Start or by Stop; null before the
        /// first Start and after Stop.
        /// </summary>
        private System.Windows.Forms.Timer bufferingTimer;

        public void SetWindowsControl(Control control)
        {
            this.labelEventText = new System.Windows.Forms.Label();
            this.windowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            ((ISupportInitialize)(this.windowsMediaPlayer)).BeginInit();
            // 
            // labelEventText
            // 
            this.labelEventText.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.labelEventText.AutoEllipsis = true;
            this.labelEventText.BackColor = System.Drawing.Color.Black;
            this.labelEventText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((byte)(204)));
            this.labelEventText.ForeColor = System.Drawing.Color.White;
            // The label sits 25 pixels above the host's bottom edge with a 5 pixel margin on each
            // side. For a 400 by 300 host it lands at (5, 275) with size 390 by 23, and the
            // anchors keep it there when the host is resized.
            this.labelEventText.Location = new System.Drawing.Point(5, control.Height - 25);
            this.labelEventText.Name = "labelEventText";
            this.labelEventText.Size = new System.Drawing.Size(control.Width - 10, 23);
            this.labelEventText.TabIndex = 20;
            this.labelEventText.Text = Resources.InformationMessageCaption;
            this.labelEventText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // Hidden until Start shows it as the buffering caption.
            this.labelEventText.Visible = false;
            // 
            // windowsMediaPlayer
            // 
            this.windowsMediaPlayer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
            this.windowsMediaPlayer.Dock = DockStyle.Fill;
            this.windowsMediaPlayer.Enabled = true;
            this.windowsMediaPlayer.Location = new System.Drawing.Point(0, 0);
            this.windowsMediaPlayer.Name = "windowsMediaPlayer";
            var resources = new ComponentResourceManager(typeof(VideoPlayerWM));
            // The control's initial state is read from this class's embedded resources.
            this.windowsMediaPlayer.OcxState = ((AxHost.State)(resources.GetObject("windowsMediaPlayer.OcxState")));
            this.windowsMediaPlayer.Size = new System.Drawing.Size(452, 160);
            this.windowsMediaPlayer.TabIndex = 3;
            
            control.Controls.Add(this.windowsMediaPlayer);
            control.Controls.Add(this.labelEventText);
            ((ISupportInitialize)(this.windowsMediaPlayer)).EndInit();

            // bufferingTime is in milliseconds, so the player buffers one second of network media
            // before it starts playing.
            windowsMediaPlayer.network.bufferingTime = 1000;
            windowsMediaPlayer.PlayStateChange += WindowsMediaPlayerPlayStateChange;
            windowsMediaPlayer.ErrorEvent += WindowsMediaPlayerErrorEvent;
            windowsMediaPlayer.MediaError += WindowsMediaPlayerMediaError;

        }
        /// <summary>
        /// Takes both controls out of the host but leaves the fields pointing at them.
        /// </summary>
        public void RemoveWindowsControl(Control control)
        {
            control.Controls.Remove(this.windowsMediaPlayer);
            control.Controls.Remove(this.labelEventText);
        }

        /// <summary>
        /// Both error handlers forward to PlayerEvent as an Error with a fixed text naming the
        /// source; the event data itself goes only to the debug log.
        /// </summary>
        private void WindowsMediaPlayerMediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            Log.Debug("WindowsMediaPlayerMediaError: " + e);
            if (PlayerEvent != null) PlayerEvent(this, new VideoPlayerEventArgs(VideoPlayerEventArgs.EvType.Error, "windowsMediaPlayer_MediaError"));
        }
        private void WindowsMediaPlayerErrorEvent(object sender, EventArgs e)
        {
            Log.Debug("WindowsMediaPlayerErrorEvent: " + e);
            if (PlayerEvent != null) PlayerEvent(this, new VideoPlayerEventArgs(VideoPlayerEventArgs.EvType.Error, "windowsMediaPlayer_ErrorEvent"));
        }

        private void WindowsMediaPlayerPlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            Log.DebugFormat("WindowsMediaPlayerPlayStateChange: " + e);
            // Only the media-ended state leads to action; every other transition is just logged.
            if (e.newState == (int) WMPLib.WMPPlayState.wmppsMediaEnded)
            {
                if (EndClip != null)
                {
                    // EndClip subscribers run on a fresh thread, not on the thread that raised the
                    // player event. They must marshal any UI work themselves, and this handler
                    // returns at once.
                    var th = new Thread(WorkerThread);
                    th.Start();
                }
            }
        }

        private void WorkerThread()
        {
            // EndClip is read again here, and its last subscriber may have detached meanwhile.
            var endClip = EndClip;
            if (endClip != null)
                endClip(this, null);
        }

        /// <summary>
        /// Assigning URL loads the media; the method reports success without checking that the file
        /// opened.
        /// </summary>
        public bool OpenFile(string newFileName)
        {
            windowsMediaPlayer.URL = newFileName;
            return true;
        }

        public void CloseFile()
        {
            windowsMediaPlayer.URL = null;
        }
        public void Play()
        {
            windowsMediaPlayer.Ctlcontrols.play();
        }

        /// <summary>
        /// The file name is not used; any exception from the control is logged and swallowed, so
        /// callers never see a failed stop.
        /// </summary>
        public void Stop(string newFileName)
        {
            try
            {
                windowsMediaPlayer.Ctlcontrols.stop();

            }
            catch (Exception ex)
            {
                Log.Error("Stop failed", ex);
            }
        }

        public void Pause()
        {
            windowsMediaPlayer.Ctlcontrols.pause();
        }

        /// <summary>
        /// GetDuration, CanNavigate and GetCurrentPosition always throw NotSupportedException, so
        /// callers must not use them with this player.
        /// </summary>
        public long GetDuration()
        {
            throw new NotSupportedException();
        }

        public bool CanNavigate()
        {
            throw new NotSupportedException();
        }

        public long GetCurrentPosition()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The value is passed to currentPosition, which the control measures in seconds.
        /// </summary>
        public bool SetCurrentPosition(long pos)
        {
            windowsMediaPlayer.Ctlcontrols.currentPosition = pos;
            return true;
        }

        /// <summary>
        /// Duration is not read from the control; every clip reports 0.
        /// </summary>
        public double GetDurationSec()
        {
            return 0;
        }

        public double GetCurrentPositionSec()
        {
            return windowsMediaPlayer.Ctlcontrols.currentPosition;
        }

        /// <summary>
        /// offset is not used. The URL is replaced only when a different non-null name is given, so
        /// a seek within the current clip keeps it loaded; pos is then applied in seconds.
        /// </summary>
        public bool SetCurrentPositionSec(double offset, double pos , string newFileName)
        {

            if (newFileName != null && windowsMediaPlayer.URL != newFileName)
            {
                windowsMediaPlayer.URL = newFileName;
            }
            windowsMediaPlayer.Ctlcontrols.currentPosition = pos;
            return true;
        }

        /// <summary>
        /// A rate of 1.0 is normal speed in the control's settings; 2.0 plays twice as fast.
        /// </summary>
        public void SetRate(double rate)
        {
            windowsMediaPlayer.settings.rate = rate;
        }

        /// <summary>
        /// No snapshot is taken; callers always get null.
        /// </summary>
        public Bitmap CreateSnapshort(double position)
        {
            return null;
        }
        public bool FullScreen
        {
            get
            {
                return windowsMediaPlayer.fullScreen;
            }
            set
            {
                windowsMediaPlayer.fullScreen = value;
            }
        }

        /// <summary>
        /// Builds the control only on the first call. Later calls reuse it and just switch the URL
        /// to the camera's CameraIP value.
        /// </summary>
        public bool CreateView(Control parent, IPCameraSettings config)
        {
            if (windowsMediaPlayer == null) 
            {
                SetWindowsControl(parent);
            }
            windowsMediaPlayer.URL = config.CameraIP;
            
            return true;
        }

        /// <summary>
        /// Each call creates a new timer and disposes of the previous one, and the overlay
        /// stays visible until the first tick sees a state other than buffering.
        /// </summary>
        public void Start()
        {
            windowsMediaPlayer.Ctlcontrols.play();
            if (bufferingTimer != null)
                bufferingTimer.Dispose();
            // The WinForms timer ticks on the UI thread through the message loop, so attaching
            // Tick after Start still catches the first tick 250 ms later.
            bufferingTimer = new System.Windows.Forms.Timer() {Interval = 250, Enabled = true};
            bufferingTimer.Start();
            labelEventText.Visible = true;
            labelEventText.BringToFront();
            bufferingTimer.Tick += BufferingTimerTick;
        }

        private void BufferingTimerTick(object sender, EventArgs e)
        {
            WMPLib.WMPPlayState playState;
            try
            {
                // Reading playState throws InvalidComObjectException once the ActiveX object has
                // been released; that tick is then skipped.
                playState = windowsMediaPlayer.playState;
            }
            catch (InvalidComObjectException)
            {
                return;
            }
            // Any state other than buffering ends the caption. The timer is disabled here but not
            // disposed until the next Start or Stop.
            if (playState != WMPLib.WMPPlayState.wmppsBuffering)
            {
                labelEventText.Visible = false;
                bufferingTimer.Enabled = false;
            }
            // The text is refreshed on every tick, including the final one, with
            // bufferingProgress, the control's buffering percentage.
            labelEventText.Text = string.Format(Brarovo.VideoUtils.UI.Properties.Resources.VideoPrayerVMBuffering, windowsMediaPlayer.network.bufferingProgress);
        }

        public void Stop()
        {
            labelEventText.Visible = false;
            // The timer is null if Start was never called.
            if (bufferingTimer != null)
                bufferingTimer.Dispose();
            bufferingTimer = null;
            windowsMediaPlayer.Ctlcontrols.stop();
        }

        /// <summary>
        /// Nothing to resize here; the player fills its host through DockStyle.Fill.
        /// </summary>
        public void SetSize(Size newSize)
        {
        }

        public Control GetControl()
        {
            return windowsMediaPlayer;
        }

        public bool Visible { set { windowsMediaPlayer.Visible = value; } }
        public bool IsSupportSound()
        {
            return true;
        }

        /// <summary>
        /// Switching sound has no effect, although IsSupportSound reports true.
        /// </summary>
        public void SetSound(bool on)
        {

            
        }

        /// <summary>
        /// Количество кадров в секунду
        /// </summary>
        public double? GetFps()
        {
            // After one failed read, null is returned for the rest of this instance's life.
            if (isNotImplementFps)
                return null;
            try
            {
                // frameRate is reported in hundredths, so a reading of 2500 gives 25.0 frames per
                // second; any exception sets the latch.
                return windowsMediaPlayer.network.frameRate / 100.0;
            }
            catch (Exception)
            {
                isNotImplementFps = true;
                return null;
            }            
        }

        public VideoPlayerWM()
        {
        }
    }
}
