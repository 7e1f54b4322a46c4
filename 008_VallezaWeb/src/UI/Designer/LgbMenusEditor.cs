/*
 * Design-time editor for a menus data-file property. It opens a modal form built for the control
 * being edited, and on OK it copies the chosen menu file and XPath into the existing data-file
 * object. When there is no editor service, no context, or a value of another type, the value comes
 * back unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Valleza.Web.UI.WebControls;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// LgbMenus.DataFile 属性编辑器
    /// </summary>
    public class LgbMenusEditor : UITypeEditor
    {
        /// <summary>
        /// 模式对话框编辑
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// 打开编辑窗体，确定时把窗体的菜单文件和 XPath 写回数据文件
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            LgbMenusDataFile dataFile = value as LgbMenusDataFile;
            if (service == null || context == null || dataFile == null) { return value; }
            // A context instance that is not an LgbWebControl reaches the form as null.
            using (LgbMenusEditorForm form = new LgbMenusEditorForm(context.Instance as LgbWebControl))
            {
                if (service.ShowDialog(form) == DialogResult.OK)
                {
                    dataFile.MenusXmlFile = form.MenusXmlFile;
                    dataFile.XPathExpression = form.XPathExpression;
                }
            }

            // The same object is returned whether or not OK was pressed; only its two properties
            // may have changed.
            return dataFile;
        }
    }
}
