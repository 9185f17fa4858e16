/*
 * Plays a requested camera span in one panel by trying three sources in turn, then relays
 * downloader events back to that panel. Play stops any earlier downloader first. The downloader
 * field then marks the current one, and callbacks from any other downloader are dropped. Finished
 * downloads are added to the cache that PlayFromCache reads.
 */
using System;
using System.Collections.Generic;
using log4net;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Common;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    /// <summary>
    /// Plays a camera span in one panel: from the cache when its clips cover the span, else from the
    /// agent's files in place, else through a downloader whose results go into the cache.
    /// </summary>
    public class VideoCache : IDownloaderCallback
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(VideoCache));
        private readonly VideoCacheExt cache = new VideoCacheExt();
        private readonly VideoPlayerPanel panel;
        /// <summary>
        /// The downloader whose callbacks still reach the panel; null when none is running.
        /// </summary>
        private BaseVideoDownloader downloader;
        /// <summary>
        /// Set when the current download streams a single file, and reset by each Play; it makes
        /// completion call FinishDownload instead of SetPlayTask.
        /// </summary>
        private bool downloadStream;

        public VideoCache(VideoPlayerPanel panel)
        {
            this.panel = panel;
        }

        public void Play(PlayerTask task)
        {
            // Stops the previous request first so that its late callbacks no longer match
            // downloader.
            Abort();
            Log.Info("Play " + task);
            panel.CameraName = task.Camera.NameLocal;
            panel.InitNew(task.Duration);
            try
            {
                if (PlayFromCache(task))
                {
                    return;
                }
                var localConnection = new LocalConnectionHelper(panel);
                if (localConnection.IsLocalConnection(task.Camera) && localConnection.Process(task.Start, task.End))
                {
                    return;
                }
                downloadStream = false;
                downloader = VideoDownloaderFactory.Create(this, task.Camera.AgentId.GetValueOrFakeDefault());
                downloader.DownloadVideo(task);
            }
            catch (Exception e)
            {
                Log.Error("Play failed", e);
                panel.SetError(e);
            }
        }

        /// <summary>
        /// Clips follow one another from the span's start, each within 2 s of where the last ended.
        /// </summary>
        private bool PlayFromCache(PlayerTask task)
        {
            var files = new List<VideoFileInfo>();
            var from = task.Start;
            // Stops once 2 s or less remain, so a short tail may stay uncovered; a span of 2 s or
            // less yields no files and falls through to the other sources.
            while ((task.End - from).TotalSeconds > 2)
            {
                var clip = cache.GetNextFile(from, task.Camera.Id, task.End);
                // A clip may start before from; only a gap of more than 2 s fails.
                if (clip == null || (clip.StartTime - from).TotalSeconds > 2)
                {
                    return false;
                }
                var clipEnd = clip.StartTime.AddSeconds(clip.FileDuration);
                // Example: a span from 10:00:00 with a clip starting 09:59:58 and lasting 30 s
                // gives 28, 2 and 0, and the next search starts at 10:00:28.
                files.Add(new VideoFileInfo(clip, (clipEnd - from).TotalSeconds, (from - clip.StartTime).TotalSeconds, (from - task.Start).TotalSeconds));
                from = clipEnd;
            }
            if (files.Count == 0)
            {
                return false;
            }
            panel.SetPlayTask(files);
            return true;
        }

        public void Close()
        {
            Abort();
            cache.Close();
        }

        private void Abort()
        {
            if (downloader != null && !downloader.Join())
            {
                downloader.Abort();
            }
            // Clearing the field makes InPanel ignore any callback still coming from the old
            // downloader.
            downloader = null;
        }

        private void InPanel(BaseVideoDownloader d, Action action)
        {
            if (d != downloader)
            {
                return;
            }
            panel.RunInMainThread(() =>
            {
                action();
                // RunInMainThread takes a function with a result; the 0 only satisfies that
                // signature.
                return 0;
            });
        }

        public string NextFileName()
        {
            return NextFileName(null);
        }

        public string NextFileName(string extention)
        {
            // Null or empty gives "avi", and ".mp4" becomes "mp4".
            return cache.NextFileName(string.IsNullOrEmpty(extention) ? "avi" : extention.TrimStart('.'));
        }

        public void OnError(BaseVideoDownloader d, string s)
        {
            InPanel(d, () => panel.SetError(s));
        }

        public void OnInformation(BaseVideoDownloader d)
        {
            InPanel(d, () => panel.SetStatus(Resources.VideoPlayerPanelDownloading));
        }

        public void OnDownloadCompleted(BaseVideoDownloader d, Dictionary<string, double> m)
        {
            var task = d.PlayerTask;
            var cached = new List<VideoCacheFileInfo>();
            var files = new List<VideoFileInfo>();
            var start = task.Start;
            // Files are laid end to end from the task start in enumeration order, each value being
            // a length in seconds: 30 and 25 s from 10:00:00 give starts 10:00:00 and 10:00:30,
            // with span offsets 0 and 30.
            foreach (var file in m)
            {
                var info = new VideoCacheFileInfo(file.Key, start, file.Value, task.Camera.Id);
                cached.Add(info);
                files.Add(new VideoFileInfo(info, file.Value, 0, (start - task.Start).TotalSeconds));
                start = start.AddSeconds(file.Value);
            }
            // The files are cached even when d is no longer the current downloader.
            cache.Add(cached);
            if (downloadStream)
            {
                // FinishDownload is called on the callback's own thread, not through InPanel.
                if (d == downloader)
                {
                    panel.FinishDownload(files);
                }
            }
            else
            {
                InPanel(d, () => panel.SetPlayTask(files));
            }
        }

        public void OnAbort(BaseVideoDownloader d)
        {
            InPanel(d, () => panel.SetStatus(""));
        }

        public void OnFilesPrepared(BaseVideoDownloader d, int count)
        {
        }

        public void OnDownloadProgress(BaseVideoDownloader d, int progress)
        {
            // Progress also goes straight to the panel without switching threads.
            if (d == downloader)
            {
                panel.SetDownloadProgress(progress);
            }
        }

        public void OnFilesNotFound(BaseVideoDownloader d)
        {
            InPanel(d, () => panel.SetError(string.Format(Resources.VideoDownloaderLocalFileNotFound, d.PlayerTask.Camera.NameLocal + ", " + d.PlayerTask.Start)));
        }

        public void OnStartDownload(BaseVideoDownloader d, List<string> files)
        {
            // Only a streamed download of exactly one file gets an early download task; other
            // cases wait for a later callback.
            if (VideoSettings.Instance.PlayerSettings.DownloadType != DownloadType.Stream || files.Count != 1)
            {
                return;
            }
            var task = d.PlayerTask;
            // The single file is taken to cover the whole span, from the task start for the task
            // duration.
            var info = new VideoCacheFileInfo(files[0], task.Start, task.Duration, task.Camera.Id);
            InPanel(d, () =>
            {
                // Set on the main thread so that completion takes the FinishDownload path.
                downloadStream = true;
                panel.SetDownloadTask(new List<VideoFileInfo> { new VideoFileInfo(info, task.Duration, 0, 0) });
            });
        }

        public void OnLocalFiles(BaseVideoDownloader d, List<VideoFileInfo> files)
        {
            InPanel(d, () => panel.SetPlayTask(files));
        }
    }
}
