/*
 * Batch page that lets the user check tables, pick an output folder and a DAL or BLL code type,
 * then hands the checked tables to a GenerateFactory. Setting FairyTables refills the list and
 * enables Generate only when it has items, and the select-all box checks or unchecks every item.
 * While a batch runs the Generate button stays disabled, and either the completion callback or an
 * immediate false result re-enables it and writes the outcome to the status label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fairy.Configuration.Generate;
using Fairy.Database;
using Valleza.CodeDOM;

namespace GenerateCodeTools
{
    /// <summary>
    /// 批量生成页：选择表、输出目录和代码类型，批量生成代码文件
    /// </summary>
    public class FrmBatch : UserControl
    {
        private FairyTableCollection fairyTables;
        private CheckedListBox lstTables;
        private CheckBox chkAll;
        private Label lblFolder;
        private TextBox txtFolder;
        private Button btnBrowse;
        private RadioButton rdbDAL;
        private RadioButton rdbBLL;
        private Button btnGenerate;
        private Label lblStatus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmBatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 可选的表
        /// </summary>
        public FairyTableCollection FairyTables
        {
            get { return fairyTables; }
            set
            {
                fairyTables = value;
                lstTables.Items.Clear();
                // Null just clears the list; the items are the table objects themselves, shown by
                // their TableName through DisplayMember.
                if (value != null) lstTables.Items.AddRange(value.ToArray());
                btnGenerate.Enabled = lstTables.Items.Count > 0;
            }
        }

        /// <summary>
        /// 显示进度的进度条
        /// </summary>
        public ToolStripProgressBar ProgressBar { get; set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) txtFolder.Text = dialog.SelectedPath;
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            List<ITableProvider> tables = new List<ITableProvider>();
            foreach (FairyTable table in lstTables.CheckedItems) tables.Add(table);
            // A blank or whitespace-only folder counts as missing, the same as no checked tables.
            if (tables.Count == 0 || txtFolder.Text.Trim().Length == 0)
            {
                lblStatus.Text = Resource.batchNothingChecked;
                return;
            }

            GenerateFactory factory = new GenerateFactory(rdbBLL.Checked ? Fairy.Configuration.Generate.CodeType.BLL : Fairy.Configuration.Generate.CodeType.DAL);
            factory.ProgressBar = ProgressBar;
            factory.FilePath = txtFolder.Text.Trim();
            btnGenerate.Enabled = false;
            lblStatus.Text = string.Format(Resource.batchGenerating, tables.Count);
            // The count is captured for the callback's message.
            int count = tables.Count;
            // When GenerateBatch returns false, the button and status are reset here. When the
            // callback runs, a null state reports success with the count and folder, and any other
            // state reports failure.
            if (!factory.GenerateBatch(tables, state =>
            {
                btnGenerate.Enabled = true;
                lblStatus.Text = state == null ? string.Format(Resource.batchDone, count, factory.FilePath) : Resource.batchFailed;
            }))
            {
                btnGenerate.Enabled = true;
                lblStatus.Text = Resource.batchFailed;
            }
        }

        private void InitializeComponent()
        {
            this.lstTables = new CheckedListBox();
            this.chkAll = new CheckBox();
            this.lblFolder = new Label();
            this.txtFolder = new TextBox();
            this.btnBrowse = new Button();
            this.rdbDAL = new RadioButton();
            this.rdbBLL = new RadioButton();
            this.btnGenerate = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.lstTables.CheckOnClick = true;
            this.lstTables.DisplayMember = "TableName";
            this.lstTables.Location = new Point(8, 8);
            this.lstTables.Size = new Size(240, 300);
            this.lstTables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new Point(260, 8);
            this.chkAll.Text = Resource.batchAllTables;
            this.chkAll.CheckedChanged += (sender, e) =>
            {
                for (int i = 0; i < lstTables.Items.Count; i++) lstTables.SetItemChecked(i, chkAll.Checked);
            };
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(260, 40);
            this.lblFolder.Text = Resource.batchOutputFolder;
            this.txtFolder.Location = new Point(260, 60);
            this.txtFolder.Size = new Size(300, 20);
            this.btnBrowse.Location = new Point(566, 58);
            this.btnBrowse.Size = new Size(75, 23);
            this.btnBrowse.Text = Resource.batchBrowse;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.rdbDAL.AutoSize = true;
            this.rdbDAL.Checked = true;
            this.rdbDAL.Location = new Point(260, 96);
            this.rdbDAL.Text = Resource.batchDAL;
            this.rdbBLL.AutoSize = true;
            this.rdbBLL.Location = new Point(380, 96);
            this.rdbBLL.Text = Resource.batchBLL;
            this.btnGenerate.Enabled = false;
            this.btnGenerate.Location = new Point(260, 130);
            this.btnGenerate.Size = new Size(100, 25);
            this.btnGenerate.Text = Resource.batchGenerate;
            this.btnGenerate.Click += new EventHandler(this.btnGenerate_Click);
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(260, 170);
            this.Controls.AddRange(new Control[] { this.lstTables, this.chkAll, this.lblFolder, this.txtFolder, this.btnBrowse, this.rdbDAL, this.rdbBLL, this.btnGenerate, this.lblStatus });
            this.Name = "FrmBatch";
            this.Size = new Size(660, 320);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
