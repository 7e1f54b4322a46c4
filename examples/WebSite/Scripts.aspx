<%@ Page Language="C#" %>
<%@ Import Namespace="Valleza.Web" %>
<script runat="server">
    // Every LgbClientEvent register call, so each embedded script is in the page.
    void Page_Load(object sender, EventArgs e)
    {
        LgbClientEvent.RegisterLoadingEvent(this, "Loading the page...");
        LgbClientEvent.RegisterCheckLengthEvent(this, txtName, btnLength, 5, "At most 5 characters.", true);
        LgbClientEvent.RegisterCheckSpecialCharEvent(this, txtName, btnSpecial, "<>&'", "No < > & or ' please.", false);
        LgbClientEvent.RegisterValidateNumeric(this, txtNumber);
        LgbClientEvent.RegisterDropDownListKeyBoardEvent(this);
        LgbClientEvent.RegisterCalendarEvent(this);
        LgbClientEvent.RegisterMultiUpLoadEvent(this);
        LgbClientEvent.SetParentFormEnctype(txtName);
        LgbClientEvent.RegisterDefaultEnterEvent(this, txtName, btnLength);
        LgbClientEvent.RegisterTextBoxSelectAllEvent(txtNumber);
        LgbClientEvent.RegisterPopAlertEvent(this, "Scripts registered.");
        btnToggle.Attributes["onclick"] = LgbClientEvent.RegisterSetDisplayStyle(this, "panel", "none") + "; return false;";
        calendar.Text = LgbClientEvent.HtmlCalendar();
        upload.Text = LgbClientEvent.HtmlMultiUpLoad();
        txtDate.Attributes["onclick"] = "lgb__ShowCalendar(this.id)";
    }
</script>
<html><body><form runat="server">
<asp:TextBox ID="txtName" runat="server" />
<asp:Button ID="btnLength" runat="server" Text="Check length" />
<asp:Button ID="btnSpecial" runat="server" Text="Check characters" />
<asp:TextBox ID="txtNumber" runat="server" />
<asp:DropDownList ID="ddlColour" runat="server"><asp:ListItem>red</asp:ListItem><asp:ListItem>green</asp:ListItem><asp:ListItem>blue</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="txtDate" runat="server" />
<asp:Literal ID="calendar" runat="server" />
<asp:Literal ID="upload" runat="server" />
<div id="panel">Panel to hide</div>
<asp:Button ID="btnToggle" runat="server" Text="Hide panel" />
</form></body></html>
