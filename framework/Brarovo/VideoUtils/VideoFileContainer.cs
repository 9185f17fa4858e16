/*
 * Lists the video file container formats, AVI and WMF, as enum values.
 */
namespace Brarovo.VideoUtils
{
    public enum VideoFileContainer
    {
        AviFormat,
        WmfFormat
    }
}
