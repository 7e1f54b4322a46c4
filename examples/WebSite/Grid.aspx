<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Valleza.Web" %>
<script runat="server">
    // Paging and sorting through LgbGridView; ?page=N&sort=EXPRESSION choose the view.
    void Page_Load(object sender, EventArgs e)
    {
        DataTable table = new DataTable();
        table.Columns.Add("Id", typeof(int));
        table.Columns.Add("Name", typeof(string));
        string[] names = { "delta", "alpha", "echo", "charlie", "bravo", "foxtrot", "golf" };
        for (int i = 0; i < names.Length; i++) table.Rows.Add(i + 1, names[i]);
        int page = Request.QueryString["page"] == null ? 1 : int.Parse(Request.QueryString["page"]);
        LgbGridView.BindPagingGridView(grid, table.DefaultView, page - 1, Request.QueryString["sort"] ?? string.Empty, false);
    }

    void grid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        LgbGridView.GridRowCreated(sender, e, LgbGridView.GridViewPagerStyle.ImageFirstLast, LgbGridView.GridViewUILanguage.EN);
    }
</script>
<html><body><form runat="server">
<asp:GridView ID="grid" runat="server" AllowPaging="true" AllowSorting="true" PageSize="3" OnRowCreated="grid_RowCreated" />
</form></body></html>
