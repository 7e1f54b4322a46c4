/*
 * Shows the about dialog, with the product line built from the application's product name and the
 * executing assembly's version; OK is both accept and cancel button, so Enter and Esc close it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GenerateCodeTools
{
    /// <summary>
    /// 关于对话框
    /// </summary>
    public class FrmAbout : Form
    {
        private Label lblProduct;
        private Label lblDescription;
        private Button btnOk;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAbout()
        {
            InitializeComponent();
            lblProduct.Text = string.Format("{0} {1}", Application.ProductName, Assembly.GetExecutingAssembly().GetName().Version);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblDescription = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.lblProduct.Location = new Point(16, 16);
            this.lblDescription.Location = new Point(16, 44);
            this.lblDescription.Size = new Size(330, 60);
            this.lblDescription.Text = Resource.aboutDescription;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(271, 112);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = Resource.buttonOK;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(362, 147);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblDescription, this.btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmAbout";
            this.Text = Resource.aboutTitle;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
