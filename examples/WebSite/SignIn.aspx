<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        bool done = Valleza.Web.LgbAuthentication.LgbSaveCookies(Request.QueryString["user"], "password", DateTime.Now, DateTime.Now.AddMinutes(30), false, new[] { "Users" }, 7, "profile");
        Response.Write(string.Format("signed in: {0} as {1}", done, User.Identity.Name));
    }
</script>
