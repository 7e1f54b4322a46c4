/*
 * User control that shows the shared code option in a property grid, lets the user restore an
 * entry to its DefaultValue from a context menu, and toggles the help pane. Verify checks the
 * required options in a fixed order and records the first problem's message and a tooltip
 * position, which ShowErrorMessage then displays over the grid. The close button hides the control
 * and raises Collapsed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using Valleza.Data;

namespace Fairy.Configuration.Option
{
    /// <summary>
    /// 设置项
    /// </summary>
    public partial class FairyPropertyGrid : UserControl
    {
        #region Private Fields
        private Point errorLocation;
        private string errorMessage;
        private IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public FairyPropertyGrid()
        {
            InitializeComponent();
        }
        #endregion

        #region Verify
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns>返回验证是否成功</returns>
        public bool Verify()
        {
            // Cleared first so that a passing check keeps no message from an earlier call.
            errorMessage = string.Empty;

            // Verify returns true when a required option is missing and false when all four are
            // filled.
            bool indeed = false;
            // The tooltip's horizontal position is the grid's width beyond its minimum size; for
            // example, a width of 300 with a minimum of 200 gives 100.
            int x = propertyGridOption.Width - propertyGridOption.MinimumSize.Width;
            // The vertical offset depends on which option failed and on the sort mode; only
            // CategorizedAlphabetical and Alphabetical add one, so any other sort mode leaves y at
            // 0.
            int y = 0;
            // Only the first empty option is reported, in the order class name, directory, file
            // name, namespace. For example, an empty class name under CategorizedAlphabetical
            // gives y = 139 even if the other options are also empty.
            if (string.IsNullOrEmpty(FairyContext.Current.CodeOption.ClassName))
            {
                errorMessage = Resource.propertyClassNameError;
                if (propertyGridOption.PropertySort == PropertySort.CategorizedAlphabetical) y += 139;
                if (propertyGridOption.PropertySort == PropertySort.Alphabetical) y += 36;
                indeed = true;
            }
            else if (string.IsNullOrEmpty(FairyContext.Current.CodeOption.GenerateFileDirectory))
            {
                errorMessage = Resource.propertyGenerateFileDirectoryError;
                if (propertyGridOption.PropertySort == PropertySort.CategorizedAlphabetical) y += 53;
                if (propertyGridOption.PropertySort == PropertySort.Alphabetical) y += 53;
                indeed = true;
            }
            else if (string.IsNullOrEmpty(FairyContext.Current.CodeOption.GenerateFileName))
            {
                errorMessage = Resource.propertyGenerateFileNameError;
                if (propertyGridOption.PropertySort == PropertySort.CategorizedAlphabetical) y += 70;
                if (propertyGridOption.PropertySort == PropertySort.Alphabetical) y += 70;
                indeed = true;
            }
            else if (string.IsNullOrEmpty(FairyContext.Current.CodeOption.NameSpace))
            {
                errorMessage = Resource.propertyNameSpaceError;
                if (propertyGridOption.PropertySort == PropertySort.CategorizedAlphabetical) y += 173;
                if (propertyGridOption.PropertySort == PropertySort.Alphabetical) y += 121;
                indeed = true;
            }
            // The location is stored even when nothing failed; in that case y stays 0.
            errorLocation = new Point(x, y);
            return indeed;
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// 关闭事件
        /// </summary>
        public event EventHandler Collapsed;
        #endregion

        #region menuItem Event
        /// <summary>
        /// 恢复默认值
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">事件</param>
        private void menuItemReset_Click(object sender, EventArgs e)
        {
            // The selected row's label is used as a property name on the option object; the
            // Opening handler disables this item when no property matches.
            string p = propertyGridOption.SelectedGridItem.Label;
            Type t = FairyContext.Current.CodeOption.GetType();
            PropertyInfo pInfo = t.GetProperty(p);
            object[] defaults = pInfo.GetCustomAttributes(typeof(DefaultValueAttribute), true);
            // Only a property with exactly one DefaultValue attribute is reset; otherwise the
            // value stays as it is, but the grid is still refreshed.
            if (defaults.Length == 1)
            {
                DefaultValueAttribute def = defaults[0] as DefaultValueAttribute;
                pInfo.SetValue(FairyContext.Current.CodeOption, def.Value, null);
            }
            propertyGridOption.Refresh();
        }

        /// <summary>
        /// 显示设置项描述
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">事件</param>
        private void menuItemDescription_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips the check state before Click is raised, so the help pane follows
            // the new state.
            propertyGridOption.HelpVisible = menuItemDescription.Checked;
        }

        /// <summary>
        /// 右击弹出事件
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">事件</param>
        private void contextMenuStripProperty_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string p = propertyGridOption.SelectedGridItem.Label;
            Type t = FairyContext.Current.CodeOption.GetType();
            PropertyInfo pInfo = t.GetProperty(p);
            // A label that names no property on the option object, such as a category row,
            // disables reset.
            if (pInfo != null)
            {
                object[] defaults = pInfo.GetCustomAttributes(typeof(DefaultValueAttribute), true);
                if (defaults.Length == 1)
                {
                    DefaultValueAttribute def = defaults[0] as DefaultValueAttribute;
                    // Reset is offered only when the current value differs from the default,
                    // compared as strings ignoring case in the UI culture; null reads as empty.
                    menuItemReset.Enabled = String.Compare(Convert.ToString(def.Value), Convert.ToString(propertyGridOption.SelectedGridItem.Value), true, Thread.CurrentThread.CurrentUICulture) != 0;
                }
            }
            else menuItemReset.Enabled = false;
        }

        /// <summary>
        /// Load事件
        /// </summary>
        /// <param name="sender">Load事件</param>
        private void CodeProperty_Load(object sender, EventArgs e)
        {
            if (this.ParentForm != null) tipProperty.ToolTipTitle = this.ParentForm.Text;
            // The grid edits the shared option object itself, so changes reach the context at once
            // with no separate apply step.
            propertyGridOption.SelectedObject = FairyContext.Current.CodeOption;

            // Added on Load; the button and its click arguments are passed on as Collapsed's
            // sender and arguments.
            btnClose.Click += (eventSource, ex) =>
                {
                    this.Visible = false;
                    if (Collapsed != null) Collapsed(eventSource, ex);
                };
        }
        #endregion

        #region Override Method
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">未使用的参数</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 更新页面
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The grid is refreshed as well, so values changed in code, such as by a reset, are
            // shown.
            propertyGridOption.Refresh();
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 显示错误消息
        /// </summary>
        public void ShowErrorMessage()
        {
            // Shows the message from the last Verify at the stored point, relative to the grid,
            // for 5000 ms; before any Verify the message is null.
            tipProperty.Show(errorMessage, propertyGridOption, errorLocation, 5000);
        }
        #endregion
    }
}
