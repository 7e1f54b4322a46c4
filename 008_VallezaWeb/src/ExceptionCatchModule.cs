namespace Valleza.Web
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using Valleza.ExceptionManagement;

    /// <summary>
    /// ASP.NET网页HTTP管线程序异常管理模块
    /// </summary>
    /// <example>
    /// 1、修改web.config
    /// <code>
    /// <?xml version="1.0" encoding="utf-8"?>
    /// <configuration>
    ///     <system.web>
    ///        <httpModules>
    ///            <add name="ExceptionCatchModule" type="Valleza.Web.ExceptionCatchModule, Valleza.Web" />            
    ///        </httpModules>
    ///     </system.web>
    ///     <system.webServer>
    ///        <modules>
    ///            <add name="ExceptionCatchModule" type="Valleza.Web.ExceptionCatchModule, Valleza.Web" />
    ///        </modules>
    ///     </system.webServer>
    /// </configuration>
    /// </code>
    /// 2、修改ExceptionManagement.config
    /// <code>
    /// <?xml version="1.0" encoding="utf-8" ?>
    /// <ExceptionFilter Permit="true">
    ///     <Publisher type="VallezaDb">
    ///         <add key="ConnectionStringKey" value="DefaultConnection" />
    ///         <add key="Application" value="VallezaPlatform" />
    ///     </Publisher>
    ///     <Publisher type="Email">
    ///         <add key="SmtpPort" value="25" />
    ///         <add key="Subject" value="Production Exception Notification" />
    ///         <add key="tls" value="false" />
    ///     </Publisher>
    /// </ExceptionFilter>
    /// </code>
    /// </example>
    public class ExceptionCatchModule : IHttpModule, IRequiresSessionState
    {
        /// <summary>
        /// 清空此实例使用的任何资源。
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init(HttpApplication context)
        {
            // Error fires for exceptions that the page or handler left unhandled; the error is not
            // cleared, so normal error handling still follows.
            context.Error += new EventHandler(this.context_Error);
        }

        /// <summary>
        /// 异常事件
        /// </summary>
        protected virtual void context_Error(Object sender, EventArgs e)
        {
            // GetLastError returns the exception that raised this event; where it is published is
            // decided by ExceptionManager's configured publishers.
            ExceptionManager.Publish(HttpContext.Current.Server.GetLastError());
        }
    }
}
