/*
 * Renders an HTML head element that holds a title and four meta tags, and returns the markup as
 * text. ToString builds it through an HtmlTextWriter over a StringBuilder. The title comes from
 * the constructor argument and is written as given, without HTML encoding.
 */
using System;
using System.Web.UI;

namespace Valleza.CodeDOM.Html
{
    /// <summary>
    /// 获取Html开始标签。
    /// </summary>
    public class HtmlCodeHeader
    {
        protected string m_Title = string.Empty;

        /// <summary>
        /// 获取Html开始标签。
        /// </summary>
        /// <param name="strTitle"></param>
        public HtmlCodeHeader(string strTitle)
        {
            m_Title = strTitle;
        }

        /// <summary>
        /// 重载输出。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            HtmlTextWriter oOut = new HtmlTextWriter(new System.IO.StringWriter(strBuilder));
            oOut.Indent = 1;
            // This explicit tab indents the opening head tag.
            oOut.Write("\t");
            oOut.RenderBeginTag(HtmlTextWriterTag.Head);

            // The tag name comes from the enum member's name, so it is written as "Title" with a
            // capital T.
            oOut.WriteFullBeginTag(HtmlTextWriterTag.Title.ToString());
            oOut.Write(m_Title);
            oOut.WriteEndTag(HtmlTextWriterTag.Title.ToString());

            oOut.WriteLine();

            // AddAttribute calls queue attributes that the next RenderBeginTag writes onto its
            // tag, so they must come before it.
            oOut.AddAttribute(HtmlTextWriterAttribute.Name, "GENERATOR");
            oOut.AddAttribute("Content", "GenerateCodeTools");
            // Author is filled in at render time from the current user's domain and account name,
            // joined as domain/user.
            oOut.AddAttribute("Author", string.Format("{0}/{1}", Environment.UserDomainName, Environment.UserName));
            oOut.RenderBeginTag(HtmlTextWriterTag.Meta);
            oOut.RenderEndTag();

            oOut.WriteLine();

            oOut.AddAttribute(HtmlTextWriterAttribute.Name, "CODE_LANGUAGE");
            oOut.AddAttribute("Content", "C#");
            oOut.RenderBeginTag(HtmlTextWriterTag.Meta);
            oOut.RenderEndTag();

            oOut.WriteLine();

            oOut.AddAttribute(HtmlTextWriterAttribute.Name, "vs_defaultClientScript");
            oOut.AddAttribute("Content", "JavaScript");
            oOut.RenderBeginTag(HtmlTextWriterTag.Meta);
            oOut.RenderEndTag();

            oOut.WriteLine();

            oOut.AddAttribute(HtmlTextWriterAttribute.Name, "vs_targetSchema");
            oOut.AddAttribute("Content", "http://schemas.microsoft.com/intellisense/ie5");
            oOut.RenderBeginTag(HtmlTextWriterTag.Meta);
            oOut.RenderEndTag();

            // This last RenderEndTag closes the head element opened at the start.
            oOut.RenderEndTag();

            oOut.Close();

            return strBuilder.ToString();
        }
    }
}
