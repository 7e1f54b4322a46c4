/*
 * Event arguments carrying a single flag that says whether the notify icon should be shown.
 */
using System;

namespace Fairy.Configuration.Option
{
    /// <summary>
    /// ShowNotifyIcon 事件参数
    /// </summary>
    public class ShowNotifyIconArgs : EventArgs
    {
        #region Private Fields
        private bool blnShow;
        #endregion

        #region Properties
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Show
        {
            get { return blnShow; }
            set { blnShow = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        private ShowNotifyIconArgs() { }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="show">是否显示</param>
        public ShowNotifyIconArgs(bool show)
        {
            // The parameterless constructor is private, so callers must choose the flag when
            // creating the arguments; the Show setter can still change it afterwards.
            blnShow = show;
        }
        #endregion
    }
}
