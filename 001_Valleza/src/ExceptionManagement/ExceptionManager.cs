/*
 * Writes an exception to the Trace listeners. The exception's text goes out as an error entry, and
 * each name/value pair of the optional extra information follows as its own line in the
 * ExceptionManager category. The listeners are then flushed so the record is not left in a buffer.
 */
namespace Valleza.ExceptionManagement
{
    using System;
    using System.Collections.Specialized;
    using System.Diagnostics;

    /// <summary>
    /// 异常发布类：把异常交给配置的 Trace 监听器
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        /// 发布异常
        /// </summary>
        /// <param name="exception">要发布的异常</param>
        public static void Publish(Exception exception)
        {
            Publish(exception, null);
        }

        /// <summary>
        /// 发布异常及附加信息
        /// </summary>
        /// <param name="exception">要发布的异常</param>
        /// <param name="additionalInfo">附加的名称/值</param>
        public static void Publish(Exception exception, NameValueCollection additionalInfo)
        {
            // A null exception still produces an error entry, with empty text.
            Trace.TraceError(exception == null ? string.Empty : exception.ToString());
            if (additionalInfo != null)
            {
                foreach (string name in additionalInfo.AllKeys)
                {
                    Trace.WriteLine(name + ": " + additionalInfo[name], "ExceptionManager");
                }
            }

            Trace.Flush();
        }
    }
}
