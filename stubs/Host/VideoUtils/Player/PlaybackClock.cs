// Stand-in for the playback position of the DirectShow, VLC and Windows Media Player hosts: a clock, no decoding.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Brarovo.VideoUtils.Player
{
    /// <summary>
    /// Position = start + elapsed * rate, capped at Duration. Create and drive it on the UI thread:
    /// its timer raises Tick and Ended there.
    /// </summary>
    internal sealed class PlaybackClock
    {
        private readonly Stopwatch watch = new Stopwatch();
        private readonly Timer timer = new Timer { Interval = 100 };
        private double start;
        private double rate = 1;
        private bool ended;

        /// <summary>Seconds; PositiveInfinity for a live stream, which never ends.</summary>
        public double Duration;

        /// <summary>Raised once when a running clock reaches Duration; the clock is then paused there.</summary>
        public event EventHandler Ended;

        /// <summary>Raised on every timer tick while the clock runs.</summary>
        public event EventHandler Tick;

        public PlaybackClock()
        {
            timer.Tick += OnTick;
        }

        public bool Running
        {
            get { return watch.IsRunning; }
        }

        public double Rate
        {
            get { return rate; }
            set
            {
                start = Position;
                if (watch.IsRunning)
                {
                    watch.Restart();
                }
                rate = value;
            }
        }

        public double Position
        {
            get { return Math.Min(Duration, start + watch.Elapsed.TotalSeconds * rate); }
            set
            {
                start = Math.Max(0, Math.Min(Duration, value));
                ended = false;
                if (watch.IsRunning)
                {
                    watch.Restart();
                }
                else
                {
                    watch.Reset();
                }
            }
        }

        public void Start()
        {
            watch.Start();
            timer.Start();
        }

        public void Pause()
        {
            start = Position;
            watch.Reset();
            timer.Stop();
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
            if (!ended && watch.IsRunning && Position >= Duration)
            {
                Pause();
                ended = true;
                if (Ended != null)
                {
                    Ended(this, EventArgs.Empty);
                }
            }
        }
    }
}
