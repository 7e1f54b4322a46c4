using System.Collections.Generic;
using System.Web;

namespace Valleza.Web
{
    /// <summary>
    /// Authenticating logon users using asp.net authentication class
    /// </summary>
    public static class LgbTrackUser
    {
        /// <summary>
        /// cache 键值
        /// </summary>
        private static readonly string cacheKey = "lgb__TrackUserListKey";

        /// <summary>
        /// 取得被列表被记录的人员列表
        /// </summary>
        /// <returns>登录用户列表</returns>
        public static Dictionary<string, LgbLogonUserInfo> RetrieveLogonUsers()
        {
            // The list is read from the application-wide cache, which all requests share.
            Dictionary<string, LgbLogonUserInfo> userTrackList = HttpRuntime.Cache[cacheKey] as Dictionary<string, LgbLogonUserInfo>;

            // 没有创建用户列表那么创建新列表
            if (userTrackList == null)
            {
                // A missing list yields a fresh empty dictionary. That dictionary is not added to
                // the cache.
                userTrackList = new Dictionary<string, LgbLogonUserInfo>();
            }

            return userTrackList;
        }
    }
}
