/*
 * Renders a server-side form element with id Form1 and method post, and returns the markup as
 * text. The form holds the added statement strings, one per line, in the order added.
 */
using System.IO;
using System.Web.UI;
using System.Text;
using System.Collections.Specialized;

namespace Valleza.CodeDOM.Html
{
    /// <summary>
    /// HtmlCodeForm 的摘要说明。
    /// </summary>
    public class HtmlCodeForm
    {
        protected StringCollection m_Statements = new StringCollection();
        public HtmlCodeForm()
        {
            
        }

        public void Add(string strStatement)
        {
            m_Statements.Add(strStatement);
        }

        public override string ToString()
        {
            //建立Html代码构造器。
            StringBuilder myBuilder = new StringBuilder();
            HtmlTextWriter hw = new HtmlTextWriter(new StringWriter(myBuilder));
            hw.Indent=2;
            //开始定义Form标签。
            hw.AddAttribute(HtmlTextWriterAttribute.Id,"Form1");
            hw.AddAttribute("method","post");
            hw.AddAttribute("runat","server");
            //开始逐行录入。
            hw.RenderBeginTag(HtmlTextWriterTag.Form);
            foreach(string strStatement in this.m_Statements)
                hw.WriteLine(strStatement);
            //停止增加。
            hw.RenderEndTag();
            // Closing flushes the writer so the builder holds the full markup.
            hw.Close();
            return myBuilder.ToString();
        }
    }
}
