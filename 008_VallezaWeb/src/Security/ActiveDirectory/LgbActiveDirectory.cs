/*
 * Looks up a user in Active Directory by account alias, binding with the given credentials and
 * trying each semicolon-separated domain in turn. It returns the first match's directory
 * properties, or null when none matches. GetPropertyValue reads the first value of one property
 * from such a collection as text.
 */
using System;
using System.DirectoryServices;

namespace Valleza.Security.ActiveDirectory
{
    /// <summary>
    /// 活动目录查询类
    /// </summary>
    public static class LgbActiveDirectory
    {
        /// <summary>
        /// 活动目录属性
        /// </summary>
        public enum ADPropertiesEnum
        {
            /// <summary>
            /// 名称（目录属性 name）
            /// </summary>
            Name
        }

        /// <summary>
        /// 依次在以分号分隔的各个域中按帐户别名查找用户，返回其属性集合；都找不到时返回 null
        /// </summary>
        /// <param name="domains">以分号分隔的域（目录路径，不含 LDAP://）</param>
        /// <param name="userName">绑定用的帐户</param>
        /// <param name="password">绑定用的密码</param>
        /// <param name="seed">种子，原样传入，不使用</param>
        /// <param name="alias">要查找的帐户别名（sAMAccountName）</param>
        public static PropertyCollection GetPropertiesByAlias(string domains, string userName, string password, string seed, string alias)
        {
            // Null or empty input and empty entries such as the middle of "a;;b" are skipped; with
            // no domain left, nothing is searched and null is returned.
            foreach (string domain in (domains ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                using (DirectoryEntry root = new DirectoryEntry("LDAP://" + domain, userName, password))
                using (DirectorySearcher searcher = new DirectorySearcher(root, "(sAMAccountName=" + alias + ")"))
                {
                    SearchResult result = searcher.FindOne();
                    if (result != null)
                    {
                        // The first domain with a match wins, and later domains are not queried.
                        return result.GetDirectoryEntry().Properties;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 取属性的第一个值的文本
        /// </summary>
        public static string GetPropertyValue(PropertyCollection properties, ADPropertiesEnum property)
        {
            // The lower-cased enum name is the directory property name, so Name reads "name"; a
            // missing or empty property gives an empty string.
            PropertyValueCollection values = properties[property.ToString().ToLowerInvariant()];
            return values == null || values.Count == 0 ? string.Empty : Convert.ToString(values[0]);
        }
    }
}
