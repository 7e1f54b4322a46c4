/*
 * Design-time editor for a text box's Validator. It shows a modal form bound to the control being
 * edited and returns the form's Validator on OK, or the incoming value otherwise; with no editor
 * service or context it returns the value without showing anything.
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
    /// LgbTextBox.Validator 属性编辑器
    /// </summary>
    public class LgbTextBoxEditor : UITypeEditor
    {
        /// <summary>
        /// 模式对话框编辑
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// 打开编辑窗体，确定时返回窗体的 Validator
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service == null || context == null) { return value; }
            // A context instance that is not an LgbWebControl reaches the form as null.
            using (LgbTextBoxEditorForm form = new LgbTextBoxEditorForm(context.Instance as LgbWebControl))
            {
                return service.ShowDialog(form) == DialogResult.OK ? form.Validator : value;
            }
        }
    }
}
