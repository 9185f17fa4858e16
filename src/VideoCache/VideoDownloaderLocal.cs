/*
 * Serves playback from video files that already exist on disk instead of copying them. A
 * background thread sends one GetVideoLocal request for the camera and time range, and the
 * response handler stores the returned LocalFilesInfo and signals `ready`. The worker then maps
 * each file path onto the configured storage path and checks that the first file exists. It
 * converts each entry into a VideoFileInfo carrying its span and offsets and hands the list to
 * OnLocalFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using log4net;
using Net = System.Net;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Common;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class VideoDownloaderLocal : BaseVideoDownloader
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(VideoDownloaderLocal));
        private Thread downloadThread;
        private static int threadCounter;
        private readonly EventWaitHandle ready = new AutoResetEvent(false);
        private Net.WebClient client;
        /// <summary>
        /// Written by the response handler on the WebClient's completion and read by the worker
        /// after `ready` is signalled.
        /// </summary>
        private LocalFilesInfo localFilesInfo;

        public VideoDownloaderLocal(IDownloaderCallback cache)
        {
            Cache = cache;
        }

        public override void DownloadVideo(PlayerTask task)
        {
            PlayerTask = task;
            var downloadUrl = AgentHelper.GetAgentUrl(task.Camera.AgentId.GetValueOrFakeDefault());
            var delta = AgentHelper.GetAgentDelta(task.Camera.AgentId.GetValueOrFakeDefault());
            DownloadVideo(downloadUrl, task.Camera.Id, delta, task.Start, task.End);
        }

        /// <summary>
        /// Returns at once and does the work on a background thread; an empty URL is reported
        /// through OnError without starting one.
        /// </summary>
        public void DownloadVideo(String downloadUrl, Guid deviceId, long agentDelta, DateTime start, DateTime end)
        {
            if (String.IsNullOrEmpty(downloadUrl))
            {
                Cache.OnError(this, CreateErrorMessage(Resources.VideoDownloderAgentNotFound, null).ToString());
                return;
            }
            downloadThread = new Thread(() => ThreadFunction(downloadUrl, deviceId, agentDelta, start, end))
            {
                Name = "VideoDownloaderLocal" + (threadCounter++),
                IsBackground = true
            };
            downloadThread.Start();
        }

        public override void Abort()
        {
            if (client != null)
            {
                client.CancelAsync();
            }
        }

        /// <summary>
        /// Non-blocking check: true when no thread was started or the thread has ended.
        /// </summary>
        public override Boolean Join()
        {
            if ((downloadThread == null) || downloadThread.Join(0))
            {
                return true;
            }
            return false;
        }

        private void ThreadFunction(string downloadUrl, Guid deviceId, long agentDelta, DateTime start, DateTime end)
        {
            try
            {
                ready.Reset();
                Log.DebugFormat("Start downloading from {0}, date: {1} to {2}", downloadUrl, start, end);

                Cache.OnInformation(this);
                // Both ends of the range are converted with the agent's clock delta before they
                // are put in the query string.
                var tsStart = IPCameraUtils.GetTimeStamp(agentDelta, start);
                var tsEnd = IPCameraUtils.GetTimeStamp(agentDelta, end);
                var url = ClientCommands.CreateCommand(downloadUrl, ClientCommands.GetVideoLocal) + String.Format("&id={0}&from={1}&to={2}", deviceId, tsStart, tsEnd);
                client = new Net.WebClient();
                client.Headers.Add("Cache-Control", "no-cache");
                client.OpenReadCompleted += ClientGetFileInfoCompleted;
                client.OpenReadAsync(new Uri(url));
                // Waits up to five minutes for the handler; a timeout is reported through OnError
                // by the general catch.
                if (!ready.WaitOne(300000))
                {
                    throw new BrarovoException(Resources.VideoDownloaderNotConnected);
                }
                // A missing or empty list ends with OnFilesNotFound. This path also runs after a
                // cancelled or failed request, when the handler did not assign the field.
                if ((localFilesInfo == null) || (localFilesInfo.Files.Count == 0))
                {
                    Cache.OnFilesNotFound(this);
                    return;
                }

                // Rewrites each path from the agent's DefaultPath to the local StoragePath plus a
                // backslash. For example, if DefaultPath were "D:\Video\" and StoragePath
                // "E:\Store", "D:\Video\cam\a.mp4" would become "E:\Store\cam\a.mp4".
                if (!String.IsNullOrEmpty(VideoSettings.Instance.PlayerSettings.StoragePath))
                {
                    foreach (var fi in localFilesInfo.Files)
                    {
                        fi.FileName = fi.FileName.Replace(localFilesInfo.DefaultPath,
                            VideoSettings.Instance.PlayerSettings.StoragePath + "\\");
                    }
                }

                // Only the first file is checked for existence; if it is missing, the user gets
                // its rewritten path in the error.
                if (!File.Exists(localFilesInfo.Files[0].FileName))
                {
                    Log.Error("File Not found: " + localFilesInfo.Files[0].FileName);
                    Cache.OnError(this,
                        string.Format(Resources.VideoDownloaderLocalFileNotFound, localFilesInfo.Files[0].FileName));
                    return;
                }

                var resFiles = new List<VideoFileInfo>();
                foreach (var localFile in localFilesInfo.Files)
                {
                    var fInfo = new VideoCacheFileInfo(localFile.FileName, localFile.FileStartDate, localFile.Duration, deviceId);
                    // The clip inside the file starts From seconds after the file's own start.
                    var fileStart = localFile.FileStartDate.AddSeconds(localFile.From);
                    // Its arguments are the clip length To minus From, the clip start relative to
                    // the cache entry's StartTime, and the clip start relative to the requested
                    // start. For example, From 30 and To 90 give a 60-second clip; if that clip
                    // starts at 10:00:30 and the request began at 10:00:20, the last value is 10.
                    var v = new VideoFileInfo(fInfo, localFile.To - localFile.From, (fileStart - fInfo.StartTime).TotalSeconds, (fileStart - start).TotalSeconds);
                    resFiles.Add(v);
                }
                // With a single file, the expected duration is the whole requested window, so a
                // request from 10:00 to 10:05 gives 300 seconds.
                if (resFiles.Count == 1)
                {
                    resFiles[0].ExpectedDuration = (end - start).TotalSeconds;
                }
                Cache.OnLocalFiles(this, resFiles);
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
                // The error text gets an extra line naming the agent URL setting, built through
                // the overload that splits on '|'.
                var errorMessage = CreateErrorMessage(Resources.VideoDownloaderError, e, String.Format(Resources.VideoAgentUrlSettings, downloadUrl));
                Log.Error(String.Format(
                        Resources.VideoDownloaderFailedDownloadVideoFiles,
                        e.Message), e);
                Cache.OnError(this, errorMessage.ToString());
            }
            finally
            {
                if (client != null)
                {
                    client.Dispose();
                    client = null;
                }
            }
        }

        /// <summary>
        /// Deserializes the list straight from the response stream. A cancelled request leaves
        /// localFilesInfo as it was; an error is reported here, and `ready` is always set.
        /// </summary>
        private void ClientGetFileInfoCompleted(object sender, Net.OpenReadCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    throw e.Error;
                }
                localFilesInfo = ProtocolHelper.Deserialize<LocalFilesInfo>(e.Result);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format(
                        Resources.VideoDownloaderFailedDownloadVideoFiles,
                        ex.Message), ex);
                // Takes the agent URL from PlayerTask, which DownloadVideo(PlayerTask) sets before
                // the thread starts.
                var downloadUrl = AgentHelper.GetAgentUrl(PlayerTask.Camera.AgentId.GetValueOrFakeDefault());
                var errorMessage = CreateErrorMessage(Resources.VideoDownloaderError, ex, String.Format(Resources.VideoAgentUrlSettings, downloadUrl));
                Cache.OnError(this, errorMessage.ToString());
            }
            finally
            {
                ready.Set();
            }
        }
    }
}
