/*
 * Forms-authentication principal carrying a name, roles, a user ID, free user data and an expiry
 * time, convertible to and from one string through Payload. Every field is percent-escaped before
 * joining with '|', and each role before joining with ',', so separators inside values survive the
 * round trip. After reading a payload, UserID and UserData are strings, not their original types.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using System.Web.Security;

namespace Valleza.Security
{
    /// <summary>
    /// 用户凭据类：HttpContext.User 保存的身份，可写入表单验证票据的 UserData
    /// </summary>
    [Serializable]
    public class LgbCredentials : IPrincipal
    {
        private GenericIdentity m_Identity;
        private string[] m_Roles;
        private object m_UserID;
        private object m_UserData;
        private DateTime m_ExpiredTime;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbCredentials()
            : this(string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// 构造函数，有效期取表单验证的超时时间
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码（不写入凭据和票据）</param>
        /// <param name="roles">角色</param>
        public LgbCredentials(string userName, string password, string[] roles)
        {
            this.m_Identity = new GenericIdentity(userName ?? string.Empty, "Forms");
            this.m_Roles = roles ?? new string[0];
            // Expiry starts at the local current time plus the forms timeout.
            this.m_ExpiredTime = DateTime.Now.Add(FormsAuthentication.Timeout);
        }

        /// <summary>
        /// 用户编号
        /// </summary>
        public object UserID
        {
            set
            {
                this.m_UserID = value;
            }
            get
            {
                return this.m_UserID;
            }
        }

        /// <summary>
        /// 用户数据
        /// </summary>
        public object UserData
        {
            set
            {
                this.m_UserData = value;
            }
            get
            {
                return this.m_UserData;
            }
        }

        /// <summary>
        /// 凭据过期时间
        /// </summary>
        public DateTime ExpiredTime
        {
            set
            {
                this.m_ExpiredTime = value;
            }
            get
            {
                return this.m_ExpiredTime;
            }
        }

        /// <summary>
        /// 用户身份
        /// </summary>
        public IIdentity Identity
        {
            get { return this.m_Identity; }
        }

        /// <summary>
        /// 是否属于指定角色
        /// </summary>
        public bool IsInRole(string role)
        {
            // Matching is exact and case-sensitive, because Array.IndexOf uses string equality.
            return Array.IndexOf(this.m_Roles, role) >= 0;
        }

        /// <summary>
        /// 写入票据 UserData 的字符串：用户名、角色、用户编号、用户数据和过期时间
        /// </summary>
        public string Payload
        {
            get
            {
                // Roles are escaped here so a comma inside a role cannot split it, and escaped
                // once more with the other fields below.
                string[] escapedRoles = Array.ConvertAll(this.m_Roles, Uri.EscapeDataString);
                // Example: name "a|b", roles x and "y,z", ID 7 and no user data give
                // "a%7Cb|x%2Cy%252Cz|7||" followed by the expiry ticks.
                return string.Join("|", Array.ConvertAll(new[] { this.m_Identity.Name, string.Join(",", escapedRoles), Convert.ToString(this.m_UserID, CultureInfo.InvariantCulture), Convert.ToString(this.m_UserData, CultureInfo.InvariantCulture), this.m_ExpiredTime.Ticks.ToString(CultureInfo.InvariantCulture) }, Uri.EscapeDataString));
            }

            set
            {
                // Unescaping the outer layer restores the comma-joined role list, which is split
                // and unescaped again below; a value with fewer than five parts throws on
                // indexing.
                string[] parts = Array.ConvertAll(value.Split('|'), Uri.UnescapeDataString);
                this.m_Identity = new GenericIdentity(parts[0], "Forms");
                // An empty role field yields no roles rather than one empty role.
                this.m_Roles = parts[1].Length == 0 ? new string[0] : Array.ConvertAll(parts[1].Split(','), Uri.UnescapeDataString);
                this.m_UserID = parts[2];
                this.m_UserData = parts[3];
                this.m_ExpiredTime = new DateTime(long.Parse(parts[4], CultureInfo.InvariantCulture));
            }
        }
    }
}
