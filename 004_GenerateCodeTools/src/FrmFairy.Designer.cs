namespace GenerateCodeTools
{
    partial class FrmFairy
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFairy));
            this.splMain = new System.Windows.Forms.SplitContainer();
            this.splProperty = new System.Windows.Forms.SplitContainer();
            this.logManager = new Fairy.LogManagement.LogManager();
            this.propertyGrid = new Fairy.Configuration.Option.FairyPropertyGrid();
            this.splCode = new System.Windows.Forms.SplitContainer();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageCode = new System.Windows.Forms.TabPage();
            this.tabPageView = new System.Windows.Forms.TabPage();
            this.tlpView = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.frmBatch1 = new GenerateCodeTools.FrmBatch();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.columnInfoGrid = new Fairy.Database.ColumnInfoGrid();
            this.cmsClose = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCloseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.miColumnInfoPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miLogPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.miPropertyGridPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsConnectString = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemGenerateDAL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGenerateBAL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditHtmlCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDatabaseTypeLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboDBType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripConnectStringLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripConnectStringTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLoadButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelTable = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboTable = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGenerate = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripGenerateDAL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGenerateBAL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripEditHtmlCode = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyFairy = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemAppMain = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.tipFairy = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripCancel = new System.Windows.Forms.ToolStripSplitButton();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.splMain.Panel1.SuspendLayout();
            this.splMain.Panel2.SuspendLayout();
            this.splMain.SuspendLayout();
            this.splProperty.Panel1.SuspendLayout();
            this.splProperty.Panel2.SuspendLayout();
            this.splProperty.SuspendLayout();
            this.splCode.Panel1.SuspendLayout();
            this.splCode.Panel2.SuspendLayout();
            this.splCode.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageView.SuspendLayout();
            this.tabPageBatch.SuspendLayout();
            this.cmsClose.SuspendLayout();
            this.cmsCode.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.cmsNotify.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splMain
            // 
            resources.ApplyResources(this.splMain, "splMain");
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.Controls.Add(this.splProperty);
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.Controls.Add(this.splCode);
            // 
            // splProperty
            // 
            resources.ApplyResources(this.splProperty, "splProperty");
            this.splProperty.Name = "splProperty";
            // 
            // splProperty.Panel1
            // 
            this.splProperty.Panel1.Controls.Add(this.logManager);
            // 
            // splProperty.Panel2
            // 
            this.splProperty.Panel2.Controls.Add(this.propertyGrid);
            // 
            // logManager
            // 
            resources.ApplyResources(this.logManager, "logManager");
            this.logManager.Name = "logManager";
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.ErrorMessage = null;
            this.propertyGrid.Name = "propertyGrid";
            // 
            // splCode
            // 
            resources.ApplyResources(this.splCode, "splCode");
            this.splCode.Name = "splCode";
            // 
            // splCode.Panel1
            // 
            this.splCode.Panel1.Controls.Add(this.tabControlMain);
            // 
            // splCode.Panel2
            // 
            this.splCode.Panel2.Controls.Add(this.columnInfoGrid);
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.Add(this.tabPageCode);
            this.tabControlMain.Controls.Add(this.tabPageView);
            this.tabControlMain.Controls.Add(this.tabPageBatch);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            // 
            // tabPageCode
            // 
            resources.ApplyResources(this.tabPageCode, "tabPageCode");
            this.tabPageCode.Name = "tabPageCode";
            this.tabPageCode.UseVisualStyleBackColor = true;
            // 
            // tabPageView
            // 
            this.tabPageView.Controls.Add(this.tlpView);
            resources.ApplyResources(this.tabPageView, "tabPageView");
            this.tabPageView.Name = "tabPageView";
            this.tabPageView.UseVisualStyleBackColor = true;
            // 
            // tlpView
            // 
            resources.ApplyResources(this.tlpView, "tlpView");
            this.tlpView.Name = "tlpView";
            // 
            // tabPageBatch
            // 
            this.tabPageBatch.Controls.Add(this.frmBatch1);
            resources.ApplyResources(this.tabPageBatch, "tabPageBatch");
            this.tabPageBatch.Name = "tabPageBatch";
            this.tabPageBatch.UseVisualStyleBackColor = true;
            // 
            // frmBatch1
            // 
            resources.ApplyResources(this.frmBatch1, "frmBatch1");
            this.frmBatch1.FairyTables = null;
            this.frmBatch1.Name = "frmBatch1";
            this.frmBatch1.ProgressBar = this.toolStripProgressBar;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
            // 
            // columnInfoGrid
            // 
            this.columnInfoGrid.DataSource = null;
            resources.ApplyResources(this.columnInfoGrid, "columnInfoGrid");
            this.columnInfoGrid.Name = "columnInfoGrid";
            // 
            // cmsClose
            // 
            this.cmsClose.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClose,
            this.menuItemCloseAllButThis});
            this.cmsClose.Name = "contextMenuStrip";
            resources.ApplyResources(this.cmsClose, "cmsClose");
            // 
            // menuItemClose
            // 
            this.menuItemClose.Name = "menuItemClose";
            resources.ApplyResources(this.menuItemClose, "menuItemClose");
            // 
            // menuItemCloseAllButThis
            // 
            this.menuItemCloseAllButThis.Name = "menuItemCloseAllButThis";
            resources.ApplyResources(this.menuItemCloseAllButThis, "menuItemCloseAllButThis");
            // 
            // cmsCode
            // 
            this.cmsCode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsUndo,
            this.tsRedo,
            this.toolStripMenuItem7,
            this.tsCut,
            this.tsCopy,
            this.tsPaste,
            this.tsDel,
            this.toolStripSeparator5,
            this.tsSelectAll});
            this.cmsCode.Name = "contextMenuStripCode";
            resources.ApplyResources(this.cmsCode, "cmsCode");
            // 
            // tsUndo
            // 
            this.tsUndo.Name = "tsUndo";
            resources.ApplyResources(this.tsUndo, "tsUndo");
            // 
            // tsRedo
            // 
            this.tsRedo.Name = "tsRedo";
            resources.ApplyResources(this.tsRedo, "tsRedo");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // tsCut
            // 
            this.tsCut.Name = "tsCut";
            resources.ApplyResources(this.tsCut, "tsCut");
            // 
            // tsCopy
            // 
            this.tsCopy.Name = "tsCopy";
            resources.ApplyResources(this.tsCopy, "tsCopy");
            // 
            // tsPaste
            // 
            this.tsPaste.Name = "tsPaste";
            resources.ApplyResources(this.tsPaste, "tsPaste");
            // 
            // tsDel
            // 
            this.tsDel.Name = "tsDel";
            resources.ApplyResources(this.tsDel, "tsDel");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            resources.ApplyResources(this.tsSelectAll, "tsSelectAll");
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Name = "menuItemEdit";
            resources.ApplyResources(this.menuItemEdit, "menuItemEdit");
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemView,
            this.menuItemEdit,
            this.menuItemTools,
            this.menuItemGenerate,
            this.menuItemHelp});
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpen,
            this.toolStripMenuItem6,
            this.menuItemSave,
            this.menuItemSaveAs,
            this.toolStripMenuItem5,
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            resources.ApplyResources(this.menuItemFile, "menuItemFile");
            this.menuItemFile.DropDownOpening += new System.EventHandler(this.menuItemFile_DropDownOpening);
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Name = "menuItemOpen";
            resources.ApplyResources(this.menuItemOpen, "menuItemOpen");
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // menuItemSave
            // 
            this.menuItemSave.Name = "menuItemSave";
            resources.ApplyResources(this.menuItemSave, "menuItemSave");
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Name = "menuItemSaveAs";
            resources.ApplyResources(this.menuItemSaveAs, "menuItemSaveAs");
            this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            resources.ApplyResources(this.menuItemExit, "menuItemExit");
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miColumnInfoPanel,
            this.toolStripMenuItem3,
            this.miLogPanel,
            this.miPropertyGridPanel});
            this.menuItemView.Name = "menuItemView";
            resources.ApplyResources(this.menuItemView, "menuItemView");
            // 
            // miColumnInfoPanel
            // 
            this.miColumnInfoPanel.Checked = true;
            this.miColumnInfoPanel.CheckOnClick = true;
            this.miColumnInfoPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miColumnInfoPanel.Name = "miColumnInfoPanel";
            resources.ApplyResources(this.miColumnInfoPanel, "miColumnInfoPanel");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // miLogPanel
            // 
            this.miLogPanel.Checked = true;
            this.miLogPanel.CheckOnClick = true;
            this.miLogPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miLogPanel.Name = "miLogPanel";
            resources.ApplyResources(this.miLogPanel, "miLogPanel");
            // 
            // miPropertyGridPanel
            // 
            this.miPropertyGridPanel.Checked = true;
            this.miPropertyGridPanel.CheckOnClick = true;
            this.miPropertyGridPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miPropertyGridPanel.Name = "miPropertyGridPanel";
            resources.ApplyResources(this.miPropertyGridPanel, "miPropertyGridPanel");
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOption,
            this.toolStripSeparator6,
            this.tsConnectString});
            this.menuItemTools.Name = "menuItemTools";
            resources.ApplyResources(this.menuItemTools, "menuItemTools");
            // 
            // menuItemOption
            // 
            this.menuItemOption.Name = "menuItemOption";
            resources.ApplyResources(this.menuItemOption, "menuItemOption");
            this.menuItemOption.Click += new System.EventHandler(this.menuItemOption_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsConnectString
            // 
            this.tsConnectString.Name = "tsConnectString";
            resources.ApplyResources(this.tsConnectString, "tsConnectString");
            // 
            // menuItemGenerate
            // 
            this.menuItemGenerate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLoad,
            this.toolStripMenuItem8,
            this.menuItemGenerateDAL,
            this.menuItemGenerateBAL,
            this.toolStripSeparator4,
            this.menuItemEditHtmlCode,
            this.toolStripSeparator7,
            this.menuItemBatch});
            this.menuItemGenerate.Name = "menuItemGenerate";
            resources.ApplyResources(this.menuItemGenerate, "menuItemGenerate");
            // 
            // menuItemLoad
            // 
            this.menuItemLoad.Name = "menuItemLoad";
            resources.ApplyResources(this.menuItemLoad, "menuItemLoad");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // menuItemGenerateDAL
            // 
            resources.ApplyResources(this.menuItemGenerateDAL, "menuItemGenerateDAL");
            this.menuItemGenerateDAL.Name = "menuItemGenerateDAL";
            this.menuItemGenerateDAL.Click += new System.EventHandler(this.menuItemGenerateDAL_Click);
            this.menuItemGenerateBAL.Click += new System.EventHandler(this.menuItemGenerateBAL_Click);
            // 
            // menuItemGenerateBAL
            // 
            resources.ApplyResources(this.menuItemGenerateBAL, "menuItemGenerateBAL");
            this.menuItemGenerateBAL.Name = "menuItemGenerateBAL";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // menuItemEditHtmlCode
            // 
            resources.ApplyResources(this.menuItemEditHtmlCode, "menuItemEditHtmlCode");
            this.menuItemEditHtmlCode.Name = "menuItemEditHtmlCode";
            this.menuItemEditHtmlCode.Click += new System.EventHandler(this.menuItemEditHtmlCode_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // menuItemBatch
            // 
            this.menuItemBatch.Name = "menuItemBatch";
            resources.ApplyResources(this.menuItemBatch, "menuItemBatch");
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            resources.ApplyResources(this.menuItemHelp, "menuItemHelp");
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDatabaseTypeLabel,
            this.toolStripComboDBType,
            this.toolStripSeparator1,
            this.toolStripConnectStringLabel,
            this.toolStripConnectStringTextBox,
            this.toolStripLoadButton,
            this.toolStripSeparator2,
            this.toolStripLabelTable,
            this.toolStripComboTable,
            this.toolStripSeparator3,
            this.toolStripGenerate});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripDatabaseTypeLabel
            // 
            this.toolStripDatabaseTypeLabel.Name = "toolStripDatabaseTypeLabel";
            resources.ApplyResources(this.toolStripDatabaseTypeLabel, "toolStripDatabaseTypeLabel");
            // 
            // toolStripComboDBType
            // 
            this.toolStripComboDBType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.toolStripComboDBType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.toolStripComboDBType.AutoToolTip = true;
            this.toolStripComboDBType.DropDownWidth = 150;
            resources.ApplyResources(this.toolStripComboDBType, "toolStripComboDBType");
            this.toolStripComboDBType.Items.AddRange(new object[] {
            resources.GetString("toolStripComboDBType.Items"),
            resources.GetString("toolStripComboDBType.Items1"),
            resources.GetString("toolStripComboDBType.Items2"),
            resources.GetString("toolStripComboDBType.Items3")});
            this.toolStripComboDBType.Name = "toolStripComboDBType";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripConnectStringLabel
            // 
            this.toolStripConnectStringLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripConnectStringLabel, "toolStripConnectStringLabel");
            this.toolStripConnectStringLabel.Name = "toolStripConnectStringLabel";
            this.toolStripConnectStringLabel.Click += new System.EventHandler(this.toolStripConnectStringLabel_Click);
            // 
            // toolStripConnectStringTextBox
            // 
            this.toolStripConnectStringTextBox.Name = "toolStripConnectStringTextBox";
            resources.ApplyResources(this.toolStripConnectStringTextBox, "toolStripConnectStringTextBox");
            // 
            // toolStripLoadButton
            // 
            this.toolStripLoadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripLoadButton, "toolStripLoadButton");
            this.toolStripLoadButton.Name = "toolStripLoadButton";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabelTable
            // 
            this.toolStripLabelTable.Name = "toolStripLabelTable";
            resources.ApplyResources(this.toolStripLabelTable, "toolStripLabelTable");
            // 
            // toolStripComboTable
            // 
            this.toolStripComboTable.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.toolStripComboTable.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.toolStripComboTable.AutoToolTip = true;
            resources.ApplyResources(this.toolStripComboTable, "toolStripComboTable");
            this.toolStripComboTable.Name = "toolStripComboTable";
            this.toolStripComboTable.Sorted = true;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripGenerate
            // 
            this.toolStripGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripGenerate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripGenerateDAL,
            this.toolStripGenerateBAL,
            this.toolStripEditHtmlCode});
            resources.ApplyResources(this.toolStripGenerate, "toolStripGenerate");
            this.toolStripGenerate.Name = "toolStripGenerate";
            this.toolStripGenerate.ButtonClick += new System.EventHandler(this.toolStripGenerate_ButtonClick);
            // 
            // toolStripGenerateDAL
            // 
            this.toolStripGenerateDAL.Name = "toolStripGenerateDAL";
            resources.ApplyResources(this.toolStripGenerateDAL, "toolStripGenerateDAL");
            this.toolStripGenerateDAL.Click += new System.EventHandler(this.toolStripGenerateDAL_Click);
            // 
            // toolStripGenerateBAL
            // 
            this.toolStripGenerateBAL.Name = "toolStripGenerateBAL";
            resources.ApplyResources(this.toolStripGenerateBAL, "toolStripGenerateBAL");
            this.toolStripGenerateBAL.Click += new System.EventHandler(this.toolStripGenerateBAL_Click);
            // 
            // toolStripEditHtmlCode
            // 
            this.toolStripEditHtmlCode.Name = "toolStripEditHtmlCode";
            resources.ApplyResources(this.toolStripEditHtmlCode, "toolStripEditHtmlCode");
            this.toolStripEditHtmlCode.Click += new System.EventHandler(this.toolStripEditHtmlCode_Click);
            // 
            // notifyFairy
            // 
            this.notifyFairy.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.notifyFairy, "notifyFairy");
            this.notifyFairy.ContextMenuStrip = this.cmsNotify;
            // 
            // cmsNotify
            // 
            this.cmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAppMain,
            this.toolStripMenuItem4,
            this.menuItemQuit});
            this.cmsNotify.Name = "contextMenuStripNotify";
            resources.ApplyResources(this.cmsNotify, "cmsNotify");
            this.cmsNotify.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripNotify_Opening);
            // 
            // menuItemAppMain
            // 
            this.menuItemAppMain.Name = "menuItemAppMain";
            resources.ApplyResources(this.menuItemAppMain, "menuItemAppMain");
            this.menuItemAppMain.Click += new System.EventHandler(this.menuItemAppMain_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // menuItemQuit
            // 
            this.menuItemQuit.Name = "menuItemQuit";
            resources.ApplyResources(this.menuItemQuit, "menuItemQuit");
            this.menuItemQuit.Click += new System.EventHandler(this.menuItemQuit_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelMessage,
            this.toolStripProgressBar,
            this.toolStripCancel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripLabelMessage
            // 
            this.toolStripLabelMessage.Name = "toolStripLabelMessage";
            resources.ApplyResources(this.toolStripLabelMessage, "toolStripLabelMessage");
            this.toolStripLabelMessage.Spring = true;
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripCancel, "toolStripCancel");
            this.toolStripCancel.Name = "toolStripCancel";
            // 
            // openFile
            // 
            resources.ApplyResources(this.openFile, "openFile");
            this.openFile.RestoreDirectory = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.CreatePrompt = true;
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // FrmFairy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splMain);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.statusStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "FrmFairy";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFairy_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmFairy_KeyUp);
            this.splMain.Panel1.ResumeLayout(false);
            this.splMain.Panel2.ResumeLayout(false);
            this.splMain.ResumeLayout(false);
            this.splProperty.Panel1.ResumeLayout(false);
            this.splProperty.Panel2.ResumeLayout(false);
            this.splProperty.ResumeLayout(false);
            this.splCode.Panel1.ResumeLayout(false);
            this.splCode.Panel2.ResumeLayout(false);
            this.splCode.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageView.ResumeLayout(false);
            this.tabPageBatch.ResumeLayout(false);
            this.cmsClose.ResumeLayout(false);
            this.cmsCode.ResumeLayout(false);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.cmsNotify.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.NotifyIcon notifyFairy;
        private System.Windows.Forms.ToolStripMenuItem miColumnInfoPanel;
        private System.Windows.Forms.ToolStripMenuItem miPropertyGridPanel;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemGenerate;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
        private System.Windows.Forms.ToolStripLabel toolStripDatabaseTypeLabel;
        private System.Windows.Forms.ToolStripComboBox toolStripComboDBType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox toolStripConnectStringTextBox;
        private System.Windows.Forms.ToolStripButton toolStripLoadButton;
        private System.Windows.Forms.SplitContainer splMain;
        private System.Windows.Forms.SplitContainer splProperty;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboTable;
        private System.Windows.Forms.ToolTip tipFairy;
        private System.Windows.Forms.ToolStripLabel toolStripLabelTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuItemOption;
        private System.Windows.Forms.SplitContainer splCode;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageCode;
        private System.Windows.Forms.TabPage tabPageView;
        private System.Windows.Forms.ToolStripSplitButton toolStripGenerate;
        private System.Windows.Forms.ToolStripMenuItem menuItemGenerateDAL;
        private System.Windows.Forms.ToolStripMenuItem menuItemGenerateBAL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miLogPanel;
        private System.Windows.Forms.ContextMenuStrip cmsClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemClose;
        private System.Windows.Forms.ContextMenuStrip cmsCode;
        private System.Windows.Forms.ToolStripMenuItem toolStripGenerateDAL;
        private System.Windows.Forms.ToolStripMenuItem toolStripGenerateBAL;
        private System.Windows.Forms.ContextMenuStrip cmsNotify;
        private System.Windows.Forms.ToolStripMenuItem menuItemAppMain;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItemQuit;
        private System.Windows.Forms.ToolStripMenuItem tsUndo;
        private System.Windows.Forms.ToolStripMenuItem tsRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem tsCut;
        private System.Windows.Forms.ToolStripMenuItem tsCopy;
        private System.Windows.Forms.ToolStripMenuItem tsPaste;
        private System.Windows.Forms.ToolStripMenuItem tsDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemSave;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditHtmlCode;
        private System.Windows.Forms.ToolStripMenuItem toolStripEditHtmlCode;
        private System.Windows.Forms.ToolStripMenuItem menuItemLoad;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.TableLayoutPanel tlpView;
        private System.Windows.Forms.ToolStripButton toolStripConnectStringLabel;
        private Fairy.Configuration.Option.FairyPropertyGrid propertyGrid;
        private Fairy.LogManagement.LogManager logManager;
        private Fairy.Database.ColumnInfoGrid columnInfoGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsConnectString;
        private System.Windows.Forms.ToolStripMenuItem menuItemCloseAllButThis;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuItemBatch;
        private System.Windows.Forms.TabPage tabPageBatch;
        private FrmBatch frmBatch1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripLabelMessage;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripSplitButton toolStripCancel;
    }
}
