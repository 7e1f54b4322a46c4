/*
 * Holds the details of one signed-in user: name, sign-in time and host address. The constructors
 * chain from three arguments down to one, and each one overrides only the values it is given; the
 * rest keep their field defaults. Those defaults are an empty name, the time the object is built,
 * and the caller's address from the current HTTP request, or empty when there is no request. Both
 * ToString overloads join the same three values, and the formatted overload never throws to its
 * caller.
 */
using System;
using Valleza.ExceptionManagement;

namespace Valleza.Web
{
    /// <summary>
    /// 登陆用户信息类
    /// </summary>
    [Serializable]
    public class LgbLogonUserInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        protected string m_UserName = string.Empty;
        /// <summary>
        /// 登陆时间
        /// </summary>
        protected DateTime m_LoginTime = DateTime.Now;
        /// <summary>
        /// 登陆IP
        /// </summary>
        protected string m_HostIP = System.Web.HttpContext.Current == null ? string.Empty : System.Web.HttpContext.Current.Request.UserHostAddress;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbLogonUserInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userName">用户名</param>
        public LgbLogonUserInfo(string userName)
        {
            // The field initializers have already run, so the time and host address keep their
            // defaults unless a longer constructor replaces them.
            this.m_UserName = userName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="loginTime">登陆时间</param>
        public LgbLogonUserInfo(string userName, DateTime loginTime)
            : this(userName)
        {
            // This replaces the DateTime.Now default that was taken when the object was built.
            this.m_LoginTime = loginTime;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="loginTime">登陆时间</param>
        /// <param name="ipaddress">登陆IP</param>
        public LgbLogonUserInfo(string userName, DateTime loginTime, string ipaddress)
            : this(userName, loginTime)
        {
            // This replaces the address read from the current HTTP request. That default is empty
            // when the object is built outside a request.
            this.m_HostIP = ipaddress;
        }

        /// <summary>
        /// 用户名属性 
        /// </summary>
        public string UserName
        {
            set
            {
                this.m_UserName = value;
            }
            get
            {
                return this.m_UserName;
            }
        }

        /// <summary>
        /// 登陆时间属性
        /// </summary>
        public DateTime LoginTime
        {
            set
            {
                this.m_LoginTime = value;
            }
            get
            {
                return this.m_LoginTime;
            }
        }

        /// <summary>
        /// 登陆IP属性
        /// </summary>
        public string HostIP
        {
            set
            {
                this.m_HostIP = value;
            }
            get
            {
                return this.m_HostIP;
            }
        }

        /// <summary>
        /// 返回对象的string表示形式
        /// </summary>
        /// <returns>强制类型转换成string的实例</returns>
        public override string ToString()
        {
            // The time is printed with the current culture's default DateTime format, so the
            // middle part changes with the server's culture.
            return string.Format("{0}/{1}/{2}", this.m_UserName, this.m_LoginTime, this.m_HostIP); ;
        }
        /// <summary>
        /// 返回对象的string表示形式
        /// </summary>
        /// <param name="format">格式化参数</param>
        /// <returns>用提供的格式强制类型转换成string的实例</returns>
        public string ToString(string format)
        {
            // The result starts empty so that a failed format returns an empty string rather than
            // null.
            string result = string.Empty;
            try
            {
                // The placeholder {0} is the user name, {1} the sign-in time and {2} the host
                // address. For example, "{0} since {1:HH:mm}" gives "admin since 09:30".
                result = string.Format(format, this.m_UserName, this.m_LoginTime, this.m_HostIP);
            }
            catch (Exception ex)
            {
                // A bad format, such as a null string or a placeholder like {3} beyond the three
                // arguments, is published here and swallowed. The caller then gets an empty
                // string.
                ExceptionManager.Publish(ex);
            }
            return result;
        }
    }
}
