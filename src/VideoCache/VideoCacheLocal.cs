/*
 * Declares the VideoCacheLocal class, which has no members.
 */
using Brarovo.Common.Props;
using Brarovo.Data;
using Brarovo.UI.VideoUtils.Settings.VideoCache;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class VideoCacheLocal
    {
    }
}
