namespace Fairy.Configuration.Option
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 配置接口。
    /// </summary>
    public interface IFairyOptionFrom
    {
        /// <summary>
        /// 显示托盘图标事件.
        /// </summary>
        event EventHandler<ShowNotifyIconArgs> ShowNotifyIcon;

        /// <summary>
        /// 气泡提示事件.
        /// </summary>
        event EventHandler ShowBalloon;

        /// <summary>
        /// 语言改变事件.
        /// </summary>
        event EventHandler UILanguageChanged;

        /// <summary>
        /// 显示窗口。
        /// </summary>
        DialogResult ShowDialog();     

        /// <summary>
        /// 获得/设置 界面标题。
        /// </summary>
        string Title { get; set; }
    }

}
