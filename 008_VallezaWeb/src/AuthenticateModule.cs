using System;
using System.Web;
using System.Web.SessionState;

namespace Valleza.Web
{
    /// <summary>
    /// 添加权限验证
    /// </summary>
    public class AuthenticateModule : IHttpModule, IRequiresSessionState
    {

        /// <summary>
        /// 销毁
        /// </summary>
        public virtual void Dispose()
        {
            //No dispose actions when module is created.
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        /// <param name="context"></param>
        public virtual void Init(HttpApplication context)
        {
            // PreRequestHandlerExecute is used because session state is available then, which the
            // check may rely on.
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        }

        void context_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            LgbAuthentication.Authentication();
        }
    }
}
