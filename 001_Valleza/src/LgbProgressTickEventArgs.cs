/*
 * Carries one tick's counter, minimum and maximum from LgbProgress to Tick handlers and exposes
 * them through ILgbProgressTick. OnTick builds a new instance for each tick and does not read it
 * back after the handlers return.
 */
namespace Valleza
{
    using System;

    /// <summary>
    /// Progress tick event args class
    /// </summary>
    public class LgbProgressTickEventArgs : EventArgs, ILgbProgressTick
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="precentage">Tick进度</param>
        /// <param name="minimum">进度最小值</param>
        /// <param name="maximum">进度最大值</param>
        public LgbProgressTickEventArgs(int precentage, int minimum, int maximum)
        {
            // Values are stored as given with no range check, so precentage can lie outside
            // minimum and maximum; LgbProgress passes its counter after its wrap check.
            this.precentage = precentage;
            this.minimum = minimum;
            this.maximum = maximum;
        }

        #region ILgbProgressTick
        private int precentage;

        /// <summary>
        /// Tick进度
        /// </summary>
        public int Precentage
        {
            get
            {
                return precentage;
            }

            // Writes change only this args object, since OnTick creates a fresh one for each tick.
            set
            {
                precentage = value;
            }
        }

        private int minimum;

        /// <summary>
        /// 进度最小值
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
        /// 进度最大值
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
        #endregion ILgbProgressTick
    }
}
