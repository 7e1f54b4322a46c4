/*
 * Smart-tag menu for the text box designer. It lists two headers, a text line and a method item
 * that the designer runs by reflection on the member name "Configuration". That private method
 * passes the component's Site to the designer's Configuration, which opens the settings dialog.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// 为让用户配置格式的格式化任务列表类
    /// </summary>
    public class LgbTextBoxActionList : DesignerActionList
    {
        /// <summary>
        /// 设计器
        /// </summary>
        private LgbTextBoxDesigner designer;

        /// <summary>
        /// 初始化任务菜单列表
        /// </summary>
        /// <param name="textBoxDesigner">设计器</param>
        public LgbTextBoxActionList(LgbTextBoxDesigner textBoxDesigner)
            : base(textBoxDesigner.Component)
        {
            // Kept so the menu command can call back into the designer that created this list.
            this.designer = textBoxDesigner;
        }

        /// <summary>
        /// 配置验证格式
        /// </summary>
        private void Configuration()
        {
            this.designer.Configuration(this.Component.Site);
        }

        /// <summary>
        /// 绑定菜单项目
        /// </summary>
        /// <returns>菜单项目集合</returns>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            items.Add(new DesignerActionHeaderItem("ValidateFormat"));
            items.Add(new DesignerActionHeaderItem("Author"));
            items.Add(new DesignerActionTextItem("Created by Sample Author(author@mail.example)", "Author"));
            // The string "Configuration" must match the private method's name, because the item is
            // invoked by name. The final true also shows the command as a designer verb.
            items.Add(new DesignerActionMethodItem(this, "Configuration", "Configure TextBox ValidateFormat...", "ValidateFormat", "Configure TextBox Config Validate Format.", true));
            return items;
        }
    }
}
