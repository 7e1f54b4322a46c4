/*
 * Keeps the request's user in step with the forms authentication cookie. LgbSaveCookies builds
 * credentials and puts their Payload into a forms ticket's user data. It then encrypts the ticket
 * into the forms cookie and sets the current user. Authentication later decrypts that cookie,
 * rebuilds the credentials from the user data, and assigns them as the current user only while
 * their ExpiredTime has not passed. GetCredentials runs Authentication first and returns the
 * result. SignOut clears the user and both cookies, then removes the name from the cached list of
 * logged-on users.
 */
namespace Valleza.Web
{
    using System;
    using System.Collections.Generic;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;
    using Valleza.ExceptionManagement;
    using Valleza.Security;

    /// <summary>
    /// 身份认证类
    /// </summary>
    public class LgbAuthentication
    {
        /// <summary>
        /// 验证会员身份
        /// </summary>
        public static void Authentication()
        {
            // Each check up to the decrypt returns without touching HttpContext.Current.User. That
            // covers a missing authentication section, a mode other than Forms, no cookie support,
            // no cookie name, no cookie, or an empty cookie value.
            AuthenticationSection authSection = (AuthenticationSection)WebConfigurationManager.GetWebApplicationSection("system.web/authentication");
            if (authSection == null) { return; }
            if (authSection.Mode != AuthenticationMode.Forms || !FormsAuthentication.CookiesSupported) return;
            string cookieName = FormsAuthentication.FormsCookieName;
            if (String.IsNullOrEmpty(cookieName)) { return; }
            if (HttpContext.Current.Request.Cookies[cookieName] == null) { return; }

            // Get the authentication cookie
            string cookieValue = HttpContext.Current.Request.Cookies[cookieName].Value;
            if (String.IsNullOrEmpty(cookieValue))
            {
                return;
            }

            FormsAuthenticationTicket authTicket = null;

            try
            {
                // Get the forms authentication ticket
                authTicket = FormsAuthentication.Decrypt(cookieValue);
                if (authTicket != null)
                {
                    string context = authTicket.UserData;
                    // An empty user data string means there is no payload to rebuild, so the user
                    // is left as it was.
                    if (context == String.Empty) { return; }
                    // Persistent tickets pass whatever their own expiry; non-persistent ones pass
                    // only if not expired. LgbSaveCookies gives non-persistent tickets a
                    // DateTime.MaxValue expiry, so for them the real cut-off is the ExpiredTime
                    // check below.
                    if (authTicket.IsPersistent || (!authTicket.Expired && !authTicket.IsPersistent))
                    {
                        LgbCredentials cred = new LgbCredentials();
                        cred.Payload = context;
                        // ExpiredTime was set by LgbSaveCookies to the requested expiry plus one
                        // minute before the payload was taken; a time already past leaves the user
                        // unset.
                        if (cred.ExpiredTime >= DateTime.Now)
                        {
                            HttpContext.Current.User = cred;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A cookie that fails to decrypt, or a payload that fails to load, is published
                // here and the request continues with the user unchanged.
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// 获得当前信息信息
        /// </summary>
        /// <returns></returns>
        public static LgbCredentials GetCredentials()
        {
            // Re-reads the cookie on every call, so the result follows the cookie sent with this
            // request; null comes back when the current user is not LgbCredentials.
            LgbAuthentication.Authentication();
            LgbCredentials cred = null;
            if (HttpContext.Current.User is LgbCredentials)
            {
                cred = HttpContext.Current.User as LgbCredentials;
            }
            return cred;
        }

        /// <summary>
        /// 注销登陆状态
        /// </summary>
        public static void SignOut()
        {
            // The name is read before the user is cleared, because it is needed afterwards to
            // update the online list.
            string userName = HttpContext.Current.User.Identity.Name;
            HttpContext.Current.User = null;
            HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName].Value = null;
            // Clearing the incoming cookie as well means a later Authentication or GetCredentials
            // call in this same request sees an empty value and returns early.
            HttpCookie requestCookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (requestCookie != null) { requestCookie.Value = null; }
            FormsAuthentication.SignOut();

            // update user information
            if (!String.IsNullOrEmpty(userName))
            {
                LgbAuthentication.UpdateUserInfo(userName);
            }
        }

        /// <summary>
        /// 更新用户在线状态
        /// </summary>
        internal static void UpdateUserInfo(string userName)
        {
            if (!String.IsNullOrEmpty(userName))
            {
                LgbAuthentication.DecreaseUserList(userName);
            }
        }

        private static void DecreaseUserList(string userName)
        {
            if (String.IsNullOrEmpty(userName)) { return; }
            // The cache entry holds the logged-on users keyed by user name. Removal happens under
            // a lock on that dictionary instance, so other code changing it must lock the same
            // object.
            if (HttpRuntime.Cache["lgb__TrackUserListKey"] != null)
            {
                Dictionary<string, LgbLogonUserInfo> userInfos = HttpRuntime.Cache["lgb__TrackUserListKey"] as Dictionary<string, LgbLogonUserInfo>;
                if (userInfos == null) { return; }
                lock (userInfos) { if (userInfos.ContainsKey(userName)) { userInfos.Remove(userName); } }
                HttpRuntime.Cache["lgb__TrackUserListKey"] = userInfos;
            }
        }

        /// <summary>
        /// 跨 Application 调用前，改为以匿名（应用程序）身份而非模拟的客户端身份调用
        /// </summary>
        public WindowsImpersonationContext Authenticode()
        {
            // IntPtr.Zero reverts the thread to the process identity; calling Undo on the returned
            // context restores the impersonated client.
            return WindowsIdentity.Impersonate(IntPtr.Zero);
        }

        /// <summary>
        /// 保存身份验证信息
        /// </summary>
        public static bool LgbSaveCookies(string strUserName, string strPassword, DateTime issueDate, DateTime expireDate, bool isPersistent, string[] Roles, object cUserOID)
        {
            // Same as the full overload, with an empty user data value.
            return LgbSaveCookies(strUserName, strPassword, issueDate, expireDate, isPersistent, Roles, cUserOID, string.Empty);
        }

        /// <summary>
        /// 保存身份验证信息
        /// </summary>
        public static bool LgbSaveCookies(string strUserName, string strPassword, DateTime issueDate, DateTime expireDate, bool isPersistent, string[] Roles, object cUserOID, object cUserData)
        {
            // Stays false only when building or encrypting the ticket throws; the error is
            // published rather than rethrown.
            bool returnValue = false;
            LgbCredentials cred = new LgbCredentials(strUserName, strPassword, Roles);
            // One minute is added to the expiry, e.g. 10:00 becomes 10:01, for the ticket, the cookie
            // and the credentials.
            expireDate = expireDate.AddMinutes(1);
            // Null ids and null user data become empty strings before they go into the
            // credentials.
            if (cUserOID == null) { cUserOID = string.Empty; }
            if (cUserData == null) { cUserData = string.Empty; }
            cred.UserID = cUserOID;
            cred.UserData = cUserData;
            cred.ExpiredTime = expireDate;
            try
            {
                // The payload is read only after UserID, UserData and ExpiredTime have been
                // assigned.
                string userDaa = cred.Payload;
                FormsAuthenticationTicket authTicket = null;
                // Persistent tickets expire at the padded expireDate; session tickets get
                // DateTime.MaxValue and rely on the credentials' ExpiredTime instead.
                if (isPersistent)
                {
                    authTicket = new FormsAuthenticationTicket(2, strUserName, issueDate, expireDate, isPersistent, userDaa);
                }
                else
                {
                    authTicket = new FormsAuthenticationTicket(2, strUserName, issueDate, DateTime.MaxValue, isPersistent, userDaa);
                }

                HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(authTicket));
                // Expires is set only for persistent cookies that end after issue. For example,
                // issued 09:00 with expiry 10:00 becomes 10:01 and is written. An expiry of 08:58
                // becomes 08:59, which is not after 09:00, so the cookie is left without Expires
                // and lasts only for the browser session.
                if (expireDate > issueDate)
                {
                    if (isPersistent)
                    {
                        authCookie.Expires = expireDate;
                    }
                }
                HttpContext.Current.Response.Cookies.Add(authCookie);
                // Sets the user for the rest of this request, since the new cookie only comes back
                // on the next one.
                HttpContext.Current.User = cred;
                returnValue = true;
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
            return returnValue;
        }
    }
}
