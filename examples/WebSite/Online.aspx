<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        foreach (Valleza.Web.LgbLogonUserInfo info in Valleza.Web.LgbTrackUser.RetrieveLogonUsers().Values)
            Response.Write(info.ToString("online: {0} from {2}") + "\n");
    }
</script>
