/*
 * Builds the data-access class text for FairyTable. The table's field infos feed an enum, fields,
 * properties and methods, which are added to one type inside a namespace with fixed imports, and
 * the resulting text is returned.
 */
using System;
using Valleza.CodeDOM;

namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 生成数据访问层
    /// </summary>
    internal class GenerateDAL : GenerateCode
    {
        /// <summary>
        /// 生成代码
        /// </summary>
        /// <returns>返回生成的代码</returns>
        protected override string InternalGenerate()
        {
            CodeFieldPropertyInfo[] fieldInfos = FairyTable.GetFieldInfos().ToArray();
            CodeNameSpace ns = new CodeNameSpace(NameSpace);
            ns.Import("System.Data", "System", "System.Text", "System.Collections.Generic");
            //类型
            Valleza.CodeDOM.CodeType ct = new Valleza.CodeDOM.CodeType(ClassName);
            //字段
            CodeMemberField cmf = new CodeMemberField();
            cmf.Add(fieldInfos);
            //属性
            CodeMemberProperty cmp = new CodeMemberProperty();
            cmp.Add(fieldInfos);
            //枚举
            CodeEnum ce = new CodeEnum(ClassName, fieldInfos);
            ce.Indent = 2;
            //方法
            CodeMemberMethod cms = new CodeMemberMethod();
            cms.Add(FairyTable.TableType, fieldInfos);

            //添加
            ct.AddTypes(ce.ToString());
            ct.AddFields(cmf.ToString());
            ct.AddPropertys(cmp.ToString());
            ct.AddMethods(cms.ToString());
            ns.AddType(ct.ToString());

            string processed = ns.ToString();
            // When the context turns ShowPartial off, every " partial " in the output is replaced
            // by a single space, so "public partial class Foo" becomes "public class Foo".
            if (!FairyContext.Current.ShowPartial) processed = processed.Replace(" partial ", " ");
            return processed;
        }        
    }
}
