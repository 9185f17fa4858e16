/*
 * Event data carrying one timestamp, fixed at construction and exposed read-only through Time.
 */
using System;

namespace Brarovo.UI.VideoUtils
{
    public class VideoEventsUpdateArgs : EventArgs
    {
        private readonly DateTime time;

        public VideoEventsUpdateArgs(DateTime time)
        {
            this.time = time;
        }

        public DateTime Time
        {
            get { return time; }
        }
    }
}
