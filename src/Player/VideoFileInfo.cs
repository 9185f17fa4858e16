/*
 * Extends a video cache file entry with playback timing. The expected duration can be changed
 * later, while the two offsets are fixed at construction. ToString appends all three to the base
 * description.
 */
using Brarovo.UI.VideoUtils.Settings.VideoCache;

namespace Brarovo.UI.VideoUtils.Player
{
    public class VideoFileInfo : VideoCacheFileInfo
    {
        public double ExpectedDuration { get; set; }
        public double OffsetFromStart { get; private set; }
	    public double Offset { get; private set; }

	    /// <summary>
	    /// Note the argument order: offset comes before offsetFromStart, the reverse of the
	    /// property declarations.
	    /// </summary>
	    public VideoFileInfo(VideoCacheFileInfo videoCacheFileInfo, double expectedDuration, double offset, double offsetFromStart)
            : base(videoCacheFileInfo)
        {
		    ExpectedDuration = expectedDuration;
		    this.OffsetFromStart = offsetFromStart;
	        this.Offset = offset;
		}

	    public override string ToString()
    	{
            return string.Format("{0}, expectedDuration={1}, offset={2}, offsetFromStart={3}",
                base.ToString(), ExpectedDuration, Offset, OffsetFromStart);
		}
	}
}
