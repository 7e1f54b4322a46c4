<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        Valleza.Web.LgbAuthentication.SignOut();
        Response.Write("signed out");
    }
</script>
