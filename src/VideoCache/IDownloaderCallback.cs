/*
 * Declares callbacks for a BaseVideoDownloader: most members receive the downloader itself and
 * report errors, information, progress, prepared or missing files, the start, completion or abort
 * of a download, while NextFileName supplies file names.
 */
using System.Collections.Generic;
using Brarovo.UI.VideoUtils.Player;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public interface IDownloaderCallback
    {
        void OnError(BaseVideoDownloader d, string s);
        void OnInformation(BaseVideoDownloader d);
        string NextFileName();
        /// <summary>
        /// Overload of NextFileName that also takes an extension string.
        /// </summary>
        string NextFileName(string extention);
        void OnDownloadCompleted(BaseVideoDownloader d, Dictionary<string, double> m);
        void OnAbort(BaseVideoDownloader d);
        void OnFilesPrepared(BaseVideoDownloader d, int count);
        void OnDownloadProgress(BaseVideoDownloader d, int progress);
        void OnFilesNotFound(BaseVideoDownloader d);
        void OnStartDownload(BaseVideoDownloader d, List<string> files);
        void OnLocalFiles(BaseVideoDownloader d, List<VideoFileInfo> files);
    }
}
