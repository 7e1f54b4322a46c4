/*
 * Answers two questions about the running process: whether the host is configured by a web.config,
 * and whether more than one process with a given assembly's name and file version exists. Both
 * read only system state and keep none of their own.
 */
namespace Valleza
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using Valleza.ExceptionManagement;

    /// <summary>
    /// 应用程序类
    /// </summary>
    public static class LgbApplication
    {
        #region WebApplication or WindowsApplication
        /// <summary>
        /// GetApplicationType 方法
        /// </summary>
        public static ApplicationType GetApplicationType()
        {
            // Only the file name of the configuration path is compared, ignoring case, so
            // "Web.Config" gives WebApplication and "MyApp.exe.config" gives WindowsApplication; a
            // null path yields a null name, which compares unequal and also gives
            // WindowsApplication.
            string applicationType = Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            if (string.Compare(applicationType, "web.config", true) != 0)
            {
                // Window程序
                return ApplicationType.WindowsApplication;
            }

            // WEB程序
            return ApplicationType.WebApplication;
        }
        #endregion WebApplication or WindowsApplication

        /// <summary>
        /// 获取指定程序集实例是否已运行
        /// </summary>
        /// <param name="assembly">程序集名称</param>
        /// <returns></returns>
        public static bool HasInstance(Assembly assembly)
        {
            bool isRunning = false;

            try
            {
                int count = 0;
                // Processes are matched by name, then by main-module file version against the
                // assembly version; the count must pass one, so a single match such as the caller
                // itself is not enough.
                Process[] processes = Process.GetProcessesByName(assembly.GetName().Name);
                foreach (Process process in processes)
                {
                    if (process != null)
                    {
                        if (string.Compare(process.ProcessName, "System", true) != 0
                            && string.Compare(process.ProcessName, "Idle", true) != 0 && process.MainModule != null
                            && !string.IsNullOrEmpty(process.MainModule.ModuleName) && string.Compare(process.MainModule.FileVersionInfo.FileVersion, assembly.GetName().Version.ToString()) == 0)
                        {
                            count++;
                            if (count > 1)
                            {
                                isRunning = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Win32Exception ex2)
            {
                // Any exception, such as a Win32Exception from reading another process's
                // MainModule, ends the scan; it is published and false is returned, because
                // isRunning is set only just before the break.
                ExceptionManager.Publish(ex2);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }

            return isRunning;
        }
    }
}
