/*
 * Sends a local update file to an agent as the body of an HTTP upload while a modal progress
 * dialog is shown, and reports whether it went through. DownloadUpdate stores the target and time
 * limit, resets the ready event and shows the dialog. The dialog's DoWork handler starts the
 * upload and checks every 500 ms for cancellation, completion or timeout. The upload completion
 * callback sets result and signals ready. These two shared fields link the dialog's worker thread
 * with the WebClient callback.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Brarovo.Framework;
using Brarovo.UI.Common.Controls;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils;
using System.IO;
using System.Net;

namespace Brarovo.UI.VideoUtils.Settings
{
    public class AgentUpdateUI
    {
        private string url;
        private int miliseconds;
        private WebClient client;
        /// <summary>
        /// Signalled by the completion callback and reset before each dialog, so the wait loop ends
        /// only on the current upload's completion.
        /// </summary>
        private readonly EventWaitHandle ready = new EventWaitHandle(true, EventResetMode.ManualReset);
        
        private string updateFile;
        private bool result = true;
        private BackgroundWorker worker;
        
        public bool DownloadUpdate(string agentUrl, string newUpdateFile, int newMiliseconds)
        {
            miliseconds = newMiliseconds;
            updateFile = newUpdateFile;
            url = agentUrl + ProtocolInfo.VideoInfo + ProtocolInfo.DoUpdate;

            var dialog = new LongTaskDialog()
            {
                Caption = Brarovo.VideoUtils.UI.Properties.Resources.AgentUpdateUILoadInformation,
                MessageText = Brarovo.VideoUtils.UI.Properties.Resources.AgentUpdateUILoadingUpdates
            };
            ready.Reset();
            dialog.DoWork += DialogDoWork;            

            // A dialog that did not close with OK reports failure, whatever result holds.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            return result;
        }

        private void DialogDoWork(object sender, DoWorkEventArgs e)
        {
            worker = sender as BackgroundWorker;
            var start = DateTime.Now;
            using (client = new WebClient())
            {
                client.Headers.Add("Cache-Control", "no-cache");
                // The whole file is read into memory and sent in a single request.
                var data = new byte[new FileInfo(updateFile).Length];
                using (var stream = File.Open(updateFile, System.IO.FileMode.Open))
                {
                    stream.Read(data, 0, data.Length);
                }

                client.UploadDataCompleted += ClientUploadDataCompleted;
                // UploadDataAsync without a method argument uses POST for http.
                client.UploadDataAsync(new Uri(url), data);


                while (true)
                {
                    // User cancellation returns at once without waiting for the callback, and
                    // leaving the using block disposes the client.
                    if (worker != null && worker.CancellationPending)
                    {
                        result = false;
                        client.CancelAsync();
                        return;
                    }
                    if (ready.WaitOne(500))
                        return;

                    // A limit of 0 or less waits without end. With 30000, the upload is cancelled
                    // after about 30 s. The loop then keeps polling until the cancelled completion
                    // sets ready, and result stays false.
                    if (miliseconds > 0)
                    {
                        var time = DateTime.Now - start;
                        if (time.TotalMilliseconds > miliseconds)
                        {
                            result = false;
                            client.CancelAsync();
                        }
                    }
                }
            }
        }

        private void ClientUploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            try
            {
                // When the user has cancelled, result is already false, so only ready is set.
                if (worker != null && worker.CancellationPending)
                {
                    return;
                }
                if (e.Cancelled || e.Error != null)
                    result = false;
                else
                    result = true;
            }
            finally
            {
                ready.Set();
            }
        }

        private void ClientUploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            try
            {
                if (worker != null && worker.CancellationPending)
                {
                    return;
                }
                if (e.Cancelled || e.Error != null)
                    result = false;
                else
                    result = true;
            }
            finally
            {
                ready.Set();
            }
        }
    }
}
