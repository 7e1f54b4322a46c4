/*
 * Dialog that collects a provider name and a connection string. The combo box lists the
 * ProviderName names after the first, and both properties read and write the controls directly, so
 * callers set them before showing the dialog and read them after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Valleza.Data;

namespace GenerateCodeTools
{
    /// <summary>
    /// 连接字符串对话框：选择数据库类型，输入连接字符串
    /// </summary>
    public class FrmConnectString : Form
    {
        private Label lblDBType;
        private ComboBox cboDBType;
        private Label lblConnectString;
        private TextBox txtConnectString;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmConnectString()
        {
            InitializeComponent();
            // Enum.GetNames orders names by underlying value, so starting at index 1 drops the
            // lowest-valued name.
            string[] names = Enum.GetNames(typeof(ProviderName));
            // The first name (None) is not a provider, as in the main window's list.
            for (int i = 1; i < names.Length; i++) cboDBType.Items.Add(names[i]);
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectString
        {
            get { return txtConnectString.Text; }
            set { txtConnectString.Text = value; }
        }

        /// <summary>
        /// 数据库类型（ProviderName 的名称）
        /// </summary>
        public string DBType
        {
            get { return cboDBType.Text; }
            set { cboDBType.Text = value; }
        }

        private void InitializeComponent()
        {
            this.lblDBType = new Label();
            this.cboDBType = new ComboBox();
            this.lblConnectString = new Label();
            this.txtConnectString = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblDBType.AutoSize = true;
            this.lblDBType.Location = new Point(12, 15);
            this.lblDBType.Text = Resource.connectStringProvider;
            this.cboDBType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDBType.Location = new Point(120, 12);
            this.cboDBType.Size = new Size(250, 21);
            this.lblConnectString.AutoSize = true;
            this.lblConnectString.Location = new Point(12, 45);
            this.lblConnectString.Text = Resource.connectStringLabel;
            this.txtConnectString.Multiline = true;
            this.txtConnectString.ScrollBars = ScrollBars.Vertical;
            this.txtConnectString.Location = new Point(12, 65);
            this.txtConnectString.Size = new Size(440, 90);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(296, 168);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = Resource.buttonOK;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(377, 168);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = Resource.buttonCancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(464, 203);
            this.Controls.AddRange(new Control[] { this.lblDBType, this.cboDBType, this.lblConnectString, this.txtConnectString, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmConnectString";
            this.Text = Resource.connectStringTitle;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
