/*
 * Maps database column type names, compared in lower case, to what a code generator needs: a C#
 * type keyword, a default initializer, a System.Type, a web edit control, and C# expressions that
 * turn a member value into text for SELECT, INSERT and UPDATE statements. Every expression builder
 * refers to the member as m_ plus the column name, which is the naming CodeMemberField declares.
 * An instance gathers prewritten member text, and ToString wraps that text in a partial class
 * declaration. Enums for table kinds and constraint kinds follow the class.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valleza.Web.UI.WebControls;

namespace Valleza.CodeDOM
{
    /// <summary>
    /// 数据库字段类型。
    /// </summary>

    public class CodeType
    {
        /// <summary>
        /// 数据库约束。
        /// </summary>
        public static readonly string[] ConstrainType =
		{
			"",
			"PRIMARY KEY",
			"FOREIGN KEY",
			"UNIQUE",
			"CHECK"
		};

        /// <summary>
        /// Microsoft SQLSERVER DATATYPE。
        /// </summary>
        public static readonly string[] SqlServerDataType =
		{
			"bigint","binary","bit","char","datetime","decimal","float","image","int","money","nchar",
			"ntext","numeric","nvarchar","real","smallmoney","smallint","smalldatetime","sql_variant",
			"text","timestamp","tinyint","uniqueidentifier","varbinary","varchar","xml"
		};

        /// <summary>
        ///  Oracle Database类型。
        /// </summary>
        public static readonly string[] OracleDataType =
		{
			"NUMBER","NVARCHAR2","DATE","CLOB","BLOB","LONG"
		};

        /// <summary>
        /// 数据库类型名。
        /// </summary>
        protected string m_strTypeName = string.Empty;

        /// <summary>
        /// 变量集合。
        /// </summary>
        protected StringCollection m_Fields = new StringCollection();

        /// <summary>
        /// 属性集合。
        /// </summary>
        protected StringCollection m_Propertys = new StringCollection();

        /// <summary>
        /// 方法集合。
        /// </summary>
        protected StringCollection m_Methods = new StringCollection();

        /// <summary>
        /// 内嵌类型集合。
        /// </summary>
        protected StringCollection m_Types = new StringCollection();

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="strTypeName"></param>
        public CodeType(string strTypeName)
        {
            // The name is used verbatim as the class name in ToString; nothing checks it.
            m_strTypeName = strTypeName;
        }

        /// <summary>
        /// 获取Select语句初始化表达式语句。
        /// </summary>       
        internal static string GetInitDBSelectExpression(CodeFieldPropertyInfo oCodeFieldPropertyInfo)
        {
            string strSelect = string.Empty;
            // ToLower makes the match case-insensitive, so "INT" and "int" are the same; a null
            // TypeName throws. Each case returns C# source, not SQL. The literal "{0}" is passed
            // as an argument so the emitted code keeps its own placeholder. For column Age of type
            // int the result is string.Format(System.Globalization.CultureInfo.InvariantCulture, "
            // and Age = {0}", this.m_Age); which produces a " and Age = …" condition fragment.
            switch (oCodeFieldPropertyInfo.TypeName.ToLower())
            {
                case "bit":
                    // The bool member becomes the string 1 or 0, so a true m_Active yields " and
                    // Active = 1".
                    strSelect = string.Format("string.Format(\" and {0} = {1}\", this.m_{0}?\"1\":\"0\");", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "smallint":
                case "tinyint":
                case "int":
                case "bigint":
                case "numeric":
                case "number":
                case "decimal":
                case "money":
                    // Integer and decimal members are formatted with the invariant culture, so a
                    // decimal 1.5 is written with a dot in every locale.
                    strSelect = string.Format("string.Format(System.Globalization.CultureInfo.InvariantCulture, \" and {0} = {1}\", this.m_{0});", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "real":
                case "float":
                    // The "R" round-trip format keeps enough digits for the text to parse back to
                    // the same floating-point value.
                    strSelect = string.Format("string.Format(\" and {0} = {1}\", this.m_{0}.ToString(\"R\", System.Globalization.CultureInfo.InvariantCulture));", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "ntext":
                case "text":
                    // The emitted code replaces a null member with an empty string and doubles
                    // single quotes, so the value it's becomes " and Note = 'it''s'".
                    strSelect = string.Format("string.Format(\" and {0} = '{1}'\", (this.m_{0} ?? string.Empty).Replace(\"'\", \"''\"));", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "date":
                case "datetime":
                    // A member still at DateTime.MinValue yields " and Col is null"; any other
                    // date is quoted in the yyyy-MM-dd HH:mm:ss pattern with the invariant
                    // culture.
                    strSelect = string.Format("string.Format(\" and {0} {1}\", this.m_{0}==DateTime.MinValue?\"is null\":string.Concat(\"= '\", this.m_{0}.ToString(\"yyyy-MM-dd HH:mm:ss\", System.Globalization.CultureInfo.InvariantCulture), \"'\"));", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                default:
                    // Unlisted types, such as image or xml, get the text "null;" instead of a
                    // format call. Like every other case here, it ends in a semicolon.
                    strSelect = "null;";
                    break;
            }
            return strSelect;
        }

        /// <summary>
        /// 获取Insert语句表达式。
        /// </summary>        
        internal static string GetInitDBInsertExpression(CodeFieldPropertyInfo oCodeFieldPropertyInfo)
        {
            string strInsert = string.Empty;
            // Unlike the SELECT builder, the placeholder is the first format argument and the
            // column is the second, so {1} in the template is the column. The returned expression
            // has no trailing semicolon. For an int column Id the result is string.Format("{0}",
            // this.m_Id==int.MinValue?"null":this.m_Id.ToString()), which yields the value alone,
            // without the column name.
            switch (oCodeFieldPropertyInfo.TypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                    // tinyint and smallint members are compared with short.MinValue, which matches
                    // the short type GetAttributeByDBType gives them. A member at that sentinel is
                    // written as the bare word null.
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}==short.MinValue?\"null\":this.m_{1}.ToString())", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "int":
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}==int.MinValue?\"null\":this.m_{1}.ToString())", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "number":
                case "bigint":
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}==long.MinValue?\"null\":this.m_{1}.ToString())", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "numeric":
                case "long":
                case "decimal":
                case "money":
                    // These types, including the name "long", compare with decimal.MinValue and
                    // format with the invariant culture.
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}==decimal.MinValue?\"null\":this.m_{1}.ToString(System.Globalization.CultureInfo.InvariantCulture))", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "real":
                case "float":
                    // Floating-point members have no null sentinel here; every value, 0 included,
                    // is written out.
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}.ToString(\"R\", System.Globalization.CultureInfo.InvariantCulture))", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "text":
                case "ntext":
                    // Strings are null-coalesced and quote-doubled as in the SELECT builder, then
                    // wrapped in single quotes.
                    strInsert = string.Format("string.Format(\"'{0}'\", (this.m_{1} ?? string.Empty).Replace(\"'\", \"''\"))", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "date":
                case "datetime":
                    // Dates at DateTime.MinValue insert null; other dates are written as a quoted
                    // yyyy-MM-dd HH:mm:ss string.
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}==DateTime.MinValue?\"null\":string.Concat(\"'\", this.m_{1}.ToString(\"yyyy-MM-dd HH:mm:ss\", System.Globalization.CultureInfo.InvariantCulture), \"'\"))", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                case "bit":
                    strInsert = string.Format("string.Format(\"{0}\", this.m_{1}?\"1\":\"0\")", "{0}", oCodeFieldPropertyInfo.ColumnName);
                    break;
                default:
                    // Unlisted types yield the C# literal null as the whole expression.
                    strInsert = "null";
                    break;
            }
            return strInsert;
        }

        /// <summary>
        /// 获取Update语句表达式。
        /// </summary>        
        internal static string GetInitDBUpdateExpression(CodeFieldPropertyInfo oCodeFieldPropertyInfo)
        {
            string strUpdate = string.Empty;
            // Builds the same value expressions as the INSERT builder, but prefixes each with the
            // column and an equals sign; here the column is the first format argument. For a
            // smallint column Qty the result is string.Format("Qty = {0}",
            // this.m_Qty==short.MinValue?"null":this.m_Qty.ToString()), giving for example Qty = 5
            // or Qty = null.
            switch (oCodeFieldPropertyInfo.TypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}==short.MinValue?\"null\":this.m_{0}.ToString())", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "int":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}==int.MinValue?\"null\":this.m_{0}.ToString())", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "bigint":
                case "number":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}==long.MinValue?\"null\":this.m_{0}.ToString())", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "numeric":
                case "decimal":
                case "money":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}==decimal.MinValue?\"null\":this.m_{0}.ToString(System.Globalization.CultureInfo.InvariantCulture))", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "real":
                case "float":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}.ToString(\"R\", System.Globalization.CultureInfo.InvariantCulture))", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "text":
                case "ntext":
                    strUpdate = string.Format("string.Format(\"{0} = '{1}'\", (this.m_{0} ?? string.Empty).Replace(\"'\", \"''\"))", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "date":
                case "datetime":
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}==DateTime.MinValue?\"null\":string.Concat(\"'\", this.m_{0}.ToString(\"yyyy-MM-dd HH:mm:ss\", System.Globalization.CultureInfo.InvariantCulture), \"'\"))", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                case "bit":
                    // Here the bit member becomes the int 1 or 0, not the strings used elsewhere;
                    // both format to the same digit.
                    strUpdate = string.Format("string.Format(\"{0} = {1}\", this.m_{0}?1:0)", oCodeFieldPropertyInfo.ColumnName, "{0}");
                    break;
                default:
                    // Unlisted types yield the C# literal null, as in the INSERT builder.
                    strUpdate = "null";
                    break;
            }
            return strUpdate;
        }

        /// <summary>
        /// 根据数据库类型获取C#语言默认初始化表达式。
        /// </summary>
        /// <param name="strDBTypeName"></param>
        /// <returns></returns>
        public static string GetInitExpressionByType(string strDBTypeName)
        {
            string strInit = string.Empty;
            // The initializers pair with the types from GetAttributeByDBType. The int literal 0
            // converts implicitly to short, int, long, float, double and decimal, so one literal
            // serves all of those, while decimal and money use 0m. Integer members therefore start
            // at 0, not at the MinValue that the INSERT and UPDATE expressions write as null.
            switch (strDBTypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                case "int":
                case "number":
                case "bigint":
                case "numeric":
                case "real":
                case "float":
                    strInit = "0";
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "ntext":
                case "text":
                    strInit = "string.Empty";
                    break;
                case "date":
                case "datetime":
                    strInit = "DateTime.MinValue";
                    break;
                case "bit":
                    strInit = "false";
                    break;
                case "decimal":
                case "money":
                    strInit = "0m";
                    break;
                default:
                    // Unlisted types get null, which matches their object field type.
                    strInit = "null";
                    break;
            }
            return strInit;
        }

        /// <summary>
        /// 根据数据库类型获取C#语言类型关键字。
        /// </summary>
        /// <param name="strDBTypeName"></param>
        /// <returns></returns>
        public static string GetAttributeByDBType(string strDBTypeName)
        {
            string strAttribute = string.Empty;
            #region 获取基本类型名。
            // CodeMemberField uses this keyword for its field declarations. real maps to float and
            // float maps to double; names not listed give object.
            switch (strDBTypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                    strAttribute = "short";
                    break;
                case "int":
                    strAttribute = "int";
                    break;
                case "number":
                case "bigint":
                    strAttribute = "long";
                    break;
                case "real":
                    strAttribute = "float";
                    break;
                case "float":
                    strAttribute = "double";
                    break;
                case "decimal":
                    strAttribute = "decimal";
                    break;
                case "numeric":
                    strAttribute = "decimal";
                    break;
                case "money":
                    strAttribute = "decimal";
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "ntext":
                case "text":
                    strAttribute = "string";
                    break;
                case "date":
                case "datetime":
                    strAttribute = "DateTime";
                    break;
                case "bit":
                    strAttribute = "bool";
                    break;
                default:
                    strAttribute = "object";
                    break;
            }
            #endregion
            return strAttribute;
        }

        /// <summary>
        /// 根据数据库类型返回.NET本地类型。
        /// </summary>
        /// <param name="strDBTypeName">数据库类型名称</param>
        /// <returns>.NET类型。</returns>
        public static System.Type GetTypeByDBType(string strDBTypeName)
        {
            System.Type oType = null;
            #region 获取基本类型名。
            // Same mapping as GetAttributeByDBType, returned as a System.Type: "bigint" gives
            // typeof(Int64) where the keyword method returns long.
            switch (strDBTypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                    oType = typeof(System.Int16);
                    break;
                case "int":
                    oType = typeof(System.Int32);
                    break;
                case "number":
                case "bigint":
                    oType = typeof(System.Int64);
                    break;
                case "real":
                    oType = typeof(System.Single);
                    break;
                case "float":
                    oType = typeof(System.Double);
                    break;
                case "decimal":
                case "numeric":
                case "money":
                    oType = typeof(System.Decimal);
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                case "nvarchar2":
                case "ntext":
                case "text":
                    oType = typeof(System.String);
                    break;
                case "date":
                case "datetime":
                    oType = typeof(System.DateTime);
                    break;
                case "bit":
                    oType = typeof(bool);
                    break;
                default:
                    oType = typeof(object);
                    break;
            }
            #endregion
            return oType;
        }

        /// <summary>
        /// 根据数据库类型返回web编辑状态下的编辑控件。
        /// </summary>
        /// <param name="strDBTypeName">数据库类型名称</param>
        /// <returns>WebControl对象。</returns>
        public static WebControl GetControlByDBType(string strDBTypeName)
        {
            // The Span placeholder is returned for any type not listed, such as real, float or
            // image. The variable starts non-null and is only ever replaced by a new control, so
            // callers never get null.
            WebControl oControl = new WebControl(HtmlTextWriterTag.Span);
            switch (strDBTypeName.ToLower())
            {
                case "tinyint":
                case "smallint":
                case "int":
                case "bigint":
                case "numeric":
                case "number":
                case "char":
                case "varchar":
                case "nvarchar":
                case "nvarchar2":
                case "ntext":
                case "nchar":
                case "text":
                case "money":
                case "decimal":
                case "bit":
                    // Numeric, string and bit columns all edit in a plain TextBox; nothing here
                    // attaches numeric validation.
                    oControl = new TextBox();
                    break;
                case "date":
                case "datetime":
                    // Both date type names get an LgbCalendar instead of a TextBox.
                    oControl = new LgbCalendar();
                    break;
            }
            return oControl;
        }

        /// <summary>
        /// 添加类变量描述。
        /// </summary>
        /// <param name="strStateMent"></param>
        public void AddFields(string strStateMent)
        {
            // The text is stored verbatim; ToString emits it unchanged inside the class body.
            m_Fields.Add(strStateMent);
        }

        /// <summary>
        /// 添加类属性描述。
        /// </summary>
        /// <param name="strStateMent"></param>
        public void AddPropertys(string strStateMent)
        {
            m_Propertys.Add(strStateMent);
        }

        /// <summary>
        /// 添加类方法描述。
        /// </summary>
        /// <param name="strStateMent"></param>
        public void AddMethods(string strStateMent)
        {
            m_Methods.Add(strStateMent);
        }

        /// <summary>
        /// 添加类成员类型。
        /// </summary>
        /// <param name="strStatement"></param>
        public void AddTypes(string strStatement)
        {
            // ToString writes nested types first, then fields, properties and methods, whatever
            // order the Add calls came in.
            m_Types.Add(strStatement);
        }

        /// <summary>
        /// 重载输出。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            IndentedTextWriter oWriter = new IndentedTextWriter(new StringWriter(strBuilder));
            // Indent level 1 places the class one step in from the left margin, and its body one
            // step further.
            oWriter.Indent++;
            oWriter.WriteLine(CodeComment.GenerateSummary(string.Format("{0} 的摘要说明。", m_strTypeName), oWriter.Indent));
            oWriter.WriteLine(string.Format("public partial class {0}", m_strTypeName));
            oWriter.WriteLine("{");
            oWriter.Indent++;

            // A blank line precedes each non-empty group, and empty groups are skipped entirely.
            // The writer indents only the first line of each stored string, so multi-line text
            // must carry its own indentation on later lines.
            if (m_Types.Count > 0)
            {
                oWriter.WriteLine();
                foreach (string item in m_Types)
                {
                    oWriter.WriteLine(item);
                }
            }

            if (m_Fields.Count > 0)
            {
                oWriter.WriteLine();
                foreach (string item in m_Fields)
                {
                    oWriter.WriteLine(item);
                }
            }

            if (m_Propertys.Count > 0)
            {
                oWriter.WriteLine();
                foreach (string item in m_Propertys)
                {
                    oWriter.WriteLine(item);
                }
            }

            if (m_Methods.Count > 0)
            {
                oWriter.WriteLine();
                foreach (string item in m_Methods)
                {
                    oWriter.WriteLine(item);
                }
            }

            oWriter.Indent--;
            // The closing brace has no trailing newline, so the caller decides what follows it.
            oWriter.Write("}");
            oWriter.Close();

            return strBuilder.ToString();
        }
    }

    /// <summary>
    /// 数据库中表和视图枚举类型。
    /// </summary>
    public enum DatabaseTableType : int
    {
        /// <summary>
        /// 数据库的基本表类型。
        /// </summary>
        Base_Table = 0,
        /// <summary>
        /// 数据库中的视图类型。
        /// </summary>
        View = 1
    }

    /// <summary>
    /// 数据库中的约束类型枚举。
    /// </summary>
    public enum ConstrainType : int
    {
        /// <summary>
        /// 无。
        /// </summary>
        None = 0,
        /// <summary>
        /// 数据库主键约束。
        /// </summary>
        Primary_Key = 1,
        /// <summary>
        /// 数据库外键约束。
        /// </summary>
        Foreign_Key = 2,
        /// <summary>
        /// Unique约束。
        /// </summary>
        Unique = 3,
        /// <summary>
        /// 检查约束。
        /// </summary>
        Check = 4
    }
}
