<%@ Page Language="C#" %>
<%@ Import Namespace="Valleza.Web" %>
<script runat="server">
    // LgbWindows: ?simulate=ALIAS starts a simulation, ?undo=1 ends it; ?alias=A looks A's display name up.
    void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["simulate"] != null) LgbWindows.Simulate(Request.QueryString["simulate"]);
        if (Request.QueryString["undo"] != null) LgbWindows.Undo();
        Response.Write(string.Format("simulation: {0} {1} {2}\n", LgbWindows.IsSimulation(), LgbWindows.GetSimulationAlias(), LgbWindows.GetSimulationDomain()));
        Response.Write(string.Format("alias: {0}; domain: {1}; e-mail: {2}\n", LgbWindows.GetCurrentUserAlias(), LgbWindows.GetCurrentUserDomain(), LgbWindows.GetCurrentUserEmail()));
        Response.Write(string.Format("from: {0}; webmaster: {1}; smtp: {2}; administrator: {3}; denied: {4}\n", LgbWindows.GetEmailFrom(), LgbWindows.GetWebMasterEmail(), LgbWindows.GetEmailSMTPServer(), LgbWindows.IsWebAdministrator(), LgbWindows.GetAccessDeniedPageUrl(false)));
        if (Request.QueryString["alias"] != null) Response.Write("display name: " + LgbWindows.GetUserDisplayName(Request.QueryString["alias"]) + "\n");
    }
</script>
