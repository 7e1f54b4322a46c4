/*
 * Generates, as C# source text, the data-access methods of an entity class for one database table.
 * Add takes the column descriptions and records the table name, primary key, unique column and key
 * type in shared fields. ToString then runs the Generate methods in a fixed order into one
 * indented writer and returns the text. The emitted methods build SQL strings from this.m_<column>
 * fields and run them through Valleza.Data.DBAccess. Methods that need a key or a unique column
 * are left out when Add found none, and the write methods appear only for base tables.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.IO;
using System.CodeDom.Compiler;
using System.Collections;
using Valleza.Web.UI.WebControls;
using System.Web.UI.WebControls;

namespace Valleza.CodeDOM
{
    /// <summary>
    /// CodeMemberMethod 的摘要说明。
    /// </summary>
    public class CodeMemberMethod
    {
        /// <summary>
        /// Filled by Add. The table name comes from the last field added, and the key and unique
        /// column names come from the last field carrying that constraint. strTypeName is the key's
        /// type, which Save uses to test for an unset key.
        /// </summary>
        string strTableName = String.Empty;
        string strPKColName = String.Empty;
        string strUniqueColName = String.Empty;
        string strTypeName = String.Empty;
        /// <summary>
        /// Set on every Add call; ToString uses it to decide whether the update, delete, insert and
        /// save methods are emitted.
        /// </summary>
        DatabaseTableType tableType = DatabaseTableType.Base_Table;
        /// <summary>
        /// Holds CodeFieldPropertyInfo items, one per column, in the order added. Every generator
        /// walks the list in that order, so column order in the emitted SQL follows it.
        /// </summary>
        protected ArrayList m_Methods = new ArrayList();
        public CodeMemberMethod()
        {

        }

        /// <summary>
        /// Compares against the enum name with its underscore turned into a space and case ignored,
        /// so "PRIMARY KEY" or "primary key" counts as a primary key.
        /// </summary>
        private bool IsPrimaryKey(string key)
        {
            return string.Compare(key, ConstrainType.Primary_Key.ToString().Replace("_", " "), true) == 0;
        }

        /// <summary>
        /// Appends rather than replaces and then rescans the whole list, so a second call adds its
        /// columns and may overwrite the table, key and unique names found by the first. It must
        /// run before ToString, or the generated methods have no columns.
        /// </summary>
        public void Add(DatabaseTableType tableType, CodeFieldPropertyInfo[] oCodeFieldPropertyInfo)
        {
            this.tableType = tableType;
            m_Methods.AddRange(oCodeFieldPropertyInfo);
            foreach (CodeFieldPropertyInfo codeField in m_Methods)
            {
                strTableName = codeField.TableName;
                if (IsPrimaryKey(codeField.ConstraintName))
                {
                    strPKColName = codeField.ColumnName;
                    strTypeName = codeField.TypeName;
                }
                // Enum ToString yields the member name, so this matches a constraint name "Unique"
                // in any letter case.
                if (string.Compare(codeField.ConstraintName, ConstrainType.Unique.ToString(), true) == 0)
                    strUniqueColName = codeField.ColumnName;
            }
        }

        /// <summary>
        /// Emits Select(), which lists every column after a constant empty EDITFLAG column and then
        /// adds a condition for each member field that differs from its type's initial value. For
        /// columns A and B of table T, the fixed part reads "select '' as EDITFLAG, A, B from T".
        /// </summary>
        private void GenerateSelectSql(IndentedTextWriter itw)
        {
            itw.WriteLine(CodeComment.GenerateSummary("选择列表方法。", itw.Indent));
            itw.WriteLine("public virtual System.Data.DataTable Select()");
            itw.WriteLine("{");
            itw.Indent++;
            itw.WriteLine("string strSelectSql = \"select '' as EDITFLAG, \";");

            string strTable = String.Empty;
            int count = 0;
            foreach (CodeFieldPropertyInfo item in m_Methods)
            {
                // The table name is taken from the first field only.
                if (strTable == String.Empty) strTable = item.TableName;

                // Only the last column gets a trailing space instead of a comma, so the list ends
                // cleanly before "from".
                if (count == m_Methods.Count - 1) itw.WriteLine("strSelectSql += \"{0} \";", item.ColumnName);
                else itw.WriteLine("strSelectSql += \"{0}, \";", item.ColumnName);

                count++;
            }

            itw.WriteLine(string.Format("strSelectSql += \"from {0}\";", strTable));
            itw.WriteLine();

            itw.WriteLine(string.Format("#region {0}", "如果字段不等于默认值。开始拼装Where语句。"));
            itw.WriteLine("string strWhere = string.Empty;");
            foreach (CodeFieldPropertyInfo item in m_Methods)
            {
                // The test compares against the initial-value expression CodeType gives for the
                // column type, so fields still at that value add no filter.
                itw.WriteLine(string.Format("if(this.m_{0} != {1})", item.ColumnName, CodeType.GetInitExpressionByType(item.TypeName)));
                itw.Indent++;
                itw.WriteLine(string.Format("strWhere += {0}", CodeType.GetInitDBSelectExpression(item)));
                itw.Indent--;
            }

            itw.WriteLine();
            itw.WriteLine("if(strWhere != string.Empty)");
            itw.WriteLine("{");
            itw.Indent++;
            // The "where 1=1" prefix lets each appended fragment carry its own connector. When the
            // fragments begin with " and ", the Replace turns "where 1=1 and A = 1" into "where A
            // = 1".
            itw.WriteLine("strSelectSql = string.Format(\"{0} where 1=1{1}\", strSelectSql, strWhere);");
            itw.WriteLine("strSelectSql = strSelectSql.Replace(\"where 1=1 and \", \"where \");");
            itw.Indent--;
            itw.WriteLine("}");
            itw.WriteLine("#endregion");
            itw.WriteLine();

            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteQuery(strSelectSql);");
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits Update(), which sets every non-key column and restricts the statement by the
        /// primary key. It is skipped entirely when Add found no key. The generated method reports
        /// success only when exactly one row is affected.
        /// </summary>
        private void GenerateUpdateSql(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strPKColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("更新数据方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public virtual bool Update()");
            itw.WriteLine("{");
            itw.Indent++;

            string strTable = String.Empty;
            string strDBExp = String.Empty;
            int count = 0;
            foreach (CodeFieldPropertyInfo item in m_Methods)
            {
                if (strTable == String.Empty)
                {
                    strTable = item.TableName;
                    // The header is written once, on the first field, with the table name baked
                    // into the literal.
                    string strUpdateSql = "update {0} set ";
                    strUpdateSql = string.Format(strUpdateSql, strTable);
                    itw.WriteLine(string.Format("string strUpdateSql = \"{0}\";", strUpdateSql));
                }

                // The key column is not set; instead it produces the where clause that is written
                // after the loop. For key ID the text is string.Format("where ID = {0}",
                // this.m_ID). The "{0}" is passed in as an argument so it survives into the
                // generated code as a placeholder.
                if (IsPrimaryKey(item.ConstraintName))
                    strDBExp = string.Format("string.Format(\"where {0} = {1}\", this.m_{0});", item.ColumnName, "{0}");
                else
                {
                    // The last field in the list ends with a space instead of ", "; position is
                    // judged over the whole list, key included.
                    if (count == m_Methods.Count - 1)
                        itw.WriteLine(string.Format("strUpdateSql += {0} + \" \";", CodeType.GetInitDBUpdateExpression(item)));
                    else
                        itw.WriteLine(string.Format("strUpdateSql += {0} + \", \";", CodeType.GetInitDBUpdateExpression(item)));
                }

                count++;
            }

            // This WriteLine overload formats its argument into "{0}", which appends the saved
            // where clause to the generated statement.
            itw.WriteLine("strUpdateSql += {0}", strDBExp);
            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteNonQuery(strUpdateSql) == 1;");

            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits UpdatePartial(), which works like Update except that each non-key column is set
        /// only when its member differs from the type's initial value. Untouched fields therefore
        /// keep their stored values.
        /// </summary>
        private void GeneratePartialUpdateSql(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strPKColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("部分更新数据方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public virtual bool UpdatePartial()");
            itw.WriteLine("{");
            itw.Indent++;

            string strTable = String.Empty;
            string strDBExp = String.Empty;
            int count = 0;
            foreach (CodeFieldPropertyInfo item in m_Methods)
            {
                if (strTable == String.Empty)
                {
                    strTable = item.TableName;
                    string strUpdateSql = "update {0} set ";
                    strUpdateSql = string.Format(strUpdateSql, strTable);
                    itw.WriteLine(string.Format("string strUpdateSql = \"{0}\";", strUpdateSql));
                }

                if (IsPrimaryKey(item.ConstraintName))
                    strDBExp = string.Format("string.Format(\"where {0} = {1}\", this.m_{0});", item.ColumnName, "{0}");
				else
				{
					itw.WriteLine(string.Format("if(this.m_{0} != {1})", item.ColumnName, CodeType.GetInitExpressionByType(item.TypeName)));
					itw.Indent++;
                    if (count == m_Methods.Count - 1)
                        itw.WriteLine(string.Format("strUpdateSql += {0} + \" \";", CodeType.GetInitDBUpdateExpression(item)));
                    else
                        itw.WriteLine(string.Format("strUpdateSql += {0} + \", \";", CodeType.GetInitDBUpdateExpression(item)));
					itw.Indent--;
				}

				count++;
            }

            //跳过的末列会留下逗号，去掉它。
            itw.WriteLine("strUpdateSql = strUpdateSql.TrimEnd(',', ' ') + \" \";");
            itw.WriteLine("strUpdateSql += {0}", strDBExp);
            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteNonQuery(strUpdateSql) == 1;");

            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits Delete() for the current row by primary key. The template has four placeholders,
        /// and the third is filled with "{0}". For table T and key ID, the emitted line becomes
        /// string.Format("delete from T where ID = {0}", this.m_ID).
        /// </summary>
        private void GenerateDeleteSql(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strPKColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("删除数据方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public virtual bool Delete()");
            itw.WriteLine("{");
            itw.Indent++;

            string strDBExp = "string.Format(\"delete from {0} where {1} = {2}\", {3});";
            foreach (CodeFieldPropertyInfo item in m_Methods)
                if (IsPrimaryKey(item.ConstraintName))
                    strDBExp = string.Format(strDBExp, item.TableName, item.ColumnName, "{0}", string.Format("this.m_{0}", item.ColumnName));

            itw.WriteLine(string.Format("string strDeleteSql = {0}", strDBExp));
            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteNonQuery(strDeleteSql) == 1;");
            //停止增加。
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits Insert(), leaving the primary-key column out of both the column list and the value
        /// list. It needs no key and is emitted for every base table.
        /// </summary>
        private void GenerateInsertSql(IndentedTextWriter itw)
        {
            itw.WriteLine(CodeComment.GenerateSummary("插入数据方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public virtual bool Insert()");
            itw.WriteLine("{");
            itw.Indent++;

            string strTable = String.Empty;
            string strDBExp = String.Empty;
            int count = 0;
            foreach (CodeFieldPropertyInfo item in m_Methods)
            {
                if (strTable == String.Empty)
                {
                    strTable = item.TableName;
                    string strInsertSql = "insert into {0} (";
                    strInsertSql = string.Format(strInsertSql, strTable);
                    itw.WriteLine(string.Format("string strInsertSql = \"{0}\";", strInsertSql));
                }

                // count is raised before the test, so count == Count marks the last field of the
                // list.
                count++;
                if (IsPrimaryKey(item.ConstraintName)) { }
                else if (count == m_Methods.Count)
                    itw.WriteLine(string.Format("strInsertSql += \"{0}\";", item.ColumnName));
                else
                    itw.WriteLine(string.Format("strInsertSql += \"{0}, \";", item.ColumnName));
            }

            // The values part is written only when a table name was taken from the fields.
            if (strTable != String.Empty)
            {
                count = 0;
                itw.WriteLine("strInsertSql += \") values (\";");
                foreach (CodeFieldPropertyInfo item in m_Methods)
                {
                    count++;
                    // Value expressions come from CodeType in the same order as the column names,
                    // and the last one closes the parenthesis.
                    if (IsPrimaryKey(item.ConstraintName)) { }
                    else if (count == m_Methods.Count)
                        itw.WriteLine(string.Format("strInsertSql += {0} + \")\";", CodeType.GetInitDBInsertExpression(item)));
                    else
                        itw.WriteLine(string.Format("strInsertSql += {0} + \", \";", CodeType.GetInitDBInsertExpression(item)));
                }
            }

            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteNonQuery(strInsertSql) == 1;");

            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits Save(). A key still equal to its type's initial value marks the row as new, so
        /// Insert runs; otherwise Update runs. Both come from the same base-table block in
        /// ToString.
        /// </summary>
        private void GenerateSaveSql(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strPKColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("保存数据方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public virtual bool Save()");
            itw.WriteLine("{");
            itw.Indent++;

            itw.WriteLine("bool blnRet = false;");
            itw.WriteLine(string.Format("if (this.m_{0} == {1})", strPKColName, CodeType.GetInitExpressionByType(strTypeName)));
            itw.Indent++;
            itw.WriteLine("blnRet = this.Insert();");
            itw.Indent--;
            itw.WriteLine("else");
            itw.Indent++;
            itw.WriteLine("blnRet = this.Update();");
            itw.Indent--;
            itw.WriteLine("return blnRet;");
            //停止增加。
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits static Delete(strIDs), which deletes all rows whose key is in the list. strIDs
        /// goes into the IN clause as given, so "1,2" yields "delete from T where ID in (1,2)".
        /// Empty input returns false, and any non-negative row count counts as success.
        /// </summary>
        private void GenerateStaticDeleteSql(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strPKColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("删除数据静态方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public static bool Delete(string strIDs)");
            itw.WriteLine("{");
            itw.Indent++;
            itw.WriteLine("if (string.IsNullOrEmpty(strIDs))");
            itw.Indent++;
            itw.WriteLine("return false;");
            itw.Indent--;
            // Placeholder {1} is filled with "{0}" so the emitted literal keeps a slot for strIDs
            // at run time.
            itw.WriteLine(string.Format("string strDeleteSql = \"delete from {0} where {2} in ({1})\";", strTableName, "{0}", strPKColName));
            itw.WriteLine("strDeleteSql = string.Format(strDeleteSql, strIDs);");
            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteNonQuery(strDeleteSql) > -1;");
            //停止增加。
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits static GetList, which selects all columns of the table with an optional filter and
        /// ordering.
        /// </summary>
        private void GenerateStaticWhereSelect(IndentedTextWriter itw)
        {
            itw.WriteLine(CodeComment.GenerateSummary("带条件的查询数据静态方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public static DataTable GetList(string strWhere, string strOrderBy)");
            itw.WriteLine("{");
            itw.Indent++;
            itw.WriteLine(string.Format("string strSql = \"select * from {0}\";", strTableName));
            itw.WriteLine("if (!string.IsNullOrEmpty(strWhere))");
            itw.WriteLine("{");
            itw.Indent++;
            // The doubled backslashes become the regex \s+ in the emitted code. A leading "where"
            // in any case is stripped, so " WHERE a=1" becomes "a=1" before the keyword is added
            // back.
            itw.WriteLine("strWhere = System.Text.RegularExpressions.Regex.Replace(strWhere.Trim(), \"^where\\\\s+\", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);");
            itw.WriteLine("strSql = string.Format(\"{0} where {1}\", strSql, strWhere);");
            itw.Indent--;
            itw.WriteLine("}");
            itw.WriteLine("if (!string.IsNullOrEmpty(strOrderBy))");
            itw.WriteLine("{");
            itw.Indent++;
            // A leading "order by" is stripped the same way, so callers may pass the clause with
            // or without it.
            itw.WriteLine("strOrderBy = System.Text.RegularExpressions.Regex.Replace(strOrderBy.Trim(), \"^order\\\\s+by\\\\s+\", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);");
            itw.WriteLine("strSql = string.Format(\"{0} order by {1}\", strSql, strOrderBy);");
            itw.Indent--;
            itw.WriteLine("}");
            itw.WriteLine("return Valleza.Data.DBAccess.CreateDB().ExecuteQuery(strSql);");
            //停止增加。
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// Emits static Exist(strName), which reports whether the unique column already holds a
        /// value. It is skipped when Add found no unique column.
        /// </summary>
        private void GenerateStaticExist(IndentedTextWriter itw)
        {
            if (String.IsNullOrEmpty(strUniqueColName)) return;

            itw.WriteLine(CodeComment.GenerateSummary("判断唯一性方法。", itw.Indent));
            //生成标签头。
            itw.WriteLine("public static bool Exist(string strName)");
            itw.WriteLine("{");
            itw.Indent++;
            itw.WriteLine("bool blnRet = false;");
            itw.WriteLine(string.Format("string strSql = \"select count({1}) from {2} where {1} = '{0}'\";", "{0}", strUniqueColName, strTableName));
            // Null is treated as empty and single quotes are doubled, so a'b is matched as the SQL
            // literal 'a''b'.
            itw.WriteLine("strSql = string.Format(strSql, (strName ?? string.Empty).Replace(\"'\", \"''\"));");
            itw.WriteLine("object obj = Valleza.Data.DBAccess.CreateDB().ExecuteScalar(strSql);");
            itw.WriteLine("if (obj != null)");
            itw.Indent++;
            // Any count other than "0" means the value exists; a null scalar leaves the result
            // false.
            itw.WriteLine("blnRet = obj.ToString() != \"0\";");
            itw.Indent--;
            itw.WriteLine("return blnRet;");
            //停止增加。
            itw.Indent--;
            itw.WriteLine("}");
        }

        /// <summary>
        /// 返回字符串写入。
        /// </summary>
        /// <returns>字符串写入。</returns>
        public override string ToString()
        {
            // Indent 2 places every emitted line two levels deep.
            StringBuilder myBuilder = new StringBuilder();
            IndentedTextWriter itw = new IndentedTextWriter(new StringWriter(myBuilder));
            itw.Indent = 2;

            itw.WriteLine("#region 公有方法。");
            GenerateSelectSql(itw);
            // Only base tables get the write methods; other table types get just Select in this
            // region.
            if (tableType == DatabaseTableType.Base_Table)
            {
                GenerateUpdateSql(itw);
                GeneratePartialUpdateSql(itw);
                GenerateDeleteSql(itw);
                GenerateInsertSql(itw);
                GenerateSaveSql(itw);
            }
            itw.WriteLine("#endregion");
            itw.WriteLine();


            itw.WriteLine("#region 静态方法");
            // Exist and GetList are emitted for every table type, and the static Delete only for
            // base tables. Exist still depends on a unique column.
            GenerateStaticExist(itw);
            GenerateStaticWhereSelect(itw);
            if (tableType == DatabaseTableType.Base_Table)
                GenerateStaticDeleteSql(itw);
            // The closing region line is written without a newline, so the caller places whatever
            // follows.
            itw.Write("#endregion");

            // Closing the writer flushes it into the builder before the text is read.
            itw.Close();
            return myBuilder.ToString();
        }
    }
}
