<%@ Page Language="C#" %>
<script runat="server">
    // The request's User as AuthenticateModule left it, with the sign-in's credentials.
    void Page_Load(object sender, EventArgs e)
    {
        Valleza.Security.LgbCredentials user = User as Valleza.Security.LgbCredentials;
        if (user == null) Response.Write("anonymous");
        else Response.Write(string.Format("user: {0}; in Users: {1}; id: {2}; data: {3}; expires: {4:s}", User.Identity.Name, User.IsInRole("Users"), user.UserID, user.UserData, user.ExpiredTime));
    }
</script>
