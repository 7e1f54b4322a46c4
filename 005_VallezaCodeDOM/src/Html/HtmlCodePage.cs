/*
 * Assembles a complete .aspx page as text: the Page directive, an HTML 4.0 doctype, then the
 * header's and body's own markup inside an Html element. The constructor fixes the directive's
 * values from the page name and namespace. Header and Body are optional and are skipped when null.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Text;

namespace Valleza.CodeDOM.Html
{
    /// <summary>
    /// HtmlCodePage 的摘要说明。
    /// </summary>
    public class HtmlCodePage
    {
        protected string m_PageName = String.Empty;
        protected string m_Language = "c#";
        protected string m_Codebehind = "{0}.aspx.cs";
        protected bool m_AutoEventWireup = false;
        protected string m_Inherits = String.Empty;
        protected HtmlCodeHeader m_Header = null;
        protected HtmlCodeBody m_Body = null;

        public HtmlCodePage(string strPageName, string strNameSpace)
        {
            m_PageName = strPageName;
            // The code-behind name follows the page name, so "Login" gives "Login.aspx.cs".
            m_Codebehind = string.Format(m_Codebehind, strPageName);
            // A page named Default, in any letter case, inherits from "_Default", so namespace
            // "App" gives "App._Default". m_PageName keeps the unprefixed name.
            if (string.Compare("Default", strPageName, true) == 0)
                strPageName = "_" + strPageName;
            m_Inherits = strNameSpace + "." + strPageName;
        }

        public HtmlCodeBody Body
        {
            get{return m_Body;}
            set{m_Body = value;}
        }

        public HtmlCodeHeader Header
        {
            get { return m_Header; }
            set { m_Header = value; }
        }

        public override string ToString()
        {
            //建立Html代码构造器。
            StringBuilder myBuilder = new StringBuilder();
            HtmlTextWriter hw = new HtmlTextWriter(new StringWriter(myBuilder));
            //写入页面指令。
            hw.WriteLine(string.Format(
                "<%@ Page language=\"{0}\" Codebehind=\"{1}\" AutoEventWireup=\"{2}\" Inherits=\"{3}\" %>",
                m_Language, m_Codebehind, m_AutoEventWireup.ToString().ToLower(), m_Inherits));
            //开始逐行录入。
            hw.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >");
            hw.WriteFullBeginTag("Html");
            hw.WriteLine();
            if(null != m_Header) hw.WriteLine(m_Header.ToString());
            if (null != m_Body) hw.WriteLine(m_Body.ToString());
            //停止增加。
            hw.WriteEndTag("Html");
            hw.Close();
            return myBuilder.ToString();
        }
    }
}
