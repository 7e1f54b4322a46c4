namespace Valleza.Tests
{
    using Valleza.CodeDOM;
    using Valleza.CodeDOM.Html;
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

        [Fact]
        public void ClassTextHoldsNamespaceFieldsPropertiesEnumAndMethods()
        {
            CodeFieldPropertyInfo[] fields = Fields();
            CodeNameSpace ns = new CodeNameSpace("Shop");
            ns.Import("System.Data", "System");
            CodeType type = new CodeType("Orders");
            CodeMemberField field = new CodeMemberField();
            field.Add(fields);
            CodeMemberProperty property = new CodeMemberProperty();
            property.Add(fields);
            CodeEnum colEnum = new CodeEnum("Orders", fields) { Indent = 2 };
            CodeMemberMethod method = new CodeMemberMethod();
            method.Add(DatabaseTableType.Base_Table, fields);
            type.AddTypes(colEnum.ToString());
            type.AddFields(field.ToString());
            type.AddPropertys(property.ToString());
            type.AddMethods(method.ToString());
            ns.AddType(type.ToString());
            string code = ns.ToString();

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
            Assert.Contains("VallezaWeb:LgbCalendar", html);
            Assert.DoesNotContain("txtOrderID", html);
            Assert.Contains("btn_Save", html);
        }
    }
}
