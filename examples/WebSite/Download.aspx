<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        string file = Server.MapPath("~/App_Data/sample.txt");
        // Resumable: honours a Range header; the URL is the download's source, checked against local addresses.
        if (Request.QueryString["resume"] != null) Valleza.Web.LgbDownLoad.IntermittentDownloadFileToClient(ConfigurationManager.AppSettings["RemoteFile"], file, "sample.txt");
        else Valleza.Web.LgbDownLoad.DownloadFileToClient(file, "sample.txt");
    }
</script>
