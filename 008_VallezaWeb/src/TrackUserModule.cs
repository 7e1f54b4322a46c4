using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;

namespace Valleza.Web
{
    /// <summary>
    /// 跟踪在线用户
    /// </summary>
    public class TrackUserModule : IHttpModule, IRequiresSessionState
    {
        /// <summary>
        /// 在线用户列表的缓存键值
        /// </summary>
        public const string TrackeUserListKey = "lgb__TrackUserListKey";

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        /// <param name="context"></param>
        public void Init(HttpApplication context)
        {
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        }

        void context_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            // Anonymous requests are tracked by session ID instead of user name; a handler without
            // session state leaves them untracked.
            string userName = HttpContext.Current.User.Identity.Name;
            if (string.IsNullOrEmpty(userName) && HttpContext.Current.Session != null) userName = HttpContext.Current.Session.SessionID;
            if (!string.IsNullOrEmpty(userName))
            {
                LgbLogonUserInfo userInfo = new LgbLogonUserInfo(userName);
                // The per-user cache entry acts as a marker: while it exists the user is not added
                // again, and its sliding 10-minute expiry marks the user as gone.
                if (HttpContext.Current.Cache[userName] == null)
                {
                    IncreaseUserList(userName, userInfo);
                    // The stored value is the user name itself, which RetrieveUsers passes on when
                    // the entry expires.
                    HttpContext.Current.Cache.Insert(userName, userName, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10), CacheItemPriority.Normal, RetrieveUsers);
                }
            }
        }

        /// <summary>
        /// 将用户加入在线用户列表
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="userInfo">用户登录信息</param>
        private void IncreaseUserList(string userName, LgbLogonUserInfo userInfo)
        {
            if (string.IsNullOrEmpty(userName)) return;
            // The list entry has no expiry or dependency, but it can still be evicted under memory
            // pressure, after which a new list starts.
            if (HttpContext.Current.Cache[TrackeUserListKey] == null)
            {
                Dictionary<string, LgbLogonUserInfo> newList = new Dictionary<string, LgbLogonUserInfo>();
                newList.Add(userName, userInfo);
                HttpContext.Current.Cache.Insert(TrackeUserListKey, newList);
                return;
            }
            Dictionary<string, LgbLogonUserInfo> userList = HttpContext.Current.Cache[TrackeUserListKey] as Dictionary<string, LgbLogonUserInfo>;
            if (userList == null) return;
            // Duplicate names are ignored, so the first LgbLogonUserInfo for a name is kept. The
            // list is shared by all requests, so it is changed under its lock.
            lock (userList) if (!userList.ContainsKey(userName)) userList.Add(userName, userInfo);
            HttpContext.Current.Cache[TrackeUserListKey] = userList;
        }

        /// <summary>
        /// 缓存移除回调方法，用户缓存过期时更新用户信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="reason"></param>
        public virtual void RetrieveUsers(string key, object value, CacheItemRemovedReason reason)
        {
            // Only sliding expiry refreshes the user; explicit removal or eviction for memory does
            // nothing.
            if (reason == CacheItemRemovedReason.Expired && value != null)
                LgbAuthentication.UpdateUserInfo(value.ToString());
        }
    }
}
