// Stand-in for the VLC plugin player: a playback clock, no decoding.
namespace Brarovo.VideoUtils.Player
{
    public class VideoPlayerVlc : PlaybackClockPlayer
    {
        /// <summary>The stand-in is always there.</summary>
        public static bool IsVlcInstalled()
        {
            return true;
        }
    }
}
