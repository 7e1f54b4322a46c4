/*
 * Design-time dialog for an LgbMenus control's DataFile settings. It loads the control's XML file
 * URL and XPath expression into two text boxes, and the Browse button can replace the URL through
 * LgbXmlFileEditor.BuildUrl. The edited values are exposed as MenusXmlFile and XPathExpression.
 * The OK and Cancel buttons only set the dialog result, so the values are read back from those
 * properties after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.Design;
using Valleza.Web.UI.WebControls;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// LgbMenus属性编辑器
    /// </summary>
    public class LgbMenusEditorForm : LgbEditorForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbMenusEditorForm()
        {
            // The base constructor has already built the title and status strip; this adds the
            // fields and buttons on top of them.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbMenusEditorForm(LgbWebControl control)
            : this()
        {
            // Any control that is not an LgbMenus leaves the default title and empty boxes, and
            // lgbMenus stays null.
            lgbMenus = control as LgbMenus;
            if (lgbMenus == null) { return; }
            this.Title = String.Format("Valleza Component {0} Control {1} Property Settings", "LgbMenus", "DataFile");
            this.txtDataFile.Text = lgbMenus.DataFile.MenusXmlFile;
            this.txtXmlXPath.Text = lgbMenus.DataFile.XPathExpression;
        }

        private LgbMenus lgbMenus = null;

        /// <summary>
        /// 获得更改后的XPath表达式
        /// </summary>
        public string XPathExpression
        {
            get { return this.txtXmlXPath.Text; }
            set { this.txtXmlXPath.Text = value; }
        }

        /// <summary>
        /// 获得更改后的XML文件URL
        /// </summary>
        public string MenusXmlFile
        {
            get { return this.txtDataFile.Text; }
            set { this.txtDataFile.Text = value; }
        }

        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            // The trimmed current URL is passed as the starting value, and the returned string
            // replaces the box's text.
            this.txtDataFile.Text = LgbXmlFileEditor.BuildUrl(lgbMenus, this, this.txtDataFile.Text.Trim());
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// This is separate from the base form's private container of the same name; Dispose below
        /// frees this one and then lets the base free its own.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.txtDataFile = new System.Windows.Forms.TextBox();
            this.txtXmlXPath = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblXPath = new System.Windows.Forms.Label();
            this.lblXmlFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Location = new System.Drawing.Point(445, 86);
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFile.TabIndex = 4;
            this.btnBrowseFile.Text = "Browse...";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // txtDataFile
            // 
            this.txtDataFile.Location = new System.Drawing.Point(12, 86);
            this.txtDataFile.Name = "txtDataFile";
            this.txtDataFile.Size = new System.Drawing.Size(425, 20);
            this.txtDataFile.TabIndex = 3;
            // 
            // txtXmlXPath
            // 
            this.txtXmlXPath.Location = new System.Drawing.Point(12, 137);
            this.txtXmlXPath.Name = "txtXmlXPath";
            this.txtXmlXPath.Size = new System.Drawing.Size(425, 20);
            this.txtXmlXPath.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(445, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(359, 175);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(12, 33);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(508, 33);
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "Specify the XML data file to use as the source for this control. You can optional" +
                "ly specify additional files that will be used to modify the XML before it is use" +
                "d by the control.";
            // 
            // lblXPath
            // 
            this.lblXPath.AutoSize = true;
            this.lblXPath.Location = new System.Drawing.Point(12, 121);
            this.lblXPath.Name = "lblXPath";
            this.lblXPath.Size = new System.Drawing.Size(468, 13);
            this.lblXPath.TabIndex = 5;
            this.lblXPath.Text = "An XPath expression allows you to filter the data in the XML file and return only" +
                " a subset of the file.";
            // 
            // lblXmlFile
            // 
            this.lblXmlFile.AutoSize = true;
            this.lblXmlFile.Location = new System.Drawing.Point(12, 70);
            this.lblXmlFile.Name = "lblXmlFile";
            this.lblXmlFile.Size = new System.Drawing.Size(49, 13);
            this.lblXmlFile.TabIndex = 2;
            this.lblXmlFile.Text = "Data file:";
            // 
            // LgbMenusEditorForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(532, 233);
            this.Controls.Add(this.lblXmlFile);
            this.Controls.Add(this.lblXPath);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtXmlXPath);
            this.Controls.Add(this.txtDataFile);
            this.Controls.Add(this.btnBrowseFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LgbMenusEditorForm";
            this.Text = "LgbMenus DataFile Editor";
            this.Controls.SetChildIndex(this.btnBrowseFile, 0);
            this.Controls.SetChildIndex(this.txtDataFile, 0);
            this.Controls.SetChildIndex(this.txtXmlXPath, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblDesc, 0);
            this.Controls.SetChildIndex(this.lblXPath, 0);
            this.Controls.SetChildIndex(this.lblXmlFile, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnBrowseFile;
        private System.Windows.Forms.TextBox txtDataFile;
        private System.Windows.Forms.TextBox txtXmlXPath;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblXPath;
        private System.Windows.Forms.Label lblXmlFile;
    }
}
