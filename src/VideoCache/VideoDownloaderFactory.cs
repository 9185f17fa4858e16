/*
 * Chooses the downloader for an agent. A local connection gets VideoDownloaderLocal. Otherwise the
 * agent is asked once for its encoder info, and the resulting type is remembered per agent id:
 * "ffmpeg.exe" selects VideoDownloaderNew and any other encoder selects VideoDownloader. When the
 * query returns null, VideoDownloader is used and nothing is stored.
 */
using System;
using System.Collections.Generic;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class VideoDownloaderFactory
    {
        /// <summary>
        /// Static and shared by every caller; it holds the type chosen for each agent id.
        /// </summary>
        private static readonly Dictionary<Guid, Type> DownloaderTypes = new Dictionary<Guid, Type>();

        // ReSharper disable once SuggestBaseTypeForParameter
        public static BaseVideoDownloader Create(IDownloaderCallback cache, Guid agentId)
        {
            if (LocalConnectionHelper.IsLocalConnection(agentId))
            {
                return new VideoDownloaderLocal(cache);
            }
            Type type;
            // Only a non-null answer is stored, so an agent whose query returned null is asked
            // again on the next call.
            if (!DownloaderTypes.TryGetValue(agentId, out type))
            {
                var url = AgentHelper.GetAgentUrl(agentId);
                var encoderInfo = new RequestToAgentUI().CallAgentSinc<VideoEncoderInfo>(ClientCommands.CreateCommand(url, ClientCommands.GetEncoderInfo));
                if (encoderInfo != null)
                {
                    type = encoderInfo.Encoder == "ffmpeg.exe" ? typeof(VideoDownloaderNew) : typeof(VideoDownloader);
                }
                if (type != null)
                {
                    DownloaderTypes.Add(agentId, type);
                }
            }
            if ((type == null) || (type == typeof(VideoDownloader)))
            {
                return new VideoDownloader(cache);
            }
            if (type == typeof(VideoDownloaderNew))
            {
                return new VideoDownloaderNew(cache);
            }
            if (type == typeof(VideoDownloaderLocal))
            {
                return new VideoDownloaderLocal(cache);
            }
            throw new NotImplementedException();
        }
    }
}
