/*
 * Plays a sequence of video files as one continuous timeline inside a WinForms panel, with play,
 * pause, stop, speed, seek, snapshot and full-screen controls, and can also play a file that is
 * still being downloaded. Each entry of the shared task list maps a slice of its file onto the
 * timeline through OffsetFromStart, Offset and ExpectedDuration, and the track bar counts
 * milliseconds of that timeline. A 150 ms timer drives UpdatePlayerState, which turns the player
 * position into a track bar value, a time label and a VideoUpdate event, while end-of-clip
 * notifications move to the next entry, wait for more entries or stop. For downloads, a
 * FileSystemWatcher on the growing source file triggers copies into a Downloaded folder, as
 * Windows Media or AVI, and reloads the player as data arrives. Most entry points lock the task
 * list and move background callbacks onto the UI thread through RunInMainThread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.Framework.Common;
using Brarovo.UI.Common;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Player;
using log4net;
using Timer = System.Windows.Forms.Timer;
using Properties = Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.Player
{
    /// <summary>
    /// Панель проигрывания в одном окне видео (и аудио). Методы выполняются в основном потоке.
    /// Поддерживает последовательный вывод видеофайлов, формат, когда в одном файле указан один проигрываемый фрагмент (поле PlayLengt)
    /// и возможность отслеживать загрузку видеофайла.
    /// </summary>
    public class VideoPlayerPanel : XtraUserControl, ISelectableEventList
    {
        /// <summary>
        /// One logger wrapper is shared by every instance of the panel; the Log property below
        /// hands out its ILog.
        /// </summary>
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(VideoPlayerPanel));

        private static ILog Log
        {
            get { return LogWrapper.Log; }
        }
        /// <summary>
        /// Signature of the button and clip events below; the panel always raises them with null as
        /// the event arguments.
        /// </summary>
        public delegate void PlayerClickEvent(object sender, EventArgs e);
        public event PlayerClickEvent PrevClipClick;
        public event PlayerClickEvent NextClipClick;
        /// <summary>
        /// Raised from ProcessEndClip only when the last entry has finished and no further entries
        /// are expected.
        /// </summary>
        public event PlayerClickEvent EndClip;
        /// <summary>
        /// When any handler is attached, the play button hands the start of playback to it instead
        /// of resuming locally.
        /// </summary>
        public event PlayerClickEvent PlayClip;
        /// <summary>
        /// Raised on each UpdatePlayerState pass that does not end the clip, carrying the
        /// wall-clock time of the shown frame.
        /// </summary>
        public event VideoEventsUpdate VideoUpdate;

        /// <summary>
        /// Inited follows InitNew, Stopped follows the stop button or Close, Error follows
        /// SetError, WaitNextPask means the last loaded entry ended while more are expected, and
        /// EndOfClip means the whole task ended; TryPlay restarts from the first entry when it
        /// finds EndOfClip.
        /// </summary>
        public enum PlayerStatus
        {
            Inited,
            Running,
            Stopped,
            Paused,
            Error,
            WaitNextPask,
            EndOfClip

        }

        /// <summary>
        /// Ordered entries of the current task; it is also the lock object for every method that
        /// reads or changes task state, including callbacks routed through RunInMainThread.
        /// </summary>
        private readonly List<VideoFileInfo> currentTaskList = new List<VideoFileInfo>();
        private IVideoPlayer player;
        /// <summary>
        /// Index into currentTaskList of the entry open in the player; code indexes the list with
        /// it directly, so it has to stay below Count whenever the list is not empty.
        /// </summary>
        private Int32 currentTask;
        private PlayerStatus playerStatus;
        private DateTime currentTime;

        /// <summary>
        /// True while more entries are expected, after InitNew, AddPlayTask with endTask false or
        /// SetDownloadTask; ProcessEndClip then switches to WaitNextPask instead of ending the
        /// task.
        /// </summary>
        private Boolean waitNextTask;

        /// <summary>
        /// Playback speeds; Current is passed to SetRate in StartPlay and whenever the ratio button
        /// is pressed.
        /// </summary>
        private readonly Ratios ratioList = new Ratios();

        /// <summary>
        /// Type of the player created last; CreatePlayer compares it with the settings to decide
        /// whether to rebuild the player.
        /// </summary>
        private PlayerType playerType;
        
        /// <summary>
        /// True while the play button shows the Play image, meaning the next click starts or
        /// resumes, and false while it shows Pause; every state change sets it together with
        /// buttonPlay.Image.
        /// </summary>
        private Boolean isPlayImage = true;
        private readonly Timer playerTimer = new Timer();
        /// <summary>
        /// Counts timer ticks modulo 30 to animate the dots of the downloading status.
        /// </summary>
        private Int32 updateCounter;

        /// <summary>
        /// Source path of the file being downloaded; a non-null value means a download is running,
        /// which keeps ProcessEndClip from moving to the next entry and turns on the dot animation.
        /// </summary>
        private String downloadTmpFile;
        /// <summary>
        /// Watches size changes of the downloaded source; disposed by CloseDownloadTask, OnFinish
        /// and a new SetDownloadTask.
        /// </summary>
        private FileSystemWatcher fileWatcher;
        /// <summary>
        /// Seconds of media in the playable copy after the last ThreadWorker pass; multiplied by
        /// 1000 it becomes TrackDownloaded.
        /// </summary>
        private Double currentDownloaded;
        /// <summary>
        /// Source size at the last processed copy; UpdateDownload reacts only when the file has
        /// grown by at least 6024 bytes beyond it.
        /// </summary>
        private Int64 lastFileSize;
        /// <summary>
        /// Index of the entry being downloaded; OnFinish advances it until it reaches the last
        /// entry.
        /// </summary>
        private Int32 currentDownloadTask;
        /// <summary>
        /// Container of the download, detected once from the first bytes of a copy; null until
        /// detection succeeds and reset by SetDownloadTask.
        /// </summary>
        private VideoFileContainer? fileTypeContainer;
        private String dstDownloadDir;
        private String cameraName = String.Empty;
        private String nextFileTmp;

        private IContainer components;
        private VideoPlayerControl videoPlayerWnd;
        private LabelControl labelStatus;
        private TrackBar trackBar;
        private LabelControl labelDateTime;
        private SimpleButton buttonChangeRatio;
        private SimpleButton buttonNext;
        private SimpleButton buttonPrevious;
        private SimpleButton buttonPlay;
        private SimpleButton buttonStop;
        private Label labelVideoStatus;
        private Label labelEventText;
        private ProgressBar progressBar1;
        
        /// <summary>
        /// The timer starts disabled and is enabled only by TryPlay, StartPlay or a Running player
        /// event, so nothing polls the player before a task begins.
        /// </summary>
        public VideoPlayerPanel()
        {
            InitializeComponent();

            KeyDown += VideoPlayerPanel_KeyDown;

            labelStatus.Text = "";
            labelEventText.Text = "";
            labelDateTime.Text = "";

            trackBar.OnValueChanged += TrackBarOnValueChanged;
            trackBar.Enabled = false;

            // Interval is in milliseconds; each tick runs UpdatePlayerState under the task lock.
            playerTimer.Interval = 150;
            playerTimer.Enabled = false;
            playerTimer.Tick += PlayerTimerTick;

            ConfigureContextMenu();
            isPlayImage = true;
            buttonPlay.Image = Properties.Resources.Play;
        }

        /// <summary>
        /// Returns true for Inited, Error and Stopped, and false for Running, Paused, WaitNextPask
        /// and EndOfClip.
        /// </summary>
        public Boolean IsErrorOrNull()
        {
            return playerStatus == PlayerStatus.Inited || playerStatus == PlayerStatus.Error || playerStatus == PlayerStatus.Stopped;
        }

        /// <summary>
        /// Создать плеер, если он ещё не создан (при указанном совпадении сконфигурированного в настройках и созданного плееров).
        /// </summary>
        private void CreatePlayer()
        {
            // Rebuilds only when no player exists or the player type in settings differs from the
            // one created last; otherwise the existing player and its open file are kept.
            if (player == null || playerType != VideoSettings.Instance.PlayerSettings.PlayerType)
            {
                // Handlers of the old player are detached before it is closed, so its late events
                // cannot reach this panel, and its video window is released for the new player.
                if (player != null)
                {
                    player.PlayerEvent -= PlayerPlayerEvent;
                    player.EndClip -= PlayerEndClip;
                    player.CloseFile();
                    player.RemoveWindowsControl(videoPlayerWnd);
                    player = null;
                }
                Log.Info("Create player: " + VideoSettings.Instance.PlayerSettings.PlayerType);
                switch (VideoSettings.Instance.PlayerSettings.PlayerType)
                {
                    case PlayerType.MediaPlayerClassic:
                        player = new VideoPlayerDS();
                        break;
                    case PlayerType.WindowsMediaPlayer:
                        player = new VideoPlayerWM();
                        break;
                    case PlayerType.VlcPlugin:
                        // Without VLC installed the DllNotFoundException leaves this method;
                        // StartPlay turns it into an error display, while InitTask passes it on to
                        // its own caller.
                        if (VideoPlayerVlc.IsVlcInstalled())
                        {
                            player = new VideoPlayerVlc();
                        }
                        else
                        {
                            throw new DllNotFoundException("VLC plugin is not installed");
                        }
                        break;
                    // Any other type throws before assignment, leaving player null and playerType
                    // unchanged, so the next call tries again.
                    default:
                        throw new NotImplementedException();
                }
                // playerType is recorded only after the window and handlers are attached, so a
                // constructor failure above leaves the comparison in CreatePlayer still forcing a
                // rebuild.
                player.SetWindowsControl(videoPlayerWnd);
                player.PlayerEvent += PlayerPlayerEvent;
                player.EndClip += PlayerEndClip;
                playerType = VideoSettings.Instance.PlayerSettings.PlayerType;
            }
        }

        /// <summary>
        /// Закончить просмотр.
        /// </summary>
        public void Close()
        {
            // The timer is switched off first so no tick queries the player while it stops; the
            // task list itself is kept, so HaveMedia still returns true afterwards.
            playerTimer.Enabled = false;
            playerStatus = PlayerStatus.Stopped;
            if (player != null)
            {
                player.Stop(null);
                player.RemoveWindowsControl(videoPlayerWnd);
            }
            currentTask = 0;
            // Clears the download marker, disposes the watcher and empties the download cache, so
            // a running download stops feeding the player.
            CloseDownloadTask();
        }

        /// <summary>
        /// Есть необходимость вывода на экран.
        /// </summary>
        /// <returns></returns>
        public Boolean IsPlayedNow()
        {
            // WaitNextPask counts as playing, so end-of-clip handling, seeking and AddPlayTask
            // keep treating the panel as active while more entries are expected.
            return playerStatus == PlayerStatus.Running || playerStatus == PlayerStatus.WaitNextPask;
        }

        public String CameraName
        {
            // Write-only; the name is appended after the time in the date label on each update.
            set { cameraName = value; }
        }

        /// <summary>
        /// Создать новую задачу.
        /// </summary>
        public void InitNew(Double? duration)
        {
            // Resets to Inited with waitNextTask true, so the first AddPlayTask starts playback
            // from entry 0.
            CloseDownloadTask();
            lock (currentTaskList)
            {
                SetStatus("");
                videoPlayerWnd.BringToFront();
                videoPlayerWnd.Visible = true;
                labelEventText.Visible = false;
                waitNextTask = true;
                playerTimer.Enabled = false;
                playerStatus = PlayerStatus.Inited;
                currentTaskList.Clear();
                if (player != null)
                {
                    player.CloseFile();
                }
                currentTask = 0;
                trackBar.TrackDownloaded = null;
                if (duration.HasValue)
                {
                    // Seconds become timeline milliseconds, e.g. 90.5 gives a Maximum of 90500;
                    // with null the previous Maximum stays.
                    trackBar.Maximum = (Int32)(duration.Value * 1000);
                }
                trackBar.Value = 0;
            }
        }

        /// <summary>
        /// Поготовить отображение новой задачи.
        /// </summary>
        private void InitTask()
        {
            // Creates or rebuilds the player, which may throw, and clears waitNextTask; callers
            // that expect more data, like SetDownloadTask, set it again afterwards.
            CreatePlayer();
            SetStatus("");
            labelEventText.Visible = false;
            waitNextTask = false;
            videoPlayerWnd.Visible = true;
            labelVideoStatus.Visible = false;
        }

        /// <summary>
        /// Replaces the task with the given files and starts from entry 0; the list is copied, but
        /// the entries are the same objects as in files.
        /// </summary>
        public void SetPlayTask(List<VideoFileInfo> files)
        {
            InitTask();
            lock (currentTaskList)
            {
                currentTaskList.Clear();
                foreach (var f in files)
                {
                    currentTaskList.Add(f);
                }
                // Each duration is truncated to whole milliseconds before summing, e.g. 10.5 s and
                // 20 s give a Maximum of 30500.
                var duration = currentTaskList.Sum(item => (Int32)(item.ExpectedDuration * 1000));
                trackBar.Maximum = duration;
                StartPlay();
            }
        }

        /// <summary>
        /// Добавить видеофайл к текущей задаче.
        /// </summary>
        /// <param name="file">Информация о видеофайле.</param>
        /// <param name="endTask">Индикатор последнего файла в задаче.</param>
        public void AddPlayTask(VideoFileInfo file, Boolean endTask)
        {
            lock (currentTaskList)
            {

                try
                {
                    Log.Info("Add task: " + file);
                    // After an error the task is reset through InitNew, which clears the list, so
                    // the new file becomes entry 0 and the Inited case below starts playback.
                    if (playerStatus == PlayerStatus.Error)
                    {
                        InitNew(null);
                    }
                    // TrackDownloaded marks how far the timeline is available: existing entries
                    // plus the new one, e.g. 10.5 s already queued and a new 20 s file give 30500;
                    // the final entry removes the mark.
                    waitNextTask = !endTask;
                    if (endTask)
                    {
                        trackBar.TrackDownloaded = null;
                        SetStatus("");
                    }
                    else
                    {
                        Int32 totalLength = currentTaskList.Sum(item => (Int32)(item.ExpectedDuration * 1000));
                        totalLength += (Int32)(file.ExpectedDuration * 1000);
                        trackBar.TrackDownloaded = totalLength;
                    }
                    currentTaskList.Add(file);
                    // Refreshes the slider and labels before deciding what to do with the new
                    // entry.
                    UpdatePlayerState();
                    switch (playerStatus)
                    {
                        case PlayerStatus.Inited:
                            {
                                StartPlay();
                                break;
                            }
                        // The player had run out of entries and was waiting, so the next entry is
                        // opened at its Offset and playback resumes without user action.
                        case PlayerStatus.WaitNextPask:
                            {
                                currentTask++;
                                player.OpenFile(currentTaskList[currentTask].FileName);
                                player.SetCurrentPositionSec(currentTaskList[currentTask].Offset, currentTaskList[currentTask].Offset, null);
                                TryPlay();
                                break;
                            }
                    }
                }
                catch (Exception exc)
                {
                    SetError(exc);
                }
            }
        }

        /// <summary>
        /// Resumes or restarts playback and returns false after reporting a failure through
        /// SetError; in EndOfClip the player was stopped at the end, so playback rewinds to the
        /// first entry at its Offset.
        /// </summary>
        private Boolean TryPlay()
        {
            try
            {
                progressBar1.Visible = false;
                if (playerStatus == PlayerStatus.EndOfClip)
                {
                    currentTask = 0;
                    player.OpenFile(currentTaskList[currentTask].FileName);
                    player.SetCurrentPositionSec(currentTaskList[currentTask].Offset, currentTaskList[currentTask].Offset, null);
                }
                player.Play();
                playerTimer.Enabled = true;
                playerStatus = PlayerStatus.Running;
                buttonPlay.Image = Properties.Resources.Pause;
                isPlayImage = false;
                return true;
            }
            catch (Exception exc)
            {
                SetError(exc);
                return false;
            }
        }

        /// <summary>
        /// Always starts from entry 0, applying the current speed before opening the file; any
        /// failure is shown through SetError and never reaches the caller.
        /// </summary>
        private void StartPlay()
        {
            try
            {
                CreatePlayer();
                isPlayImage = true;
                currentTask = 0;
                trackBar.Enabled = true;
                player.SetRate(ratioList.Current);
                player.OpenFile(currentTaskList[currentTask].FileName);
                player.SetCurrentPositionSec(currentTaskList[currentTask].Offset, currentTaskList[currentTask].Offset, null);
                player.Play();
                playerTimer.Enabled = true;
                playerStatus = PlayerStatus.Running;
                buttonPlay.Image = Properties.Resources.Pause;
                isPlayImage = false;
            }
            catch (Exception exc)
            {
                SetError(exc);
            }
        }


        /// <summary>
        /// Player notification that may arrive off the UI thread; ProcessEndClip moves the work
        /// onto it.
        /// </summary>
        private void PlayerEndClip(object sender, EventArgs e)
        {
            ProcessEndClip();
        }

        /// <summary>
        /// Decides what follows the end of an entry: open the next one, wait for more entries, or
        /// end the task. Example with three entries: at index 1 it opens index 2; at index 2 it
        /// either waits or ends.
        /// </summary>
        private void ProcessEndClip()
        {
            Log.Info("ProcessEndClip");

            RunInMainThread(() =>
                {
                    try
                    {
                        // Ignored unless Running or WaitNextPask, so a notification after pause,
                        // stop or error changes nothing.
                        if (!IsPlayedNow())
                        {
                            return 0;
                        }
                        // While a download is running the next entry is not opened, since the
                        // current entry is still growing and gets reloaded by UpdateDownload.
                        if (currentTask < currentTaskList.Count - 1 && downloadTmpFile == null)
                        {
                            currentTask++;
                            player.OpenFile(currentTaskList[currentTask].FileName);
                            player.SetCurrentPositionSec(
                                currentTaskList[currentTask].Offset,
                                currentTaskList[currentTask].Offset, currentTaskList[currentTask].FileName);
                            TryPlay();
                            Log.DebugFormat(
                                "player_EndClip={0}, {1}"
                                , currentTaskList[currentTask].StartTime
                                , currentTaskList[currentTask].Offset);
                        }
                        else if (waitNextTask)
                        {
                            // The timer stays on, so UpdatePlayerState keeps running while
                            // AddPlayTask waits to open the next entry.
                            playerStatus = PlayerStatus.WaitNextPask;
                        }
                        else
                        {
                            playerTimer.Enabled = false;
                            player.Stop(null); // останавливаем, чтобы сбросить позицию воспроизведения
                            // The slider is pinned to the end and EndOfClip recorded, so the next
                            // TryPlay starts over from entry 0.
                            trackBar.Value = trackBar.Maximum;
                            SetStatus("");
                            buttonPlay.Image = Properties.Resources.Play;
                            isPlayImage = true;
                            playerStatus = PlayerStatus.EndOfClip;
                            if (EndClip != null)
                            {
                                EndClip(this, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SetError(ex);
                    }
                    return 0;
                });
        }

        /// <summary>
        /// Logs the exception and builds the shown text from the resource template; a null
        /// exception or an empty message gives the unknown-error text.
        /// </summary>
        public void SetError(Exception e)
        {
            Log.Error("SetError", e);
            if ((e != null) && (!String.IsNullOrEmpty(e.Message)))
            {
                SetError(String.Format(Properties.Resources.VideoPlayerPanelError, e.Message));
            }
            else
            {
                SetError(Properties.Resources.VideoPlayerPanelUnknownError);
            }
        }

        /// <summary>
        /// Puts the panel into Error: closes the file, hides the video, shows the message and
        /// disables the slider; AddPlayTask then reinitializes the task on its next call.
        /// </summary>
        public void SetError(String message)
        {
            progressBar1.Visible = false;
            Log.Info("Set error: " + message);
            playerTimer.Enabled = false;
            // A failure while closing is only logged, so the error display still appears.
            try
            {
                if (player != null)
                {
                    player.CloseFile();
                }
            }
            catch (Exception exc)
            {
                Log.Error("Failed player.CloseFile", exc);
            }

            videoPlayerWnd.Visible = false;
            SetStatus("");
            playerStatus = PlayerStatus.Error;
            labelVideoStatus.Visible = true;
            labelVideoStatus.Text = message;
            trackBar.Enabled = false;
            buttonPlay.Image = Properties.Resources.Play;
            isPlayImage = true;
        }

        /// <summary>
        /// Shows the descriptions of the selected events as lines over the bottom of the video;
        /// null or empty input hides the label and clears its text.
        /// </summary>
        public void SelectEvents(IEnumerable<IEventHelper> events)
        {
            if (events == null || !events.Any())
            {
                if (labelEventText.Visible)
                    labelEventText.Visible = false;
                labelEventText.Text = "";
                return;
            }
            // The height allows 20 pixels per line, capped by the configured maximum, e.g. 5
            // events with a maximum of 3 give 60 pixels; the text still holds every event.
            Int32 displayedCount = Math.Min(VideoSettings.Instance.PlayerSettings.EventListMaxCount, events.Count());
            if (labelEventText.Height != 20 * displayedCount)
                labelEventText.Height = 20 * displayedCount;

            // Text, height and visibility are assigned only when they differ from the current
            // values, so repeated calls with the same events leave the label alone.
            String t = string.Join(Environment.NewLine, events.Select(e => String.Format(Properties.Resources.VideoPlayerPanelCurrentEvent, e.Description)).ToArray());
            if (labelEventText.Text != t)
                labelEventText.Text = t;
            // Keeps the bottom of the label 2 pixels above the bottom edge of the video window.
            labelEventText.Top = videoPlayerWnd.Bottom - labelEventText.Height - 2;
            if (!labelEventText.Visible)
                labelEventText.Visible = true;
            labelEventText.BringToFront();
        }

        /// <summary>
        /// Показать состояние просмотра, обычно время запуска видеофайла.
        /// </summary>
        /// <param name="message"></param>
        public void SetStatus(String message)
        {
            // Right-aligns the label 4 pixels from the panel edge, but never lets it overlap
            // buttonNext: with Width 400, label width 300 and buttonNext.Right 150, Left would be
            // 96, so it is pinned to 154 and shrunk to 242.
            labelStatus.Text = message;
            labelStatus.Left = Width - labelStatus.Width - 4;
            if (labelStatus.Left < this.buttonNext.Right + 4)
            {
                labelStatus.Left = this.buttonNext.Right + 4;
                labelStatus.Width = Width - buttonNext.Right - 8;
            }
            // An empty message hides the progress bar; any other message shows it with range 0 to
            // 100 and resets both the bar and downloadProgress to 0.
            if (String.IsNullOrEmpty(message))
            {
                progressBar1.Visible = false;
            }
            else
            {
                progressBar1.Minimum = downloadProgress = 0;
                progressBar1.Value = 0;
                progressBar1.Maximum = 100;
                progressBar1.Visible = true;
                progressBar1.BringToFront();
            }
        }

        /// <summary>
        /// Only replaces the text; visibility, size and position set by SelectEvents stay as they
        /// are.
        /// </summary>
        public void UpdateEventText(String message)
        {
            labelEventText.Text = message;
        }
        /// <summary>
        /// Обновление состояния воспроизведения.
        /// </summary>
        private void PlayerTimerTick(object sender, EventArgs e)
        {
            lock (currentTaskList)
            {
                try
                {
                    UpdatePlayerState();
                }
                catch (Exception exc)
                {
                    SetError(exc);
                }
            }
        }

        /// <summary>
        /// Turns the player position inside the file into timeline milliseconds: OffsetFromStart
        /// 10.5, Offset 2 and position 6.5 give (10.5 - 2 + 6.5) * 1000 = 15000. Without a player
        /// the position counts as 0.
        /// </summary>
        private void UpdatePlayerState()
        {
            Double position = 0;
            if (player != null)
            {
                position = player.GetCurrentPositionSec();
            }
            Int32 trackPosition = (Int32)((currentTaskList[currentTask].OffsetFromStart - currentTaskList[currentTask].Offset + position) * 1000);

            // Playback counts as finished only when it runs more than 3000 ms past the Maximum,
            // e.g. Maximum 30500 and position 33600 give 30600 > 30500; ProcessEndClip then runs
            // under the same reentrant lock.
            if(trackPosition - 3000 >  trackBar.Maximum)
            {
                Log.Info("complete show current clip");
                if (player != null)
                {
                    Log.Info("Stop play");
                    player.Stop(currentTaskList[0].FileName);
                }
                ProcessEndClip();
                return;
            }



            trackBar.Value = trackPosition;
            // The shown time is the entry's StartTime plus the position counted from the file
            // start, e.g. 12:00:00 plus 6.5 s shows "12:00:06 - " followed by the camera name.
            currentTime = currentTaskList[currentTask].StartTime.AddSeconds(position);
            labelDateTime.Text = currentTime.ToString("HH:mm:ss - ") + cameraName;
            UpdateLabelSize();
            if (VideoUpdate != null)
                VideoUpdate(this, new VideoEventsUpdateArgs(currentTime));

            // During a download the status cycles through one, two and three dots over ticks 0 to
            // 14; ticks 15 to 29 leave the last text showing.
            if (downloadTmpFile != null)
            {
                updateCounter++;
                updateCounter = updateCounter % 30;

                if (updateCounter < 5)
                {
                    SetStatus(Properties.Resources.VideoPlayerPanelDownloading + ".  ");
                }
                else if (updateCounter < 10)
                {
                    SetStatus(Properties.Resources.VideoPlayerPanelDownloading + ".. ");
                }
                else if (updateCounter < 15)
                {
                    SetStatus(Properties.Resources.VideoPlayerPanelDownloading + "...");
                }
                
            }
        }
        /// <summary>
        /// Подогнать размер label под текст.
        /// </summary>
        private void UpdateLabelSize()
        {
            // Lets the label grow with its text, and when its right edge passes 4 pixels before
            // buttonPrevious, fixes its width to that limit and cuts the text with an ellipsis;
            // each call starts again from auto-size.
            labelDateTime.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            if (labelDateTime.Right > buttonPrevious.Location.X - 4)
            {
                labelDateTime.AutoSizeMode = LabelAutoSizeMode.None;
                labelDateTime.Width = buttonPrevious.Location.X - labelDateTime.Left - 4;
                labelDateTime.AutoEllipsis = true;
            }
        }

        /// <summary>
        /// Seeks when the slider moves; nothing happens while the task is empty or while a
        /// DirectShow player has no file open yet, as during a download before the first copy.
        /// </summary>
        private void TrackBarOnValueChanged()
        {
            lock (currentTaskList)
            {
                if (currentTaskList.Count == 0)
                {
                    return;
                }
                if (player is VideoPlayerDS && !((VideoPlayerDS)player).IsOpened())
                {
                    return;
                }
                try
                {
                    // Finds the first entry whose end on the timeline reaches the seek point: with
                    // entries at 0 s lasting 10.5 s and at 10.5 s lasting 20 s, a seek to 15 s
                    // skips the first (10.5 < 15) and picks the second (30.5 >= 15).
                    Double seekSeconds = trackBar.Value / 1000.0;
                    // определяем, какой видеофайл показывать.
                    Int32 newCurrentTask;
                    for (newCurrentTask = 0; newCurrentTask < currentTaskList.Count; newCurrentTask++)
                    {
                        var file = currentTaskList[newCurrentTask];
                        if (file.OffsetFromStart + file.ExpectedDuration >= seekSeconds)
                        {
                            break;
                        }
                    }
                    // A point beyond every entry falls back to the last entry.
                    if (newCurrentTask >= currentTaskList.Count)
                    {
                        newCurrentTask = currentTaskList.Count - 1;
                    }
                    Boolean openNewFile = false;
                    if (newCurrentTask != currentTask) // выбрали другой файл
                    {
                        currentTask = newCurrentTask;
                        openNewFile = true;
                    }
                    var newfile = currentTaskList[currentTask];
                    // смещение в реальном файле
                    var position = seekSeconds - newfile.OffsetFromStart + newfile.Offset;
                    // The file position is clamped to the file, e.g. 15 - 10.5 + Offset 2 gives
                    // 6.5 s, and anything below 0 or above FileDuration is cut to that bound.
                    if (position < 0)
                    {
                        position = 0;
                    }
                    if (position > newfile.FileDuration)
                    {
                        position = newfile.FileDuration;
                    }
                    // The entry's file name goes with the seek; when a different entry was chosen,
                    // only a playing panel continues through TryPlay, while a paused or stopped
                    // one just refreshes the slider and labels below.
                    player.SetCurrentPositionSec(currentTaskList[currentTask].Offset, position, currentTaskList[currentTask].FileName);
                    // продолжаем просмотр новой точки
                    if (openNewFile && IsPlayedNow())
                    {
                        if (!TryPlay())
                        {
                            return; // не удачное открытие видго-файла
                        }
                    }
                    if (!IsPlayedNow())
                    {
                        UpdatePlayerState();
                    }
                }
                catch (Exception exc)
                {
                    SetError(exc);
                }
            }
        }

        /// <summary>
        /// Fatal errors switch the panel to Error, plain errors are only logged, Paused and Running
        /// update the buttons and timer, and any other event type is ignored.
        /// </summary>
        private void PlayerPlayerEvent(object sender, VideoPlayerEventArgs e)
        {
            if (e.FatalError)
            {
                Log.Error("Fatal error from player: " + e.Message);
                SetError(e.Message);
            }
            else if (e.EventType == VideoPlayerEventArgs.EvType.Error)
            {
                Log.Error("Error from player: " + e.Message);
            }
            else if (e.EventType == VideoPlayerEventArgs.EvType.Paused)
            {
                SetNewState(PlayerStatus.Paused);
            }
            else if (e.EventType == VideoPlayerEventArgs.EvType.Running)
            {
                SetNewState(PlayerStatus.Running);
            }
        }

        /// <summary>
        /// Forwards the click to subscribers only; the panel itself does not change entries here.
        /// </summary>
        private void ButtonPreviousClick(object sender, EventArgs e)
        {
            if (PrevClipClick != null)
                PrevClipClick(this, null);
        }

        private void ButtonPlayClick(object sender, EventArgs e)
        {
            // With a PlayClip subscriber the click is handed over entirely; without one, playback
            // resumes only when the task has entries.
            if (isPlayImage)
            {// пуск, продолжение проигрывания
                if (PlayClip == null)
                {
                    if (!HaveMedia())
                    {
                        return;
                    }
                    ContinuePlay();
                }
                else
                    PlayClip(this, null);
            }
            else
            {
                lock (currentTaskList)
                {
                    // The flag is checked again under the lock, since a timer tick or player event
                    // may have changed the state since the first check.
                    if (!isPlayImage) // пауза
                    {
                        if (currentTaskList.Count == 0)
                        {
                            return;
                        }
                        if (IsPlayedNow())
                        {
                            Pause();
                        }
                        UpdatePlayerState();
                    }
                }
            }
        }

        /// <summary>
        /// Resumes only from Paused, Stopped, WaitNextPask or EndOfClip; from Running, Inited or
        /// Error, or when TryPlay fails, it only refreshes the slider and labels, showing the
        /// current frame.
        /// </summary>
        public void ContinuePlay()
        {
            lock (currentTaskList)
            {
                if (currentTaskList.Count == 0)
                {
                    return;
                }

                // для паузы отобразить кадр
                Boolean done = false;
                if (playerStatus == PlayerStatus.Paused || playerStatus == PlayerStatus.Stopped ||
                    playerStatus == PlayerStatus.WaitNextPask ||
                    playerStatus == PlayerStatus.EndOfClip)
                {
                    done = TryPlay();
                }
                if (!done)
                {
                    UpdatePlayerState();
                }
            }
        }

        /// <summary>
        /// The panel switches to Paused even without a player; a failing player call goes to
        /// SetError instead.
        /// </summary>
        public void Pause()
        {
            try
            {
                if (player != null)
                {
                    player.Pause();
                }
                SetStatePaused();
            }
            catch (Exception exc)
            {
                SetError(exc);
            }
        }

        /// <summary>
        /// Установить состояние паузы.
        /// </summary>
        private void SetStatePaused()
        {
            playerTimer.Enabled = false;
            playerStatus = PlayerStatus.Paused;
            buttonPlay.Image = Properties.Resources.Play;
            isPlayImage = true;
        }

        /// <summary>
        /// Установить новое состояние.
        /// </summary>
        private void SetNewState(PlayerStatus status)
        {
            var pause = status == PlayerStatus.Paused; // иначе running

            playerTimer.Enabled = !pause;
            playerStatus = status;
            buttonPlay.Image = pause ? Properties.Resources.Play : Properties.Resources.Pause;
            isPlayImage = pause;
        }

        /// <summary>
        /// Moves to the next speed and applies it to the player; the button shows "x" followed by
        /// the speed value.
        /// </summary>
        private void ButtonChangeRatioClick(object sender, EventArgs e)
        {
            if (player == null)
            {
                return;
            }
            try
            {
                ratioList.SwitchToNext();
                player.SetRate(ratioList.Current);
                buttonChangeRatio.Text = "x" + ratioList.Current.ToString();
            }
            catch (Exception exc)
            {
                SetError(exc);
            }
        }

        /// <summary>
        /// Returns to the timeline start: state Stopped, timer off, slider at 0, player stopped on
        /// the first file and sought to entry 0's Offset, then the labels are refreshed.
        /// </summary>
        private void ButtonStopClick(object sender, EventArgs e)
        {
            lock (currentTaskList)
            {
                try
                {
                    if (currentTaskList.Count == 0)
                    {
                        return;
                    }
                    buttonPlay.Image = Properties.Resources.Play;
                    isPlayImage = true;
                    playerStatus = PlayerStatus.Stopped;
                    playerTimer.Enabled = false;
                    trackBar.Value = 0;
                    player.Stop(currentTaskList[0].FileName);
                    player.SetCurrentPositionSec(currentTaskList[currentTask].Offset, currentTaskList[0].Offset, currentTaskList[0].FileName);
                    currentTask = 0;
                    UpdatePlayerState();
                }
                catch (Exception exc)
                {
                    SetError(exc);
                }
            }
        }

        private void ButtonNextClick(object sender, EventArgs e)
        {
            if (NextClipClick != null)
                NextClipClick(this, null);
        }

        /// <summary>
        /// Reads the count under the task lock, so callers from other threads see a consistent
        /// value.
        /// </summary>
        public Boolean HaveMedia()
        {
            lock (currentTaskList)
            {
                return currentTaskList.Count > 0;
            }
        }

        /// <summary>
        /// A running player is paused first so the frame stays still; a positive position is used
        /// as given, anything else, like the -1 from the menu, means the current position.
        /// </summary>
        public Bitmap SnapShot(Double position, out String message)
        {
            message = String.Empty;
            try
            {
                if (playerStatus == PlayerStatus.Running)
                {
                    Pause();
                }
                return player.CreateSnapshort(position > 0 ? position : player.GetCurrentPositionSec());
            }
            catch (NotImplementedException)
            {
                message = Properties.Resources.VideoSnapshotUnsupported;
                return null;
            }
        }

        /// <summary>
        /// Подключить меню для кадра сцены.
        /// </summary>
        private void ConfigureContextMenu()
        {
            // Two items, save snapshot and full screen; the Popup handler enables them only while
            // the task has entries.
            ContextMenu = new ContextMenu();
            ContextMenu.Popup += ContextMenu_Popup;
            
            ContextMenu.MenuItems.Add(Properties.Resources.VideoPlayerPanelSaveSnapshot, (c, d) =>
                                                                     {
                                                                         if (!HaveMedia())
                                                                         {
                                                                             return;
                                                                         }
                                                                         using (SaveFileDialog dialog = new SaveFileDialog())
                                                                         {
                                                                             dialog.Title = Properties.Resources.VideoPlayerPanelChooseFile;
                                                                             dialog.DefaultExt = "*.jpg";
                                                                             dialog.Filter = Properties.Resources.VideoPlayerPanelSaveFileFilter;
                                                                             // Playback pauses before the dialog opens, so the
                                                                             // saved frame is the one on screen while the file is
                                                                             // chosen.
                                                                             Pause();
                                                                             if (dialog.ShowDialog(this) ==
                                                                                 DialogResult.OK)
                                                                             {
                                                                                 String s;
                                                                                 Bitmap snap = SnapShot(-1, out s);
                                                                                 if (snap == null)
                                                                                 {
                                                                                     MessageBox.Show(this, Properties.Resources.VideoPlayerPanelSaveFileError + s, Properties.Resources.VideoPlayerPanelErrorCaption);
                                                                                     return;
                                                                                 }
                                                                                 var format = System.Drawing.Imaging.ImageFormat.Bmp;
                                                                                 // FilterIndex is 1-based: 1 Jpeg, 2 Bmp, 3 Tiff, 4
                                                                                 // Png; any other value keeps Bmp.
                                                                                 switch (dialog.FilterIndex)
                                                                                 {
                                                                                     case 1: format = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                                                                                     case 2: format = System.Drawing.Imaging.ImageFormat.Bmp; break;
                                                                                     case 3: format = System.Drawing.Imaging.ImageFormat.Tiff; break;
                                                                                     case 4: format = System.Drawing.Imaging.ImageFormat.Png; break;
                                                                                 }
                                                                                 snap.Save(dialog.FileName, format);
                                                                                 snap.Dispose();
                                                                             }
                                                                         }
                                                                     });
            ContextMenu.MenuItems.Add(Properties.Resources.VideoPlayerPanelFullScreen, (c,d) => SetFullScreen());
        }

        /// <summary>
        /// Enables or disables every menu item at once, depending on whether the task has entries.
        /// </summary>
        void ContextMenu_Popup(object sender, EventArgs e)
        {
            Boolean foundMedia = HaveMedia();
            foreach (MenuItem item in ContextMenu.MenuItems)
            {
                item.Enabled = foundMedia;
            }
        }

        /// <summary>
        /// Закончить обработку видеофрагмента.
        /// </summary>
        private void CloseDownloadTask()
        {
            downloadTmpFile = null;
            if (fileWatcher != null)
            {
                fileWatcher.Dispose();
                fileWatcher = null;
            }
            FreeDownloadCache();
        }

        /// <summary>
        /// Выполнить функцию в основном потоке.
        /// </summary>
        public void RunInMainThread(Func<Int32> f)
        {
            if (trackBar.InvokeRequired)
            {
                trackBar.Invoke(new MethodInvoker(() =>
                {
                    lock (currentTaskList)
                    {
                        f();
                    }
                }));
                return;
            }
            else
            {
                lock (currentTaskList)
                {
                    f();
                }
            }
        }

        private void FreeDownloadCache()
        {
            // Deletes every file in the Downloaded folder under the configured cache path; this
            // local variable hides the field of the same name, which stays unchanged, and failed
            // deletions are ignored.
            String dstDownloadDir = Path.Combine(VideoSettings.Instance.PlayerSettings.CachePath, "Downloaded");
            if (Directory.Exists(dstDownloadDir))
            {
                foreach (String f in Directory.GetFiles(dstDownloadDir))
                {
                    SafeDeleteFile(f);
                }
            }
        }

        /// <summary>
        /// Установить задания на закачку и создать синхронизированный плеер.
        /// </summary>
        public void SetDownloadTask(List<VideoFileInfo> files)
        {
            FreeDownloadCache();
            fileTypeContainer = null;
            // создаём информацию и запускаем процесс закачки
            if (fileWatcher != null)
            {
                fileWatcher.Dispose();
            }
            // The watcher must be created before InitDownloadingFile, which rewrites the FileName
            // of the same entry object to its Downloaded copy.
            fileWatcher = new FileSystemWatcher(new FileInfo(files[0].FileName).DirectoryName);
            // Events stay off until the task, player and first copy are ready, then are enabled at
            // the end.
            fileWatcher.EnableRaisingEvents = false;
            fileWatcher.Filter = new FileInfo(files[0].FileName).Name;
            fileWatcher.NotifyFilter = NotifyFilters.Size;
            fileWatcher.Changed += FileWatcherChanged;
            
            InitTask();
            // InitTask cleared the flag; it is set again because more data is expected until
            // OnFinish.
            waitNextTask = true;
            lock (currentTaskList)
            {
                currentTask = 0;
                currentDownloadTask = 0;
                currentTaskList.Clear();
                progressBar1.Minimum = downloadProgress = 0;
                progressBar1.Value = 0;
                progressBar1.Maximum = 100;
                foreach (var f in files)
                {
                    currentTaskList.Add(f);
                }
                var trackBarMax = currentTaskList.Sum(item => (Int32)(item.ExpectedDuration * 1000));
                // Points entry currentDownloadTask at its Downloaded copy before StartDownload
                // fills that copy from the source.
                InitDownloadingFile();
                trackBar.Maximum = trackBarMax;
                trackBar.TrackDownloaded = 0;
                StartDownload();
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Runs on a watcher thread; nothing happens once the watcher is gone, otherwise
        /// UpdateDownload runs on the UI thread.
        /// </summary>
        private void FileWatcherChanged(object sender, FileSystemEventArgs e)
        {
            if (fileWatcher == null)
            {
                return;
            }
            RunInMainThread(() =>
                {
                    UpdateDownload();
                    return 0;
                });
        }

        /// <summary>
        /// Picks the entry at index currentDownloadTask, using a counter inside Where, keeps its
        /// current name as the download source and redirects the entry to a Downloaded folder
        /// beside it, e.g. D:\cache\a.asf becomes D:\cache\Downloaded\a.asf; an index past the end
        /// changes only status and lastFileSize.
        /// </summary>
        private void InitDownloadingFile()
        {
            SetStatus(Properties.Resources.VideoPlayerPanelDownloading);
            lastFileSize = 0;
            Int32 listCount = 0;
            foreach (var item in currentTaskList.Where(item => listCount++ == currentDownloadTask))
            {
                downloadTmpFile = item.FileName;
                var dwnldTmpFile = new FileInfo(downloadTmpFile);
                var downloadDir = Path.Combine(dwnldTmpFile.DirectoryName, "Downloaded");
                dstDownloadDir = downloadDir;
                if (!Directory.Exists(downloadDir))
                {
                    Directory.CreateDirectory(downloadDir);
                }
                item.FileName = Path.Combine(downloadDir, dwnldTmpFile.Name);
                break;
            }
        }

        /// <summary>
        /// May be called from any thread; the completion work runs on the UI thread under the task
        /// lock.
        /// </summary>
        public void FinishDownload(List<VideoFileInfo> files)
        {
            RunInMainThread(() =>
                {
                    OnFinish(files);
                    return 0;
                });
        }

        /// <summary>
        /// On the last entry the download ends: waiting stops, a DirectShow player reloads from the
        /// source while its callback deletes the entry's copy and puts files[0] in its place, and
        /// the watcher is released. Otherwise the next entry is prepared.
        /// </summary>
        private void OnFinish(List<VideoFileInfo> files)
        {
            FreeDownloadCache();
            if (currentDownloadTask >= currentTaskList.Count - 1)
            {
                SetStatus("");
                waitNextTask = false;
                if (player is VideoPlayerDS)
                {
                    ((VideoPlayerDS)player).Reload(() =>
                        {
                            try
                            {
                                File.Delete(currentTaskList[currentDownloadTask].FileName);
                            }
                            catch
                            {
                            }
                            currentTaskList[currentDownloadTask] = files[0];
                            return 0;
                        },
                        downloadTmpFile, IsPlayedNow());
                }

                downloadTmpFile = null;
                trackBar.TrackDownloaded = null;
                if (fileWatcher != null)
                {
                    fileWatcher.Dispose();
                }
                fileWatcher = null;
            }
            else
            {
                currentDownloadTask++;
                InitDownloadingFile();
            }
        }
        
        /// <summary>
        /// Runs the first copy synchronously: the worker thread is joined at once, so the caller
        /// waits for it; nothing happens when the source does not exist yet.
        /// </summary>
        private void StartDownload()
        {
            if (File.Exists(downloadTmpFile))
            {
                var sz = new FileInfo(downloadTmpFile).Length;
                var worker = new Thread(ThreadWorker);
                worker.Start();
                worker.Join();
                lastFileSize = sz;
                trackBar.TrackDownloaded = (Int32)(currentDownloaded * 1000);
            }
        }

        /// <summary>
        /// Handles a size change: below 6024 new bytes since the last copy nothing happens. Watcher
        /// events are off while copying, so the copy itself triggers no nested update.
        /// </summary>
        private void UpdateDownload()
        {
            Log.Info("UpdateDownload timer");
            if (File.Exists(downloadTmpFile))
            {
                Int64 size = new FileInfo(downloadTmpFile).Length;
                if (size - lastFileSize >= 6024L)
                {
                    Log.InfoFormat("New size={0}, was={1}", size, lastFileSize);
                    fileWatcher.EnableRaisingEvents = false;
                    // A DirectShow player that has nothing open gets its first copy and starts
                    // playing; an open one reloads, with the new copy made inside the Reload
                    // callback. Other players are not reloaded here.
                    if (player is VideoPlayerDS)
                    {
                        if (!((VideoPlayerDS)player).IsOpened())
                        {
                            var worker = new Thread(ThreadWorker);
                            worker.Start();
                            worker.Join();
                            // Switches the entry to the newest AVI copy before the first playback
                            // starts. For WMF, nextFileTmp stays null and the entry keeps its
                            // name.
                            if (nextFileTmp != null)
                                currentTaskList[currentDownloadTask].FileName = nextFileTmp;
                            StartPlay();
                        }
                        else
                            ((VideoPlayerDS)player).Reload(() =>
                                {
                                    var worker = new Thread(ThreadWorker);
                                    worker.Start();
                                    worker.Join();
                                    return 0;
                                },
                                nextFileTmp, IsPlayedNow());
                    }
                    // The size and the available part of the slider are updated after the copy, so
                    // the next change is measured from here.
                    lastFileSize = size;
                    fileWatcher.EnableRaisingEvents = true;
                    trackBar.TrackDownloaded = (Int32)(currentDownloaded * 1000);
                    trackBar.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows downloadProgress clamped to the bar's range, e.g. 130 shows 100 and -5 shows 0;
        /// nothing happens while the bar is hidden.
        /// </summary>
        private void UpdateDownloadProgress()
        {
            if (!progressBar1.Visible)
                return;
            if (downloadProgress > progressBar1.Maximum)
            {
                progressBar1.Value = progressBar1.Maximum;
            }
            else if (downloadProgress < progressBar1.Minimum)
            {
                progressBar1.Value = progressBar1.Minimum;
            }
            else
            {
                progressBar1.Value = downloadProgress;
            }
            progressBar1.Refresh();
        }

        /// <summary>
        /// Latest download progress; written by SetDownloadProgress from any thread and reset to 0
        /// by SetStatus.
        /// </summary>
        private Int32 downloadProgress;

        /// <summary>
        /// The value is stored before the UI-thread update, so the update shows the latest value.
        /// </summary>
        public void SetDownloadProgress(Int32 progress)
        {
            downloadProgress = progress;
            RunInMainThread(() =>
            {
                UpdateDownloadProgress();
                return 0;
            });
        }

        /// <summary>
        /// Detects the container from the first 4 bytes of the copy; a file shorter than that
        /// leaves the container unknown, so ThreadWorker returns and the next size change tries
        /// again.
        /// </summary>
        private void SetVideoContainer(String tmpFile)
        {
            Byte[] h = new Byte[4];
            using (FileStream f = File.OpenRead(tmpFile))
            {
                if (f.Read(h, 0, 4) != 4)
                {
                    return;
                }
            }
            // A match with this signature means AVI, and the entry's name gets an .avi extension
            // when it lacks one, e.g. a.asf becomes a.avi; anything else is treated as Windows
            // Media.
            if (h[0] == 0x52 && h[1] == 0x49 && h[2] == 0x46 && h[3] == 0x46)
            {
                fileTypeContainer = VideoFileContainer.AviFormat;
                if (!currentTaskList[currentDownloadTask].FileName.EndsWith(".avi"))
                {
                    currentTaskList[currentDownloadTask].FileName =
                        Path.ChangeExtension(currentTaskList[currentDownloadTask].FileName, "avi");
                }
            }
            else
            {
                fileTypeContainer = VideoFileContainer.WmfFormat;
            }
        }

        /// <summary>
        /// Copies the growing source to a temporary file named by appending ".asf" (a.asf becomes
        /// a.asf.asf), then turns that copy into a playable file and sets currentDownloaded; every
        /// caller shown joins this thread straight away.
        /// </summary>
        private void ThreadWorker()
        {
            String tmpFile = downloadTmpFile + ".asf";
            try
            {
                SafeDeleteFile(tmpFile);
                try
                {
                    File.Copy(downloadTmpFile, tmpFile);
                }
                catch (Exception)
                {
                    return; // файл, возможно, ещё заблокирован системой для записи.
                }
                if (!fileTypeContainer.HasValue)
                {
                    SetVideoContainer(tmpFile);
                }
                if (!fileTypeContainer.HasValue)
                {
                    return;
                }
                if (fileTypeContainer == VideoFileContainer.AviFormat)
                {
                    // Each AVI round writes to a new, uniquely named file beside the target.
                    // nextFileTmp keeps that name, and the reload or StartPlay uses it.
                    nextFileTmp = Path.Combine(
                        new FileInfo(currentTaskList[currentDownloadTask].FileName).DirectoryName,
                        Guid.NewGuid().ToString() + ".avi");
                }
                switch (fileTypeContainer)
                {
                    case VideoFileContainer.WmfFormat:
                        {
                            // Windows Media: the copy is appended into the entry's file from 0 up
                            // to ExpectedDuration, and the returned length becomes
                            // currentDownloaded.
                            using (Brarovo.VideoUtils.WMF.WMAppend append = new Brarovo.VideoUtils.WMF.WMAppend())
                            {
                                currentDownloaded = append.Append(tmpFile, currentTaskList[currentDownloadTask].FileName, 0,
                                    currentTaskList[currentDownloadTask].ExpectedDuration);
                            }
                            break;
                        }
                    case VideoFileContainer.AviFormat:
                        {
                            // AVI: the copy goes to the new file named above, and its measured
                            // length becomes currentDownloaded.
                            Brarovo.AviFile.AviManager.CopyAvi(tmpFile, nextFileTmp,
                                                                  0, currentTaskList[currentDownloadTask].ExpectedDuration);
                            currentDownloaded = Brarovo.VideoUtils.IPCameraUtils.GetAviFileLength(nextFileTmp);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            finally
            {
                // The temporary copy is always removed, including after an early return or a
                // failed conversion.
                SafeDeleteFile(tmpFile);
            }
        }

        /// <summary>
        /// Any failure, such as a locked or missing file, is swallowed, so cleanup loops continue.
        /// </summary>
        private static void SafeDeleteFile(String name)
        {
            try
            {
                if (File.Exists(name))
                {
                    File.Delete(name);
                }
            }
            catch
            {
            }
        }

        #region Debugging

        /// <summary>
        /// Ctrl+O opens one file and Ctrl+F several; the modifiers must match exactly, so
        /// Ctrl+Shift+O does nothing.
        /// </summary>
        private void VideoPlayerPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O && e.Modifiers == Keys.Control)
            {
                TestOpenFile();
                return;
            }
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                TestOpenFolder();
                return;
            }
        }

        /// <summary>
        /// Builds a one-entry task from a chosen file: with a length of 42.3 s, offsetFromStart is
        /// also 42.3, so the start passed is now, the third argument 0 and the last 0.
        /// </summary>
        private void TestOpenFile()
        {
            Pause();
            OpenFileDialog d = new OpenFileDialog();
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                var start = DateTime.Now;
                var files = new List<VideoFileInfo>();
                var duration = Brarovo.VideoUtils.IPCameraUtils.GetAsfFileLength(d.FileName);
                var offsetFromStart = duration;
                var file = new VideoFileInfo(
                                new VideoCacheFileInfo(d.FileName, start.AddSeconds(offsetFromStart - duration), duration),
                                offsetFromStart,
                                duration - offsetFromStart,
                                0);
                start = start.AddSeconds(offsetFromStart);
                files.Add(file);
                SetPlayTask(files);
            }
        }

        /// <summary>
        /// Builds a task from several files, with each length truncated to whole seconds: lengths
        /// 12.7 and 15.2 give offsets 12 and 15, third arguments 0.7 and 0.2, and last arguments 0
        /// and 1 * 15 = 15; missing files are skipped without advancing index.
        /// </summary>
        private void TestOpenFolder()
        {
            Pause();
            OpenFileDialog d = new OpenFileDialog();
            d.Multiselect = true;
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                var start = DateTime.Now;
                var files = new List<VideoFileInfo>();
                Int32 index = 0;
                foreach (String f in d.FileNames)
                {
                    if (File.Exists(f))
                    {
                        var duration = Brarovo.VideoUtils.IPCameraUtils.GetAsfFileLength(f);
                        Int32 offsetFromStart = (Int32)duration; // чуть меньшая длина видеофайла.
                        var file = new VideoFileInfo(
                                        new VideoCacheFileInfo(f, start.AddSeconds(offsetFromStart - duration), duration),
                                        offsetFromStart,
                                        duration - offsetFromStart,
                                        index * offsetFromStart);
                        start = start.AddSeconds(offsetFromStart);
                        files.Add(file);
                        index++;
                    }
                }
                SetPlayTask(files);
            }
        }
        
        #endregion

        /// <summary>
        /// Double-click on the video switches to full screen, like the context menu item.
        /// </summary>
        private void videoPlayerWnd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SetFullScreen();
        }

        /// <summary>
        /// With a Windows Media player the panel switches to its paused state, timer off and Play
        /// image, without pausing the player, before going full screen.
        /// </summary>
        private void SetFullScreen()
        {
            if (player == null)
                return;

            if (player is VideoPlayerWM)
            {
                SetStatePaused();
            }
            player.FullScreen = true;
        }

        /// <summary>
        /// Отмена полноэкранного просмотра.
        /// </summary>
        private void videoPlayerWnd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (player != null)
                {
                    player.FullScreen = false;
                    videoPlayerWnd.Focus();
                    videoPlayerWnd.BringToFront();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and takes their layout from the resources; controls added first lie
        /// on top, so the progress bar and event label overlay the video window, which is added
        /// last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoPlayerPanel));
            this.videoPlayerWnd = new VideoPlayerControl();
            this.labelStatus = new LabelControl();
            this.labelDateTime = new LabelControl();
            this.buttonChangeRatio = new SimpleButton();
            this.labelVideoStatus = new Label();
            this.labelEventText = new Label();
            this.trackBar = new TrackBar();
            this.progressBar1 = new ProgressBar();
            this.buttonNext = new SimpleButton();
            this.buttonPrevious = new SimpleButton();
            this.buttonPlay = new SimpleButton();
            this.buttonStop = new SimpleButton();
            this.SuspendLayout();
            // 
            // videoPlayerWnd
            // 
            resources.ApplyResources(this.videoPlayerWnd, "videoPlayerWnd");
            this.videoPlayerWnd.BackColor = Color.Black;
            this.videoPlayerWnd.Name = "videoPlayerWnd";
            this.videoPlayerWnd.KeyDown += new KeyEventHandler(this.videoPlayerWnd_KeyDown);
            this.videoPlayerWnd.MouseDoubleClick += new MouseEventHandler(this.videoPlayerWnd_MouseDoubleClick);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // labelDateTime
            // 
            resources.ApplyResources(this.labelDateTime, "labelDateTime");
            this.labelDateTime.Name = "labelDateTime";
            // 
            // buttonChangeRatio
            // 
            resources.ApplyResources(this.buttonChangeRatio, "buttonChangeRatio");
            this.buttonChangeRatio.Appearance.Options.UseFont = true;
            this.buttonChangeRatio.ImageLocation = ImageLocation.MiddleCenter;
            this.buttonChangeRatio.Name = "buttonChangeRatio";
            this.buttonChangeRatio.Click += new EventHandler(this.ButtonChangeRatioClick);
            // 
            // labelVideoStatus
            // 
            resources.ApplyResources(this.labelVideoStatus, "labelVideoStatus");
            this.labelVideoStatus.ForeColor = SystemColors.WindowText;
            this.labelVideoStatus.Name = "labelVideoStatus";
            // 
            // labelEventText
            // 
            resources.ApplyResources(this.labelEventText, "labelEventText");
            this.labelEventText.AutoEllipsis = true;
            this.labelEventText.BackColor = Color.Black;
            this.labelEventText.ForeColor = Color.White;
            this.labelEventText.Name = "labelEventText";
            // 
            // trackBar
            // 
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.AutoValidate = AutoValidate.Disable;
            this.trackBar.CausesValidation = false;
            this.trackBar.Maximum = 100;
            this.trackBar.Name = "trackBar";
            this.trackBar.TrackDownloaded = null;
            this.trackBar.Value = 0;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Image = Properties.Resources.Next;
            this.buttonNext.ImageLocation = ImageLocation.MiddleCenter;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Click += new EventHandler(this.ButtonNextClick);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Image = Properties.Resources.Previous;
            this.buttonPrevious.ImageLocation = ImageLocation.MiddleCenter;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Click += new EventHandler(this.ButtonPreviousClick);
            // 
            // buttonPlay
            // 
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.Image = Properties.Resources.Play;
            this.buttonPlay.ImageLocation = ImageLocation.MiddleCenter;
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Click += new EventHandler(this.ButtonPlayClick);
            // 
            // buttonStop
            // 
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.Image = Properties.Resources.Stop;
            this.buttonStop.ImageLocation = ImageLocation.MiddleCenter;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Click += new EventHandler(this.ButtonStopClick);
            // 
            // VideoPlayerPanel
            // 
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelEventText);
            this.Controls.Add(this.labelVideoStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.labelDateTime);
            this.Controls.Add(this.buttonChangeRatio);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.videoPlayerWnd);
            this.Name = "VideoPlayerPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
