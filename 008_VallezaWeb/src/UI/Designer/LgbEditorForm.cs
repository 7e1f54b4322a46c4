/*
 * Base dialog for the design-time property editors of the web controls. It shows a bold green
 * title label at the top and a status strip at the bottom. Subclasses add their own fields and
 * change the heading through Title.
 */
namespace Valleza.Web.UI.Designer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// LgbWebControl属性编辑器基类
    /// </summary>
    public class LgbEditorForm : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置及获取窗体名称
        /// </summary>
        public string Title
        {
            // Title reads and writes the label text, not the window caption set through Text.
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container built in this class is disposed here; each derived form disposes
            // its own container before reaching this call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStripStatus = new System.Windows.Forms.StatusStrip();
            this.toolStripStatuslblAuthor = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.statusStripStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripStatus
            // 
            this.statusStripStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatuslblAuthor});
            this.statusStripStatus.Location = new System.Drawing.Point(0, 195);
            this.statusStripStatus.Name = "statusStripStatus";
            this.statusStripStatus.ShowItemToolTips = true;
            this.statusStripStatus.Size = new System.Drawing.Size(368, 22);
            this.statusStripStatus.TabIndex = 0;
            // 
            // toolStripStatuslblAuthor
            // 
            this.toolStripStatuslblAuthor.AutoToolTip = true;
            this.toolStripStatuslblAuthor.IsLink = true;
            this.toolStripStatuslblAuthor.Name = "toolStripStatuslblAuthor";
            this.toolStripStatuslblAuthor.Size = new System.Drawing.Size(182, 17);
            this.toolStripStatuslblAuthor.Text = "Author: Jane Doe(jane.doe@mail.example)";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Green;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(255, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Valleza Component Property Settings";
            // 
            // LgbEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 217);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.statusStripStatus);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LgbEditorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LgbControl Component Editor";
            this.statusStripStatus.ResumeLayout(false);
            this.statusStripStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        private System.Windows.Forms.StatusStrip statusStripStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatuslblAuthor;
        private System.Windows.Forms.Label lblTitle;
    }
}
