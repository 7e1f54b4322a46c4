using System.Windows.Forms;

namespace Valleza.Forms
{
    /// <summary>
    /// Win32 消息辅助类
    /// </summary>
    public static class LgbWin32
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_CLOSE = 0xF060;

        /// <summary>
        /// 消息是否为最小化或关闭的系统命令
        /// </summary>
        /// <param name="m">窗口消息</param>
        /// <returns>WM_SYSCOMMAND 且为 SC_MINIMIZE 或 SC_CLOSE 时返回 true</returns>
        public static bool IsMinOrClose(Message m)
        {
            if (m.Msg != WM_SYSCOMMAND) return false;
            // The low four bits of wParam are used by the system and must be masked off.
            int command = m.WParam.ToInt32() & 0xFFF0;
            return command == SC_MINIMIZE || command == SC_CLOSE;
        }
    }
}
