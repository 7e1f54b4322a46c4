/*
 * Design-time support for LgbTextBox. It adds LgbTextBoxActionList to the base smart-tag lists.
 * Configuration runs the editor dialog inside a transacted designer change, and on OK the callback
 * copies the form's Validator onto the text box.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web.UI.Design;
using Valleza.Web.Properties;
using Valleza.Web.UI.WebControls;
using System.Web.UI.WebControls;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// 验证格式设置类
    /// </summary>
    public class LgbTextBoxDesigner : LgbControlDesigner
    {
        /// <summary>
        /// 获取任务菜单列表
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                // The base lists are kept, and this control's list is appended after them.
                actionLists.AddRange(base.ActionLists);
                actionLists.Add(new LgbTextBoxActionList(this));
                return actionLists;
            }
        }

        /// <summary>
        /// 配置验证格式
        /// </summary>
        /// <param name="provider">服务提供者</param>
        internal void Configuration(IServiceProvider provider)
        {
            // Running the callback as a transacted change lets the designer treat the Validator
            // update as one change; the callback's return value decides whether it is kept.
            System.Web.UI.Design.ControlDesigner.InvokeTransactedChange(this.Component, new TransactedChangeCallback(this.ConfigureValidFormatCallback), provider, "Configuration Desc");
        }

        /// <summary>
        /// 显示验证格式设置窗口
        /// </summary>
        /// <param name="context">服务提供者</param>
        /// <returns>确认设置返回 true；否则返回 false</returns>
        private bool ConfigureValidFormatCallback(object context)
        {
            IWindowsFormsEditorService editorService = null;
            LgbTextBox textBox = this.ViewControl as LgbTextBox;
            LgbTextBoxEditorForm form = new LgbTextBoxEditorForm(textBox);
            IServiceProvider provider = context as IServiceProvider;
            if (provider != null)
            {
                editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }

            // Uses the host's editor service when the provider offers one; otherwise the form is
            // shown as a standalone modal dialog.
            DialogResult result = editorService != null ? editorService.ShowDialog(form) : form.ShowDialog();
            bool confirmed = result == DialogResult.OK;
            if (confirmed)
            {
                // The Validator is copied only on OK, so cancelling leaves the text box unchanged.
                textBox.Validator = form.Validator;
            }

            // The form is disposed on both outcomes after its Validator has been read.
            form.Dispose();
            return confirmed;
        }
    }
}
