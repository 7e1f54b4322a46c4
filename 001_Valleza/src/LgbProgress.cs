/*
 * Drives a looping progress counter from a System.Timers.Timer: each Elapsed event calls Proceed,
 * which raises Tick with the counter advanced by one and wrapped back above Minimum once it passes
 * Maximum. Start and Stop switch the timer and the Pressed flag, and a new Interval takes effect
 * only at the next Start. The counter moves only while Tick has handlers.
 */
namespace Valleza
{
    using System;
    using System.Threading;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// Progress类
    /// </summary>
    public sealed class LgbProgress : IDisposable
    {
        #region Property
        private Timer timer;

        private bool pressed;

        /// <summary>
        /// true --- is pressed <br />
        /// false --- is idle
        /// </summary>
        public bool Pressed
        {
            get
            {
                return pressed;
            }
        }

        private int minimum;

        /// <summary>
        /// 進度最小值
        /// </summary>
        public int Minimum
        {
            get
            {
                return minimum;
            }

            set
            {
                minimum = value;
            }
        }

        private int maximum;

        /// <summary>
        /// 進度最大值
        /// </summary>
        public int Maximum
        {
            get
            {
                return maximum;
            }

            set
            {
                maximum = value;
            }
        }

        private int progressPrecentage;

        /// <summary>
        /// 進度百分比
        /// </summary>
        public int Value
        {
            get
            {
                return progressPrecentage;
            }

            set
            {
                progressPrecentage = value;
            }
        }

        private int interval;

        /// <summary>
        /// 進讀速度
        /// </summary>
        public int Interval
        {
            get
            {
                return interval;
            }

            set
            {
                interval = value;
            }
        }
        #endregion Property

        /// <summary>
        /// 构造方法
        /// </summary>
        public LgbProgress()
        {
            minimum = 0;
            maximum = 100;
            progressPrecentage = 0;
            // The defaults give a 0 to 100 range stepped every 100 milliseconds; the timer is
            // created stopped and runs only after Start.
            interval = 100;
            timer = new Timer(interval);
            timer.Elapsed += (sender, e) =>
            {
                // No SynchronizingObject is set, so Elapsed, and with it every Tick handler, runs
                // on a thread-pool thread rather than the caller's.
                this.Proceed();
            };
        }

        /// <summary>
        /// Proceed method
        /// </summary>
        public void Proceed()
        {
            OnTick();
        }

        #region Tick
        private EventHandler<LgbProgressTickEventArgs> tick;

        /// <summary>
        /// 进度tick事件
        /// </summary>
        public event EventHandler<LgbProgressTickEventArgs> Tick
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                tick += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                tick -= value;
            }
        }

        /// <summary>
        /// 當方法Proceed被調用時，都要發生Tick事件
        /// </summary>
        private void OnTick()
        {
            // The handlers are read once, so a handler removed meanwhile on another thread cannot
            // leave a null to call.
            EventHandler<LgbProgressTickEventArgs> handler = tick;
            if (handler != null)
            {
                // With the defaults, 100 increments to 101, exceeds Maximum and becomes 1, so
                // after a wrap handlers see 1 through 100, never 0.
                Interlocked.Increment(ref progressPrecentage);
                if (progressPrecentage > maximum) progressPrecentage = minimum + 1;
                // The args carry copies of the values, so a handler that changes them does not
                // move the counter.
                LgbProgressTickEventArgs e = new LgbProgressTickEventArgs(progressPrecentage, minimum, maximum);
                handler(this, e);
            }
        }
        #endregion Tick

        /// <summary>
        /// Reset method
        /// </summary>
        public void Reset()
        {
            // The next tick then reports Minimum + 1, because OnTick increments before raising
            // Tick.
            progressPrecentage = minimum;
        }

        /// <summary>
        /// Start method
        /// </summary>
        public void Start()
        {
            // Copying interval here is what applies a changed Interval; setting Interval while the
            // timer runs leaves its period unchanged until Start is called again.
            timer.Interval = interval;
            timer.Start();
            pressed = true;
        }

        /// <summary>
        /// Stop method
        /// </summary>
        public void Stop()
        {
            timer.Stop();
            pressed = false;
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose be called more than once.
            if (timer != null)
            {
                timer.Close();
                timer = null;
            }
        }
    }
}
