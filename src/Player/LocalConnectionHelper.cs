/*
 * Decides whether a camera's recordings can be read straight from the file system and, if so,
 * hands the player a list of local files to play. The static IsLocalConnection resolves the
 * agent's URL and counts the agent as local in two cases: the host is a loopback name or one of
 * this machine's IPv4 addresses, or a configured storage path exists. The instance overload stores
 * the camera. Process then asks that camera's agent for the files covering a time range and passes
 * play tasks built from them to the VideoPlayerPanel. IsLocalConnection(camera) must therefore run
 * before Process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using log4net;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.Settings.VideoCache;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.UI.VideoUtils.Player
{
    /// <summary>
    /// Проверка доступности локального пути для камеры.
    /// Дополнительно получает информацию о доступных файлах для выбранного периода и:
    /// при наличии прямое воспроизведение или отказ в локальном подключении.
    /// Замена механизма получения списка и формирования ссылок для воспроизведения через файловый кэш.
    /// Во всех случаях настройка видеоплеера.
    /// </summary>
    public class LocalConnectionHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LocalConnectionHelper));
        private const string Localhost = "localhost";
        /// <summary>
        /// Set by IsLocalConnection(Camera) and read by Process; it stays null until the first such
        /// call.
        /// </summary>
        private Camera currentEventCamera;
        private readonly VideoPlayerPanel videoPlayerPanel;

        /// <summary>
        /// Built on first use and then kept for the life of the process: this host's IPv4 addresses
        /// from DNS, as lowercase strings, which IsLocalConnection compares with the agent URL's
        /// host.
        /// </summary>
        private static readonly LazyObject<IEnumerable<string>> LocalAddresses = new LazyObject<IEnumerable<string>>(() =>
        {
            return new List<string>(Dns.GetHostEntry(Dns.GetHostName()).AddressList
                .Where(i => i.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                .Select(i => i.ToString().ToLowerInvariant()));
        });

        /// <summary>
        /// Механизм локального подключения
        /// </summary>
        public LocalConnectionHelper(VideoPlayerPanel videoPlayerPanel)
        {
            this.videoPlayerPanel = videoPlayerPanel;
        }

        public static bool IsLocalConnection(Guid agentId)
        {
            // A storage path that is configured but missing rules out a local connection at once,
            // even when the agent runs on this machine.
            if (!string.IsNullOrEmpty(VideoSettings.Instance.PlayerSettings.StoragePath) &&
                !Directory.Exists(VideoSettings.Instance.PlayerSettings.StoragePath))
            {
                Log.Info("StoragePath not exist: " + VideoSettings.Instance.PlayerSettings.StoragePath);
                return false;
            }
            var url = AgentHelper.GetAgentUrl(agentId);
            var uri = new Uri(url);
            // Host matching is exact text. An agent URL that names this machine by a non-loopback
            // IPv6 address, or by a host name other than localhost, falls through to the storage
            // path check.
            if (uri.IsLoopback || uri.Host == "127.0.0.1" || uri.Host.ToLower() == Localhost ||
                LocalAddresses.Value.Any(i => i == uri.Host))
            {
                Log.InfoFormat("host {0} is local", uri);
                return true;
            }
            
            // Reached only for a remote host: an existing storage path still counts as local,
            // while an empty path gives false.
            if (!string.IsNullOrEmpty(VideoSettings.Instance.PlayerSettings.StoragePath) &&
                Directory.Exists(VideoSettings.Instance.PlayerSettings.StoragePath))
            {
                Log.Info("Exist storagePath: " + VideoSettings.Instance.PlayerSettings.StoragePath);
                return true;
            }
            return false;
        }

        public bool IsLocalConnection(Camera camera)
        {
            currentEventCamera = camera;
            return IsLocalConnection(camera.AgentId.GetValueOrFakeDefault());
        }

        public bool Process(DateTime from, DateTime to)
        {
            var cmd = AgentHelper.GetAgentUrl(currentEventCamera.AgentId.GetValueOrFakeDefault());
            var delta = AgentHelper.GetAgentDelta(currentEventCamera.AgentId.GetValueOrFakeDefault());
            var fileInfo =
                new RequestToAgent(10000).ReadSync<LocalFilesInfo>(
                    ClientCommands.CreateCommand(cmd, ClientCommands.GetVideoLocal) +
                    string.Format("&id={0}&from={1}&to={2}", currentEventCamera.Id,
                        IPCameraUtils.GetTimeStamp(delta, from),
                        IPCameraUtils.GetTimeStamp(delta, to)));
            // A missing reply or an empty file list means no local playback, and the caller gets
            // false.
            if (fileInfo == null || fileInfo.Files == null)
                return false;
            if (fileInfo.Files.Count == 0)
                return false;
            // Only the first listed file is checked on disk; if this machine cannot see it, the
            // whole list is rejected and nothing is sent to the panel.
            if (File.Exists(fileInfo.Files[0].FileName))
            {
                var tasks = new List<VideoFileInfo>();
                foreach (var file in fileInfo.Files)
                {
                    var videoFileInfo = new VideoCacheFileInfo(file.FileName, file.FileStartDate, file.Duration,
                        currentEventCamera.Id);
                    // Worked example: a file starting at 10:00:00 with From 30 and To 90 plays
                    // from 10:00:30 for 60 seconds. With a requested range starting at 10:00:10,
                    // the last argument is 20 seconds. The third argument is measured from the
                    // cache entry's StartTime.
                    var start = file.FileStartDate.AddSeconds(file.From);
                    var task = new VideoFileInfo(
                        videoFileInfo,
                        file.To - file.From,
                        (start - videoFileInfo.StartTime).TotalSeconds,
                        (start - from).TotalSeconds);
                    tasks.Add(task);
                }

                // SetPlayTask works on the panel, so from a worker thread it goes through Invoke,
                // which blocks until the UI thread has finished it.
                if (videoPlayerPanel.InvokeRequired)
                {
                    videoPlayerPanel.Invoke(new MethodInvoker(() => videoPlayerPanel.SetPlayTask(tasks)));
                }
                else
                {
                    videoPlayerPanel.SetPlayTask(tasks);
                }
                return true;
            }
            return false;
        }
    }
}
