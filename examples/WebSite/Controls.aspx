<%@ Page Language="C#" %>
<html><body><form runat="server">
<VallezaWeb:LgbTextBox ID="LgbTextBox1" runat="server" />
<VallezaWeb:LgbCalendar ID="LgbCalendar1" runat="server" />
<VallezaWeb:LgbMenus ID="LgbMenus1" runat="server" />
</form></body></html>
