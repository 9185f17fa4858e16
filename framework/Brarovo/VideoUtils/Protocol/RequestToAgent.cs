using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using log4net;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// One blocking HTTP request to the agent: a GET that reads the reply, or a POST of its data.
    /// Meant for a BackgroundWorker, whose cancellation aborts the request.
    /// </summary>
    public class RequestToAgent
    {
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(RequestToAgent));
        private static ILog Log { get { return LogWrapper.Log; } }

        public const int DefaultTimeout = 30000;

        private readonly int timeout;
        private readonly byte[] data;
        private Exception error;

        public RequestToAgent() : this(DefaultTimeout)
        {
        }

        public RequestToAgent(int miliseconds)
        {
            timeout = miliseconds;
        }

        public RequestToAgent(byte[] data, string command) : this(DefaultTimeout)
        {
            this.data = data;
            Command = command;
        }

        /// <summary>
        /// The command path, appended by the caller to the agent URL.
        /// </summary>
        public string Command { get; private set; }

        public bool Cancelled { get; private set; }

        /// <summary>
        /// The reply body read in full, or null on failure or cancellation.
        /// </summary>
        public Stream ReadSync(string url, BackgroundWorker worker)
        {
            try
            {
                var request = CreateRequest(url, "GET");
                return Run(request, worker);
            }
            catch (Exception e)
            {
                Log.Error("Request to agent failed: " + url, e);
                error = e;
                return null;
            }
        }

        public T ReadSync<T>(string url) where T : class
        {
            return ProtocolHelper.Deserialize<T>(ReadSync(url, null));
        }

        /// <summary>
        /// Posts the data. A failure is kept for CheckError; a cancellation sets Cancelled.
        /// </summary>
        public void UploadDataSync(string url, BackgroundWorker worker)
        {
            try
            {
                var request = CreateRequest(url, "POST");
                request.ContentType = "application/json; charset=utf-8";
                var body = data ?? new byte[0];
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (Run(request, worker))
                {
                }
            }
            catch (Exception e)
            {
                Log.Error("Upload to agent failed: " + url, e);
                error = e;
            }
        }

        /// <summary>
        /// Rethrows the error of the last request, if any.
        /// </summary>
        public void CheckError()
        {
            if (error != null)
            {
                throw error;
            }
        }

        private HttpWebRequest CreateRequest(string url, string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            request.Headers.Add("Cache-Control", "no-cache");
            return request;
        }

        /// <summary>
        /// Waits for the reply, polling the worker's cancellation, and copies the body into memory.
        /// The blocking read runs on a pool thread: the asynchronous request API would post its
        /// completion to the caller's synchronization context (the UI thread), which waits here.
        /// </summary>
        private Stream Run(HttpWebRequest request, BackgroundWorker worker)
        {
            var task = Task.Run(() => Read(request));
            while (!task.Wait(100))
            {
                if (worker != null && worker.CancellationPending)
                {
                    Cancelled = true;
                    request.Abort();
                    return null;
                }
            }
            return task.GetAwaiter().GetResult();
        }

        private static Stream Read(HttpWebRequest request)
        {
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                var memory = new MemoryStream();
                stream.CopyTo(memory);
                memory.Position = 0;
                return memory;
            }
        }
    }
}
