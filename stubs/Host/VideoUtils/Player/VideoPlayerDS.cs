// Stand-in for the DirectShow player (Media Player Classic filters): a playback clock, no decoding.
using System;

namespace Brarovo.VideoUtils.Player
{
    public class VideoPlayerDS : PlaybackClockPlayer
    {
        public bool IsOpened()
        {
            return FileName != null;
        }

        /// <summary>
        /// Closes the file, runs action (which may rewrite or delete it), opens file (or the file that
        /// was open, when null) at the same position and goes on playing when play is true.
        /// </summary>
        public void Reload(Func<int> action, string file, bool play)
        {
            double position = GetCurrentPositionSec();
            string reopen = file ?? FileName;
            CloseFile();
            action();
            OpenFile(reopen);
            SetCurrentPositionSec(0, position, null);
            if (play)
            {
                Play();
            }
        }
    }
}
