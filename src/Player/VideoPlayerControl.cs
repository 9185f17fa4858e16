/*
 * Provides a plain WinForms surface for a video player. It forwards each window message it
 * receives to MsgEvent subscribers, wrapped in a VideoPlayerMsg, before default handling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Brarovo.VideoUtils;

namespace Brarovo.UI.VideoUtils.Player
{
    public class VideoPlayerControl : UserControl, IVideoPlayerControl
    {
        private IContainer components;

        public VideoPlayerControl()
        {
            InitializeComponent();
        }

        public event VideoPlayerControlMsg MsgEvent;

        protected override void WndProc(ref Message m)
        {
            // Subscribers only observe the message; the base still processes it afterwards. With
            // no subscriber, the message goes straight to the base.
            if (MsgEvent != null)
                MsgEvent(this, new VideoPlayerMsg(m));            
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoPlayerControl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VideoPlayerControl";
            this.ResumeLayout(false);
        }
    }
}
