/*
 * Supplies the smart-tag task panel for the menus control: an XPath expression property row and
 * two commands, grouped under a "DataFile" header. The panel keeps the LgbMenusDesigner it was
 * built from and sends every edit through it, so each change runs as a transacted designer change
 * instead of a direct property write. Reads of XPathExpression go straight to the component's
 * DataFile.
 */
namespace Valleza.Web.UI.Designer
{
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Web.UI.Design;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms.Design;
    using Valleza.Web.UI.WebControls;

    /// <summary>
    /// LgbMenus的智能化任务面板
    /// </summary>
    public class LgbMenusActionList : DesignerActionList
    {
        /// <summary>
        /// Designer that owns the component; the panel holds no state of its own.
        /// </summary>
        private LgbMenusDesigner designer;
        /// <summary>
        /// 根据LgbMenusDesigner构造LgbMenusActionList类的新实例
        /// </summary>
        /// <param name="menusDesigner">LgbMenusDesigner对象</param>
        public LgbMenusActionList(LgbMenusDesigner menusDesigner) : base(menusDesigner.Component)
        {
            designer = menusDesigner;
        }

        /// <summary>
        /// 配置XML数据文件
        /// </summary>
        private void Configuration()
        {
            // Passes the component's site as the service provider, so the designer can show its
            // dialog through the host's editor service when the site offers one.
            designer.Configuration(Component.Site);
        }

        /// <summary>
        /// 刷新数据匹配模式
        /// </summary>
        private void UpdateSchema()
        {
            designer.UpdateSchema();
        }

        /// <summary>
        /// XML数据元素XPath匹配表达式
        /// </summary>
        public string XPathExpression
        {
            get
            {
                return (Component as LgbMenus).DataFile.XPathExpression;
            }
            set
            {
                // Goes through the designer rather than assigning DataFile directly, so the change
                // is wrapped in a designer transaction.
                designer.ConfigurateXPath(value);
            }
        }

        /// <summary>
        /// 要显示智能工具面板的选项列表。
        /// </summary>
        /// <returns>包含完整操作项列表的 System.ComponentModel.Design.DesignerActionItemCollection需要显示任务面板。</returns>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // Method and property entries are bound by name string to members of this class, so
            // renaming Configuration, UpdateSchema or XPathExpression without changing these
            // strings breaks the entries. The trailing true also lists both methods as designer
            // verbs.
            DesignerActionItemCollection items = new DesignerActionItemCollection
            {
                new DesignerActionHeaderItem("DataFile"),
                new DesignerActionHeaderItem("Author"),
                new DesignerActionTextItem("Created by Sample Author(author@example.com)", "Author"),
                new DesignerActionPropertyItem("XPathExpression", "XPath Expression", "DataFile", "Xml XPath Expression"),
                new DesignerActionMethodItem(this, "Configuration", "Configure Menus XmlFile...", "DataFile", "Configure Menus Config Xml File.", true),
                new DesignerActionMethodItem(this, "UpdateSchema", "Refresh Schema", "DataFile", "Refresh the designer schema applied by data source.", true)
            };
            return items;
        }
    }
}
