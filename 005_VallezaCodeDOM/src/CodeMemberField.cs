/*
 * Collects column infos and renders them as protected field declarations inside a #region, one per
 * column. CodeType turns each database type name into a C# type keyword and a default initializer.
 */
using System.Collections;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
namespace Valleza.CodeDOM
{
    public class CodeMemberField
    {
        /// <summary>
        /// The template slots are type, column name and initializer; an int column Age renders
        /// "protected int m_Age = 0;".
        /// </summary>
        protected string m_strFieldName = "protected {0} m_{1} = {2};";

        protected ArrayList m_Fields = new ArrayList();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public CodeMemberField()
        {
        }

        /// <summary>
        /// 添加变量。
        /// </summary>
        /// <param name="oCodeFieldPropertyInfo"></param>
        public void Add(CodeFieldPropertyInfo[] oCodeFieldPropertyInfo)
        {
            // Repeated calls append, so a column added twice is declared twice.
            m_Fields.AddRange(oCodeFieldPropertyInfo);
        }

        /// <summary>
        /// 产生变量整个代码段。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            IndentedTextWriter oWriter = new IndentedTextWriter(new StringWriter(strBuilder));
            // Indentation is fixed at level 2, whatever the caller's nesting.
            oWriter.Indent = 2;
            oWriter.WriteLine("#region 可继承私有变量。");
            string strFieldStatement;
            foreach (CodeFieldPropertyInfo item in m_Fields)
            {
                // An empty description skips the summary block but still emits the field.
                if (item.Properties.Length > 0)
                {
                    oWriter.WriteLine(CodeComment.GenerateSummary(item.Properties, oWriter.Indent));
                }
                strFieldStatement = string.Format(m_strFieldName, CodeType.GetAttributeByDBType(item.TypeName), item.ColumnName, CodeType.GetInitExpressionByType(item.TypeName));
                oWriter.WriteLine(strFieldStatement);
            }
            oWriter.Write("#endregion");
            oWriter.Close();
            return strBuilder.ToString();
        }
    }
}
