/*
 * Renders an HTML body element with MS_POSITIONING="GridLayout" and returns it as text. The body
 * contains the assigned form's markup followed by the stored statements.
 */
using System.IO;
using System.Web.UI;
using System.Text;
using System.Collections.Specialized;

namespace Valleza.CodeDOM.Html
{
	/// <summary>
	/// HtmlCodeBody 的摘要说明。
	/// </summary>
	public class HtmlCodeBody
	{
		protected HtmlCodeForm m_Form	= null;
		protected StringCollection	m_Statements = new StringCollection(); 

		public HtmlCodeBody()
		{

		}

		public HtmlCodeForm Form
		{
			get{return m_Form;}
			set{m_Form = value;}
		}

		public override string ToString()
		{
			//建立Html代码构造器。
			StringBuilder myBuilder = new StringBuilder();
			HtmlTextWriter hw = new HtmlTextWriter(new StringWriter(myBuilder));
			hw.Indent=1;
			// The opening body tag is preceded by a literal tab; Indent 1 governs the lines
			// written after it.
			hw.Write("\t");
			//开始定义Body标签。
			hw.AddAttribute("MS_POSITIONING","GridLayout");
			//开始逐行录入。
			hw.RenderBeginTag(HtmlTextWriterTag.Body);
			// A missing form is skipped, and statements are written in insertion order.
			if(null != m_Form) hw.WriteLine(m_Form.ToString());
			foreach(string strStatement in this.m_Statements)
				hw.WriteLine(strStatement);
			//停止增加。
			hw.RenderEndTag();
			hw.Close();
			return myBuilder.ToString();
		}
	}
}
