/*
 * Lays out an edit form as an HTML table. Each field without a constraint becomes a label cell
 * showing its caption and an input cell holding a calendar or text-box control, packed as pairs
 * across each row. A centred row of five command buttons follows. Add appends fields, and Columns
 * sets the number of cells per row, two per field. ToString renders everything and returns an
 * empty string when no fields were added.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections;
using Valleza.Web.UI.WebControls;

namespace Valleza.CodeDOM.Html
{
    /// <summary>
    /// HtmlCodeTable 的摘要说明。
    /// </summary>
    public class HtmlCodeTable
    {
        /// <summary>
        /// Counts cells, not fields, so the default of 6 fits three label/input pairs per row.
        /// </summary>
        protected int m_MaxColumns = 6;
        protected ArrayList m_Cells = new ArrayList();

        public HtmlCodeTable()
        {

        }

        public int Columns
        {
            get { return m_MaxColumns; }
            set { m_MaxColumns = value; }
        }

        public void Add(CodeFieldPropertyInfo[] oCodeFieldPropertyInfo)
        {
            m_Cells.AddRange(oCodeFieldPropertyInfo);
        }

        protected string RUCDButton()
        {
            return String.Empty;
        }

        public override string ToString()
        {
            int Maxlen = m_Cells.Count;
            StringBuilder myBuilder = new StringBuilder();
            // No fields means no table at all, not even the button row.
            if (Maxlen == 0) return String.Empty;

            HtmlTextWriter hw = new HtmlTextWriter(new StringWriter(myBuilder));
            hw.Indent = 3;
            hw.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            hw.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            hw.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            hw.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            hw.AddAttribute("runat", "server");
            hw.RenderBeginTag(HtmlTextWriterTag.Table);

            CodeFieldPropertyInfo[] wCellArray = (CodeFieldPropertyInfo[])m_Cells.ToArray(typeof(CodeFieldPropertyInfo));
            // i advances only inside the row loop, one step per field consumed or empty pair
            // written, so the outer loop ends once a row finishes with i at or past the count.
            // With four editable fields and 6 columns, row one holds fields 0 to 2. Row two holds
            // field 3 and then two empty pairs, ending with i at 6.
            for (int i = 0; i < Maxlen; )
            {
                //开始一行数据的输出。
                hw.RenderBeginTag(HtmlTextWriterTag.Tr);
                //开始一行数据的循环。
                for (int j = 0; j < m_MaxColumns; j += 2)
                {
                    //如果当前索引不小于表数据的长度，则补充空行。
                    if (i >= wCellArray.Length)
                    {
                        // Past the last field, the row is padded with an empty label cell and an
                        // empty input cell so every row has the full cell count. i still advances,
                        // and that is what ends the outer loop.
                        hw.RenderBeginTag(HtmlTextWriterTag.Td);
                        hw.RenderEndTag();
                        hw.WriteLine();
                        hw.RenderBeginTag(HtmlTextWriterTag.Td);
                        hw.RenderEndTag();
                        i++;
                        if (j < m_MaxColumns - 2)
                            hw.WriteLine();
                        continue;
                    }
                    //如果是主键或外键，则跳出本次循环。
                    if (wCellArray[i % wCellArray.Length].ConstraintName.Length > 0)
                    {
                        // A field with a non-empty constraint name gets no cells. Stepping j back
                        // by 2 cancels the loop's own step, so the same cell pair is offered to
                        // the next field.
                        i++;
                        j -= 2;
                        continue;
                    }
                    else
                    {
                        hw.RenderBeginTag(HtmlTextWriterTag.Td);
                        hw.Write(wCellArray[i].Properties);
                        hw.RenderEndTag();
                        hw.WriteLine();
                        hw.RenderBeginTag(HtmlTextWriterTag.Td);
                        // CodeType picks a web control for the type name, and only its type is
                        // used here: calendar markup for LgbCalendar and a text box otherwise.
                        WebControl wc = CodeType.GetControlByDBType(wCellArray[i].TypeName);
                        if (wc is LgbCalendar)
                        {
                            hw.Write(string.Format("<VallezaWeb:LgbCalendar id=\"cal{0}\" runat=\"server\" CssClass=\"textbox\"></VallezaWeb:LgbCalendar>", wCellArray[i].ColumnName));
                        }
                        else
                        {
                            // The text box id is txt plus the column name, and MaxLength is the
                            // column's Length. For example, column Name of length 50 gives id
                            // txtName with MaxLength 50.
                            string strTD = string.Format("<asp:TextBox id=\"txt{0}\" runat=\"server\" CssClass=\"textbox\" MaxLength=\"{1}\"></asp:TextBox>",
                                wCellArray[i].ColumnName, wCellArray[i].Length);
                            hw.Write(strTD);
                        }
                        hw.RenderEndTag();
                        // Line breaks go between cells but not after the last pair, which leaves
                        // the closing tr on the same line.
                        if (j < m_MaxColumns - 2)
                            hw.WriteLine();
                        i++;
                    }
                }
                hw.RenderEndTag();
                // A newline follows a row only when more fields remain.
                if (i < Maxlen)
                    hw.WriteLine();
            }

            if (Maxlen > 0)
            {
                hw.WriteLine();
                hw.RenderBeginTag(HtmlTextWriterTag.Tr);
                // The button cell spans all m_MaxColumns cells; its attributes are queued before
                // the td tag they apply to.
                hw.AddAttribute(HtmlTextWriterAttribute.Colspan, m_MaxColumns.ToString());
                hw.AddAttribute(HtmlTextWriterAttribute.Align, "center");
                hw.RenderBeginTag(HtmlTextWriterTag.Td);
                hw.WriteLine(string.Format("<asp:Button id=\"btn_Save\" runat=\"server\" Text=\" 保存 \" CssClass=\"button\" ToolTip=\"保存当前用户的更改\"></asp:Button>"));
                hw.WriteLine(string.Format("<asp:Button id=\"btn_Add\" runat=\"server\" Text=\" 增加 \" CssClass=\"button\" ToolTip=\"新增一条记录\"></asp:Button>"));
                hw.WriteLine(string.Format("<asp:Button id=\"btn_Delete\" runat=\"server\" Text=\" 删除 \" CssClass=\"button\" ToolTip=\"删除当前记录\"></asp:Button>"));
                hw.WriteLine(string.Format("<asp:Button id=\"btn_Refresh\" runat=\"server\" Text=\" 刷新 \" CssClass=\"button\" ToolTip=\"重新读取当前记录数据\"></asp:Button>"));
                hw.WriteLine(string.Format("<asp:Button id=\"btn_Back\" runat=\"server\" Text=\" 返回 \" CssClass=\"button\" ToolTip=\"返回操作\"></asp:Button>"));
                hw.RenderEndTag();
                hw.RenderEndTag();
            }

            // Closes the table element opened before the rows.
            hw.RenderEndTag();

            hw.Close();
            return myBuilder.ToString();
        }
    }
}
