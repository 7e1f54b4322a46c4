/*
 * Turns column descriptions into C# property source. Each column becomes a virtual get/set
 * property over a this.m_<column> field, typed by CodeType from the database type name, with a
 * summary comment when the column has caption text. Add appends columns, and ToString renders them
 * all in insertion order inside one region.
 */
using System.IO;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;

namespace Valleza.CodeDOM
{
	/// <summary>
	/// CodeMemberProperty 的摘要说明。
	/// </summary>
	public class CodeMemberProperty
	{
		protected ArrayList m_Propertys = new ArrayList();

		public CodeMemberProperty()
		{
		}

		public void Add(CodeFieldPropertyInfo[] oCodeFieldPropertyInfo)
		{
			m_Propertys.AddRange(oCodeFieldPropertyInfo);
		}

		public override string ToString()
		{
			StringBuilder myBuilder = new StringBuilder();
			IndentedTextWriter itw = new IndentedTextWriter(new StringWriter(myBuilder));
			itw.Indent=2;

			itw.WriteLine("#region 共有属性。");
			foreach(CodeFieldPropertyInfo item in m_Propertys)
			{
                // Empty caption text means no summary comment is emitted for that property.
                if (item.Properties.Length > 0)
                    itw.WriteLine(CodeComment.GenerateSummary(item.Properties, itw.Indent));
				// The property name is the column name unchanged, matching the m_ fields that the
				// generated methods refer to.
				string strWrite = string.Format("public virtual {0} {1}", CodeType.GetAttributeByDBType(item.TypeName), item.ColumnName);
				itw.WriteLine(strWrite);
				itw.WriteLine("{");
				itw.Indent++;
				itw.WriteLine("get");
				itw.WriteLine("{");
				itw.Indent++;
				itw.WriteLine(string.Format("return this.m_{0};", item.ColumnName));
				itw.Indent--;
				itw.WriteLine("}");
				itw.WriteLine("set");
				itw.WriteLine("{");
				itw.Indent++;
				itw.WriteLine(string.Format("this.m_{0} = value;", item.ColumnName));
				itw.Indent--;
				itw.WriteLine("}");
				itw.Indent--;
				itw.WriteLine("}");
			}
            itw.Write("#endregion");

			itw.Close();
			return myBuilder.ToString();
		}
	}
}
