<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        string url = Request.QueryString["url"] ?? ConfigurationManager.AppSettings["RemoteFile"];
        string target = Server.MapPath("~/App_Data/fetched.txt");
        System.IO.File.Delete(target);
        Response.Write("saved: " + Valleza.Web.LgbDownLoad.DownloadFileToLocation(url, target) + "\n");
        if (System.IO.File.Exists(target)) Response.Write("file: " + System.IO.File.ReadAllText(target));
        Response.Write("read: " + Valleza.Web.LgbDownLoad.GetDataFromInterface(url));
    }
</script>
