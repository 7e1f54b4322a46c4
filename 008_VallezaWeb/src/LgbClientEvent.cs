/*
 * Builds client-side JavaScript and HTML snippets for ASP.NET Web Forms pages and attaches them to
 * a Page. The Script* and Html* methods only produce text, either built inline with StringBuilder
 * or read from manifest resources in this assembly decoded as GB2312. The Register* methods add
 * that text to a page through ClientScript under fixed keys, so a shared function is defined once
 * per page. They then set handler attributes on individual controls that call those functions with
 * per-control values. The class keeps no state, and RegisterLoadingEvent also writes straight to
 * the response.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Web;
using System.Reflection;
using System.Web.UI;

namespace Valleza.Web
{
    /// <summary>
    /// 为客户端事件编辑方便的类
    /// </summary>
    public static class LgbClientEvent
    {
        /// <summary>
        /// 将指定 javascription 串联到 "&lt;script language='javascript'>　&lt;/script>" 之间
        /// </summary>
        /// <param name="strJavaScription">javascription 字符串</param>
        /// <returns>串联后的 javascription</returns>
        public static string ConcatJavaScript(string strJavaScription)
        {
            // Only adds the opening and closing tags around the input, so the input must be bare
            // JavaScript. The Register* methods use it for resource scripts and generated
            // functions that carry no tags of their own.
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language=\"javascript\">\n");
            sb.Append(strJavaScription);
            sb.Append("\n</script>");
            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回用于该子窗口关闭之后刷新父窗口的脚本, 并执行关闭操作
        /// </summary>
        /// <returns>脚本</returns>
        public static string ScriptWindowReloadSubWindowClose()
        {
            // The if has no braces, so it guards only the opener reload. window.close() runs
            // whether or not an opener exists, so the child closes even when it was not opened by
            // another window.
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='javascript'>\n");
            sb.Append("if(window.opener!=null)\n");
            sb.Append("window.opener.location.reload();\n");
            sb.Append("window.close();\n");
            sb.Append("</script>\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回用于该子窗口打开之前刷新父窗口的脚本
        /// </summary>
        /// <returns>脚本</returns>
        public static string ScriptWindowReloadSubWindowOpen()
        {
            // Same opener check as the closing variant, but without window.close(), so the current
            // window stays open after the parent reloads.
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='javascript'>\n");
            sb.Append("if(window.opener!=null)\n");
            sb.Append("window.opener.location.reload();\n");
            sb.Append("</script>\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回一个关闭当前窗口的脚本
        /// </summary>
        /// <returns>脚本</returns>
        public static string ScriptWindowClose()
        {
            // Passes the literal "window", so the emitted statement is window.close(); and closes
            // the window that runs the script.
            return ScriptWindowClose("window");
        }

        /// <summary>
        /// 脚本返回一个关闭指定窗口的脚本
        /// </summary>
        /// <param name="strWindow">window 对象</param>
        /// <returns>脚本</returns>
        public static string ScriptWindowClose(string strWindow)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='javascript'>\n");
            // strWindow is inserted as a JavaScript expression, not a string literal. For example,
            // "parent" gives parent.close(); and "top.frames[0]" gives top.frames[0].close();.
            sb.AppendFormat("{0}.close();\n", strWindow);
            sb.Append("</script>\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回用于指定 URL 的脚本
        /// </summary>
        /// <param name="strPageName">页</param>
        /// <returns>脚本</returns>
        public static string ScriptWindowLocation(string strPageName)
        {
            // Defaults the target to "window", so only the current window or frame navigates.
            return ScriptWindowLocation("window", strPageName);
        }

        /// <summary>
        /// 脚本返回指定窗口定向到指定页的脚本
        /// </summary>
        /// <param name="strFrame">窗口名或框架名</param>
        /// <param name="strPageName">页</param>
        /// <returns>脚本</returns>
        public static string ScriptWindowLocation(string strFrame, string strPageName)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='javascript'>\n");
            // The frame name is emitted as an expression, while the page name goes through
            // JavaScriptStringEncode inside double quotes. A quote or backslash in the URL is
            // therefore escaped and stays part of the literal. For example, ("top", "Login.aspx")
            // gives top.location="Login.aspx";.
            sb.AppendFormat("{0}.location=\"{1}\";\n", strFrame, HttpUtility.JavaScriptStringEncode(strPageName));
            sb.Append("</script>\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回弹出一个信息对话框的脚本
        /// </summary>
        /// <param name="strMsg">消息</param>
        /// <returns>脚本</returns>
        public static string ScriptPopAlert(string strMsg)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language=\"javascript\">\n");
            // The message is JavaScript-string encoded before it goes into the double-quoted alert
            // argument, so quotes or line breaks in it are escaped.
            sb.AppendFormat("alert(\"{0}\");\n", HttpUtility.JavaScriptStringEncode(strMsg));
            sb.Append("</script>\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回弹出一个确认对话框的脚本
        /// </summary>
        /// <param name="strMsg">确认消息</param>
        /// <returns>脚本</returns>
        public static string ScriptPopConfirm(string strMsg)
        {
            // No script tags are added, because the text is meant for an inline handler such as
            // onclick. There, returning the result of confirm lets Cancel (false) stop the
            // element's default action.
            string strJavaFun = "return window.confirm(\"{0}\");\n";
            strJavaFun = string.Format(strJavaFun, HttpUtility.JavaScriptStringEncode(strMsg));
            return strJavaFun;
        }

        /// <summary>
        /// 返回用于指定 Java fun 在该页的默认 ENTER 按钮上执行一个 click 事件的脚本
        /// <remarks>该 javascript 事件必须指定参数 -> 默认 ENTER 按钮的 id</remarks>
        /// </summary>
        /// <param name="JavascriptFunctionName">指定 java fun 名称</param>
        /// <returns>脚本</returns>
        private static string ScriptDefaultEnterButton(string JavascriptFunctionName)
        {
            // Builds a named keydown handler. The button id is not baked in: each caller passes it
            // as enterButtonID, so one definition serves every text box that
            // RegisterDefaultEnterEvent wires up.
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language=\"javascript\">\n");
            sb.AppendFormat("function {0}(enterButtonID)\n", JavascriptFunctionName);
            sb.Append("{\n");
            // Reads the global event object instead of a handler parameter. The generated call
            // from RegisterDefaultEnterEvent passes only the button id.
            sb.Append("var e = event.srcElement;\n");
            sb.Append("var k = event.keyCode;\n");
            // Key code 13 is Enter. Textareas are skipped so Enter still inserts a line break
            // there instead of clicking the button.
            sb.Append("if(k == 13 && e.type != \"textarea\")\n");
            sb.Append("{\n");
            sb.Append("var defaultenter = document.getElementById(enterButtonID);\n");
            sb.Append("if(defaultenter != null)\n");
            sb.Append("defaultenter.click();\n");
            // After the click, bubbling is cancelled and returnValue is set to false. Together
            // these keep the Enter key from reaching parent elements and from triggering the
            // browser's own default action.
            sb.Append("event.cancelBubble = true;\n");
            sb.Append("event.returnValue = false;\n");
            sb.Append("}\n");
            sb.Append("}\n");
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回检测长度 fun
        /// </summary>
        /// <param name="JavascriptFunctionName">Javascript fun 名称</param>
        /// <returns>脚本</returns>
        public static string ScriptCheckLength(string JavascriptFunctionName)
        {
            // The resource script is returned without script tags. RegisterCheckLengthEvent wraps
            // it with ConcatJavaScript before registering it.
            Assembly a = Assembly.GetExecutingAssembly();
            // Manifest resource names are the assembly name, then the folder, then the file,
            // joined by dots. For an assembly named Valleza.Web this gives
            // "Valleza.Web.Javascript.lgb_checkLength.js".
            string strAssembly = a.GetName().Name + ".Javascript." + "lgb_checkLength.js";
            // If no resource has this name, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException. The same applies to every
            // resource loader in this class.
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJavascription = reader.ReadToEnd();
            reader.Close();
            // Every occurrence of the placeholder name in the resource text is replaced by the
            // caller's name. This renames the function, and any calls to it, to the name that
            // ScriptConfirmCheckLength and the click handler use.
            strJavascription = strJavascription.Replace("lgb__checkTextboxLength", JavascriptFunctionName);
            return strJavascription;
        }

        /// <summary>
        /// 返回确认检测长度 fun
        /// </summary>
        /// <param name="JavascriptConfirmFunctionName">Javascript 确认 fun 名称</param>
        /// <param name="JavaScriptFunctionName">被调用 check length fun</param>
        /// <returns>脚本</returns>
        private static string ScriptConfirmCheckLength(string JavascriptConfirmFunctionName, string JavaScriptFunctionName)
        {
            StringBuilder sb = new StringBuilder();

            // Emits the wrapper that the OnClick attribute calls. It receives the control id,
            // limit, message and flag as run-time arguments, so one definition serves every
            // control.
            sb.AppendFormat("function {0}(eventCheckValueControlID, iLength, strErrorMsg, isContains)\n", JavascriptConfirmFunctionName);
            sb.Append("{\n");
            // Delegates to the renamed length check, which must be defined on the page by the time
            // of the click. When that check returns false, the wrapper shows the message and
            // returns false so the click is cancelled.
            sb.AppendFormat("if(!{0}(eventCheckValueControlID, iLength, isContains))\n", JavaScriptFunctionName);
            sb.Append("{\n");
            sb.Append("alert(strErrorMsg);\n");
            sb.Append("return false;\n");
            sb.Append("}\n");
            sb.Append("return true;\n");
            sb.Append("}\n");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回检测特殊字符长度 fun
        /// </summary>
        /// <param name="JavascriptFunctionName">Javascript fun 名称</param>
        /// <param name="eventCheckValueControlID">检测 txtBox 元素</param>
        /// <param name="strSpecialCharCollect">特殊字符集合</param>
        /// <param name="strErrorMsg">错误提示信息</param>
        /// <param name="isContains">字符串 value 中是否包含此集合</param>
        /// <returns>脚本</returns>
        public static string ScriptCheckSpecialChar(string JavascriptFunctionName, string eventCheckValueControlID, string strSpecialCharCollect, string strErrorMsg, bool isContains)
        {
            strErrorMsg = HttpContext.Current.Server.HtmlEncode(strErrorMsg);

            StringBuilder sb = new StringBuilder();

            sb.Append("<script language=\"javascript\">\n");

            // The helper has a fixed name and reads all of its inputs from its arguments, so one
            // copy per page works for any control and character set.
            sb.Append("function isInSpecialCharCollect(eventCheckValueControlID, strSpecialCharCollect, isContains)\n");
            sb.Append("{\n");
            sb.Append("var Letters = strSpecialCharCollect;\n");
            sb.Append("var i;\n");
            sb.Append("var c;\n");
            // A missing element shows a diagnostic alert and returns false. The caller then also
            // alerts strErrorMsg and cancels the click.
            sb.Append("var strSpecialChar = document.getElementById(eventCheckValueControlID);\n");
            sb.Append("if(strSpecialChar == null)\n");
            sb.Append("{\n");
            sb.Append("alert(\"Error at function isInSpecialCharCollect: not find \" + eventCheckValueControlID + \" control\");\n");
            sb.Append("return false;\n");
            sb.Append("}\n");
            // From here on strSpecialChar holds the field's text, not the element. An empty value
            // skips the loop and reaches return true, so an empty field always passes.
            sb.Append("strSpecialChar = strSpecialChar.value;\n");
            sb.Append("for(i=0;i<strSpecialChar.length;i++)\n");
            sb.Append("{\n");
            sb.Append("c=strSpecialChar.charAt(i);\n");
            // With isContains ('True' or true), every character must appear in the set. The first
            // one that does not returns false.
            sb.Append("if(String(isContains).toLowerCase()==\"true\")\n");
            sb.Append("{\n");
            sb.Append("if(Letters.indexOf(c)<0)\n");
            sb.Append("return false;\n");
            sb.Append("}\n");
            // With any other flag value, the set is a forbidden list, and the first character
            // found in it returns false. For example, with set "<>'" and value "a<b", 'a' passes
            // and '<' fails.
            sb.Append("else\n");
            sb.Append("{\n");
            sb.Append("if(Letters.indexOf(c)>=0)\n");
            sb.Append("return false;\n");
            sb.Append("}\n");
            sb.Append("}\n");
            sb.Append("return true;\n");
            sb.Append("}\n");

            // The public wrapper takes the same values as run-time arguments from the OnClick
            // attribute built in RegisterCheckSpecialCharEvent, so the page needs only one
            // registration.
            sb.AppendFormat("function {0}(eventCheckValueControlID, strSpecialCharCollect, strErrorMsg, isContains)\n", JavascriptFunctionName);
            sb.Append("{\n");

            // Returns false to the handler on failure after alerting the message. Because the
            // handler is "return ...", this cancels the button's click and any postback it would
            // start.
            sb.Append("if(!isInSpecialCharCollect(eventCheckValueControlID, strSpecialCharCollect, isContains))\n");
            sb.Append("{\n");
            sb.Append("alert(strErrorMsg);\n");
            sb.Append("return false;\n");
            sb.Append("}\n");
            sb.Append("return true;\n");

            sb.Append("}\n");
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回使浏览器退回前一页的脚本
        /// </summary>
        /// <returns>脚本</returns>
        public static string ScriptHistoryBack()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language=\"javascript\">\n");
            // The whole block goes through RegisterStartupScript in RegisterHistoryBackEvent, so
            // it runs as the page loads and sends the browser back without user action.
            sb.Append("history.back(-1);");
            sb.Append("</script>");
            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回一个最大化 html 窗口
        /// </summary>
        /// <param name="strObjectClientID">对象名称</param>
        /// <returns>脚本</returns>
        public static string ScriptMaxWindow(string strObjectClientID)
        {
            StringBuilder sb = new StringBuilder();
            // Declares an object element with the caller's id and a Command parameter of Maximize.
            // The script below then calls Click() on that id. The id must be a valid JavaScript
            // identifier, because it is emitted bare.
            sb.AppendFormat("<OBJECT id=\"{0}\" type=\"application/x-oleobject\" classid=\"clsid:adb880a6-d8ff-11cf-9377-00aa003b7a11\" VIEWASTEXT>\n\r", strObjectClientID);
            sb.Append("<PARAM name=\"Command\" value=\"Maximize\">\n");
            sb.Append("</OBJECT>\n");
            sb.Append("<script language = \"javascript\">\n\r");
            // Refers to the object by its id as a global name, so the object markup must come
            // before this script, which is the order used here.
            sb.AppendFormat("{0}.Click();\n", strObjectClientID);
            sb.Append("</script>");
            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回一个最小化 html 窗口
        /// </summary>
        /// <param name="strObjectClientID">对象名称</param>
        /// <returns>脚本</returns>
        public static string ScriptMinWindow(string strObjectClientID)
        {
            StringBuilder sb = new StringBuilder();
            // Identical to ScriptMaxWindow except that the Command parameter is Minimize.
            sb.AppendFormat("<OBJECT id=\"{0}\" type=\"application/x-oleobject\" classid=\"clsid:adb880a6-d8ff-11cf-9377-00aa003b7a11\" VIEWASTEXT>\n\r", strObjectClientID);
            sb.Append("<PARAM name=\"Command\" value=\"Minimize\">\n");
            sb.Append("</OBJECT>\n");
            sb.Append("<script language = \"javascript\">\n\r");
            sb.AppendFormat("{0}.Click();\n", strObjectClientID);
            sb.Append("</script>");
            return sb.ToString();
        }

        /// <summary>
        /// 脚本返回关闭该 html 窗口
        /// </summary>
        /// <param name="strObjectClientID">对象名称</param>
        /// <returns>脚本</returns>
        public static string ScriptCloseWindow(string strObjectClientID)
        {
            StringBuilder sb = new StringBuilder();

            // Identical to ScriptMaxWindow except that the Command parameter is Close.
            sb.AppendFormat("<OBJECT id=\"{0}\" type=\"application/x-oleobject\" classid=\"clsid:adb880a6-d8ff-11cf-9377-00aa003b7a11\" VIEWASTEXT>\n\r", strObjectClientID);
            sb.Append("<PARAM name=\"Command\" value=\"Close\">\n");
            sb.Append("</OBJECT>\n");
            sb.Append("<script language = \"javascript\">\n\r");
            sb.AppendFormat("{0}.Click();\n", strObjectClientID);
            sb.Append("</script>");

            return sb.ToString();
        }

        /// <summary>
        /// 返回日历脚本
        /// </summary>
        /// <returns>Javascript 脚本</returns>
        public static string ScriptCalendar()
        {
            // Returns the resource text as stored, with no tags or renaming. RegisterCalendarEvent
            // wraps it before registering.
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Javascript." + "lgb_Calendar.js";
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJavascription = reader.ReadToEnd();
            reader.Close();
            return strJavascription;
        }

        /// <summary>
        /// 返回日历 Html
        /// </summary>
        /// <returns>日历 Html</returns>
        public static string HtmlCalendar()
        {
            // Reads from the Html folder instead of Javascript, giving a resource name such as
            // "Valleza.Web.Html.Calendar.htm" for an assembly named Valleza.Web. The markup is
            // returned unchanged.
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Html." + "Calendar.htm";
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJavascription = reader.ReadToEnd();
            reader.Close();
            return strJavascription;
        }

        /// <summary>
        /// 返回 loading Javascript
        /// </summary>
        /// <param name="strMsgInfo">提示信息：lgb_Loading.js</param>
        /// <returns>Javascript</returns>
        private static string HtmlLoading(string strMsgInfo)
        {
            string strHtml = "lgb_Loading.js";
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Javascript." + strHtml;
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));

            // The marker div is written ahead of the wrapped script, so the div is already in the
            // document when that script runs.
            string strJavascription = "<div id=\"lgb__LoadingDiv\">&nbsp;</div>" + ConcatJavaScript(reader.ReadToEnd());
            reader.Close();

            // A null or empty message leaves the placeholder text in place. Otherwise every
            // "__lgbMsgInfo" in the combined markup is replaced with the message as given.
            if (strMsgInfo != null && strMsgInfo.Length > 0)
            {
                strJavascription = strJavascription.Replace("__lgbMsgInfo", strMsgInfo);
            }

            return strJavascription;
        }

        /// <summary>
        /// 返回 loading Javascript
        /// </summary>
        /// <returns>Javascript</returns>
        private static string ScriptLoading()
        {
            // Emits only a call with its own tags. lgb__HideWait must already be defined, from the
            // markup RegisterLoadingEvent writes earlier in the response, when this block runs.
            return "<script>lgb__HideWait();</script>";
        }

        /// <summary>
        /// 返回多文件上传页面 Html
        /// </summary>
        /// <returns>Html</returns>
        public static string HtmlMultiUpLoad()
        {
            // Returns the upload page markup unchanged. The matching script comes from
            // ScriptMultiUpLoad and is registered by RegisterMultiUpLoadEvent.
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Html." + "lgb_MultiUpLoad.htm";
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJavascription = reader.ReadToEnd();
            reader.Close();
            return strJavascription;
        }

        /// <summary>
        /// 返回多文件上传页面 Javascript
        /// </summary>
        /// <returns>Javascript</returns>
        public static string ScriptMultiUpLoad()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            // The resource name is built exactly as written here, including the casing "Upload".
            // Manifest resource lookup compares names exactly, so it must match the embedded
            // file's name.
            string strAssembly = a.GetName().Name + ".Javascript." + "lgb_MultiUpload.js";
            System.IO.StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJavascription = reader.ReadToEnd();
            reader.Close();
            return strJavascription;
        }

        /// <summary>
        /// 设置父窗口为 multipart/form-data 格式
        /// </summary>
        /// <param name="c">当前控件</param>
        /// <returns>如果设置成功返回 true 失败则返回 false</returns>
        public static bool SetParentFormEnctype(Control c)
        {
            // Walks up the control tree starting at c itself, so c may be the form. The
            // precondition is that c is not null, because the first miss dereferences
            // ObjCtl.Parent.
            HtmlForm form = null;
            Control ObjCtl = c;
            do
            {
                if (ObjCtl is HtmlForm)
                    break;
                else
                    ObjCtl = ObjCtl.Parent;
            }
            while (ObjCtl != null);
            // Reaching the root without meeting an HtmlForm leaves ObjCtl null, and the method
            // reports false without changing anything.
            if (ObjCtl == null)
                return false;
            form = ObjCtl as HtmlForm;
            // multipart/form-data is the encoding under which a browser posts the contents of file
            // inputs. The property is written only when it differs, and true is returned either
            // way.
            if (form.Enctype != "multipart/form-data")
                form.Enctype = "multipart/form-data";
            return true;
        }

        /// <summary>
        /// 在指定页上注册 multi UpLoad 客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterMultiUpLoadEvent(Page eventPage)
        {
            string strKey = "__lgbMultiUpLoad";
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // The resource script has no tags, so it is wrapped with ConcatJavaScript. The
                // fixed key keeps repeated calls in one request from adding a second copy.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, ConcatJavaScript(LgbClientEvent.ScriptMultiUpLoad()));
            }
        }

        /// <summary>
        /// 在指定页上注册客户端资源包含
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="IncludeResourceFileName">需注册的客户端资源名称</param>
        public static void RegisterClientScriptInclude(Page eventPage, string IncludeResourceFileName)
        {
            // The key is the file name without folder or extension. For example, "~/js/menu.js"
            // gives "menu", so two includes with the same file name in different folders share one
            // key.
            string key = Path.GetFileNameWithoutExtension(IncludeResourceFileName);
            if (!eventPage.ClientScript.IsClientScriptIncludeRegistered(eventPage.GetType(), key))
            {
                eventPage.ClientScript.RegisterClientScriptInclude(key, IncludeResourceFileName);
            }
        }

        /// <summary>
        /// 在指定页上注册日历客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterCalendarEvent(Page eventPage)
        {
            string strKey = "__lgbCalendarJavascript";
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // Registers the calendar script once per page under a fixed key. Controls on the
                // page rely on this single copy instead of each adding their own.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, ConcatJavaScript(LgbClientEvent.ScriptCalendar()));
            }
        }

        /// <summary>
        /// 在指定页上注册 Loading 客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterLoadingEvent(Page eventPage)
        {
            RegisterLoadingEvent(eventPage, string.Empty);
        }

        /// <summary>
        /// 在指定页上注册 Loading 客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="strMsgInfo">Loading 信息提示：lgb_Loading.js</param>
        public static void RegisterLoadingEvent(Page eventPage, string strMsgInfo)
        {
            // The loading markup is written straight to the response and flushed before the page
            // renders. The browser can show it while the rest of the page is still being produced.
            eventPage.Response.Write(LgbClientEvent.HtmlLoading(strMsgInfo));
            eventPage.Response.Flush();

            // The script that hides the loading markup is registered on every request that writes it.
            string strKey = "__lgbLoadingEvent";
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, LgbClientEvent.ScriptLoading());
            }
        }

        /// <summary>
        /// 在指定页上注册 doHistoryBackEvent 客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterHistoryBackEvent(Page eventPage)
        {
            string strKey = "__lgbHistoryBack";
            // Registered as a startup script instead of a script block, so it is emitted near the
            // end of the form and runs after the form's elements are parsed.
            if (!eventPage.ClientScript.IsStartupScriptRegistered(strKey))
            {
                eventPage.ClientScript.RegisterStartupScript(eventPage.GetType(), strKey, LgbClientEvent.ScriptHistoryBack());
            }
        }

        /// <summary>
        /// 在指定页上并指定 TxtBox 上注册 fun 在事件源上触发客户端 click 事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="eventSource">事件源</param>
        /// <param name="eventActive">激活事件的组件</param>
        public static void RegisterDefaultEnterEvent(Page eventPage, WebControl eventSource, WebControl eventActive)
        {
            string strFunctionName = "__lgbEnterEvent";
            string strJavascriptFunctionName = "fun{0}";
            // The function name becomes "fun__lgbEnterEvent" while the registration key stays
            // "__lgbEnterEvent". All text boxes on the page share the one definition.
            strJavascriptFunctionName = string.Format(strJavascriptFunctionName, strFunctionName);

            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strFunctionName))
            {
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strFunctionName, LgbClientEvent.ScriptDefaultEnterButton(strJavascriptFunctionName));
            }
            string strJS = "{0}('{1}');";
            // Only the target button's ClientID is bound per control. For example, a button with
            // ClientID "btnSave" gives fun__lgbEnterEvent('btnSave');.
            strJS = string.Format(strJS, strJavascriptFunctionName, eventActive.ClientID);
            // Assigning the attribute replaces any OnKeyDown handler already set on the source
            // control.
            eventSource.Attributes["OnKeyDown"] = strJS;
        }

        /// <summary>
        /// 在指定页上并指定 TxtBox 上注册鼠标划过获取焦点事件
        /// </summary>
        /// <param name="txtBox">事件源</param>
        public static void RegisterTextBoxSelectAllEvent(TextBox txtBox)
        {
            // Hovering gives the box focus, and the focus handler then selects its whole text, so
            // the content is selected as soon as the mouse passes over it. Existing handlers on
            // these two attributes are replaced.
            txtBox.Attributes["OnMouseOver"] = "this.focus();";
            txtBox.Attributes["OnFocus"] = "this.select();";
        }

        /// <summary>
        /// 在指定页上并指定 TxtBox 上注册 fun check length 在事件源上触发 click 事件，当不符合条件时显示提示信息
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="eventCheckValueControl">检测对象组件</param>
        /// <param name="eventActive">激活事件的组件</param>
        /// <param name="iLength">特殊字符数</param>
        /// <param name="strErrorMsg">如果不符合指定条件后的提示消息</param>
        /// <param name="isContains">字符串 value 中是否包含此集合</param>
        public static void RegisterCheckLengthEvent(Page eventPage, TextBox eventCheckValueControl, WebControl eventActive, int iLength, string strErrorMsg, bool isContains)
        {
            string strJavascriptFunctionName = "lgb{0}";
            string strFunctionName = "__lgbCheckLength";
            string strConfirmFunctionName = "__lgbConfirmCheckLength";

            // The confirm name must be formatted first, because the next line overwrites the
            // template variable with the check name. Swapping the two lines would format an
            // already formatted string.
            string strConfirmJavascriptFunctionName = string.Format(strJavascriptFunctionName, strConfirmFunctionName);
            strJavascriptFunctionName = string.Format(strJavascriptFunctionName, strFunctionName);

            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strFunctionName))
            {
                // The keys are the unprefixed names ("__lgbCheckLength",
                // "__lgbConfirmCheckLength"), while the JavaScript functions get the "lgb" prefix.
                // Each block is added once per page however many controls are wired.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strFunctionName, LgbClientEvent.ConcatJavaScript(LgbClientEvent.ScriptCheckLength(strJavascriptFunctionName)));
            }

            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strConfirmFunctionName))
            {
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strConfirmFunctionName, LgbClientEvent.ConcatJavaScript(LgbClientEvent.ScriptConfirmCheckLength(strConfirmJavascriptFunctionName, strJavascriptFunctionName)));
            }

            // Every argument is passed as a quoted string, so the limit arrives as text. For
            // example, ClientID "txtName", limit 20, message "Too long" and true give return
            // lgb__lgbConfirmCheckLength('txtName', '20', 'Too long', 'True');.
            string strJS = "return {0}('{1}', '{2}', '{3}', '{4}');";
            strJS = string.Format(strJS, strConfirmJavascriptFunctionName, HttpUtility.JavaScriptStringEncode(eventCheckValueControl.ClientID), iLength, HttpUtility.JavaScriptStringEncode(strErrorMsg), isContains);
            // Returning the wrapper's result from OnClick lets a failed check cancel the click.
            // The attribute replaces any earlier OnClick on that control.
            eventActive.Attributes["OnClick"] = strJS;
        }

        /// <summary>
        /// 在指定页上注册 fun check special char 在指定组件上触发 click 事件，当不符合条件时显示提示信息
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="eventCheckValueControl">检测对象组件</param>
        /// <param name="eventActive">激活事件的组件</param>
        /// <param name="strSpecialCharCollect">不允许的的特殊字符串</param>
        /// <param name="strErrorMsg">如果不符合指定条件后的提示消息</param>
        /// <param name="isContains">字符串 value 中是否包含此集合</param>
        public static void RegisterCheckSpecialCharEvent(Page eventPage, TextBox eventCheckValueControl, WebControl eventActive, string strSpecialCharCollect, string strErrorMsg, bool isContains)
        {
            // The registration key is "lgb__lgbRegisterCheckSpecialChar" and the function becomes
            // "funlgb__lgbRegisterCheckSpecialChar". Several controls can share the block because
            // their values travel in the call below.
            string strFunctionName = "lgb__lgbRegisterCheckSpecialChar";
            string strJavascriptFunctionName = "fun{0}";
            strJavascriptFunctionName = string.Format(strJavascriptFunctionName, strFunctionName);
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strFunctionName))
            {
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strFunctionName, LgbClientEvent.ScriptCheckSpecialChar(strJavascriptFunctionName, eventCheckValueControl.ClientID, strSpecialCharCollect, strErrorMsg, isContains));
            }
            string strJS = "return {0}('{1}', '{2}', '{3}', '{4}');";
            // The arguments are passed as quoted strings, so isContains reaches the script as the
            // text 'True' or 'False', which the script reads as the flag it names. Each value except
            // the bool is JavaScript-string encoded so that quotes in the ids, the character set or
            // the message cannot end the literal early.
            strJS = string.Format(strJS, strJavascriptFunctionName, HttpUtility.JavaScriptStringEncode(eventCheckValueControl.ClientID), HttpUtility.JavaScriptStringEncode(strSpecialCharCollect), HttpUtility.JavaScriptStringEncode(strErrorMsg), isContains);
            eventActive.Attributes["OnClick"] = strJS;
        }

        /// <summary>
        /// 在指定页上注册 doPopAlertEvent 客户端事件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        /// <param name="strInfoMsg">需弹出窗口显示的信息</param>
        public static void RegisterPopAlertEvent(Page eventPage, string strInfoMsg)
        {
            string strKey = "__lgbRegisterPopAlert";
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // The message is fixed into the script when it is first registered. Later calls in
                // the same request with another message find the key taken, so only the first
                // alert appears.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, LgbClientEvent.ScriptPopAlert(strInfoMsg));
            }
        }

        /// <summary>
        /// 返回下拉框检索脚本
        /// </summary>
        /// <returns>Javascript 脚本</returns>
        public static string ScriptDropDownList()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Javascript." + "lgb_DropDownList.js";
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJs = reader.ReadToEnd();
            reader.Close();
            // Returns the resource script unchanged and without tags.
            // RegisterDropDownListKeyBoardEvent wraps it before registering.
            return strJs;
        }

        /// <summary>
        /// 在指定页上注册客户端键盘事件以便检索 DropDownList 控件
        /// </summary>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterDropDownListKeyBoardEvent(Page eventPage)
        {
            string strKey = "__lgbDropDownList";
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // Adds the wrapped drop-down script once per page under "__lgbDropDownList", so
                // several lists on one page share a single copy.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, LgbClientEvent.ConcatJavaScript(LgbClientEvent.ScriptDropDownList()));
            }
        }

        /// <summary>
        /// 在指定页上注册 file 中的脚本
        /// </summary>
        /// <param name="strFileName">脚本文件名</param>
        /// <param name="eventPage">事件页面</param>
        public static void RegisterScriptFromFile(string strFileName, Page eventPage)
        {
            // A path that does not exist on the server is ignored silently, and nothing is
            // registered.
            if (!File.Exists(strFileName))
                return;

            // The file is read with StreamReader's default encoding, not the GB2312 used for the
            // embedded resources.
            StreamReader sr = new StreamReader(strFileName);
            string strScript = sr.ReadToEnd();
            sr.Close();

            string strKey = Path.GetFileNameWithoutExtension(strFileName);
            if (!eventPage.ClientScript.IsClientScriptBlockRegistered(eventPage.GetType(), strKey))
            {
                // Passing true makes ASP.NET add the script tags, so the file must contain bare
                // JavaScript. The key comes from the file name alone, as in
                // RegisterClientScriptInclude.
                eventPage.ClientScript.RegisterClientScriptBlock(eventPage.GetType(), strKey, strScript, true);
            }
        }

        /// <summary>
        /// 脚本返回验证是否是正确数值的脚本
        /// </summary>
        /// <returns>Javascript 脚本</returns>
        public static string ScriptValidateNumeric()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            string strAssembly = a.GetName().Name + ".Javascript." + "GridNumericGo.js";
            StreamReader reader = new StreamReader(a.GetManifestResourceStream(strAssembly), Encoding.GetEncoding("GB2312"));
            string strJs = reader.ReadToEnd();
            reader.Close();
            // Returns the resource script without tags. RegisterValidateNumeric asks ClientScript
            // to add them.
            return strJs;
        }

        /// <summary>
        /// 注册方法验证是否是正确数值的客户端脚本
        /// </summary>
        /// <param name="p">当前 page</param>
        public static void RegisterValidateNumeric(Page p)
        {
            string strKey = "lgb__ValidateNumeric";
            if (!p.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // addScriptTags is true here, unlike the blocks wrapped with ConcatJavaScript,
                // because ScriptValidateNumeric returns bare code.
                p.ClientScript.RegisterClientScriptBlock(p.GetType(), strKey, LgbClientEvent.ScriptValidateNumeric(), true);
            }
        }

        /// <summary>
        /// 注册方法验证是否是正确数值的客户端脚本
        /// </summary>
        /// <param name="p">当前 page</param>
        /// <param name="txtBox">需验证的组件</param>
        public static void RegisterValidateNumeric(Page p, TextBox txtBox)
        {
            LgbClientEvent.RegisterValidateNumeric(p);
            // Registers the shared script first, then wires the text box. Returning false from a
            // keypress handler stops the key from being entered, which is how the function the
            // script provides can block characters.
            txtBox.Attributes.Add("OnKeyPress", "return ValidateNumeric();");
        }

        /// <summary>
        /// 脚本返回用于设置控件显示状态的脚本
        /// </summary>
        /// <returns>脚本</returns>
        public static string ScriptSetDisplayStyle()
        {
            StringBuilder sb = new StringBuilder();
            // The function name comes from the resource string F_SetDisplayStyle.
            // RegisterSetDisplayStyle builds its call text from the same resource, so definition
            // and call always agree.
            sb.AppendFormat("function {0}(controlID, state)\n", Properties.Resources.F_SetDisplayStyle);
            sb.Append("{\n");
            sb.Append("var e = document.getElementById(controlID);\n");
            // An id that matches no element is ignored, so the call does nothing instead of
            // raising a script error.
            sb.Append("if(e != null)\n");
            sb.Append("e.style.display = state;\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// 返回控件配置显示状态的脚本
        /// </summary>
        /// <param name="p">当前 page</param>
        /// <param name="controlID">控件名称</param>
        /// <param name="state">状态</param>
        /// <returns>用于配置控件显示状态的脚本</returns>
        public static string RegisterSetDisplayStyle(Page p, string controlID, string state)
        {
            // An empty id is rejected as well as null, both through ArgumentNullException.
            if (string.IsNullOrEmpty(controlID))
                throw new ArgumentNullException("controlID");
            // A null state is turned into an empty string. Setting display to "" clears the inline
            // value, so the element falls back to its stylesheet or default display.
            if (string.IsNullOrEmpty(state))
                state = string.Empty;
            LgbClientEvent.RegisterSetDisplayStyle(p);
            // The returned text is a call expression with no trailing semicolon, for the caller to
            // place in a handler. For example, ("pnlInfo", "none") gives name('pnlInfo', 'none'),
            // with name taken from the resource.
            return string.Format("{0}('{1}', '{2}')", Properties.Resources.F_SetDisplayStyle, HttpUtility.JavaScriptStringEncode(controlID), HttpUtility.JavaScriptStringEncode(state));
        }

        /// <summary>
        /// 注册用于设置控件显示状态的脚本
        /// </summary>
        /// <param name="p">当前 page</param>
        public static void RegisterSetDisplayStyle(Page p)
        {
            string strKey = "lgb__SetDisplayStyle";
            if (!p.ClientScript.IsClientScriptBlockRegistered(strKey))
            {
                // Registered with addScriptTags true because ScriptSetDisplayStyle returns bare
                // code. The key ensures the definition appears once even when
                // RegisterSetDisplayStyle(p, controlID, state) is called for many controls.
                p.ClientScript.RegisterClientScriptBlock(p.GetType(), strKey, LgbClientEvent.ScriptSetDisplayStyle(), true);
            }
        }
    }
}
