namespace Valleza.Tests
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Globalization;
    using System.Threading;
    using System.Web.UI.WebControls;
    using Microsoft.CSharp;
    using Valleza.CodeDOM;
    using Valleza.CodeDOM.Html;
    using Valleza.Data;
    using Xunit;

    public class CodeDomTests
    {
        internal static CodeFieldPropertyInfo[] Fields()
        {
            return new[]
            {
                new CodeFieldPropertyInfo { TableName = "Orders", ColumnName = "OrderID", TypeName = "int", ConstraintName = "PRIMARY KEY", IsNullable = false, Properties = "编号" },
                new CodeFieldPropertyInfo { TableName = "Orders", ColumnName = "Customer", TypeName = "nvarchar", Length = 40, Properties = "客户" },
                new CodeFieldPropertyInfo { TableName = "Orders", ColumnName = "OrderDate", TypeName = "datetime", Properties = "日期" },
            };
        }

        /// <summary>The class text of a table in namespace Shop, built from its parts.</summary>
        private static string ClassText(string name, CodeFieldPropertyInfo[] fields)
        {
            CodeNameSpace ns = new CodeNameSpace("Shop");
            ns.Import("System.Data", "System");
            CodeType type = new CodeType(name);
            CodeMemberField field = new CodeMemberField();
            field.Add(fields);
            CodeMemberProperty property = new CodeMemberProperty();
            property.Add(fields);
            CodeEnum colEnum = new CodeEnum(name, fields) { Indent = 2 };
            CodeMemberMethod method = new CodeMemberMethod();
            method.Add(DatabaseTableType.Base_Table, fields);
            type.AddTypes(colEnum.ToString());
            type.AddFields(field.ToString());
            type.AddPropertys(property.ToString());
            type.AddMethods(method.ToString());
            ns.AddType(type.ToString());
            return ns.ToString();
        }

        [Fact]
        public void ClassTextHoldsNamespaceFieldsPropertiesEnumAndMethods()
        {
            string code = ClassText("Orders", Fields());

            Assert.Contains("using System.Data;", code);
            Assert.Contains("using System;", code);
            Assert.Contains("namespace Shop", code);
            Assert.Contains("public partial class Orders", code);
            Assert.Contains("public enum ColOrders", code);
            Assert.Contains("public virtual int OrderID", code);
            Assert.Contains("public virtual string Customer", code);
            Assert.Contains("public virtual DateTime OrderDate", code);
            Assert.Contains("public virtual bool Insert()", code);
            Assert.Contains("public virtual bool Update()", code);
            Assert.Equal(code.Split('{').Length, code.Split('}').Length);
        }

        /// <summary>
        /// The generated class compiled and run against the test database (TestOdbc) under a culture
        /// that writes dates and numbers its own way.
        /// </summary>
        [Fact]
        public void GeneratedClassWritesFindsAndUpdatesItsRows()
        {
            ClientConfiguration.Restore();
            DBAccess db = DBAccess.CreateDB();
            string table = "t_" + Guid.NewGuid().ToString("N");
            Assert.Equal(0, db.ExecuteNonQuery("create table " + table + " (id serial primary key, name varchar(40) unique, price real, amount float, created timestamp, note varchar(20))"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                CodeFieldPropertyInfo[] fields =
                {
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "id", TypeName = "int", ConstraintName = "PRIMARY KEY" },
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "name", TypeName = "nvarchar", ConstraintName = "UNIQUE" },
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "price", TypeName = "real" },
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "amount", TypeName = "float" },
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "created", TypeName = "datetime" },
                    new CodeFieldPropertyInfo { TableName = table, ColumnName = "note", TypeName = "varchar" },
                };
                CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll", typeof(DBAccess).Assembly.Location }) { GenerateInMemory = true };
                CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, ClassText("Row", fields));
                Assert.Empty(compiled.Errors);
                Type row = compiled.CompiledAssembly.GetType("Shop.Row");
                Func<object[], object> create = values =>
                {
                    object item = Activator.CreateInstance(row);
                    for (int i = 0; i < values.Length; i += 2) row.GetProperty((string)values[i]).SetValue(item, values[i + 1]);
                    return item;
                };
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                Assert.True((bool)row.GetMethod("Insert").Invoke(create(new object[] { "name", "O'Brien", "price", 1.5f, "amount", 2.25, "note", "n" }), null));
                Assert.True((bool)row.GetMethod("Exist").Invoke(null, new object[] { "O'Brien" }));
                DataTable found = (DataTable)row.GetMethod("GetList").Invoke(null, new object[] { "WHERE name = 'O''Brien'", "ORDER BY id" });
                Assert.Equal(1, found.Rows.Count);
                Assert.Equal(new object[] { 1.5f, 2.25, DBNull.Value }, new[] { found.Rows[0]["price"], found.Rows[0]["amount"], found.Rows[0]["created"] });
                int id = Convert.ToInt32(found.Rows[0]["id"]);

                // The last column, note, keeps its default and is left out of the partial update.
                Assert.True((bool)row.GetMethod("UpdatePartial").Invoke(create(new object[] { "id", id, "price", 3.5f }), null));
                Assert.Equal(new object[] { 3.5f, "n" }, db.ExecuteQuery("select price, note from " + table).Rows[0].ItemArray);
                Assert.True((bool)row.GetMethod("Update").Invoke(create(new object[] { "id", id, "name", "O'Brien", "created", new DateTime(2024, 5, 6, 7, 8, 9) }), null));
                DataRow updated = db.ExecuteQuery("select * from " + table).Rows[0];
                Assert.Equal(new object[] { 0f, new DateTime(2024, 5, 6, 7, 8, 9), "" }, new[] { updated["price"], updated["created"], updated["note"] });
                Assert.True((bool)row.GetMethod("Update").Invoke(create(new object[] { "id", id, "name", "O'Brien" }), null));
                Assert.Equal(DBNull.Value, db.ExecuteScalar("select created from " + table));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                db.ExecuteNonQuery("drop table " + table);
            }
            Assert.IsType<TextBox>(CodeType.GetControlByDBType("char"));
        }

        [Fact]
        public void ViewGetsNoWritingMethods()
        {
            CodeMemberMethod method = new CodeMemberMethod();
            method.Add(DatabaseTableType.View, Fields());
            string code = method.ToString();
            Assert.Contains("Select()", code);
            Assert.DoesNotContain("bool Insert()", code);
        }

        [Fact]
        public void HtmlPageHoldsDirectiveAndATableOfTheNonKeyColumns()
        {
            HtmlCodeTable table = new HtmlCodeTable { Columns = 4 };
            table.Add(Fields());
            HtmlCodeForm form = new HtmlCodeForm();
            form.Add(table.ToString());
            HtmlCodePage page = new HtmlCodePage("Default", "Shop") { Header = new HtmlCodeHeader("Orders"), Body = new HtmlCodeBody { Form = form } };
            string html = page.ToString();

            Assert.StartsWith("<%@ Page language=\"c#\" Codebehind=\"Default.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"Shop._Default\" %>", html);
            Assert.Contains(">Orders</", html);
            Assert.Contains("<asp:TextBox id=\"txtCustomer\" runat=\"server\" CssClass=\"textbox\" MaxLength=\"40\">", html);
            Assert.Contains("VallezaWeb:LgbCalendar id=\"calOrderDate\"", html);
            Assert.DoesNotContain("txtOrderID", html);
            Assert.Contains("btn_Save", html);
        }
    }
}
