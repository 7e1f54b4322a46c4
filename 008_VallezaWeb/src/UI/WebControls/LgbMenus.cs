/*
 * Renders a one-row table menu from an XML file. RenderMenus resolves the file path, GetNode loads
 * it and picks the root or an XPath match, and RenderSubMenus turns each child into a cell with a
 * link. A child may also get a hidden iframe submenu that script shows on mouse over. Outside the
 * designer the built row is cached under the file and XPath, tied to the file by a dependency with
 * a ten-minute sliding expiry, and later requests render the cached row directly. The data file
 * settings, CSS class and cache flag are kept in ViewState.
 */
using System;
using System.IO;
using System.Drawing.Design;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Xml;
using Valleza.Web.Util;
using Valleza.ExceptionManagement;
using System.Windows.Forms.Design;
using Valleza.Web.UI.Designer;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// 菜单控件，根据 XML 配置文件呈现菜单。
    /// </summary>
    [ToolboxData("<{0}:LgbMenus runat=server></{0}:LgbMenus>")]
    [LicenseProvider(typeof(ComponentModel.LgbLicenseProvider))]
    [Designer(typeof(LgbMenusDesigner))]
    [Serializable]
    public sealed class LgbMenus : LgbWebControl, INamingContainer
    {
        /// <summary>
        /// ViewState key names under which SaveViewState and LoadViewState keep the three settings.
        /// </summary>
        private readonly string LgbMenusDataFileKey = "LgbMenusDataFile";
        private readonly string LgbMenusMenusCssClassKey = "LgbMenusMenusCssClassKey";
        /// <summary>
        /// Format template: the data file and the XPathExpression are appended, so only controls
        /// showing the same file and expression share one cached menu row.
        /// </summary>
        private readonly string LgbMenusCacheKey = "LgbMenusCacheKey{0},{1}";
        /// <summary>
        /// ViewState key for the IsCache flag.
        /// </summary>
        private readonly string LgbMenusIsCache = "LgbMenusIsCache";
        /// <summary>
        /// DataFile has no setter, so markup and the designer fill this instance; LoadViewState
        /// replaces it with the saved one.
        /// </summary>
        private LgbMenusDataFile m_lgbMenusDataFile = new LgbMenusDataFile();

        /// <summary>
        /// 控件默认为Table元素构造
        /// </summary>
        public LgbMenus()
            : base(HtmlTextWriterTag.Table)
        { }

        private bool m_IsCache = true;

        /// <summary>
        /// 是否使用缓存
        /// </summary>
        [Category("Cache"), Description("是否启用缓存机制"), DefaultValue(true)]
        public bool IsCache
        {
            get { return m_IsCache; }
            set { m_IsCache = value; }
        }

        private string m_MenusCssClass = string.Empty;

        /// <summary>
        /// 菜单CSS样式
        /// </summary>
        [DefaultValue(""), Description("菜单Css样式。"), Category("Appearance")]
        public string MenusCssClass
        {
            get { return m_MenusCssClass; }
            set { m_MenusCssClass = value; }
        }

        /// <summary>
        /// Gets or sets the width of the tag.
        /// </summary>
        /// <value>The width of the tag.</value>
        [Browsable(false)]
        public override Unit Width
        {
            // Overridden only to hide Width and Height from the property grid; the behaviour is
            // the base one.
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// Gets or sets the height of the tag.
        /// </summary>
        /// <value>The height of the tag.</value>
        [Browsable(false)]
        public override Unit Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// 配置菜单文件数据
        /// </summary>
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
        Category("Data"), DefaultValue(null), Description("菜单配置数据项。"),
        Editor(typeof(LgbMenusEditor), typeof(UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LgbMenusDataFile DataFile
        {
            get { return m_lgbMenusDataFile; }
        }

        #region Override Methods

        /// <summary>
        ///  保存视图信息
        /// </summary>
        /// <returns></returns>
        protected override object SaveViewState()
        {
            // Added before base.SaveViewState so the values are saved with the rest of the state.
            ViewState.Add(LgbMenusDataFileKey, m_lgbMenusDataFile);
            ViewState.Add(LgbMenusMenusCssClassKey, m_MenusCssClass);
            ViewState.Add(LgbMenusIsCache, m_IsCache);
            return base.SaveViewState();
        }

        /// <summary>
        /// 加载视图信息
        /// </summary>
        /// <param name="savedState"></param>
        protected override void LoadViewState(object savedState)
        {
            // Load the ViewState.
            base.LoadViewState(savedState);
            // The bool cast needs the key to be present, which SaveViewState ensures; a missing
            // data file entry gives null.
            m_lgbMenusDataFile = ViewState[LgbMenusDataFileKey] as LgbMenusDataFile;
            m_MenusCssClass = (string)ViewState[LgbMenusMenusCssClassKey];
            m_IsCache = (bool)ViewState[LgbMenusIsCache];
        }

        /// <summary>
        /// Outputs its markup to the HtmlTextWriter object specified by the output parameter.
        /// </summary>
        /// <param name="writer">An HtmlTextWriter object that receives the control content.</param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // Border, cell padding and cell spacing default to 0 unless the page sets them in
            // Attributes.
            if (Attributes["Border"] == null) writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            if (Attributes["Cellpadding"] == null) writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            if (Attributes["Cellspacing"] == null) writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
        }

        /// <summary>
        /// 处理JavaScript等脚本的呈现处理程序
        /// </summary>
        protected override void LgbPreRender()
        {
            base.LgbPreRender();
            // Menus.js supplies the script function whose name
            // Properties.Resources.F_SetDisplayStyle holds.
            if (Page != null) Page.ClientScript.RegisterClientScriptResource(GetType(), "Valleza.Web.Javascript.Menus.js");
        }

        /// <summary>
        /// 输出菜单的HTML
        /// </summary>
        /// <param name="output">呈现输出</param>
        protected override void LgbRenderContents(HtmlTextWriter output)
        {
            base.LgbRenderContents(output);
            RenderMenus(output);
        }
        #endregion

        #region GetNode
        /// <summary>
        /// 返回一个节点
        /// </summary>
        /// <returns></returns>
        private XmlNode GetNode(string strXmlFileName)
        {
            XmlDocument xdoc = new XmlDocument();
            XmlNode node = null;

            try
            {
                xdoc.Load(strXmlFileName);
                // An empty document yields no menu.
                if (!xdoc.HasChildNodes) return null;
                // The menu root is the document element, whatever declaration or comments come
                // before it.
                node = xdoc.DocumentElement;
                if (node == null) return null;
                string strExpression = m_lgbMenusDataFile.XPathExpression;
                // The expression is evaluated from the document, so it may select any node in the
                // file; no match gives null, and RenderMenus then renders nothing.
                if (!string.IsNullOrEmpty(strExpression)) node = xdoc.SelectSingleNode(strExpression);
            }
            catch (Exception ex)
            {
                // In the designer the error is rethrown so that it shows; at run time it is
                // published and the menu stays empty.
                if (DesignMode) throw ex;//在设计情况下地重新抛弃异常
                ExceptionManager.Publish(ex);
                node = null;
            }

            return node;
        }

        #endregion

        #region RenderSubMenus
        /// <summary>
        /// 得到所有子菜单的HTML表现形式字符串
        /// </summary>
        /// <param name="node">菜单XmlNode节点</param>
        private HtmlTableRow RenderSubMenus(XmlNode node)
        {
            HtmlTableRow tr = new HtmlTableRow();
            foreach (XmlNode subNode in node.ChildNodes)
            {
                HtmlTableCell td = new HtmlTableCell();
                tr.Cells.Add(td);
                // Every direct child must carry ID, Text, NavigateUrl and Width, including comment
                // or text nodes, which have no attributes. One failing child makes the whole row
                // null, so nothing is rendered or cached.
                if (subNode.Attributes == null || subNode.Attributes["ID"] == null || subNode.Attributes["Text"] == null || subNode.Attributes["NavigateUrl"] == null || subNode.Attributes["Width"] == null) return null;

                // Width is taken as pixels: "120" becomes "120px".
                td.Width = subNode.Attributes["Width"].Value + "px";
                HyperLink hlink = new HyperLink();
                td.Controls.Add(hlink);
                hlink.CssClass = MenusCssClass;
                hlink.Text = subNode.Attributes["Text"].Value;
                hlink.NavigateUrl = subNode.Attributes["NavigateUrl"].Value;
                // Submenus are built only at run time; the designer shows the top-level links
                // only.
                if (!DesignMode && subNode.HasChildNodes)
                {
                    // Mouse over passes an empty display style to show the frame whose id is the
                    // item ID; mouse out passes "none" to hide it.
                    td.Attributes["onmouseover"] = string.Format("{0}('{1}', '{2}')", Properties.Resources.F_SetDisplayStyle, subNode.Attributes["ID"].Value, string.Empty);
                    td.Attributes["onmouseout"] = string.Format("{0}('{1}', '{2}')", Properties.Resources.F_SetDisplayStyle, subNode.Attributes["ID"].Value, "none");
                    XmlNode innerSubNode = subNode.ChildNodes[0];//只应该子节点一个节点用Iframe来展现其功能
                    // Only the first child is used, and it must have Height, Width and Url, or the
                    // whole row is dropped as above.
                    if (innerSubNode == null || innerSubNode.Attributes == null || innerSubNode == null || innerSubNode.Attributes["Height"] == null || innerSubNode.Attributes["Width"] == null || innerSubNode.Attributes["Url"] == null) return null;
                    LiteralControl br = new LiteralControl("<br>");
                    td.Controls.Add(br);

                    //主菜单就是用Id来标识，在ASP.NET中控件的ID会产生NamingContainer.ClientId的效果，不能预知，
                    //所以无法使用控件的ID，这样就限制了dataFile的配置文件的唯一性，而且这也对js菜单有影响
                    HtmlGenericControl inLineFrame = new HtmlGenericControl("iframe");
                    inLineFrame.ID = subNode.Attributes["ID"].Value;
                    inLineFrame.Attributes["scrolling"] = "no";
                    inLineFrame.Attributes["frameborder"] = "no";
                    inLineFrame.Attributes["noresize"] = string.Empty;
                    inLineFrame.Attributes["src"] = innerSubNode.Attributes["Url"].Value;
                    // The frame starts hidden and absolutely placed above other content until the
                    // mouse-over script changes its display.
                    inLineFrame.Style.Add(HtmlTextWriterStyle.ZIndex, "9999");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.Position, "absolute");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.Display, "none");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.MarginTop, "0");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.MarginLeft, "0");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.Height, innerSubNode.Attributes["Height"].Value + "px");
                    inLineFrame.Style.Add(HtmlTextWriterStyle.Width, innerSubNode.Attributes["Width"].Value + "px");
                    td.Controls.Add(inLineFrame);
                }
            }
            return tr;
        }

        #endregion

        #region RenderMenus
        /// <summary>
        /// 绘制菜单函数
        /// </summary>
        /// <param name="output"></param>
        private void RenderMenus(HtmlTextWriter output)
        {
            // The key combines file and expression, so controls with the same settings share one
            // cached row.
            string cacheKey = string.Format(LgbMenusCacheKey, m_lgbMenusDataFile.MenusXmlFile, m_lgbMenusDataFile.XPathExpression);
            if (!DesignMode && IsCache && Page.Cache[cacheKey] != null)
            {
                HtmlTableRow tableRow = Page.Cache[cacheKey] as HtmlTableRow;
                // The same cached row instance is rendered by every request that finds it.
                tableRow.RenderControl(output);
                return;
            }

            // With no data file configured the menu is simply empty, with no error.
            if (string.IsNullOrEmpty(m_lgbMenusDataFile.MenusXmlFile)) return;
            string dataFilePath = RetrieveXmlDataFile();

            if (!File.Exists(dataFilePath))
            {
                ClearCache();
                // Thrown outside the try block, so a missing file reaches the page as an exception
                // after any cached row for the key is removed.
                throw new FileNotFoundException(string.Format("菜单配置文件 {0} 未找到！", dataFilePath));
            }

            try
            {
                XmlNode node = GetNode(dataFilePath);
                // An empty root or no XPath match renders nothing and caches nothing.
                if (node == null || !node.HasChildNodes) return;
                HtmlTableRow tableRow = RenderSubMenus(node);
                if (tableRow != null)
                {
                    tableRow.RenderControl(output);
                    if (!DesignMode && IsCache)
                    {
                        // The dependency drops the cached row when the XML file changes, so edits
                        // to the file show on the next render.
                        CacheDependency dependency = new CacheDependency(dataFilePath);
                        Page.Cache.Insert(cacheKey, tableRow, dependency, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10), CacheItemPriority.Normal, UpdateMenus);
                    }
                }
            }
            catch (Exception ex)
            {
                ClearCache();
                // In the designer any failure is reported as an XmlException pointing at
                // XPathExpression; at run time the exception is published and not rethrown.
                if (DesignMode) throw new XmlException(string.Format("菜单配置文件 {0} 节点加载失败！请检查 XPathExpression 属性。", dataFilePath));
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// 缓存移除回调方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="reason"></param>
        private static void UpdateMenus(string key, Object value, CacheItemRemovedReason reason)
        {
            // Runs whenever the cached row leaves the cache and removes the key through
            // HttpRuntime.Cache, the same store that Page.Cache uses.
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>
        /// Method used to clear cache menu empty when exception that inner products associated
        /// </summary>
        private void ClearCache()
        {
            string cacheKey = string.Format(LgbMenusCacheKey, m_lgbMenusDataFile.MenusXmlFile, m_lgbMenusDataFile.XPathExpression);
            // Never touches the cache in the designer, in line with RenderMenus, which never
            // caches there.
            if (!DesignMode) Page.Cache.Remove(cacheKey);
        }

        #endregion

        #region RetrieveXmlDataFile

        /// <summary>
        /// RetrieveXmlDataFile
        /// </summary>
        /// <returns>string</returns>
        private string RetrieveXmlDataFile()
        {
            string dataFilePath = m_lgbMenusDataFile.MenusXmlFile;
            // In the designer a relative path is resolved through LgbUrlPath and a physical one
            // kept; at run time MapPathSecure maps it against the application.
            if (DesignMode && !LgbUrlPath.IsAbsolutePhysicalPath(dataFilePath)) dataFilePath = LgbUrlPath.ResolveUrl(this, dataFilePath);
            else if (!DesignMode) dataFilePath = MapPathSecure(dataFilePath);
            return dataFilePath;
        }
        #endregion
    }
}
