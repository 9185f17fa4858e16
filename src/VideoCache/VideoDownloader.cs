/*
 * Downloads a camera's recorded video from an agent over HTTP on a background thread, in two
 * phases. First a videoinfo2 request returns how many fragment files exist and their extensions.
 * Then each fragment is fetched in turn with a videodata2 request into a file name supplied by the
 * callback. The worker thread waits on the `ready` event after each asynchronous WebClient call;
 * the completion handlers fill the shared fields, may set finishDownloading, and always signal
 * `ready`. Results and failures go back through IDownloaderCallback, ending in
 * OnDownloadCompleted, OnFilesNotFound, OnError or OnAbort.
 */
using System;
using System.ComponentModel;
using System.Threading;
using log4net;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Common;
using System.IO;
using Brarovo.VideoUtils;
using System.Collections.Generic;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;
using Net = System.Net;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class VideoDownloader : BaseVideoDownloader
    {
        private Thread downloadThread;
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(VideoDownloader));
        /// <summary>
        /// Static and shared by all instances, so every worker thread gets a distinct name.
        /// </summary>
        private static int threadCounter;
        /// <summary>
        /// Auto-reset: set by a completion handler and consumed by a single WaitOne in the worker,
        /// which pairs each request with its completion.
        /// </summary>
        private readonly EventWaitHandle ready = new AutoResetEvent(false);
        private Net.WebClient client;
        /// <summary>
        /// One extension per fragment, filled by the info handler and consumed when naming the
        /// local files.
        /// </summary>
        private readonly IList<string> localExtensions = new List<String>();
        /// <summary>
        /// Set by a handler when the request was cancelled, failed or found no files; that handler
        /// has already told the callback, so the worker just returns.
        /// </summary>
        private bool finishDownloading;
        private int fileCount;

        public VideoDownloader(IDownloaderCallback cache)
        {
            Cache = cache;
        }

        /// <summary>
        /// Turns the task into protocol values: the start time converted to an agent timestamp
        /// using the agent's delta, the window length in whole seconds as timePlus, and 0 for
        /// timeMinus.
        /// </summary>
        public override void DownloadVideo(PlayerTask task)
        {
            PlayerTask = task;
            var downloadUrl = AgentHelper.GetAgentUrl(task.Camera.AgentId.GetValueOrFakeDefault());
            var delta = AgentHelper.GetAgentDelta(task.Camera.AgentId.GetValueOrFakeDefault());
            DownloadVideo(downloadUrl, task.Camera.Id, IPCameraUtils.GetTimeStamp(delta, task.Start), (long)(task.End - task.Start).TotalSeconds, 0);
        }

        /// <summary>
        /// Returns at once; the work runs on a new background thread. An empty URL is reported
        /// through OnError on the calling thread and starts no thread.
        /// </summary>
        public void DownloadVideo(string downloadUrl, Guid deviceId, long timeStamp, long timePlus, long timeMinus)
        {
            if (String.IsNullOrEmpty(downloadUrl))
            {
                Cache.OnError(this, CreateErrorMessage(Resources.VideoDownloderAgentNotFound, null).ToString());
                return;
            }
            downloadThread = new Thread(() => ThreadFunction(downloadUrl, deviceId, timeStamp, timePlus, timeMinus))
            {
                Name = "VideoDownloader" + (threadCounter++),
                IsBackground = true
            };
            downloadThread.Start();
        }

        public override void Abort()
        {
            // The field is read once: the worker's finally block may clear it meanwhile.
            var webClient = client;
            if (webClient != null)
            {
                webClient.CancelAsync();
            }
        }

        /// <summary>
        /// Never blocks: Join(0) only checks whether the worker has ended. It is also true when no
        /// download was ever started.
        /// </summary>
        public override Boolean Join()
        {
            if ((downloadThread == null) || downloadThread.Join(0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared by all instances, so only one duration probe runs at a time in the process.
        /// </summary>
        private static readonly object LockDuration = new object();

        /// <summary>
        /// Asks Windows Media Player for the length first. If that throws or gives a non-positive
        /// value, it falls back to IPCameraUtils.
        /// </summary>
        public static double GetVideoDuration(String fileName)
        {
            lock (LockDuration)
            {
                try
                {
                    var wmp = new WMPLib.WindowsMediaPlayer();
                    var m = wmp.newMedia(fileName);
                    if (m.duration > 0)
                    {
                        return m.duration;
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Failed GetVideoDuration", e);
                }
                return IPCameraUtils.GetVideoDuration(fileName);
            }
        }

        private void ThreadFunction(string downloadUrl, Guid deviceId, long timeStamp, long timePlus, long timeMinus)
        {
            try
            {
                // Clears any stale signal so that the wait below only sees this request's
                // completion.
                ready.Reset();
                Log.Info(String.Format(
                    Resources.VideoDownloaderBeginningVideoFragmentDownload,
                    downloadUrl, timeStamp));
                Log.Info("TimeStamp: " + IPCameraUtils.FromVideoTime(timeStamp) + ", timeMinus " + IPCameraUtils.FromVideoTimeDelta(timeMinus));
                Log.Info("From: " + IPCameraUtils.FromVideoTime(timeStamp - timeMinus));

                Cache.OnInformation(this);
                // For example, timeStamp 1000, timeMinus 0 and timePlus 60 give
                // "<url>/videoinfo2-1000-0-60-0-<deviceId>".
                var url = downloadUrl + "/videoinfo2-" + timeStamp + "-" + timeMinus + "-" + timePlus + "-0-" + deviceId;
                client = new Net.WebClient();
                client.Headers.Add("Cache-Control", "no-cache");
                client.OpenReadCompleted += ClientGetFileInfoCompleted;
                client.DownloadProgressChanged += DownloadProgressChanged;
                client.DownloadDataCompleted += DownloadDataCompleted;
                client.OpenReadAsync(new Uri(url));
                // Waits at most 300000 ms, which is five minutes; a timeout throws and is reported
                // through OnError by the general catch.
                if (!ready.WaitOne(300000))
                {
                    throw new BrarovoException(Resources.VideoDownloaderNotConnected);
                }
                if (finishDownloading)
                {
                    return;
                }
                // The same client is reused for the fragments, so file completions now go to
                // ClientDownloadFileCompleted.
                client.OpenReadCompleted -= ClientGetFileInfoCompleted;
                client.DownloadFileCompleted += ClientDownloadFileCompleted;

                var locals = new Dictionary<string, double>();
                var files = new List<string>(fileCount);

                // All names are chosen before any download so that OnStartDownload can get the
                // full list. This needs localExtensions to hold at least fileCount entries.
                for (int i = 0; i < fileCount; i++)
                {
                    files.Add(Cache.NextFileName(localExtensions[i]));
                }
                localExtensions.Clear();
                Cache.OnStartDownload(this, files);

                for (var i = 0; i < fileCount; i++)
                {
                    ready.Reset();
                    // Same parameters as the info request, but the fourth field selects fragment
                    // i.
                    url = downloadUrl + "/videodata2-" + timeStamp + "-" + timeMinus + "-" + timePlus + "-" + i + "-" + deviceId;
                    var fileName = files[i];
                    client.DownloadFileAsync(new Uri(url), fileName);

                    if (!ready.WaitOne(300000))
                    {
                        throw new Exception(Resources.VideoDownloaderNotConnected);
                    }
                    if (finishDownloading)
                    {
                        return;
                    }
                    // A missing file, or one under 100 bytes, counts as a failed fragment; any
                    // such file is deleted before the error is raised.
                    if (!File.Exists(fileName) || new FileInfo(fileName).Length < 100)
                    {
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                        throw new Exception(Resources.VideoDownloaderFailedDownloadVideoFragment);
                    }
                    locals.Add(fileName, GetVideoDuration(fileName));
                    Log.Info(String.Format(
                        Resources.VideoDownloaderVideoFragmentDownloadingSuccess,
                        downloadUrl, timeStamp));
                }

                // The callback gets every fragment path with its measured duration in one call,
                // only after all fragments succeeded.
                Cache.OnDownloadCompleted(this, locals);
            }
            catch (ThreadAbortException)
            {
                Log.Debug("Abort download thread from out: " + downloadThread.Name);
                Cache.OnAbort(this);
            }
            catch (DownloadAbortException)
            {
                Log.Debug("Abort download thread from in: " + downloadThread.Name);
                Cache.OnAbort(this);
            }
            catch (Exception e)
            {
                var errorMessage = CreateErrorMessage(Resources.VideoDownloaderError, e);

                Cache.OnError(this, errorMessage.ToString());
                Log.Error(String.Format(
                    Resources.VideoDownloaderFailedDownloadVideoFiles,
                    e.Message), e);
            }
            finally
            {
                // The client is disposed and the field cleared on every exit, so a later Abort
                // finds no client and does nothing.
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// Parses the JSON reply to the info request into fileCount and localExtensions. Whatever
        /// happens, `ready` is set in finally so the worker wakes at once instead of waiting for
        /// the timeout.
        /// </summary>
        private void ClientGetFileInfoCompleted(object sender, Net.OpenReadCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    finishDownloading = true;
                    return;
                }
                if (e.Error != null)
                {
                    throw e.Error;
                }
                string countJson;
                using (var sr = new StreamReader(e.Result))
                {
                    countJson = sr.ReadToEnd();
                }
                localExtensions.Clear();
                var info = ProtocolHelper.Deserialize<VideoCountInfo>(countJson);
                if (info == null)
                {
                    // A reply that does not deserialize becomes the exception text, so the raw
                    // server answer reaches the error message.
                    throw new BrarovoException(countJson);
                }
                fileCount = info.result;
                localExtensions.AddRange(info.files);
                // Zero or a negative count means nothing to fetch: the worker is stopped and
                // OnFilesNotFound reported.
                if (fileCount > 0)
                {
                    Cache.OnFilesPrepared(this, fileCount);
                }
                else
                {
                    finishDownloading = true;
                    Cache.OnFilesNotFound(this);
                }
            }
            catch (Exception ex)
            {
                finishDownloading = true;
                Log.Error(String.Format(
                    Resources.VideoDownloaderFailedDownloadVideoFiles,
                    ex.Message), ex);
                var errorMessage = CreateErrorMessage(Resources.VideoDownloaderError, ex);

                Cache.OnError(this, errorMessage.ToString());
            }
            finally
            {
                ready.Set();
            }
        }

        /// <summary>
        /// A cancelled or failed fragment sets finishDownloading, and a failure is reported here,
        /// so the worker returns without its own size check or error.
        /// </summary>
        private void ClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    finishDownloading = true;
                    return;
                }
                if (e.Error != null)
                {
                    Log.Error(String.Format(
                        Resources.VideoDownloaderFailedDownloadVideoFiles,
                        e.Error.Message), e.Error);
                    var errorMessage = CreateErrorMessage(Resources.VideoDownloaderError, e.Error);

                    Cache.OnError(this, errorMessage.ToString());
                    finishDownloading = true;
                }
            }
            finally
            {
                ready.Set();
            }
        }

        /// <summary>
        /// Forwards WebClient's percentage for the current request straight to the callback.
        /// </summary>
        private void DownloadProgressChanged(object sender, Net.DownloadProgressChangedEventArgs e)
        {
            Cache.OnDownloadProgress(this, e.ProgressPercentage);
        }

        private void DownloadDataCompleted(object sender, Net.DownloadDataCompletedEventArgs e)
        {
            Cache.OnDownloadProgress(this, 100);
        }
    }

    /// <summary>
    /// Caught by the worker as an abort, like ThreadAbortException, so it leads to OnAbort rather
    /// than OnError.
    /// </summary>
    class DownloadAbortException : BrarovoException
    {
        public DownloadAbortException()
        {
        }
    }
}
