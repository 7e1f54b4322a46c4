/*
 * Helpers for an ASP.NET GridView. GridRowCreated rewrites the pager row: it shows First, Last and
 * "..." links as webdings glyphs with tooltips, brackets the current page number, and adds a
 * page-info cell. GridRowCommand handles the Go command by reading a page number from a text box.
 * GetSortExpression keeps the last sort in grid.Attributes["SortExpression"] and flips its
 * direction on repeated sorts of the same column. The BindPagingGridView overloads narrow down to
 * one method that clamps the page index, applies the sort, sets DataSource and calls DataBind.
 * GridRowCreated relies on that DataSource to refresh the text stored in
 * grid.Attributes["PagerInfo"].
 */
using System;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valleza.ExceptionManagement;

namespace Valleza.Web
{
    /// <summary>
    /// GridView 帮助类
    /// </summary>
    public static class LgbGridView
    {
        /// <summary>
        /// ID that the Go command looks for among the controls that share its button's parent.
        /// </summary>
        private static readonly string TextID = "lgb__PageNavigation";

        /// <summary>
        /// Go 名称
        /// </summary>
        public static readonly string QuickNavigateCommandName = "Lgb__Go";

        /// <summary>
        /// GridView 页码样式
        /// </summary>
        public enum GridViewPagerStyle
        {
            /// <summary>
            /// NumericFirstLast.
            /// </summary>
            NumericFirstLast,

            /// <summary>
            /// ImageFirstLast.
            /// </summary>
            ImageFirstLast
        }

        /// <summary>
        /// 提示语言选择
        /// </summary>
        public enum GridViewUILanguage
        {
            /// <summary>
            /// 简体中文
            /// </summary>
            GB2312,

            /// <summary>
            /// 英文
            /// </summary>
            EN
        }

        /// <summary>
        /// 当前选择的排序规则
        /// </summary>
        public enum BindPagingGridViewType
        {
            /// <summary>
            /// Searching
            /// </summary>
            Searching,

            /// <summary>
            /// Paging
            /// </summary>
            Paging,

            /// <summary>
            /// Sorting
            /// </summary>
            Sorting
        }

        /// <summary>
        /// GridView的显示样式
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <param name="style">样式</param>
        public static void GridRowCreated(object sender, GridViewRowEventArgs e, GridViewPagerStyle style)
        {
            // Pager tooltips and info text default to Chinese.
            GridRowCreated(sender, e, style, GridViewUILanguage.GB2312);
        }

        /// <summary>
        /// GridView的显示样式
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <param name="style">样式</param>
        /// <param name="uiLanguage">UI语言</param>
        public static void GridRowCreated(object sender, GridViewRowEventArgs e, GridViewPagerStyle style, GridViewUILanguage uiLanguage)
        {
            // Only the pager row is restyled; every other row type passes through untouched.
            if (e.Row.RowType == DataControlRowType.Pager)
            {
                // sender must be the GridView that raised RowCreated.
                GridView grid = sender as GridView;

                // Register the client script to make the "Go" button validated.
                LgbClientEvent.RegisterValidateNumeric(grid.Page);

                // 找到分页文本框
                Table _table = e.Row.Cells[0].Controls[0] as Table;
                // The pager cell's first control is the table of page links. Both the table and
                // its single row are fixed at 22 px high.
                _table.Height = new Unit(22);
                _table.Rows[0].Height = new Unit(22);

                // Localize the Previous and Next buttons.
                bool isFirstPage = false;
                // Only the first control of each cell is examined, either a link or the label of
                // the current page.
                foreach (TableCell _cell in _table.Rows[0].Cells)
                {
                    // 找到每一个LinkButton
                    Control _control = _cell.Controls[0];
                    if (_control is LinkButton)
                    {
                        int index = _table.Rows[0].Cells.GetCellIndex(_cell);
                        LinkButton _page = _control as LinkButton;
                        // "..." links jump to the previous or next block of page numbers.
                        // Switching the font to webdings makes the replacement characters draw as
                        // symbols, and the tooltip names each one.
                        if (_page.Text == "...")
                        {
                            _page.Font.Name = "webdings";
                            // For example, with cells [First, ..., 11, 12, ..., Last], the "..."
                            // at index 1 follows First and becomes the previous-page glyph, and
                            // the later "..." becomes next-page. Without a First cell before it,
                            // even an index-1 "..." becomes next-page.
                            if (index == 1)
                            {
                                if (isFirstPage)
                                {
                                    _page.ToolTip = uiLanguage == GridViewUILanguage.GB2312 ? "上一页" : "Previous Page";
                                    _page.Text = "7";
                                    continue;
                                }
                            }

                            _page.ToolTip = uiLanguage == GridViewUILanguage.GB2312 ? "下一页" : "Next Page";
                            _page.Text = "8";
                            continue;
                        }
                        else if (_page.Text == grid.PagerSettings.LastPageText)
                        {
                            // Matched against the grid's own LastPageText and FirstPageText, so
                            // these branches depend on the pager settings.
                            _page.Font.Name = "webdings";
                            _page.ToolTip = uiLanguage == GridViewUILanguage.GB2312 ? "最后一页" : "Last Page";
                            _page.Text = ":";
                            continue;
                        }
                        else if (_page.Text == grid.PagerSettings.FirstPageText)
                        {
                            // Set while processing the cell before index 1, which is why a First
                            // link must come first in the row for the previous-page case.
                            isFirstPage = true;
                            _page.Font.Name = "webdings";
                            _page.ToolTip = uiLanguage == GridViewUILanguage.GB2312 ? "第一页" : "First Page";
                            _page.Text = "9";
                            continue;
                        }
                    }

                    // The current page number appears as a Label; for example "3" becomes a red
                    // "[3]".
                    if (_control is Label)
                    {
                        (_control as Label).Text = string.Format("[{0}]", (_control as Label).Text);
                        (_control as Label).ForeColor = Color.Red;
                    }
                }

                // Add the pager information cell to the PagerTable
                int intPageCount = grid.PageCount;
                // PageIndex is zero-based and shown one-based; for example, index 2 of 5 pages
                // gives "3/5".
                int intCurrentPageIndex = grid.PageIndex + 1;

                Label _lblInfo = new Label();
                _lblInfo.ForeColor = Color.Black;

                // 分页信息键值
                string strPagerInfo = "PagerInfo";

                // 如果绑定列表对象存在则直接从 DataSource 属性中取出总数。
                if (grid.DataSource != null)
                {
                    int dataSourceCount = 0;
                    if (grid.DataSource is DataView)
                    {
                        dataSourceCount = (grid.DataSource as DataView).Count;
                    }

                    if (grid.DataSource is DataTable)
                    {
                        dataSourceCount = (grid.DataSource as DataTable).Rows.Count;
                    }
                    string pageDataSourceText = uiLanguage == GridViewUILanguage.GB2312
                                ? "当前页:{0}/ 总页数:{1} "
                                : "Current Page:{0}/ Total Pages:{1}";
                    // A non-null DataSource means a bind is in progress, because
                    // BindPagingGridView sets it just before DataBind. The text is stored under
                    // PagerInfo so that pager rows built later without a data source can reuse it.
                    grid.Attributes[strPagerInfo] = _lblInfo.Text = string.Format(pageDataSourceText, intCurrentPageIndex, intPageCount);
                }
                else
                {
                    // When the pager is built without a DataSource, the last stored text is shown;
                    // it is empty until a bind has stored one.
                    _lblInfo.Text = grid.Attributes[strPagerInfo];
                }

                TableCell _cellCustomize = new TableCell();
                // Inserted as the first cell with 100% width, so the info text fills the space to
                // the left of the page links.
                _table.Rows[0].Cells.AddAt(0, _cellCustomize);
                _cellCustomize.Width = new Unit("100%");
                _cellCustomize.Controls.AddAt(0, _lblInfo);
            }
        }

        /// <summary>
        /// 绑定命令
        /// </summary>
        /// <param name="sender">sender GridView</param>
        /// <param name="e">e 表格命令参数</param>
        public static void GridRowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView grid = sender as GridView;

            // Only the Go command is handled; any other command returns with nothing changed.
            if (e.CommandName == QuickNavigateCommandName)
            {
                // The command source must be a LinkButton whose parent also contains the TextID
                // text box.
                Control _control = (e.CommandSource as LinkButton).Parent.FindControl(TextID);
                if (_control is TextBox)
                {
                    TextBox _txtPageNavigation = _control as TextBox;
                    if (_txtPageNavigation.Text.Length == 0)
                    {
                        // An empty box counts as page 1.
                        _txtPageNavigation.Text = "1";
                    }

                    // 设置表单里的实际数值。
                    if (grid.Page.Request.Form[_txtPageNavigation.UniqueID] != null)
                    {
                        // When the form holds a value under the text box's UniqueID, that value
                        // replaces its Text.
                        _txtPageNavigation.Text = grid.Page.Request.Form[_txtPageNavigation.UniqueID];
                    }

                    // Text that is not a number goes to the first page.
                    int pageNumber;
                    int.TryParse(_txtPageNavigation.Text, out pageNumber);
                    // TryParse leaves 0 for non-numeric text, and Max turns the resulting -1 into
                    // 0; "5" gives index 4. No upper bound is applied here, but BindPagingGridView
                    // clamps the index it receives.
                    int pageIndex = Math.Max(0, pageNumber - 1);
                    // Only PageIndex is set; the caller still has to rebind the grid.
                    grid.PageIndex = pageIndex;
                }

                return;
            }
        }

        /// <summary>
        /// 获取页排序方式
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="sortExpression">新排序字段。如果是 GridView 的排序出发的事件，那么排序字段是携带了增序或降序关键字的。例如，Code desc</param>
        /// <param name="bindType">排序规则</param>
        /// <returns>增序或降序</returns>
        public static string GetSortExpression(GridView grid, string sortExpression, BindPagingGridViewType bindType)
        {
            string sortKey = "SortExpression";
            // The previous sort is kept in grid.Attributes under SortExpression; a missing value
            // is treated as empty.
            string ret = grid.Attributes[sortKey];
            if (string.IsNullOrEmpty(ret))
            {
                ret = string.Empty;
            }

            switch (bindType)
            {
                case BindPagingGridViewType.Sorting:
                    // Treated as the same column when the stored text equals the new expression
                    // ignoring case, or its lowercase form contains it. For example, with "code"
                    // the stored value goes "" → "code", then "code" → "code desc", then "code
                    // desc" → "code".
                    if (string.Compare(ret, sortExpression, true) == 0
                        || ret.ToLower().IndexOf(sortExpression) > -1)
                    {
                        if (ret.ToLower().IndexOf("desc") > -1)
                        {
                            // " desc" is removed from the lowercased stored text, so the
                            // expression returned here is lowercase.
                            sortExpression = ret.ToLower().Replace(" desc", string.Empty);
                        }
                        else
                        {
                            sortExpression = string.Format("{0} desc", sortExpression);
                        }
                    }

                    break;
                case BindPagingGridViewType.Paging:
                    if (!string.IsNullOrEmpty(ret))
                    {
                        // Paging reuses the stored sort so a page change keeps the current order;
                        // the given expression is used only when nothing is stored.
                        sortExpression = ret;
                    }

                    break;
                case BindPagingGridViewType.Searching:
                    // Searching takes the given expression as it is and overwrites the stored one.
                    break;
                default:
                    break;
            }

            // The result is always written back and becomes the previous sort for the next call.
            grid.Attributes[sortKey] = sortExpression;
            return sortExpression;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dt">数据</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataTable dt)
        {
            // dt must be non-null, since its DefaultView is read before any check.
            return BindPagingGridView(grid, dt.DefaultView);
        }

        /// <summary>
        /// GridView数据绑定
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dv">数据</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataView dv)
        {
            // Defaults to page 0 and no sort; the chain then adds supportSortViewState true and
            // the Paging rule.
            return BindPagingGridView(grid, dv, 0, string.Empty);
        }

        /// <summary>
        /// GridView数据绑定
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dv">数据</param>
        /// <param name="pageIndex">页索引</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataView dv, int pageIndex)
        {
            return BindPagingGridView(grid, dv, pageIndex, string.Empty);
        }

        /// <summary>
        /// GridView 数据绑定（排序请将排序字段的描述存放到 GridView  的 Tag 标签里。用以判断排序项目是新的项目。
        /// 不能使用 ViewState 属性，因为 ViewState 属性更新需要时间，不如属性变量的变化快速，如果使用 ViewState 属性会引起排序方向的混乱意！
        /// 必须在绑定数据的过程中加以控制）
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dv">数据</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="sortExpression">排序字段</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataView dv, int pageIndex, string sortExpression)
        {
            return BindPagingGridView(grid, dv, pageIndex, sortExpression, true);
        }

        /// <summary>
        /// GridView 数据绑定
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dv">数据</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="supportSortViewState">支持排序 ViewState</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataView dv, int pageIndex, string sortExpression, bool supportSortViewState)
        {
            return BindPagingGridView(grid, dv, pageIndex, sortExpression, supportSortViewState, BindPagingGridViewType.Paging);
        }

        /// <summary>
        /// GridView 数据绑定
        /// </summary>
        /// <param name="grid">绑定的 GridView</param>
        /// <param name="dv">数据</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="supportSortViewState">支持排序 ViewState</param>
        /// <param name="bindType">排序规则</param>
        /// <returns>绑定成功返回 true；否则返回 false</returns>
        public static bool BindPagingGridView(GridView grid, DataView dv, int pageIndex, string sortExpression, bool supportSortViewState, BindPagingGridViewType bindType)
        {
            if (grid == null)
            {
                // A null grid returns false without publishing anything.
                return false;
            }

            bool blnResult = false;
            try
            {
                if (pageIndex < 0)
                {
                    // A negative index is clamped to the first page.
                    pageIndex = 0;
                }

                if (grid.AllowPaging)
                {
                    // Page从0开始
                    if (dv.Count > 0)
                    {
                        // Clamps to the last page. For example, 45 rows with PageSize 10 gives
                        // ceil(4.5) = 5 pages, so the last index is 4 and a request for 7 becomes
                        // 4.
                        grid.PageIndex = Math.Min(pageIndex, (int)Math.Ceiling((double)dv.Count / grid.PageSize) - 1);
                    }
                    else
                    {
                        // An empty view always shows page 0.
                        grid.PageIndex = 0;
                    }
                }

                if (supportSortViewState)
                {
                    // GetSortExpression both chooses and records the sort, so the direction flips
                    // between calls.
                    dv.Sort = GetSortExpression(grid, sortExpression, bindType);
                }
                else if (!string.IsNullOrEmpty(sortExpression))
                {
                    // Otherwise only a non-empty explicit sort is applied; an empty one leaves
                    // dv.Sort as it was.
                    dv.Sort = sortExpression;
                }

                grid.DataSource = dv;
                // DataSource is set before DataBind so that GridRowCreated sees it during the bind
                // and refreshes PagerInfo.
                grid.DataBind();
                blnResult = true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null view, an unknown sort column or a bind error, is
                // published and the method returns false.
                ExceptionManager.Publish(ex);
            }

            return blnResult;
        }
    }
}
