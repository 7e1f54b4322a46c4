/*
 * Static helpers for the current web user. They read the real Windows identity and let that user
 * act as another account through an encrypted cookie. They also look up display names in Active
 * Directory and read mail and page settings from appSettings. Simulate writes the Simulate cookie,
 * sealing its Alias and Domain values in forms tickets that name the real login. IsSimulation,
 * GetSimulationAlias and GetSimulationDomain open those values through ReadSimulationValue, and
 * GetCurrentUserAlias and GetCurrentUserDomain prefer them over the real identity. Nearly every
 * member reads HttpContext.Current, so calls need an active request, and most of them need a User.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Configuration;

using Valleza.Security.ActiveDirectory;
using Valleza.ExceptionManagement;

namespace Valleza.Web
{
    /// <summary>
    /// 系统程序集用的配置文件
    /// </summary>
    public abstract class LgbWindows
    {
        //管理员账户枚举
        private static string m_WebAdministrator = "WebAdministrator";
        //域
        private static string m_ImpersonateDomainName = "ImpersonateDomainName";
        //用户名
        private static string m_ImpersonateUserName = "ImpersonateUserName";
        //密码
        private static string m_ImpersonatePassword = "ImpersonatePassword";
        //域账户邮箱发送者名称
        private static string m_EmailFrom = "EmailFrom";

        //域账户邮箱服务发送器
        private static string m_SMTPServer = "SMTPServer";

        //域账户邮箱主域
        private static string m_EmailDomain = "EmailDomain";

        //域账户邮箱管理员账户
        private static string m_WebMaster = "Webmaster";
        /// <summary>
        /// Name of the single cookie that Simulate writes, Undo overwrites and the readers look up;
        /// the same word is also used as a value key inside it.
        /// </summary>
        private static readonly string SimulateCookieName = "Simulate";
        /// <summary>
        /// Key of the access denied page in appSettings; the other m_ fields above are likewise
        /// appSettings key names, not the settings themselves.
        /// </summary>
        private static string m_AccessDeniedPageUrl = "AccessDeniedPageUrl";
        //配置文件的ADDomainNames节点
        private static string m_ADNames = "ADDomainNames";

        /// <summary>
        /// Every member is static; the class holds no instance state.
        /// </summary>
        public LgbWindows() { }


        /// <summary>
        /// 模拟指定的帐户
        /// </summary>
        /// <param name="strUserAlias"></param>
        public static void Simulate(string strUserAlias)
        {
            string strUserDomain = GetUserDomain(strUserAlias);
            strUserAlias = GetCurrentUserAlias(strUserAlias);
            HttpCookie cookie = new HttpCookie(SimulateCookieName);
            // The Simulate flag is stored as plain "True"; only Alias and Domain are protected.
            cookie.Values.Add("Simulate", bool.TrueString);
            // Each value is encrypted separately and tied to the identity logged in now, so the
            // cookie is honoured only while that same real user stays logged in.
            cookie.Values.Add("Alias", ProtectSimulationValue(strUserAlias));
            cookie.Values.Add("Domain", ProtectSimulationValue(strUserDomain));
            // No expiry is set, so this is a browser-session cookie that replaces any earlier one
            // of the same name.
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 将模拟信息加密并绑定到当前真实登录的帐户
        /// </summary>
        private static string ProtectSimulationValue(string value)
        {
            // The value travels in UserData, and null is stored as an empty string. Issue and
            // expiry are both the current time, and ReadSimulationValue looks at neither; only the
            // encryption and the Name check decide.
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, HttpContext.Current.User.Identity.Name, DateTime.Now, DateTime.Now, false, value ?? string.Empty);
            return FormsAuthentication.Encrypt(ticket);
        }

        /// <summary>
        /// 读取 Cookie 中加密的模拟信息，无法解密或不属于当前真实登录帐户时返回空串
        /// </summary>
        private static string ReadSimulationValue(HttpCookie cookie, string name)
        {
            string value = cookie.Values[name];
            // A missing value yields empty without an attempt to decrypt.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            try
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(value);
                // A ticket issued under a different real login, such as after another user signs
                // in on the same browser, is treated as absent.
                if (ticket == null || !string.Equals(ticket.Name, HttpContext.Current.User.Identity.Name, StringComparison.Ordinal)) return string.Empty;
                return ticket.UserData;
            }
            catch (Exception)
            {
                // A tampered or undecryptable value also counts as absent, so callers never see an
                // exception from a bad cookie.
                return string.Empty;
            }
        }

        /// <summary>
        /// 取消模拟
        /// </summary>
        public static void Undo()
        {
            // Sends a same-named cookie with no values. On later requests Alias reads as empty, so
            // IsSimulation returns false.
            HttpCookie cookie = new HttpCookie(SimulateCookieName);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 检查是否有模拟当前的帐户
        /// </summary>
        /// <returns>如果有返回true，否则返回false</returns>
        public static bool IsSimulation()
        {
            bool bRet = false;

            HttpCookie cookie = HttpContext.Current.Request.Cookies[SimulateCookieName];
            if (cookie == null) return false;

            string strSimulate = cookie.Values["Simulate"];
            string strAlias = ReadSimulationValue(cookie, "Alias");

            // This needs both the plain flag and a decryptable Alias bound to the current login; a
            // flag with a foreign or broken Alias is not a simulation.
            if (!string.IsNullOrEmpty(strSimulate) && !String.IsNullOrEmpty(strAlias) && strSimulate == bool.TrueString)
                bRet = true;

            return bRet;
        }

        /// <summary>
        /// 检查本站点当前已经登录的帐户所模拟的帐户别名
        /// </summary>
        /// <returns></returns>
        public static string GetSimulationAlias()
        {
            string strRet = String.Empty;

            HttpCookie cookie = HttpContext.Current.Request.Cookies[SimulateCookieName];
            // Returns empty when there is no cookie or its Alias cannot be opened, so callers need
            // not check IsSimulation first.
            if (cookie != null) strRet = ReadSimulationValue(cookie, "Alias");
            return strRet;
        }

        /// <summary>
        /// 获取本站点当前已经登录的帐户所模拟的域名
        /// </summary>
        /// <returns></returns>
        public static string GetSimulationDomain()
        {
            string strRet = String.Empty;
            HttpCookie cookie = HttpContext.Current.Request.Cookies[SimulateCookieName];
            if (cookie != null) strRet = ReadSimulationValue(cookie, "Domain");
            return strRet;
        }

        /// <summary>
        /// 获得当前登录用户的Email
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserEmail()
        {
            string strRet = String.Empty;
            if (HttpContext.Current.User != null)
            {
                strRet = string.Format("{0}@{1}", GetCurrentUserAlias(), GetEmailDomain());
            }
            return strRet;
        }

        /// <summary>
        /// 获取设置域账户邮箱的邮箱主域
        /// </summary>
        /// <returns></returns>
        public static string GetEmailDomain()
        {
            // Returns null when the key is missing from appSettings; the same holds for the other
            // setting getters below.
            return ConfigurationManager.AppSettings[m_EmailDomain];
        }

        /// <summary>
        /// 获取发送者名称
        /// </summary>
        /// <returns></returns>
        public static string GetEmailFrom()
        {
            return ConfigurationManager.AppSettings[m_EmailFrom];
        }

        /// <summary>
        /// 获取设置域账户邮箱的管理员账户
        /// </summary>
        /// <returns></returns>
        public static string GetWebMasterEmail()
        {
            return ConfigurationManager.AppSettings[m_WebMaster];
        }

        /// <summary>
        /// 获取设置域账户邮箱的发送服务器
        /// </summary>
        /// <returns></returns>
        public static string GetEmailSMTPServer()
        {
            return ConfigurationManager.AppSettings[m_SMTPServer];
        }

        /// <summary>
        /// 检查当前登录本Web站点的帐户的DisplayName
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserDisplayName()
        {
            string strAlias = GetCurrentUserAlias();
            return GetUserDisplayName(strAlias);
        }

        /// <summary>
        /// 获得当前登录的用户名
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserAlias()
        {
            string strUserName = string.Empty;
            // Simulation takes precedence: a valid cookie replaces the real identity here, and
            // through this method in IsWebAdministrator, GetCurrentUserEmail and
            // GetCurrentUserDisplayName.
            if (IsSimulation())
                strUserName = GetSimulationAlias();
            else
                strUserName = GetRealIdentityUserAlias();
            return strUserName;
        }

        /// <summary>
        /// 用于格式化用户别名
        /// </summary>
        /// <param name="strUserName">用户名</param>
        /// <returns>格式化后的用户名</returns>
        static private string GetCurrentUserAlias(string strUserName)
        {
            int nIndex = strUserName.IndexOf("\\");
            if (nIndex > -1)
                strUserName = strUserName.Substring(nIndex + 1);
            return strUserName;
        }

        /// <summary>
        /// 获得当前真实登录的用户名
        /// </summary>
        /// <returns></returns>
        public static string GetRealIdentityUserAlias()
        {
            return GetCurrentUserAlias(HttpContext.Current.User.Identity.Name);
        }

        /// <summary>
        /// 获得指定帐户的显示名称，帐号中的域名部分会被去掉
        /// </summary>
        /// <param name="strAlias">帐户名</param>
        /// <returns>指定帐户的显示名称</returns>
        public static string GetUserDisplayName(string strAlias)
        {
            return GetUserDisplayName(strAlias, string.Empty);
        }

        /// <summary>
        /// 获得指定帐户的显示名称，帐号中的域名部分会被去掉
        /// </summary>
        /// <param name="strAlias">指定帐户名</param>
        /// <param name="strSeed">验证域名无效指定的备选域名</param>
        /// <returns>指定帐户的显示名称</returns>
        public static string GetUserDisplayName(string strAlias, string strSeed)
        {
            // The fallback keeps the input as given, domain prefix included, while the lookup and
            // the cache key use the stripped alias.
            string strResult = strAlias; //如果失败，则将strAllias返回到调用方法，因为显示出原帐户比显示出null，群组信箱之类的名称好
            if (String.IsNullOrEmpty(strAlias))
                return strResult;

            strAlias = GetCurrentUserAlias(strAlias);
            string strDisplayName = strAlias + "__UserDisplayName";
            object oTemp = HttpContext.Current.Cache[strDisplayName];
            // An empty or blank cached value counts as a miss and triggers a new lookup.
            if (oTemp == null || oTemp.ToString().Trim() == string.Empty)
            {
                try
                {
                    string strDomainName = ConfigurationManager.AppSettings[m_ImpersonateDomainName];
                    string strUserName = ConfigurationManager.AppSettings[m_ImpersonateUserName];
                    string strPassword = ConfigurationManager.AppSettings[m_ImpersonatePassword];
                    string strADNames = ConfigurationManager.AppSettings[m_ADNames];

                    if (string.IsNullOrEmpty(strADNames))
                    {
                        strADNames = strDomainName;
                    }
                    else
                    {
                        // Puts the impersonation domain first and ensures a trailing ';', so every
                        // name, the last included, is enclosed by separators for the replace
                        // below.
                        strADNames = String.Format("{0};{1}", strDomainName, strADNames);
                        if (!strADNames.EndsWith(";")) strADNames = strADNames + ";";
                        //将当前用户的域从strADNames中去掉
                        string userDomain = GetCurrentUserDomain();
                        if (!string.IsNullOrEmpty(userDomain))
                        {
                            // Moves the current user's domain to the front. With impersonation
                            // domain "A", ADDomainNames "B;C" and user domain "C", the steps are
                            // "A;B;C;" → ";A;B;C;" → ";A;B;" → "A;B;" → "C;A;B;" → "C;A;B" after
                            // TrimEnd. A domain not in the list is still put first. The list is
                            // upper-cased to match the upper-case domain from GetUserDomain.
                            strADNames = (";" + strADNames.ToUpper()).Replace(";" + userDomain + ";", ";").Substring(1);
                            strADNames = userDomain + ";" + strADNames;
                        }
                        strADNames = strADNames.TrimEnd(';');
                    }
                    // The search runs under the impersonation account from appSettings, and
                    // strSeed is passed through unchanged.
                    System.DirectoryServices.PropertyCollection prop = LgbActiveDirectory.GetPropertiesByAlias(strADNames, strUserName, strPassword, strSeed, strAlias);
                    //取得用户的 DisplayName 属性
                    if (prop != null)
                        strResult = LgbActiveDirectory.GetPropertyValue(prop, LgbActiveDirectory.ADPropertiesEnum.Name);
                }
                catch (Exception ex)
                {
                    // Failures are published and swallowed, so the result stays the fallback
                    // alias.
                    ExceptionManager.Publish(ex);
                }
                // Stored through the cache indexer with no expiry, a fallback from a failed lookup
                // included, so the alias is not queried again until the cache drops the entry.
                HttpContext.Current.Cache[strDisplayName] = strResult;
            }
            else
            {
                strResult = oTemp.ToString();
            }

            return strResult;
        }

        /// <summary>
        /// 获得当前真实登录的用户所在的域
        /// </summary>
        /// <returns></returns>
        public static string GetRealIdentityUserDomain()
        {
            return GetUserDomain(HttpContext.Current.User.Identity.Name);
        }

        /// <summary>
        /// 获得当前登录的用户所在的域
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserDomain()
        {
            string strDomain = string.Empty;
            // Uses the same precedence as GetCurrentUserAlias.
            if (IsSimulation())
                strDomain = GetSimulationDomain();
            else
                strDomain = GetRealIdentityUserDomain();
            return strDomain;
        }

        /// <summary>
        /// 用于从用户名中分出计算机名
        /// </summary>
        /// <param name="strUserName">计算机名\用户名</param>
        /// <returns>计算机名</returns>
        static private string GetUserDomain(string strUserName)
        {
            // Takes the text before the first backslash and upper-cases it; a name without a
            // backslash gives an empty string.
            int nIndex = strUserName.IndexOf("\\");
            if (nIndex > -1)
                strUserName = strUserName.Substring(0, nIndex);
            else
                strUserName = string.Empty;
            return strUserName.ToUpper();
        }

        /// <summary>
        /// 获得错误页面的地址
        /// </summary>
        /// <returns></returns>
        public static string GetAccessDeniedPageUrl()
        {
            return GetAccessDeniedPageUrl(true);
        }

        /// <summary>
        /// 获得错误页面的地址
        /// </summary>
        /// <param name="undoSimulate">如果登录为模拟的用户，则是否取消模拟</param>
        /// <returns>错误页面的地址</returns>
        public static string GetAccessDeniedPageUrl(bool undoSimulate)
        {
            // With the default overload, asking for this URL also ends any active simulation from
            // the next request on.
            if (undoSimulate && IsSimulation()) Undo();

            return ConfigurationManager.AppSettings[m_AccessDeniedPageUrl];
        }

        /// <summary>
        /// 当前用户是否为Web管理员。要求web.config中的appSettings中配置有WebAdministrator参数，接受模拟用户验证
        /// 参数这样设置 &lt;add key="WebAdministrator" value="admin,root,administrator"/&gt;，其参数顺序无关
        /// </summary>
        /// <returns>如果是管理用户，则返回True，否则则返回False</returns>
        public static bool IsWebAdministrator()
        {
            string strAdmininstratorsGroup = ConfigurationManager.AppSettings[m_WebAdministrator];
            // With no configured list, nobody is an administrator.
            if (string.IsNullOrEmpty(strAdmininstratorsGroup)) return false;
            string strAlias = GetCurrentUserAlias();
            if (string.IsNullOrEmpty(strAlias)) return false;
            // Entries are trimmed and compared without regard to case: with "admin, root" the
            // alias "ROOT" matches. The alias is the effective one, so a simulated administrator
            // account counts.
            foreach (string strAdmin in strAdmininstratorsGroup.Split(','))
            {
                if (string.Equals(strAdmin.Trim(), strAlias, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }
}
