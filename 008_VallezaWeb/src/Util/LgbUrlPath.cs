/*
 * Classifies path strings without touching the disk: directory separators, UNC shares,
 * drive-absolute paths, "./" or "../" relative paths, "~/" application-relative paths and rooted
 * paths. ResolveUrl uses IsAppRelativePath to map a URL typed in the designer to a project file's
 * physical path through the designer host and IWebApplication services. The separator list is
 * filled once in the static constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Web.UI.Design;

namespace Valleza.Web.Util
{
    /// <summary>
    /// UrlPath 操作类
    /// </summary>
    public static class LgbUrlPath
    {
        /// <summary>
        /// App 相对物理路径的特性，此处仅指的是当前应用程序路径下的子目录，存在于当前目录之下
        /// </summary>
        internal const char appRelativePhsicalCharcater = '.';

        /// <summary>
        /// App相对路径的特性，也就是相对于当前应用程序的路径
        /// </summary>
        internal const char appRelativeCharacter = '~';

        /// <summary>
        /// App相对路径标识
        /// </summary>
        internal const string appRelativeCharacterString = "~/";

        /// <summary>
        /// 可用于UrlPath的占位符URL 
        /// </summary>
        private const string dummyProtocolAndServer = "file://foo";

        /// <summary>
        /// 存放斜杠标识的列表
        /// </summary>
        private static List<char> s_slashChars;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static LgbUrlPath()
        {
            // Holds both platform separators, which on Windows are '\\' and '/', so every check
            // accepts either slash.
            s_slashChars = new List<char>();
            s_slashChars.Add(Path.DirectorySeparatorChar);
            s_slashChars.Add(Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// 判断内容是否为斜杠标识字符，也就是包含"/"或者"\\"
        /// </summary>
        /// <param name="ch">字符串内容</param>
        /// <returns>若为true，则表示包含斜杠标识，若为false，则表示不包含</returns>
        public static bool IsDirectorySeparatorChar(char ch)
        {
            return s_slashChars.Contains(ch);
        }

        /// <summary>
        /// 判断路径的形式是否为UNC(命名约定)形式的，不保证此目录物理确实存在，仅仅是判断其是否为UNC(命名约定),
        /// 例如：//server/share/dir 和 \\server\share\dir
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>如果为UNC(命名约定)形式的，则返回true;否则返回false</returns>
        public static bool IsUncSharePath(string path)
        {
            // Needs at least three characters, so "//server" and "\\\\server" match but "//" alone
            // does not.
            return (path.Length > 2 && IsDirectorySeparatorChar(path[0]) && IsDirectorySeparatorChar(path[1]));
        }

        /// <summary>
        /// 判断路径是否为物理绝对路径
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>如果为物理绝对路径，则返回true;否则返回false</returns>
        public static bool IsAbsolutePhysicalPath(string path)
        {
            // 1) "C:"
            // 2) "C:/"
            // 3) "C:\"
            // 4) IsUncSharePath
            return (path != null && (((path.Length > 2) && (path[1] == Path.VolumeSeparatorChar) && IsDirectorySeparatorChar(path[2]))
                || IsUncSharePath(path)));
        }

        /// <summary>
        /// 判断当前路径是否为独立路径，独立路径是指 ./目录/文件 或者 ../目录/文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>若为独立路径，则返回true;若不为独立路径，则返回false</returns>
        public static bool IsRelativePhysicalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Slashes are normalised first; for example "../img/a.png" becomes "..\\img\\a.png",
            // which starts with "..\\". A path such as "img/a.png" returns false.
            return path.Replace("/", "\\").IndexOf(".\\") == 0 || path.Replace("/", "\\").IndexOf("..\\") == 0;
        }

        /// <summary>
        /// 判断路径是否为相对的应用程序路径，就是当前应用程序路径下的目录文件路径
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>是则返回true,不是则返回false</returns>
        public static bool IsAppRelativePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Only a leading "~" followed by the alternate separator counts; for example "~/a.xml"
            // is true, while "~" and "~\\a.xml" are false.
            return path[0] == appRelativeCharacter && path.Length > 1 && path[1] == Path.AltDirectorySeparatorChar;
        }

        /// <summary>
        /// 判断这个路径是否为根
        /// 如果为空符串的话，则返回true,如果不为空串则为判断其是否为斜杠标识
        /// </summary>
        /// <param name="basepath">路径名</param>
        /// <returns>当为空串，或者斜杠形式则返回true;否则返回false</returns>
        public static bool IsRooted(string basepath)
        {
            // A null or empty path counts as rooted, as does any path that starts with a
            // separator.
            return (String.IsNullOrEmpty(basepath) || s_slashChars.Contains(basepath[0]));
        }

        /// <summary>
        /// Manipulating UrlPath For VS rendering 
        /// 解析URL为绝对URL
        /// 参考http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconapplicationrelativevirtualpaths.asp
        /// </summary>
        /// <param name="component">组件</param>
        /// <param name="relativeUrl">相对URL</param>
        /// <returns>绝对URL</returns>
        public static string ResolveUrl(IComponent component, string relativeUrl)
        {
            string ret = relativeUrl;

            // 获取设计器主机
            IDesignerHost host = (IDesignerHost)component.Site.GetService(typeof(IDesignerHost));
            if (host == null)
            {
                // When a designer service is missing, the input is returned unchanged rather than
                // failing.
                return ret;
            }

            WebFormsRootDesigner rootDesigner = host.GetDesigner(host.RootComponent) as WebFormsRootDesigner;
            if (rootDesigner == null)
            {
                return ret;
            }

            IWebApplication service = (IWebApplication)component.Site.GetService(typeof(System.Web.UI.Design.IWebApplication));
            if (service == null)
            {
                return ret;
            }

            if (IsAppRelativePath(ret))
            {
                // Only "~/" URLs are resolved by the root designer before the project lookup.
                ret = rootDesigner.ResolveUrl(ret);
            }

            // For example, "~/data/a.xml" is resolved by the root designer and then looked up as a
            // project item, whose PhysicalPath is returned. A URL with no matching item comes back
            // in its resolved form.
            IProjectItem projectItem = service.GetProjectItemFromUrl(ret);
            if (projectItem == null)
            {
                return ret;
            }

            // The physical path of the file.
            ret = projectItem.PhysicalPath;

            return ret;
        }
    }
}
