/*
 * Log panel whose Text is the program's operation log, shown in a read-only box. Each assignment
 * scrolls to the end, and when recording is on and a record file is set in FairyContext, it
 * appends only the new part to that file in the configured encoding. Closing hides the panel and
 * raises Collapsed with the button's sender and arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fairy.Configuration;
using Valleza.ExceptionManagement;

namespace Fairy.LogManagement
{
    /// <summary>
    /// 日志面板：程序追加到 Text 的操作记录；选项“记录操作”打开时，追加的内容同时写入记录文件
    /// </summary>
    public class LogManager : UserControl
    {
        private TextBox txtLog;
        private Label lblLog;
        private Button btnClose;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LogManager()
        {
            InitializeComponent();
            btnClose.Click += (eventSource, ex) =>
            {
                this.Visible = false;
                if (Collapsed != null) Collapsed(eventSource, ex);
            };
        }

        /// <summary>
        /// 面板关闭时发生
        /// </summary>
        public event EventHandler Collapsed;

        /// <summary>
        /// 日志内容；新增的部分按选项写入记录文件
        /// </summary>
        public override string Text
        {
            get { return txtLog.Text; }
            set
            {
                string old = txtLog.Text;
                txtLog.Text = value;
                txtLog.SelectionStart = txtLog.TextLength;
                txtLog.ScrollToCaret();
                // If the new text extends the old, only the extra part is recorded: old "a\r\n"
                // and new "a\r\nb\r\n" writes "b\r\n". Otherwise the whole new text is written.
                if (!string.IsNullOrEmpty(value)) Record(value.StartsWith(old, StringComparison.Ordinal) ? value.Substring(old.Length) : value);
            }
        }

        private static void Record(string added)
        {
            if (!FairyContext.Current.RecorderOperation || string.IsNullOrEmpty(FairyContext.Current.RecorderFile) || added.Length == 0) return;
            // File errors are published through ExceptionManager instead of reaching the setter's
            // caller.
            try
            {
                File.AppendAllText(FairyContext.Current.RecorderFile, added, FairyContext.Current.Encoding);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private void InitializeComponent()
        {
            this.txtLog = new TextBox();
            this.lblLog = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblLog.BackColor = SystemColors.Highlight;
            this.lblLog.ForeColor = SystemColors.HighlightText;
            this.lblLog.Dock = DockStyle.Top;
            this.lblLog.Size = new Size(260, 20);
            this.lblLog.TextAlign = ContentAlignment.MiddleLeft;
            this.lblLog.Text = "Log";
            this.lblLog.Controls.Add(this.btnClose);
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = SystemColors.GradientInactiveCaption;
            this.btnClose.Location = new Point(238, 1);
            this.btnClose.Size = new Size(20, 18);
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Text = "x";
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.WordWrap = false;
            this.txtLog.BackColor = SystemColors.Window;
            this.txtLog.Dock = DockStyle.Fill;
            // Docking runs from the last control added, so the header takes the top first.
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.lblLog);
            this.Name = "LogManager";
            this.Size = new Size(260, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
