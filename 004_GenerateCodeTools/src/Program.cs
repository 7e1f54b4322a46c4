using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Fairy.Configuration;

namespace GenerateCodeTools
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用保存的界面语言，然后运行主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The threads that load tables and generate code report in the same language.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(FairyContext.Current.UILanguage);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmFairy());
        }
    }
}
