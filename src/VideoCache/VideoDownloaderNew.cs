/*
 * Downloads one time span of a camera's video from an agent over HTTP into a single cache file on
 * a background thread. It reports start, progress, completion, abort or error through the
 * IDownloaderCallback. DownloadVideo(PlayerTask) turns the task into an agent URL, a timestamp
 * adjusted by the agent's time delta, and a length in seconds. The worker starts an asynchronous
 * WebClient file download and blocks on the ready event, which the completion handler or Abort
 * sets. The aborted and finishDownloading flags, written by those and read after the wait, decide
 * what is reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using log4net;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using Properties = Brarovo.VideoUtils.UI.Properties;
using Timer = System.Windows.Forms.Timer;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class VideoDownloaderNew : BaseVideoDownloader 
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(VideoDownloaderNew));

        /// <summary>
        /// The wait consumes one Set. Because the worker resets this at start, a Set from an
        /// earlier Abort is dropped, which is why aborted is checked right after the reset.
        /// </summary>
        private readonly EventWaitHandle ready = new AutoResetEvent(false);

        private WebClient client;
        private Thread downloadThread;
        /// <summary>
        /// Shared by all instances and used only to name threads. It is incremented without
        /// locking.
        /// </summary>
        private static int threadCounter;
        /// <summary>
        /// Set by the completion handler on cancel or error, and never cleared in this class.
        /// </summary>
        private bool finishDownloading;
        private bool aborted;

        public VideoDownloaderNew(IDownloaderCallback cache) 
        {
            this.Cache = cache;
        }


        public override void DownloadVideo(PlayerTask task)
        {
            this.PlayerTask = task;

            var downloadUrl = GetAgentUrl(task.Camera.AgentId.GetValueOrFakeDefault());
            var deltaTime = Settings.AgentHelper.GetAgentDelta(task.Camera.AgentId.GetValueOrFakeDefault());

            // The length is truncated to whole seconds. For example, a 90.7 s span gives 90, so
            // the end stamp becomes timeStamp + 90.
            DownloadVideo(downloadUrl, task.Camera.Id, IPCameraUtils.GetTimeStamp(deltaTime, task.Start), (long) (task.End - task.Start).TotalSeconds);
        }



        public override bool Join()
        {
            // Join(0) returns at once. It is true when no thread was started or the thread has
            // ended, and false while it runs.
            return downloadThread == null || downloadThread.Join(0);
        }

        public override void Abort()
        {
            aborted = true;
            // Wakes the worker's wait so it sees aborted without waiting for the transfer to
            // finish.
            ready.Set();
            // The client is null before the download starts and after the thread's finally block
            // runs, so the field is read once.
            var webClient = client;
            if (webClient != null)
            {
                webClient.CancelAsync();
            }
        }

        public void DownloadVideo(string downloadUrl, Guid deviceId, long timeStamp, long timePlus)
        {
            // An empty URL is reported as an agent-not-found error, and no thread is started.
            if (string.IsNullOrEmpty(downloadUrl))
            {
                Cache.OnError(this, CreateErrorMessage(Properties.Resources.VideoDownloderAgentNotFound, null).ToString());
                return;
            }

            downloadThread = new Thread(() => ThreadFunction(downloadUrl, deviceId, timeStamp, timePlus));
            downloadThread.Name = (threadCounter++).ToString();
            downloadThread.IsBackground = true;
            downloadThread.Start();
        }

        private void ThreadFunction(string downloadUrl, Guid deviceId, long timeStamp, long timePlus)
        {
            try
            {
                ready.Reset();
                // An abort that came before this thread ran is reported at once.
                if (aborted)
                {
                    throw new DownloadAbortException();
                }

                Log.Info(string.Format(Properties.Resources.VideoDownloaderBeginningVideoFragmentDownload, downloadUrl, timeStamp));
                Log.Info("TimeStamp: " + IPCameraUtils.FromVideoTime(timeStamp) + ", timePlus " + IPCameraUtils.FromVideoTimeDelta(timePlus));
                
                // The callback supplies the target path. OnFilesPrepared is called with 0, and
                // OnStartDownload is called before any request is made.
                var fileName = Cache.NextFileName("avi");
                var filenames = new List<string> { fileName };
                
                Cache.OnFilesPrepared(this, 0);
                Cache.OnStartDownload(this, filenames);


                // A positive DownloadBaudRate is passed into the request; zero or less sends null.
                var rate = Settings.VideoSettings.Instance.PlayerSettings.DownloadBaudRate;
                var url = downloadUrl + ClientCommands.CreateGetVideo(
                        deviceId,
                        timeStamp,
                        timeStamp + timePlus,
                        rate > 0 ? rate : (int?)null);
                // Abort reads this field from another thread. Until this assignment it finds null,
                // and only the flag and the event act.
                client = new WebClient();
                client.Headers.Add("Cache-Control", "no-cache");

                client.DownloadFileCompleted += ClientDownloadFileCompleted;
                client.DownloadProgressChanged += DownloadProgressChanged;
                client.DownloadDataCompleted += DownloadDataCompleted;
                client.DownloadFileAsync(new Uri(url), fileName);

                // 300000 ms is five minutes; reaching it cancels the request and is reported as a
                // connection error through the general catch.
                if (!ready.WaitOne(300000))
                {
                    client.CancelAsync();
                    throw new BrarovoException(Properties.Resources.VideoDownloaderNotConnected);
                }

                // An abort, and the cancel it causes, is reported as OnAbort.
                if (aborted)
                {
                    throw new DownloadAbortException();
                }

                // An error has already been reported by the completion handler, so nothing more
                // is reported here.
                if (finishDownloading)
                {
                    return;
                }

                // A missing file, or one under 300 bytes, counts as failed. A short file is
                // deleted first, and any deletion error is ignored.
                if (!File.Exists(fileName) || new FileInfo(fileName).Length < 300)
                {
                    try
                    {
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    throw new BrarovoException(Properties.Resources.VideoDownloaderFailed);
                }

                // The duration is measured from the saved file through DirectShow and reported
                // keyed by its path.
                var durations = new Dictionary<string, double>
                {
                    {fileName, IPCameraUtils.GetDurationDirectShow(fileName)}
                };

                Log.Info(string.Format(Properties.Resources.VideoDownloaderVideoFragmentDownloadingSuccess, downloadUrl, timeStamp));
                Cache.OnDownloadCompleted(this, durations);
            }
            catch (ThreadAbortException)
            {
                // The runtime rethrows ThreadAbortException when this catch ends, but OnAbort is
                // reported first.
                Log.Debug("Abort download thread from out: " + downloadThread.Name);
                Cache.OnAbort(this);
            }
            catch (DownloadAbortException)
            {
                Log.Debug("Abort download thread from in: " + downloadThread.Name);
                Cache.OnAbort(this);
            }
            catch (Exception ex)
            {

                // Catches the timeout, the size check and any request, file or duration failure.
                // The message includes the agent URL used.
                var msg = CreateErrorMessage(Properties.Resources.VideoDownloaderError, ex, string.Format(Properties.Resources.VideoAgentUrlSettings, downloadUrl));
                Cache.OnError(this, msg.ToString());

                Log.Error(string.Format(Properties.Resources.VideoDownloaderFailedDownloadVideoFiles, ex.Message), ex);
            }
            finally
            {
                // Clearing the field lets a later Abort find null and skip CancelAsync.
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// Sets ready in finally, so the worker's wait ends whichever branch runs, even if
        /// reporting the error throws.
        /// </summary>
        private void ClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // A cancel comes from Abort or the timeout, and each of those already decides what
                // is reported. Setting the flag only stops the worker from checking the file.
                if (e.Cancelled)
                {
                    finishDownloading = true;
                }
                else if (e.Error != null)
                {
                    Log.Error(string.Format(Properties.Resources.VideoDownloaderFailedDownloadVideoFiles, e.Error.Message), e.Error);

                    // The URL shown in the message is looked up again from the task's agent, not
                    // taken from the worker's argument.
                    var downloadUrl = Settings.AgentHelper.GetAgentUrl(PlayerTask.Camera.AgentId.GetValueOrFakeDefault());

                    var msg = CreateErrorMessage(Properties.Resources.VideoDownloaderError, e.Error, string.Format(Properties.Resources.VideoAgentUrlSettings, downloadUrl));
                    Cache.OnError(this, msg.ToString());

                    finishDownloading = true;
                }
                else
                {
                    // A file download raises no data-completed event, so its 100% is reported here.
                    Cache.OnDownloadProgress(this, 100);
                }
            }
            finally 
            {
                ready.Set();
            }
        }

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Percentages are passed straight through; the final 100 comes from the completion
            // handler.
            Cache.OnDownloadProgress(this, e.ProgressPercentage);
        }

        private void DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            Cache.OnDownloadProgress(this, 100);
        }
    }
}
