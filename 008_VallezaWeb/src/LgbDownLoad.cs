/*
 * Moves files between this web server and its clients. It can stream a file on disk to the browser
 * in 10240-byte chunks and honour an HTTP Range header, write a whole file in one buffered
 * response, save a remote URL to disk with WebClient, or read a remote URL as text. CheckLocation
 * decides whether a URL points back at this server; the ranged download and the save-to-disk
 * method go ahead only when it returns false. Every method except GetDataFromInterface reads
 * HttpContext.Current, so those need a live request. Exceptions caught in the try blocks are
 * passed to ExceptionManager.Publish and reported as false or an empty string rather than
 * rethrown.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Valleza.ExceptionManagement;
using Valleza.Security;

namespace Valleza.Web
{
    /// <summary>
    /// 处理下载的类
    /// </summary>
    public static class LgbDownLoad
    {
        /// <summary>
        /// 判断文件位置是否合法
        /// </summary>
        /// <param name="strURL">文件地址</param>
        /// <returns>合法返回 true，不合法返回 false</returns>
        private static bool CheckLocation(string strURL)
        {
            // Becomes true as soon as one of this machine's own addresses is found in the URL.
            bool b = false;

            const string strLocal = "LOCALHOST"; // 针对 localhost 禁止下载
            const string str127 = "127.0.0.1"; // 针对 127.0.0.1 禁止下载

            // The host name the client used to reach this site, upper-cased so it can be compared
            // with the upper-cased URL below.
            string strSiteAdd = HttpContext.Current.Request.Url.Host.ToUpper();

            // 取得本机所有 IP 地址（页面设定下载此计算机在局域网上的IP地址，将禁止答应，目的防止通过外部IP访问内部资源）
            IPAddress[] address = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            strURL = strURL.Trim().ToUpper();

            /*
             * 功能一：判断本机局域网搜索是否含包含本机的IP地址，包含返回 true；不包含返回 false（防止通过 IP 进行外链接下载）
             */
            for (int i = 0; i < address.Length; i++)
            {
                // Each address from the host's entry is compared in its string form.
                if (strURL.IndexOf(address[i].ToString()) > 0)
                {
                    b = true;
                    break;
                }
            }
            return b || strURL.IndexOf(strLocal) > 0 || strURL.IndexOf(str127) > 0 || strURL.IndexOf(strSiteAdd) > 0;
        }

        /// <summary>
        /// 检查文件信息
        /// </summary>
        /// <param name="strFullPath">文件路径</param>
        private static void CheckFileInfo(string strFullPath)
        {
            // 查找日志目录
            string dir = Path.GetDirectoryName(strFullPath);
            // Makes sure the folder of the path exists, so a later open or save does not fail on a
            // missing directory.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Clearing the read-only attribute of an existing file lets a later write, such as
            // WebClient.DownloadFile, replace it.
            if (File.Exists(strFullPath))
            {
                // 去掉文件只读属性
                File.SetAttributes(strFullPath, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// 断点续传(分段下载大文件)
        /// </summary>
        /// <param name="strURL">HTTP下载路径（localhost下无法使用此方法）</param>
        /// <param name="strFullPath">文件路径</param>
        /// <param name="strClientFileName">客户端保存文件名（保存 Windows 系统文件需要扩展名）</param>
        /// <returns>成功返回 true；否则返回 false</returns>
        /// <param name="encoding">编码</param>
        public static bool IntermittentDownloadFileToClient(string strURL, string strFullPath, string strClientFileName, Encoding encoding)
        {
            // Stays false for a local URL, so that case returns false without publishing anything.
            bool blnResult = false;
            if (!CheckLocation(strURL))
            {
                // Declared outside the try so that finally can close it even when opening or
                // streaming fails.
                FileStream fileStream = null;
                try
                {
                    // 判断文件参数
                    CheckFileInfo(strFullPath);

                    // 加载文件（文件不存在时抛出异常）
                    fileStream = new FileStream(strFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    // 初始化二进制读入。
                    BinaryReader binaryReader = new BinaryReader(fileStream);

                    // 获取HTTP上下文，确定请求和响应对象
                    var request = HttpContext.Current.Request;
                    var response = HttpContext.Current.Response;

                    // 适配 Rang 字段
                    response.AddHeader("Accept-Ranges", "bytes");
                    // With buffering off, each chunk goes out when Flush is called instead of the
                    // whole range being held in memory.
                    response.Buffer = false;

                    // 由于我们可以从间断位置开始传输文件，所以我们需要一个标记开始和结束位置的变量，
                    long fileLength = fileStream.Length;   // 记录客户端要求的文件长度
                    // Without a Range header the whole file is sent. For example, a 25000-byte
                    // file gives start 0 and end 24999.
                    long startBytes = 0; // 记录客户端要求文件的开始字节数。默认为 0
                    long endBytes = fileLength - 1; // 记录客户端要求文件的结束字节数。默认为文件尾

                    // Range:请求头部中的一部分，告诉服务器开始传输文件内容的其实字节数。
                    // 紧跟Range 后面的一个等号，然后是一个整数，后面是一个连接符，然后又是一个整数。
                    // 如：Range 10-100
                    // range有可能存在，有可能不存在将情况分类当range等于空的时候开始下载文件，进行分段下载。
                    if (request.Headers["Range"] != null)
                    {
                        // 设置服务器状态码。
                        response.StatusCode = 206;
                        string range = request.Headers["Range"];
                        // A header such as "bytes=100-199" splits on '=' and '-' into
                        // ["bytes","100","199"]. ss[1] is the start and an optional ss[2] is the
                        // end.
                        string[] ss = range.Split(new char[] { '=', '-' });
                        startBytes = Convert.ToInt64(ss[1]);
                        // An open end such as "bytes=100-" leaves ss[2] empty and keeps the end at
                        // the last byte. An end past the file is cut down to length-1.
                        if (ss.Length > 2 && ss[2].Trim().Length > 0) endBytes = Math.Min(Convert.ToInt64(ss[2]), endBytes);
                        // 开始位置超出文件时不发送内容
                        if (startBytes > endBytes)
                        {
                            response.StatusCode = 416;
                            // Setting the end to start-1 makes the length zero. For example, with
                            // a 1000-byte file and "bytes=1500-", start is 1500 and end is 999, so
                            // the status becomes 416, end becomes 1499, Content-Length is 0 and no
                            // chunk is read.
                            endBytes = startBytes - 1;
                        }
                    }

                    // 向服务器发送header 信息
                    response.AddHeader("Content-Length", (endBytes - startBytes + 1).ToString());

                    // Content-Range :响应头部的一部分，告诉下载客户端，服务器此次传输了多少文件内容。
                    // Content-Range 也属于响应头部的一部分，长度是从已经传输的文件结尾到后面的需要传输的文件的长度。
                    // sector 的组成就是：start-end/file_length。跟Rang 意义相同。
                    if (response.StatusCode == 206)
                    {
                        // Sent only for 206. For example, "bytes=100-199" on a 1000-byte file
                        // gives "bytes 100-199/1000" with Content-Length 100.
                        response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", startBytes, endBytes, fileLength));
                    }

                    // 客户端保持连接
                    response.AddHeader("Connection", "Keep-Alive");
                    response.ContentType = "application/octet-stream";
                    // The client file name is URL-encoded with the caller's encoding so that
                    // non-ASCII names fit into the header.
                    response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(strClientFileName, encoding));

                    // 指定开始字节
                    binaryReader.BaseStream.Seek(startBytes, SeekOrigin.Begin);

                    // 大小为 10K
                    int maxCount = (int)Math.Ceiling((double)(endBytes - startBytes + 1) / 10240);

                    // 尝试输出每块文件
                    byte[] buffer = new byte[10240];
                    // The loop count is the range length divided by 10240, rounded up. For
                    // example, 25000 bytes gives 3 passes that read 10240, 10240 and 4520 bytes.
                    for (int i = 0; i < maxCount; i++)
                    {
                        // 判断是否是正常连接
                        if (!response.IsClientConnected)
                        {
                            // 如果连接断开
                            i = maxCount;
                        }
                        else
                        {
                            if (response.IsClientConnected)
                            {
                                // Reads no more than the bytes left up to endBytes inclusive, so
                                // the last chunk is shorter and nothing past the requested range
                                // is sent.
                                buffer = binaryReader.ReadBytes((int)Math.Min(10240, endBytes + 1 - binaryReader.BaseStream.Position));

                                // 文件尾部大小可能小于 10K
                                response.OutputStream.Write(buffer, 0, buffer.Length);
                                // With Buffer off, each flush sends one chunk, so at most one
                                // chunk is held at a time.
                                response.Flush();

                                // 清空
                                buffer = new byte[10240];
                            }
                        }
                    }
                    // Also reached when the client disconnected, because the loop just stops; true
                    // means no exception was thrown, not that every byte arrived.
                    blnResult = true;
                }
                catch (Exception ex)
                {
                    // you cannot call File Retrieve for localhost. use IP address instead.
                    ExceptionManager.Publish(ex);
                }
                finally
                {
                    if (fileStream != null) fileStream.Close();
                    HttpContext.Current.Response.Flush();
                    // Runs on success and on failure. The response is flushed and closed here, so
                    // the caller cannot write to it after this method returns.
                    HttpContext.Current.Response.Close();
                }
            }

            return blnResult;
        }

        /// <summary>
        /// 断点续传(分段下载大文件)
        /// </summary>
        /// <param name="strURL">HTTP下载路径（localhost下无法使用此方法）</param>
        /// <param name="strFullPath">文件路径</param>
        /// <param name="strClientFileName">客户端保存文件名（保存 Windows 系统文件需要扩展名）</param>
        /// <returns>成功返回 true；否则返回 false</returns>
        public static bool IntermittentDownloadFileToClient(string strURL, string strFullPath, string strClientFileName)
        {
            // File names are encoded as UTF-8 unless the caller passes an encoding.
            return IntermittentDownloadFileToClient(strURL, strFullPath, strClientFileName, Encoding.UTF8);
        }

        /// <summary>
        /// 下载文件。注意：本机下载无法使用此函数，需采用下列格式进行文件链接以触发该事件：http://ipaddress:port/path/
        /// 本方法（HttpResponse.WriteFile）
        /// </summary>
        /// <param name="strAbsoluteFullPath">带绝对路径的文件名</param>
        /// <param name="strClientFileName">客户端保存文件名</param>
        public static void DownloadFileToClient(string strAbsoluteFullPath, string strClientFileName)
        {
            // Uses UTF-8 as the response encoding.
            DownloadFileToClient(strAbsoluteFullPath, strClientFileName, Encoding.UTF8);
        }

        /// <summary>
        /// 下载文件。注意：本机下载无法使用此函数，需采用下列格式进行文件链接以触发该事件：http://ipaddress:port/path/
        /// 本方法（HttpResponse.WriteFile）
        /// </summary>
        /// <param name="strAbsoluteFullPath">带绝对路径的文件名</param>
        /// <param name="strClientFileName">客户端保存文件名</param>
        /// <param name="encoding">编码</param>
        public static void DownloadFileToClient(string strAbsoluteFullPath, string strClientFileName, Encoding encoding)
        {
            if (!File.Exists(strAbsoluteFullPath))
            {
                ExceptionManager.Publish(new FileNotFoundException("文件未找到！", strAbsoluteFullPath));
                // A missing file is published and the response is left untouched, so the calling
                // page still renders normally.
                return;
            }

            // 提供一个 FileInfo 对象
            FileInfo fileInfo = new FileInfo(strAbsoluteFullPath);

            // 清除输出流中的所有内容和HTTP标头（如果有）
            HttpContext.Current.Response.Clear();
            // Drops any output and headers already written, so only the file and its own headers
            // are sent.
            HttpContext.Current.Response.ClearHeaders();

            // 告诉客户端浏览器软件是否缓冲输出
            HttpContext.Current.Response.Buffer = true;

            // 当前的响应编码
            HttpContext.Current.Response.ContentEncoding = encoding;

            // 键入此文件的表头信息，如15000字节:
            // 向 HTTP 输出流中添加 HTTP 头，"Content-Length" 与具体数据长度对应（便于客户端浏览器得知文件信息）
            HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpContext.Current.Server.UrlEncode(strClientFileName));
            // The file size on disk tells the browser the total length. In this method the file
            // name goes through Server.UrlEncode; the encoding argument only sets ContentEncoding.
            HttpContext.Current.Response.AddHeader("Content-Length", fileInfo.Length.ToString());

            // 指定回应消息标头中 HTTP 内容的类型
            HttpContext.Current.Response.ContentType = "application/octet-stream";

            // 键入此文件的文本
            HttpContext.Current.Response.WriteFile(fileInfo.FullName);

            // 将当前所有的输出发送到客户端（请求滤波器）
            HttpContext.Current.Response.Flush();
            // End stops processing of the rest of the page once the file has been flushed.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 下载文件。
        /// 目前由于使用匿名身份用户ISUS_XXX访问下列代码，将无法写入目录文件；可采用模拟身份方式解决这一问题！
        /// 本方法（WebClient.DownloadFile）
        /// </summary>
        /// <param name="strURL">文件地址</param>
        /// <param name="strSaveAsFileName">保存的文件名</param>
        /// <returns>true：下载成功！false：下载失败！</returns>
        public static bool DownloadFileToLocation(string strURL, string strSaveAsFileName)
        {
            bool blnResult = false;
            bool blnLocal = CheckLocation(strURL);
            // Saving is refused when the URL points at this server.
            if (!blnLocal)
            {
                try
                {
                    // 判断参数
                    CheckFileInfo(strSaveAsFileName);

                    // 新建一个 WebClient 实例用以下载
                    using (WebClient objClient = new WebClient())
                    {
                        // 调用此对象的 DownloadFile 实例方法（指定下载文件存放路径）
                        objClient.DownloadFile(strURL, strSaveAsFileName);
                    }
                    // Reached only when DownloadFile returned without throwing.
                    blnResult = true;
                }
                catch (Exception ex)
                {
                    ExceptionManager.Publish(ex);
                }
            }
            else
            {
                // A local URL is reported as a published exception, and the method returns false.
                ExceptionManager.Publish(new Exception("本地文件不能下载！"));
            }
            return blnResult;
        }

        /// <summary>
        /// 获取接口数据
        /// </summary>
        /// <param name="strURL">接口URl地址</param>
        /// <returns>由接口返回的结果</returns>
        public static string GetDataFromInterface(string strURL)
        {
            return GetDataFromInterface(strURL, Encoding.UTF8);
        }

        /// <summary>
        /// 获取接口数据
        /// </summary>
        /// <param name="strURL">接口URl地址</param>
        /// <param name="encoding">编码</param>
        /// <returns>由接口返回的结果</returns>
        public static string GetDataFromInterface(string strURL, Encoding encoding)
        {
            WebClient myWebClient = new WebClient();
            StreamReader objReader = null;
            string ret = string.Empty;
            if (encoding == null)
            {
                // A null encoding falls back to UTF-8.
                encoding = Encoding.UTF8;
            }
            try
            {
                // 跨Applcation调用转换为客户端模拟调用,同时设置为模拟匿名
                var auth = new LgbAuthentication();
                auth.Authenticode();

                // 打开一个到URL的链接以读取它的数据
                objReader = new StreamReader(myWebClient.OpenRead(strURL), encoding);

                // 读取到结尾
                ret = objReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // 错误上报
                NameValueCollection values = new NameValueCollection();
                values.Add("URL", strURL);
                // The URL is attached to the published exception so the log shows which endpoint
                // failed; ret stays the empty string.
                ExceptionManager.Publish(ex, values);
            }
            finally
            {
                if (objReader != null)
                {
                    // Closing the StreamReader also closes the stream returned by OpenRead.
                    objReader.Close();
                }
            }

            // Holds the empty string when the request or the read failed.
            return ret;
        }
    }
}
