/*
 * Describes one playback request: a camera and a time window. Duration gives the window in
 * seconds, and ToString formats it for logs.
 */
using System;
using Brarovo.Common.Extensions;
using Brarovo.Data;

namespace Brarovo.UI.VideoUtils.VideoCache
{
    public class PlayerTask
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public Camera Camera { get; private set; }
        public PlayerTask(DateTime start, DateTime end, Camera c)
        {
            Start = start;
            End = end;
            Camera = c;
        }

        /// <summary>
        /// Whole seconds with the fraction cut off, so a 90.7 s window gives 90; it is negative
        /// when End is before Start.
        /// </summary>
        public long Duration
        {
            get
            {
                return (long)(End - Start).TotalSeconds;
            }
        }

        public override string ToString()
        {
            return String.Format("Camera: {0}, agent: {1}, start: {2}, duration: {3}",
                Camera.NameLocal,
                Camera.AgentId.GetValueOrFakeDefault(),
                Start,
                Duration);
        }
    }
}
