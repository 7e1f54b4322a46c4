<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        Valleza.Security.LgbCredentials user = Valleza.Web.LgbAuthentication.GetCredentials();
        if (user == null) Response.Write("anonymous");
        else Response.Write(string.Format("user: {0}; in Users: {1}; id: {2}; data: {3}", user.Identity.Name, User.IsInRole("Users"), user.UserID, user.UserData));
    }
</script>
