/*
 * Design-time support for the menus control: it renders a preview, appends the menus task panel to
 * the smart-tag lists, and carries out that panel's edits. Each edit enters through an internal
 * method that wraps a private callback in InvokeTransactedChange, with the method's argument
 * passed as the callback context. The callback's boolean result decides whether the designer
 * transaction commits or is cancelled. Configuration opens the editor form and writes the XML file
 * and XPath only on OK, ConfigurateXPath writes just the expression, and UpdateSchema commits
 * without changing anything.
 */
namespace Valleza.Web.UI.Designer
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Web.UI;
    using System.Web.UI.Design;
    using Valleza.Web.UI.WebControls;

    #endregion

    /// <summary>
    /// Valleza中菜单Menus的设计器
    /// </summary>
    public class LgbMenusDesigner : LgbControlDesigner
    {
        /// <summary>
        /// 返回此设计器的目标上下文范围通过HTML呈现的设计器
        /// </summary>
        /// <returns>
        /// 表示标记的字符串，用于呈现用于设计时目标上下文范围的设计器。
        /// </returns>
        public override string GetDesignTimeHtml()
        {
            string HtmlText = base.GetDesignTimeHtml();
            // Markup with neither a <tr> nor a </tr> tag, compared in lower case, is treated as
            // empty and replaced by the base placeholder; markup with either tag is kept as
            // rendered.
            if (HtmlText.ToLower().IndexOf("<tr>") == -1 && HtmlText.ToLower().IndexOf("</tr>") == -1)
            {
                HtmlText = base.GetEmptyDesignTimeHtml();
            }
            return HtmlText;
        }

        /// <summary>
        /// 为给定控件提供指向 System.Web.UI.Design.DesignerActionList 对象的列表
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection actionLists = new DesignerActionListCollection();
                // Inherited lists are added first, so the menus panel appears after them.
                actionLists.AddRange(base.ActionLists);
                actionLists.Add(new LgbMenusActionList(this));
                return actionLists;
            }
        }

        /// <summary>
        /// 配置文件
        /// </summary>
        /// <param name="provider">IServiceProvider</param>
        internal void Configuration(System.IServiceProvider provider)
        {
            InvokeTransactedChange(Component, new TransactedChangeCallback(ConfigureXmlDataFileCallback), provider, "Configuration Desc");
        }

        /// <summary>
        /// 刷新模式匹配
        /// </summary>
        internal void UpdateSchema()
        {
            InvokeTransactedChange(Component, new TransactedChangeCallback(UpdateSchema), null, "Refresh Schema");
        }

        /// <summary>
        /// 配置XPath表达式
        /// </summary>
        /// <param name="expression">XML数据源XPath表达式</param>
        internal void ConfigurateXPath(string expression)
        {
            InvokeTransactedChange(Component, new TransactedChangeCallback(ConfiguraXmlXPathCallback), expression, "Configuration Desc");
        }
        /// <summary>
        /// 刷新要求
        /// </summary>
        /// <param name="context">配置参数</param>
        /// <returns>bool标识</returns>
        private bool UpdateSchema(object context)
        {
            // Returns true in every case, so the Refresh Schema transaction commits without
            // touching the control.
            return true;
        }

        /// <summary>
        /// 配置控件XML数据转换回调匿名方法
        /// </summary>
        /// <param name="context">要更改的上下文</param>
        /// <returns>bool匹配符</returns>
        private bool ConfiguraXmlXPathCallback(object context)
        {
            LgbMenus control = ViewControl as LgbMenus;
            // A context that is not a string becomes null through the as-cast, and that null is
            // stored as the expression.
            control.DataFile.XPathExpression = context as string;
            return true;
        }

        /// <summary>
        /// 配置控件XML数据转换回调匿名方法
        /// </summary>
        /// <param name="context">要更改的上下文</param>
        /// <returns>bool匹配符</returns>
        private bool ConfigureXmlDataFileCallback(object context)
        {
            IWindowsFormsEditorService editorService = null;
            LgbMenus control = ViewControl as LgbMenus;
            LgbMenusEditorForm menuForm = new LgbMenusEditorForm(control);
            IServiceProvider provider = context as IServiceProvider;
            if (provider != null)
            {
                editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }
            // Uses the host's editor service to show the form modally inside the designer. With no
            // provider or no service, it falls back to a standalone ShowDialog.
            DialogResult dr = editorService != null ? editorService.ShowDialog(menuForm) : menuForm.ShowDialog();
            // Only OK counts as a change. Cancel returns false, which cancels the transaction and
            // leaves DataFile untouched.
            bool changed = (dr == DialogResult.OK);
            if (changed)
            {
                control.DataFile.XPathExpression = menuForm.XPathExpression;
                control.DataFile.MenusXmlFile = menuForm.MenusXmlFile;
            }
            // A form shown with ShowDialog is hidden rather than disposed on close, so it is
            // released here on both paths.
            menuForm.Dispose();
            return changed;
        }
    }
}
