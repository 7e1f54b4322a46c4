namespace Fairy.Configuration.Option
{
    partial class FrmOption
    {
        /// <summary>
        /// 必需的设计器变量。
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOption));
            this.treeViewOption = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tvLine = new System.Windows.Forms.TreeView();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.chkPartial = new System.Windows.Forms.CheckBox();
            this.rdbPop = new System.Windows.Forms.RadioButton();
            this.rdbOver = new System.Windows.Forms.RadioButton();
            this.chkBalloon = new System.Windows.Forms.CheckBox();
            this.panEnvironment = new System.Windows.Forms.Panel();
            this.grpSystem = new System.Windows.Forms.GroupBox();
            this.chkTray = new System.Windows.Forms.CheckBox();
            this.chkMinToTray = new System.Windows.Forms.CheckBox();
            this.chkCloseToMin = new System.Windows.Forms.CheckBox();
            this.chkRecorder = new System.Windows.Forms.CheckBox();
            this.txtRecorderFile = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.panStartup = new System.Windows.Forms.Panel();
            this.grpStartup = new System.Windows.Forms.GroupBox();
            this.panOperation = new System.Windows.Forms.Panel();
            this.grpOperation = new System.Windows.Forms.GroupBox();
            this.panEncode = new System.Windows.Forms.Panel();
            this.grpEncode = new System.Windows.Forms.GroupBox();
            this.rdbUnicode = new System.Windows.Forms.RadioButton();
            this.rdbGB2312 = new System.Windows.Forms.RadioButton();
            this.rdbUTF32 = new System.Windows.Forms.RadioButton();
            this.rdbUTF8 = new System.Windows.Forms.RadioButton();
            this.rdbUTF7 = new System.Windows.Forms.RadioButton();
            this.rdbDefault = new System.Windows.Forms.RadioButton();
            this.panLanguage = new System.Windows.Forms.Panel();
            this.grpLanguage = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.toolTipOption = new System.Windows.Forms.ToolTip(this.components);
            this.btnReset = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox.SuspendLayout();
            this.panEnvironment.SuspendLayout();
            this.grpSystem.SuspendLayout();
            this.panStartup.SuspendLayout();
            this.grpStartup.SuspendLayout();
            this.panOperation.SuspendLayout();
            this.grpOperation.SuspendLayout();
            this.panEncode.SuspendLayout();
            this.grpEncode.SuspendLayout();
            this.panLanguage.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewOption
            // 
            this.treeViewOption.AccessibleDescription = null;
            this.treeViewOption.AccessibleName = null;
            resources.ApplyResources(this.treeViewOption, "treeViewOption");
            this.treeViewOption.BackgroundImage = null;
            this.treeViewOption.Font = null;
            this.treeViewOption.Name = "treeViewOption";
            this.treeViewOption.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewOption.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewOption.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewOption.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewOption.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewOption.Nodes4")))});
            this.toolTipOption.SetToolTip(this.treeViewOption, resources.GetString("treeViewOption.ToolTip"));
            this.treeViewOption.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewOption_AfterSelect);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.toolTipOption.SetToolTip(this.btnOk, resources.GetString("btnOk.ToolTip"));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.toolTipOption.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tvLine
            // 
            this.tvLine.AccessibleDescription = null;
            this.tvLine.AccessibleName = null;
            resources.ApplyResources(this.tvLine, "tvLine");
            this.tvLine.BackColor = System.Drawing.SystemColors.Control;
            this.tvLine.BackgroundImage = null;
            this.tvLine.Font = null;
            this.tvLine.Name = "tvLine";
            this.toolTipOption.SetToolTip(this.tvLine, resources.GetString("tvLine.ToolTip"));
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackgroundImage = null;
            this.groupBox.Controls.Add(this.chkPartial);
            this.groupBox.Controls.Add(this.rdbPop);
            this.groupBox.Controls.Add(this.rdbOver);
            this.groupBox.Font = null;
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            this.toolTipOption.SetToolTip(this.groupBox, resources.GetString("groupBox.ToolTip"));
            // 
            // chkPartial
            // 
            this.chkPartial.AccessibleDescription = null;
            this.chkPartial.AccessibleName = null;
            resources.ApplyResources(this.chkPartial, "chkPartial");
            this.chkPartial.BackgroundImage = null;
            this.chkPartial.Font = null;
            this.chkPartial.Name = "chkPartial";
            this.toolTipOption.SetToolTip(this.chkPartial, resources.GetString("chkPartial.ToolTip"));
            this.chkPartial.UseVisualStyleBackColor = true;
            // 
            // rdbPop
            // 
            this.rdbPop.AccessibleDescription = null;
            this.rdbPop.AccessibleName = null;
            resources.ApplyResources(this.rdbPop, "rdbPop");
            this.rdbPop.BackgroundImage = null;
            this.rdbPop.Checked = true;
            this.rdbPop.Font = null;
            this.rdbPop.Name = "rdbPop";
            this.rdbPop.TabStop = true;
            this.toolTipOption.SetToolTip(this.rdbPop, resources.GetString("rdbPop.ToolTip"));
            this.rdbPop.UseVisualStyleBackColor = true;
            // 
            // rdbOver
            // 
            this.rdbOver.AccessibleDescription = null;
            this.rdbOver.AccessibleName = null;
            resources.ApplyResources(this.rdbOver, "rdbOver");
            this.rdbOver.BackgroundImage = null;
            this.rdbOver.Font = null;
            this.rdbOver.Name = "rdbOver";
            this.toolTipOption.SetToolTip(this.rdbOver, resources.GetString("rdbOver.ToolTip"));
            this.rdbOver.UseVisualStyleBackColor = true;
            // 
            // chkBalloon
            // 
            this.chkBalloon.AccessibleDescription = null;
            this.chkBalloon.AccessibleName = null;
            resources.ApplyResources(this.chkBalloon, "chkBalloon");
            this.chkBalloon.BackgroundImage = null;
            this.chkBalloon.Checked = true;
            this.chkBalloon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBalloon.Font = null;
            this.chkBalloon.Name = "chkBalloon";
            this.toolTipOption.SetToolTip(this.chkBalloon, resources.GetString("chkBalloon.ToolTip"));
            this.chkBalloon.UseVisualStyleBackColor = true;
            this.chkBalloon.CheckStateChanged += new System.EventHandler(this.chkBalloon_CheckStateChanged);
            // 
            // panEnvironment
            // 
            this.panEnvironment.AccessibleDescription = null;
            this.panEnvironment.AccessibleName = null;
            resources.ApplyResources(this.panEnvironment, "panEnvironment");
            this.panEnvironment.BackgroundImage = null;
            this.panEnvironment.Controls.Add(this.grpSystem);
            this.panEnvironment.Controls.Add(this.groupBox);
            this.panEnvironment.Font = null;
            this.panEnvironment.Name = "panEnvironment";
            this.toolTipOption.SetToolTip(this.panEnvironment, resources.GetString("panEnvironment.ToolTip"));
            // 
            // grpSystem
            // 
            this.grpSystem.AccessibleDescription = null;
            this.grpSystem.AccessibleName = null;
            resources.ApplyResources(this.grpSystem, "grpSystem");
            this.grpSystem.BackgroundImage = null;
            this.grpSystem.Controls.Add(this.chkTray);
            this.grpSystem.Controls.Add(this.chkMinToTray);
            this.grpSystem.Controls.Add(this.chkCloseToMin);
            this.grpSystem.Font = null;
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.TabStop = false;
            this.toolTipOption.SetToolTip(this.grpSystem, resources.GetString("grpSystem.ToolTip"));
            // 
            // chkTray
            // 
            this.chkTray.AccessibleDescription = null;
            this.chkTray.AccessibleName = null;
            resources.ApplyResources(this.chkTray, "chkTray");
            this.chkTray.BackgroundImage = null;
            this.chkTray.Checked = true;
            this.chkTray.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTray.Font = null;
            this.chkTray.Name = "chkTray";
            this.toolTipOption.SetToolTip(this.chkTray, resources.GetString("chkTray.ToolTip"));
            this.chkTray.UseVisualStyleBackColor = true;
            this.chkTray.CheckStateChanged += new System.EventHandler(this.chkTray_CheckStateChanged);
            // 
            // chkMinToTray
            // 
            this.chkMinToTray.AccessibleDescription = null;
            this.chkMinToTray.AccessibleName = null;
            resources.ApplyResources(this.chkMinToTray, "chkMinToTray");
            this.chkMinToTray.BackgroundImage = null;
            this.chkMinToTray.Font = null;
            this.chkMinToTray.Name = "chkMinToTray";
            this.toolTipOption.SetToolTip(this.chkMinToTray, resources.GetString("chkMinToTray.ToolTip"));
            this.chkMinToTray.UseVisualStyleBackColor = true;
            // 
            // chkCloseToMin
            // 
            this.chkCloseToMin.AccessibleDescription = null;
            this.chkCloseToMin.AccessibleName = null;
            resources.ApplyResources(this.chkCloseToMin, "chkCloseToMin");
            this.chkCloseToMin.BackgroundImage = null;
            this.chkCloseToMin.Font = null;
            this.chkCloseToMin.Name = "chkCloseToMin";
            this.toolTipOption.SetToolTip(this.chkCloseToMin, resources.GetString("chkCloseToMin.ToolTip"));
            this.chkCloseToMin.UseVisualStyleBackColor = true;
            // 
            // chkRecorder
            // 
            this.chkRecorder.AccessibleDescription = null;
            this.chkRecorder.AccessibleName = null;
            resources.ApplyResources(this.chkRecorder, "chkRecorder");
            this.chkRecorder.BackgroundImage = null;
            this.chkRecorder.Font = null;
            this.chkRecorder.Name = "chkRecorder";
            this.toolTipOption.SetToolTip(this.chkRecorder, resources.GetString("chkRecorder.ToolTip"));
            this.chkRecorder.UseVisualStyleBackColor = true;
            this.chkRecorder.CheckStateChanged += new System.EventHandler(this.chkRecorder_CheckStateChanged);
            // 
            // txtRecorderFile
            // 
            this.txtRecorderFile.AccessibleDescription = null;
            this.txtRecorderFile.AccessibleName = null;
            resources.ApplyResources(this.txtRecorderFile, "txtRecorderFile");
            this.txtRecorderFile.BackgroundImage = null;
            this.txtRecorderFile.Font = null;
            this.txtRecorderFile.Name = "txtRecorderFile";
            this.toolTipOption.SetToolTip(this.txtRecorderFile, resources.GetString("txtRecorderFile.ToolTip"));
            // 
            // btnBrowser
            // 
            this.btnBrowser.AccessibleDescription = null;
            this.btnBrowser.AccessibleName = null;
            resources.ApplyResources(this.btnBrowser, "btnBrowser");
            this.btnBrowser.BackgroundImage = null;
            this.btnBrowser.Font = null;
            this.btnBrowser.Name = "btnBrowser";
            this.toolTipOption.SetToolTip(this.btnBrowser, resources.GetString("btnBrowser.ToolTip"));
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // panStartup
            // 
            this.panStartup.AccessibleDescription = null;
            this.panStartup.AccessibleName = null;
            resources.ApplyResources(this.panStartup, "panStartup");
            this.panStartup.BackgroundImage = null;
            this.panStartup.Controls.Add(this.grpStartup);
            this.panStartup.Font = null;
            this.panStartup.Name = "panStartup";
            this.toolTipOption.SetToolTip(this.panStartup, resources.GetString("panStartup.ToolTip"));
            // 
            // grpStartup
            // 
            this.grpStartup.AccessibleDescription = null;
            this.grpStartup.AccessibleName = null;
            resources.ApplyResources(this.grpStartup, "grpStartup");
            this.grpStartup.BackgroundImage = null;
            this.grpStartup.Controls.Add(this.chkBalloon);
            this.grpStartup.Font = null;
            this.grpStartup.Name = "grpStartup";
            this.grpStartup.TabStop = false;
            this.toolTipOption.SetToolTip(this.grpStartup, resources.GetString("grpStartup.ToolTip"));
            // 
            // panOperation
            // 
            this.panOperation.AccessibleDescription = null;
            this.panOperation.AccessibleName = null;
            resources.ApplyResources(this.panOperation, "panOperation");
            this.panOperation.BackgroundImage = null;
            this.panOperation.Controls.Add(this.grpOperation);
            this.panOperation.Font = null;
            this.panOperation.Name = "panOperation";
            this.toolTipOption.SetToolTip(this.panOperation, resources.GetString("panOperation.ToolTip"));
            // 
            // grpOperation
            // 
            this.grpOperation.AccessibleDescription = null;
            this.grpOperation.AccessibleName = null;
            resources.ApplyResources(this.grpOperation, "grpOperation");
            this.grpOperation.BackgroundImage = null;
            this.grpOperation.Controls.Add(this.chkRecorder);
            this.grpOperation.Controls.Add(this.btnBrowser);
            this.grpOperation.Controls.Add(this.txtRecorderFile);
            this.grpOperation.Font = null;
            this.grpOperation.Name = "grpOperation";
            this.grpOperation.TabStop = false;
            this.toolTipOption.SetToolTip(this.grpOperation, resources.GetString("grpOperation.ToolTip"));
            // 
            // panEncode
            // 
            this.panEncode.AccessibleDescription = null;
            this.panEncode.AccessibleName = null;
            resources.ApplyResources(this.panEncode, "panEncode");
            this.panEncode.BackgroundImage = null;
            this.panEncode.Controls.Add(this.grpEncode);
            this.panEncode.Font = null;
            this.panEncode.Name = "panEncode";
            this.toolTipOption.SetToolTip(this.panEncode, resources.GetString("panEncode.ToolTip"));
            // 
            // grpEncode
            // 
            this.grpEncode.AccessibleDescription = null;
            this.grpEncode.AccessibleName = null;
            resources.ApplyResources(this.grpEncode, "grpEncode");
            this.grpEncode.BackgroundImage = null;
            this.grpEncode.Controls.Add(this.rdbUnicode);
            this.grpEncode.Controls.Add(this.rdbGB2312);
            this.grpEncode.Controls.Add(this.rdbUTF32);
            this.grpEncode.Controls.Add(this.rdbUTF8);
            this.grpEncode.Controls.Add(this.rdbUTF7);
            this.grpEncode.Controls.Add(this.rdbDefault);
            this.grpEncode.Font = null;
            this.grpEncode.Name = "grpEncode";
            this.grpEncode.TabStop = false;
            this.toolTipOption.SetToolTip(this.grpEncode, resources.GetString("grpEncode.ToolTip"));
            // 
            // rdbUnicode
            // 
            this.rdbUnicode.AccessibleDescription = null;
            this.rdbUnicode.AccessibleName = null;
            resources.ApplyResources(this.rdbUnicode, "rdbUnicode");
            this.rdbUnicode.BackgroundImage = null;
            this.rdbUnicode.Font = null;
            this.rdbUnicode.Name = "rdbUnicode";
            this.toolTipOption.SetToolTip(this.rdbUnicode, resources.GetString("rdbUnicode.ToolTip"));
            this.rdbUnicode.UseVisualStyleBackColor = true;
            // 
            // rdbGB2312
            // 
            this.rdbGB2312.AccessibleDescription = null;
            this.rdbGB2312.AccessibleName = null;
            resources.ApplyResources(this.rdbGB2312, "rdbGB2312");
            this.rdbGB2312.BackgroundImage = null;
            this.rdbGB2312.Checked = true;
            this.rdbGB2312.Font = null;
            this.rdbGB2312.Name = "rdbGB2312";
            this.rdbGB2312.TabStop = true;
            this.toolTipOption.SetToolTip(this.rdbGB2312, resources.GetString("rdbGB2312.ToolTip"));
            this.rdbGB2312.UseVisualStyleBackColor = true;
            // 
            // rdbUTF32
            // 
            this.rdbUTF32.AccessibleDescription = null;
            this.rdbUTF32.AccessibleName = null;
            resources.ApplyResources(this.rdbUTF32, "rdbUTF32");
            this.rdbUTF32.BackgroundImage = null;
            this.rdbUTF32.Font = null;
            this.rdbUTF32.Name = "rdbUTF32";
            this.toolTipOption.SetToolTip(this.rdbUTF32, resources.GetString("rdbUTF32.ToolTip"));
            this.rdbUTF32.UseVisualStyleBackColor = true;
            // 
            // rdbUTF8
            // 
            this.rdbUTF8.AccessibleDescription = null;
            this.rdbUTF8.AccessibleName = null;
            resources.ApplyResources(this.rdbUTF8, "rdbUTF8");
            this.rdbUTF8.BackgroundImage = null;
            this.rdbUTF8.Font = null;
            this.rdbUTF8.Name = "rdbUTF8";
            this.toolTipOption.SetToolTip(this.rdbUTF8, resources.GetString("rdbUTF8.ToolTip"));
            this.rdbUTF8.UseVisualStyleBackColor = true;
            // 
            // rdbUTF7
            // 
            this.rdbUTF7.AccessibleDescription = null;
            this.rdbUTF7.AccessibleName = null;
            resources.ApplyResources(this.rdbUTF7, "rdbUTF7");
            this.rdbUTF7.BackgroundImage = null;
            this.rdbUTF7.Font = null;
            this.rdbUTF7.Name = "rdbUTF7";
            this.toolTipOption.SetToolTip(this.rdbUTF7, resources.GetString("rdbUTF7.ToolTip"));
            this.rdbUTF7.UseVisualStyleBackColor = true;
            // 
            // rdbDefault
            // 
            this.rdbDefault.AccessibleDescription = null;
            this.rdbDefault.AccessibleName = null;
            resources.ApplyResources(this.rdbDefault, "rdbDefault");
            this.rdbDefault.BackgroundImage = null;
            this.rdbDefault.Font = null;
            this.rdbDefault.Name = "rdbDefault";
            this.toolTipOption.SetToolTip(this.rdbDefault, resources.GetString("rdbDefault.ToolTip"));
            this.rdbDefault.UseVisualStyleBackColor = true;
            // 
            // panLanguage
            // 
            this.panLanguage.AccessibleDescription = null;
            this.panLanguage.AccessibleName = null;
            resources.ApplyResources(this.panLanguage, "panLanguage");
            this.panLanguage.BackgroundImage = null;
            this.panLanguage.Controls.Add(this.grpLanguage);
            this.panLanguage.Font = null;
            this.panLanguage.Name = "panLanguage";
            this.toolTipOption.SetToolTip(this.panLanguage, resources.GetString("panLanguage.ToolTip"));
            // 
            // grpLanguage
            // 
            this.grpLanguage.AccessibleDescription = null;
            this.grpLanguage.AccessibleName = null;
            resources.ApplyResources(this.grpLanguage, "grpLanguage");
            this.grpLanguage.BackgroundImage = null;
            this.grpLanguage.Controls.Add(this.lblLanguage);
            this.grpLanguage.Controls.Add(this.cboLanguage);
            this.grpLanguage.Font = null;
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.TabStop = false;
            this.toolTipOption.SetToolTip(this.grpLanguage, resources.GetString("grpLanguage.ToolTip"));
            // 
            // lblLanguage
            // 
            this.lblLanguage.AccessibleDescription = null;
            this.lblLanguage.AccessibleName = null;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Font = null;
            this.lblLanguage.Name = "lblLanguage";
            this.toolTipOption.SetToolTip(this.lblLanguage, resources.GetString("lblLanguage.ToolTip"));
            // 
            // cboLanguage
            // 
            this.cboLanguage.AccessibleDescription = null;
            this.cboLanguage.AccessibleName = null;
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboLanguage.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboLanguage.BackgroundImage = null;
            this.cboLanguage.Font = null;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Name = "cboLanguage";
            this.toolTipOption.SetToolTip(this.cboLanguage, resources.GetString("cboLanguage.ToolTip"));
            // 
            // toolTipOption
            // 
            resources.ApplyResources(this.toolTipOption, "toolTipOption");
            // 
            // btnReset
            // 
            this.btnReset.AccessibleDescription = null;
            this.btnReset.AccessibleName = null;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.BackgroundImage = null;
            this.btnReset.Font = null;
            this.btnReset.Name = "btnReset";
            this.toolTipOption.SetToolTip(this.btnReset, resources.GetString("btnReset.ToolTip"));
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.CreatePrompt = true;
            this.saveFileDialog.DefaultExt = "txt";
            this.saveFileDialog.FileName = "Log.log";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.FilterIndex = 2;
            // 
            // FrmOption
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panOperation);
            this.Controls.Add(this.panLanguage);
            this.Controls.Add(this.panEncode);
            this.Controls.Add(this.panStartup);
            this.Controls.Add(this.panEnvironment);
            this.Controls.Add(this.tvLine);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.treeViewOption);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTipOption.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.panEnvironment.ResumeLayout(false);
            this.panEnvironment.PerformLayout();
            this.grpSystem.ResumeLayout(false);
            this.grpSystem.PerformLayout();
            this.panStartup.ResumeLayout(false);
            this.panStartup.PerformLayout();
            this.grpStartup.ResumeLayout(false);
            this.grpStartup.PerformLayout();
            this.panOperation.ResumeLayout(false);
            this.panOperation.PerformLayout();
            this.grpOperation.ResumeLayout(false);
            this.grpOperation.PerformLayout();
            this.panEncode.ResumeLayout(false);
            this.panEncode.PerformLayout();
            this.grpEncode.ResumeLayout(false);
            this.grpEncode.PerformLayout();
            this.panLanguage.ResumeLayout(false);
            this.panLanguage.PerformLayout();
            this.grpLanguage.ResumeLayout(false);
            this.grpLanguage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeViewOption;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView tvLine;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.RadioButton rdbOver;
        private System.Windows.Forms.RadioButton rdbPop;
        private System.Windows.Forms.CheckBox chkBalloon;
        private System.Windows.Forms.Panel panEnvironment;
        private System.Windows.Forms.CheckBox chkCloseToMin;
        private System.Windows.Forms.CheckBox chkMinToTray;
        private System.Windows.Forms.CheckBox chkTray;
        private System.Windows.Forms.CheckBox chkRecorder;
        private System.Windows.Forms.TextBox txtRecorderFile;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.Panel panStartup;
        private System.Windows.Forms.Panel panOperation;
        private System.Windows.Forms.GroupBox grpOperation;
        private System.Windows.Forms.GroupBox grpSystem;
        private System.Windows.Forms.GroupBox grpStartup;
        private System.Windows.Forms.Panel panEncode;
        private System.Windows.Forms.GroupBox grpEncode;
        private System.Windows.Forms.RadioButton rdbUTF8;
        private System.Windows.Forms.RadioButton rdbUTF7;
        private System.Windows.Forms.RadioButton rdbDefault;
        private System.Windows.Forms.RadioButton rdbGB2312;
        private System.Windows.Forms.RadioButton rdbUTF32;
        private System.Windows.Forms.Panel panLanguage;
        private System.Windows.Forms.GroupBox grpLanguage;
        private System.Windows.Forms.ToolTip toolTipOption;
        private System.Windows.Forms.RadioButton rdbUnicode;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.CheckBox chkPartial;
    }
}
