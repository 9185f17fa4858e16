using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Common.Props;
using Brarovo.Framework.Common;
using log4net;

namespace Brarovo.UI.Common.Controls
{
    /// <summary>
    /// A modal dialog that runs DoWork on a background worker and shows the caption, the message
    /// and a Cancel button meanwhile. It closes with OK when the work completes, with Cancel when
    /// the user cancelled (once the work has stopped), and with Abort when the work threw.
    /// </summary>
    public class LongTaskDialog : Form
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(LongTaskDialog));
        private readonly Label messageLabel;
        private readonly Button cancelButton;
        private BackgroundWorker worker;
        private object argument;
        private bool cancelled;

        /// <summary>
        /// Runs on the worker thread; the sender is the BackgroundWorker, which supports
        /// cancellation, and e.Argument is the argument given to ShowDialog.
        /// </summary>
        public event DoWorkEventHandler DoWork;

        public LongTaskDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            messageLabel = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(336, 36),
                TextAlign = ContentAlignment.MiddleLeft
            };
            var progress = new ProgressBar
            {
                Location = new Point(12, 50),
                Size = new Size(336, 16),
                Style = ProgressBarStyle.Marquee
            };
            cancelButton = new Button
            {
                Text = CommonTexts.Cancel,
                Location = new Point(258, 76),
                Size = new Size(90, 26)
            };
            cancelButton.Click += (s, e) => RequestCancel();
            Controls.Add(messageLabel);
            Controls.Add(progress);
            Controls.Add(cancelButton);
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string MessageText
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        public new DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(object workArgument)
        {
            argument = workArgument;
            cancelled = false;
            cancelButton.Enabled = true;
            return base.ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += (s, args) =>
            {
                var handler = DoWork;
                if (handler != null)
                    handler(s, args);
            };
            worker.RunWorkerCompleted += WorkerCompleted;
            worker.RunWorkerAsync(argument);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // While the work runs, closing the window means cancelling it.
            if (worker != null && worker.IsBusy)
            {
                e.Cancel = true;
                RequestCancel();
            }
            base.OnFormClosing(e);
        }

        private void RequestCancel()
        {
            cancelled = true;
            cancelButton.Enabled = false;
            if (worker != null && worker.IsBusy)
                worker.CancelAsync();
        }

        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            worker.Dispose();
            worker = null;
            if (e.Error != null)
                Log.Error("Long task failed", e.Error);
            DialogResult = cancelled || e.Cancelled ? DialogResult.Cancel
                : e.Error != null ? DialogResult.Abort : DialogResult.OK;
        }
    }
}
