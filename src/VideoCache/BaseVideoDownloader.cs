/*
 * Base class for the video downloaders: it stores the IDownloaderCallback that receives results
 * and the PlayerTask being served, and it builds the multi-line error text that subclasses pass to
 * that callback. CreateErrorMessage starts with a header line taken from a caller message or a
 * fallback resource. The body is the HTTP error body, the exception message or an "unknown error"
 * text. Every message it builds is also logged.
 */
using System;
using System.Text;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public abstract class BaseVideoDownloader
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(BaseVideoDownloader));
        /// <summary>
        /// Callback that receives errors and progress; subclass constructors assign it, and
        /// GetAgentUrl calls it, so it must be set before use.
        /// </summary>
        protected IDownloaderCallback Cache;
        public PlayerTask PlayerTask { get; protected set; }

        protected BaseVideoDownloader()
        {
        }

        public abstract void DownloadVideo(PlayerTask task);

        public abstract void Abort();

        public abstract Boolean Join();

        /// <summary>
        /// Returns null when no URL is known for the agent, after reporting that through
        /// Cache.OnError and logging, so callers need only check for null.
        /// </summary>
        public string GetAgentUrl(Guid agentId)
        {
            var downloadUrl = AgentHelper.GetAgentUrl(agentId);

            if (downloadUrl == null)
            {
                var errorMessage = CreateErrorMessage(Resources.VideoDownloderAgentInfoNotFound, null);
                Cache.OnError(this, errorMessage.ToString());
                Log.Error(Resources.BaseVideoDownloaderFailedToDownloadVideoFiles);
            }
            return downloadUrl;
        }


        /// <summary>
        /// Adds optional detail lines to the basic message: ma is split on '|' and each piece goes
        /// on its own line after a blank line, so "a|b" adds an empty line, then "a", then "b".
        /// </summary>
        protected StringBuilder CreateErrorMessage(String m, Exception e, String ma)
        {
            var errorMessage = CreateErrorMessage(m, e);
            if (!ma.IsNullOrEmpty())
            {
                errorMessage.AppendLine();
                var list = ma.Split('|');
                foreach (var s in list)
                {
                    errorMessage.AppendLine();
                    errorMessage.Append(s);
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// The text starts with an empty line, then "m:" on its own line, or a fallback header when
        /// m is null or empty. A null exception adds the unknown-error text instead of a message.
        /// </summary>
        protected StringBuilder CreateErrorMessage(String m, Exception e)
        {
            var errorMessage = new StringBuilder();
            errorMessage.AppendLine("");
            if (!String.IsNullOrEmpty(m))
            {
                errorMessage.Append(m);
                errorMessage.Append(":");
                errorMessage.AppendLine("");
            }
            else
            {
                errorMessage.AppendLine(Resources.VideoDownloaderFailed);
            }
            if (e != null)
            {
                var webException = e as System.Net.WebException;
                if (webException != null)
                {
                    // A WebException that carries a non-empty response body contributes that body,
                    // read in 1024-byte chunks and decoded as UTF-8, in place of its Message; the
                    // response is closed afterwards.
                    if (webException.Response != null && (webException.Response.ContentLength > 0))
                    {
                        var buffer = new Byte[1024];
                        while (true)
                        {
                            var read = webException.Response.GetResponseStream().Read(buffer, 0, buffer.Length);
                            if (read <= 0)
                            {
                                break;
                            }
                            errorMessage.Append(Encoding.UTF8.GetString(buffer, 0, read));
                        }
                        webException.Response.Close();
                    }
                    else
                    {
                        errorMessage.Append(e.Message);
                    }
                }
                else
                {
                    errorMessage.Append(e.Message);
                }
            }
            else
            {
                errorMessage.Append(Resources.VideoDownloaderUnknownError);
            }
            Log.Error("CreateErrorMessage: " + errorMessage);
            return errorMessage;
        }
    }
}
