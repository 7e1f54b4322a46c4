/*
 * Builds the C# source of one business-layer class for a single table from the field list of
 * FairyTable.
 */
namespace Fairy.Configuration.Generate
{
    using Valleza.CodeDOM;

    internal class GenerateBLL : GenerateCode
    {
        #region 构造函数

        /// <summary>
        /// 初始化 GenerateBLL 类的新实例。
        /// </summary>
        public GenerateBLL() { }

        #endregion

        /// <summary>
        /// Assembles the text bottom-up: the enum, fields and properties are rendered to strings
        /// and added to the type, the type text is added to the namespace, and the namespace text
        /// is the result. When ShowPartial is off, every " partial " token is dropped, so "public
        /// partial class Order" becomes "public class Order".
        /// </summary>
        protected override string InternalGenerate()
        {
            CodeFieldPropertyInfo[] fields = this.FairyTable.GetFieldInfos().ToArray();

            CodeNameSpace codeNameSpace = new CodeNameSpace(this.NameSpace);

            codeNameSpace.Import("System.Data", "System", "System.Text", "System.Collections.Generic");

            Valleza.CodeDOM.CodeType type = new Valleza.CodeDOM.CodeType(this.ClassName);

            CodeMemberField memberField = new CodeMemberField();
            memberField.Add(fields);

            CodeMemberProperty memberProperty = new CodeMemberProperty();
            memberProperty.Add(fields);

            CodeEnum myEnum = new CodeEnum(this.ClassName, fields);
            myEnum.Indent = 2;

            type.AddTypes(myEnum.ToString()); //定义枚举
            type.AddFields(memberField.ToString()); //生成字段代码
            type.AddPropertys(memberProperty.ToString()); //生成属性
            
            codeNameSpace.AddType(type.ToString());

            string result = codeNameSpace.ToString();
            if (!FairyContext.Current.ShowPartial)
            {
                result = result.Replace(" partial ", " ");
            }

            return result;
        }
    }
}
