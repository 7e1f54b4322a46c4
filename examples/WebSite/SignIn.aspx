<%@ Page Language="C#" %>
<script runat="server">
    // ?user=NAME signs in for this browser session (30 minutes); &days=N makes it persistent for N days.
    void Page_Load(object sender, EventArgs e)
    {
        string days = Request.QueryString["days"];
        DateTime now = DateTime.Now;
        bool done = Valleza.Web.LgbAuthentication.LgbSaveCookies(Request.QueryString["user"], "password", now, days == null ? now.AddMinutes(30) : now.AddDays(int.Parse(days)), days != null, new[] { "Users" }, 7, "profile");
        Response.Write(string.Format("signed in: {0} as {1}", done, User.Identity.Name));
    }
</script>
