using System.Windows.Forms;

namespace Brarovo.VideoUtils
{
    public delegate void VideoPlayerControlMsg(object sender, VideoPlayerMsg msg);

    /// <summary>
    /// A player's host window that passes its window messages on.
    /// </summary>
    public interface IVideoPlayerControl
    {
        event VideoPlayerControlMsg MsgEvent;
    }

    public class VideoPlayerMsg
    {
        public VideoPlayerMsg(Message message)
        {
            Message = message;
        }

        public Message Message { get; private set; }
    }
}
