/*
 * Emits the source of a C# enum inside a #region, with one member per database column. The
 * constructor copies the column infos into a list. ToString then writes the declaration at the
 * Indent level, and puts a CodeComment summary above each member whose description text is
 * non-empty.
 */
using System.Collections;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;

namespace Valleza.CodeDOM
{
    /// <summary>
    /// 获取数据库单个列生产列枚举类。
    /// </summary>
    public class CodeEnum
    {
        protected string m_strEnumName = string.Empty;
        protected ArrayList m_Fields = new ArrayList();
        protected int m_Indent = 0;

        /// <summary>
        /// 构造。
        /// </summary>
        /// <param name="strEnumName">列名称</param>
        /// <param name="oCodeFieldPropertyInfos">列枚举结合</param>
        public CodeEnum(string strEnumName, CodeFieldPropertyInfo[] oCodeFieldPropertyInfos)
        {
            m_strEnumName = strEnumName;
            // A null array throws here; an empty one yields an enum with no members.
            foreach (CodeFieldPropertyInfo oCodeField in oCodeFieldPropertyInfos)
            {
                m_Fields.Add(oCodeField);
            }
        }

        /// <summary>
        /// 获取或设置枚举类的缩进范围。
        /// </summary>
        public int Indent
        {
            get
            {
                return m_Indent;
            }
            set
            {
                m_Indent = value;
            }
        }

        /// <summary>
        /// 获取列枚举类生成代码。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            IndentedTextWriter oWriter = new IndentedTextWriter(new StringWriter(strBuilder));
            oWriter.Indent = Indent;
            oWriter.WriteLine("#region {0} 枚举。", m_strEnumName);

            oWriter.WriteLine(CodeComment.GenerateSummary(string.Format("数据库表 {0} 字段枚举。", m_strEnumName), oWriter.Indent));
            // The enum name gets a Col prefix: for the name Users the line reads "public enum
            // ColUsers".
            oWriter.WriteLine(string.Format("public enum Col{0}", m_strEnumName));
            oWriter.WriteLine("{");
            // Members sit one level deeper than the braces; the matching decrement follows the
            // loop.
            oWriter.Indent++;
            foreach (CodeFieldPropertyInfo item in m_Fields)
            {
                if (item.Properties.Length > 0)
                {
                    oWriter.WriteLine(CodeComment.GenerateSummary(item.Properties, oWriter.Indent));
                }
                // Every member, the last one included, ends with a comma, which C# accepts in enum
                // bodies.
                oWriter.WriteLine(item.ColumnName + ",");
            }
            oWriter.Indent--;
            oWriter.WriteLine("}");
            oWriter.Write("#endregion");

            oWriter.Close();
            return strBuilder.ToString();
        }
    }
}
