/*
 * Builds the main window's behaviour: it sets up the toolbar, menus, tray icon and panels, and it
 * drives the table and column loading that code generation depends on. LoadTables starts an
 * asynchronous table fetch through DatabaseProvider, and InitializeTables receives the result.
 * Choosing a table makes LoadColumns fetch that table's columns into the shared column grid, and
 * InitializeGridColumns then enables generation. The fields dbProvider, tables and fairyTable
 * carry this state between the steps, so generation expects a table to have been loaded and
 * selected first. Code tabs beyond the first three fixed ones each hold one editor, and the tab's
 * Tag stores the file path.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fairy.Configuration;
using Fairy.Configuration.Option;
using Fairy.Database;
using Valleza.Data;
using Valleza.Forms;
using Valleza;

namespace GenerateCodeTools
{
    /// <summary>
    /// 设计部分
    /// </summary>
    partial class FrmFairy
    {
        /// <summary>
        /// Template for the per-user registry value that remembers the last generate choice; the
        /// constructor fills in the UI culture name, so "zh-CN" gives "DefaultButtonzh-CN" and each
        /// UI language keeps its own value.
        /// </summary>
        private readonly string strRegisterKey = @"DefaultButton{0}";
        /// <summary>
        /// Reads the form's localized strings; several of these strings hold two variants split by
        /// '|'.
        /// </summary>
        private ComponentResourceManager resLocalization;
        /// <summary>
        /// Provider of the current or last load, saved with the connection string when the form
        /// closes.
        /// </summary>
        private ProviderName providerName;
        /// <summary>
        /// Set by each LoadTables call; its IsBusy and Cancelled flags gate cancelling and the Load
        /// button.
        /// </summary>
        private DatabaseProvider dbProvider;
        /// <summary>
        /// Tables from the last load, searched by LoadColumns and handed to the batch page.
        /// </summary>
        private FairyTableCollection tables;
        /// <summary>
        /// Selected table whose columns fill the shared grid; GenerateCode and GenerateHtmlEditCode
        /// work on it.
        /// </summary>
        private FairyTable fairyTable;
        /// <summary>
        /// Editor in tabPageCode that shows the code generated by both generate methods.
        /// </summary>
        private LgbTextEditorControl lgbTextBox;

        #region 工具栏管理

        /// <summary>
        /// ToolStrip初始化
        /// </summary>
        void InitializeToolStrip()
        {
            // The cancel button appears only while a load runs (LoadTables shows it,
            // ResetToolStripStatus hides it).
            toolStripCancel.Visible = false;
            // Mono lays a tool strip text box out at its text's width; the cap keeps it at 300 and
            // inside the strip once the connection string below is filled in.
            toolStripConnectStringTextBox.TextBox.MaximumSize = new Size(300, 0);
            // Starts from the entry at index 1 of the application's configured connection strings;
            // a saved setting replaces it below.
            toolStripConnectStringTextBox.Text = ConfigurationManager.ConnectionStrings[1].ConnectionString;
            toolStripConnectStringTextBox.TextBox.Width = 300;

            // The designer's resource items are replaced by the names of the ProviderName enum.
            toolStripComboDBType.Items.Clear();
            var names = Enum.GetNames(typeof(ProviderName));

            // Starts at 1, so the enum's first name is never offered in the list.
            for (int i = 1; i < names.Length; i++)
            {
                toolStripComboDBType.Items.Add(names[i]);
            }
            // Enum names use '_' where provider names use '.', so a provider name "A.B" selects
            // the item "A_B".
            toolStripComboDBType.SelectedItem = ConfigurationManager.ConnectionStrings[1].ProviderName.Replace(@".", @"_");
            providerName = (ProviderName)Enum.Parse(typeof(ProviderName), toolStripComboDBType.SelectedItem.ToString());

            // A connection saved when the form last closed takes precedence over the configuration
            // file.
            if (FairyContext.Current.DBAccessSetting != null)
            {
                toolStripConnectStringTextBox.Text = FairyContext.Current.DBAccessSetting.ConnectionString;
                toolStripComboDBType.SelectedItem = FairyContext.Current.DBAccessSetting.ProviderName.ToString();
                providerName = FairyContext.Current.DBAccessSetting.ProviderName;
            }

            // Restores the last chosen generate action; when nothing is stored, the DAL item's
            // text is the default.
            toolStripGenerate.Text = Application.UserAppDataRegistry.GetValue(strRegisterKey, toolStripGenerateDAL.Text).ToString();
            // Generation stays off until InitializeGridColumns finds columns for a table.
            toolStripGenerate.Enabled = toolStripProgressBar.Visible = false;

            toolStripLabelMessage.Text = resLocalization.GetString("toolStripLabelMessage.Text");

            // Handlers are attached here rather than in the designer; each one forwards to a
            // method in this class.
            toolStripCancel.Click += delegate
            {
                CancelOperation();
            };

            toolStripComboTable.SelectedIndexChanged += delegate
            {
                LoadColumns();
            };

            toolStripLoadButton.Click += delegate
            {
                LoadTables();
            };

            tsConnectString.Click += delegate
            {
                toolStripConnectStringLabel_Click(this, EventArgs.Empty);
            };

            toolStripConnectStringTextBox.TextChanged += delegate
            {
                // Load is allowed only with a non-empty connection string while no fetch is
                // running.
                menuItemLoad.Enabled = toolStripLoadButton.Enabled = toolStripConnectStringTextBox.Text.Length != 0 && (dbProvider == null || !dbProvider.IsBusy);
            };

            // Each View menu check shows or hides its panel, and SetViewLayout then collapses any
            // split panel left empty.
            miPropertyGridPanel.CheckedChanged += delegate { propertyGrid.Visible = miPropertyGridPanel.Checked; SetViewLayout(); };
            miLogPanel.CheckedChanged += delegate { logManager.Visible = miLogPanel.Checked; SetViewLayout(); };
            miColumnInfoPanel.CheckedChanged += delegate { columnInfoGrid.Visible = miColumnInfoPanel.Checked; SetViewLayout(); };
        }

        /// <summary>
        /// 重设按钮状态
        /// </summary>
        void ResetToolStripStatus()
        {
            // Returns the status strip to idle after a load finishes or is cancelled.
            toolStripCancel.Visible = toolStripProgressBar.Visible = false;
            toolStripProgressBar.Value = 0;
            toolStripLoadButton.Enabled = true;
        }

        /// <summary>
        /// 打开数据库连接字符串。
        /// </summary>
        void toolStripConnectStringLabel_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current values, and they are copied back only on OK,
            // so cancelling leaves them unchanged.
            var conenction = new FrmConnectString();
            conenction.ConnectString = toolStripConnectStringTextBox.Text;
            conenction.DBType = toolStripComboDBType.Text;
            if (conenction.ShowDialog() == DialogResult.OK)
            {
                toolStripComboDBType.Text = conenction.DBType;
                toolStripConnectStringTextBox.Text = conenction.ConnectString;
            }
        }

        #region 工具栏生成DAL

        void toolStripGenerateDAL_Click(object sender, EventArgs e)
        {
            // The split button remembers the chosen item's text; toolStripGenerate_ButtonClick and
            // GenerateCode decide what to run by comparing against it.
            toolStripGenerate.Text = (sender as ToolStripItem).Text;
            GenerateCode();
        }

        #endregion

        #region 生成BAL代码

        void toolStripGenerateBAL_Click(object sender, EventArgs e)
        {
            toolStripGenerate.Text = (sender as ToolStripItem).Text;
            GenerateCode();
        }

        #endregion

        /// <summary>
        /// 生成编辑界面代码
        /// </summary>
        void toolStripEditHtmlCode_Click(object sender, EventArgs e)
        {
            toolStripGenerate.Text = (sender as ToolStripItem).Text;
            GenerateHtmlEditCode();
        }

        /// <summary>
        /// 生成代码
        /// </summary>
        void toolStripGenerate_ButtonClick(object sender, EventArgs e)
        {
            // Dispatches by text, so a stored text that matches none of the three items does
            // nothing.
            if (toolStripGenerate.Text == toolStripGenerateDAL.Text || toolStripGenerate.Text == toolStripGenerateBAL.Text)
            {
                GenerateCode();
            }
            else if (toolStripGenerate.Text == toolStripEditHtmlCode.Text)
            {
                GenerateHtmlEditCode();
            }
        }

        #endregion

        #region 系统状态栏管理

        /// <summary>
        /// 初始化
        /// </summary>
        void InitializeNotify()
        {
            notifyFairy.Icon = Icon;
            notifyFairy.Text = Text;
            notifyFairy.BalloonTipTitle = Text;
            // Part 0 of the '|'-separated string is the startup balloon; WndProc shows part 1 when
            // the window is hidden.
            notifyFairy.BalloonTipText = resLocalization.GetString("notifyFairy.BalloonTipText").Split('|')[0];

            ShowNotifyIcon(FairyContext.Current.ShowTray);
            if (FairyContext.Current.ShowBalloon)
            {
                notifyFairy.ShowBalloonTip(10);
            }

            #region 鼠标单击事件

            // Left click toggles the window; right click is left to the tray's context menu.
            notifyFairy.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Visible = !Visible;
                }
            };

            #endregion
        }

        /// <summary>
        /// 在系统状态栏上显示消息形式
        /// </summary>
        public void ShowBalloonTip(int timeout)
        {
            // The timeout is passed straight to NotifyIcon.ShowBalloonTip.
            notifyFairy.ShowBalloonTip(timeout);
        }

        /// <summary>
        /// 显示或隐藏系统状态栏图标
        /// </summary>
        /// <param name="show">true or false</param>
        public void ShowNotifyIcon(bool show)
        {
            notifyFairy.Visible = show;
        }

        #endregion

        #region 主菜单栏管理

        #region InitializeMenus

        /// <summary>
        /// 菜单初始化
        /// </summary>
        void InitializeMenus()
        {
            // The Edit menu and the editors' context menu share cmsCode, so both show the same
            // items.
            menuItemEdit.DropDown = cmsCode;
            // Part 1 of the string is shown while the window is visible and part 0 while it is
            // hidden; contextMenuStripNotify_Opening repeats this each time the menu opens.
            menuItemAppMain.Text = Visible ? resLocalization.GetString("menuItemAppMain.Text").Split('|')[1] : resLocalization.GetString("menuItemAppMain.Text").Split('|')[0];

            menuItemAbout.Text = string.Format(resLocalization.GetString("menuItemAbout.Text"), Text);

            #region 打开菜单

            menuItemLoad.Click += delegate
            {
                LoadTables();
            };

            #endregion

            #region 关闭菜单

            menuItemClose.Click += delegate
            {
                tabControlMain.TabPages.Remove(tabControlMain.SelectedTab);
            };

            #endregion

            #region 批量操作菜单

            menuItemBatch.Click += delegate
            {
                tabControlMain.SelectedTab = tabPageBatch;
            };

            #endregion

            #region 关闭出本页以外菜单

            menuItemCloseAllButThis.Click += delegate
            {
                // Walks from the last tab down to index 3, so the first three fixed tabs are never
                // removed; going backwards keeps the indexes still to be visited valid as pages
                // are removed.
                for (int i = tabControlMain.TabPages.Count - 1; i > 2; i--)
                {
                    if (tabControlMain.TabPages[i] != tabControlMain.SelectedTab)
                    {
                        tabControlMain.TabPages.Remove(tabControlMain.TabPages[i]);
                    }
                }
            };

            #endregion

            #region 编辑菜单处理

            AddEditMenuHandler();

            #endregion
        }

        #endregion

        #region 工具菜单栏

        #region 打开工具菜单

        void menuItemOpen_Click(object sender, EventArgs e)
        {
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string strFileName = openFile.FileName;
                AddCodeTabPage(strFileName);
                // AddCodeTabPage appends the page, so the last tab is the file just opened.
                tabControlMain.SelectedTab = tabControlMain.TabPages[tabControlMain.TabPages.Count - 1];
            }
        }

        #endregion

        #region 另存为工具菜单

        void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            // Tag holds the file path of an opened, saved or generated tab, and it becomes the
            // dialog's starting name.
            if (tabControlMain.SelectedTab.Tag != null)
            {
                saveFileDialog.FileName = tabControlMain.SelectedTab.Tag.ToString();
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Tabs whose first control is not an editor give null, so nothing is saved for
                // them.
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                if (lgb != null)
                {
                    string str = saveFileDialog.FileName;
                    lgb.SaveFile(str);
                    // The tab is retargeted to the new file, so a later Save writes there.
                    tabControlMain.SelectedTab.Tag = str;
                    tabControlMain.SelectedTab.ToolTipText = str;
                    tabControlMain.SelectedTab.Text = Path.GetFileName(str);
                }
            }
        }

        #endregion

        /// <summary>
         /// 保存菜单
         /// </summary>
        void menuItemSave_Click(object sender, EventArgs e)
        {
            var tabPage = tabControlMain.SelectedTab;
            var lgb = tabPage.Controls[0] as LgbTextEditorControl;
            // Writes back to the path in Tag; menuItemFile_DropDownOpening enables Save only when
            // that path is an existing file.
            if (lgb != null) lgb.SaveFile(tabPage.Tag.ToString());
        }

        /// <summary>
        /// 退出菜单
        /// </summary>
        void menuItemExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        #endregion

        #region 文件菜单栏

        #region 文件菜单下拉菜单状态改变

        void menuItemFile_DropDownOpening(object sender, EventArgs e)
        {
            // Save requires a tab other than the view page whose Tag names a file that exists;
            // Save As only requires a tab other than the view page.
            menuItemSave.Enabled = tabControlMain.SelectedTab != tabPageView && tabControlMain.SelectedTab.Tag != null && File.Exists(tabControlMain.SelectedTab.Tag.ToString());
            menuItemSaveAs.Enabled = tabControlMain.SelectedTab != tabPageView;
        }

        #endregion

        #region 程序选项菜单

        void menuItemOption_Click(object sender, EventArgs e)
        {
            // The options dialog can change tray, balloon and language settings, and its events
            // apply them to this form.
            IFairyOptionFrom fairyOption = FairyContext.Current.CreateOptionUI();

            fairyOption.ShowBalloon += delegate
            {
                ShowBalloonTip(10);
            };
            fairyOption.ShowNotifyIcon += delegate(object eventSource, ShowNotifyIconArgs ex)
            {
                ShowNotifyIcon(ex.Show);
            };
            // A language change offers to restart the application (fairyOption_UILanguageChanged).
            fairyOption.UILanguageChanged += fairyOption_UILanguageChanged;
            fairyOption.Title = Text;

            fairyOption.ShowDialog();
        }

        #endregion

        #endregion

        #region 生成菜单栏

        #region 生成DAL

        void menuItemGenerateDAL_Click(object sender, EventArgs e)
        {
            // Passing the toolbar item as sender makes the split button take that item's text,
            // just as a toolbar click would.
            toolStripGenerateDAL_Click(toolStripGenerateDAL, e);
        }

        void menuItemGenerateBAL_Click(object sender, EventArgs e)
        {
            toolStripGenerateBAL_Click(toolStripGenerateBAL, e);
        }

        #endregion

        #region 编辑代码菜单

        void menuItemEditHtmlCode_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar item, this leaves the split button's text unchanged.
            GenerateHtmlEditCode();
        }

        #endregion

        #endregion

        #region 帮助菜单栏

        #region 关于菜单

        void menuItemAbout_Click(object sender, EventArgs e)
        {
            FrmAbout about = new FrmAbout();
            about.ShowDialog();
        }

        #endregion

        #region 右键菜单

        /// <summary>
        /// Wires the Edit menu and the code context menu to the clipboard handler of the editor in
        /// the selected tab.
        /// </summary>
        void AddEditMenuHandler()
        {
            // The item states are refreshed each time either menu opens.
            menuItemEdit.DropDownOpening += delegate
            {
                EditDropDownOpening();
            };

            cmsCode.Opening += delegate
            {
                EditDropDownOpening();
            };

            tsUndo.Click += delegate
            {
                // These actions take the selected tab's first control as the editor; menuItemEdit
                // is disabled on the view and batch tabs (tabControlMain_Selected), and cmsCode is
                // attached only to editors.
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Undo();
            };

            tsRedo.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Redo();
            };

            tsCopy.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Copy();
            };

            tsCut.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Cut();
            };

            tsDel.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Delete();
            };

            tsSelectAll.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.SelectAll();
            };

            tsPaste.Click += delegate
            {
                var lgb = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
                lgb.ClipboardHandler.Paste();
            };
        }

        void EditDropDownOpening()
        {
            // The view and batch tabs hold no text editor, so the edit items keep their previous
            // state there.
            if (tabControlMain.SelectedTab == tabPageView || tabControlMain.SelectedTab == tabPageBatch) return;

            // The editor's clipboard handler reports which actions apply to its current selection
            // and history.
            var lRightTextEditorControl = tabControlMain.SelectedTab.Controls[0] as LgbTextEditorControl;
            tsSelectAll.Enabled = lRightTextEditorControl.ClipboardHandler.EnableSelectAll;
            tsCopy.Enabled = lRightTextEditorControl.ClipboardHandler.EnableCopy;
            tsCut.Enabled = lRightTextEditorControl.ClipboardHandler.EnableCut;
            tsPaste.Enabled = lRightTextEditorControl.ClipboardHandler.EnablePaste;
            tsDel.Enabled = lRightTextEditorControl.ClipboardHandler.EnableDelete;
            tsRedo.Enabled = lRightTextEditorControl.ClipboardHandler.EnableRedo;
            tsUndo.Enabled = lRightTextEditorControl.ClipboardHandler.EnableUndo;
        }

        #endregion

        #endregion

        #region 通知栏右键菜单

        /// <summary>
        /// 通知栏退出
        /// </summary>
        private void menuItemQuit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 程序显示隐藏
        /// </summary>
        private void menuItemAppMain_Click(object sender, EventArgs e)
        {
            Visible = !Visible;
        }

        /// <summary>
        /// 通知栏菜单打开事件
        /// </summary>
        private void contextMenuStripNotify_Opening(object sender, CancelEventArgs e)
        {
            menuItemAppMain.Text = Visible ? resLocalization.GetString("menuItemAppMain.Text").Split('|')[1] : resLocalization.GetString("menuItemAppMain.Text").Split('|')[0];
        }

        #endregion

        #endregion

        #region 线程操作

        /// <summary>
        /// 取消操作
        /// </summary>
        void CancelOperation()
        {
            // Callers reach this only while a load exists: the cancel button is visible only
            // during LoadTables, and FrmFairy_KeyUp checks dbProvider first.
            dbProvider.Cancel();
            toolStripLabelMessage.Text = Resource.toolStripLoadTableCancel;
            // The table list stays usable if a previous load filled it.
            toolStripComboTable.Enabled = toolStripComboTable.Items.Count > 0;
            ResetToolStripStatus();
        }

        /// <summary>
        /// 加载表名称
        /// </summary>
        void LoadTables()
        {
            // The lambda's parameter shadows the field; text that is no exact enum name falls back
            // to the first item in the list.
            if (!Array.Exists<string>(Enum.GetNames(typeof(ProviderName)), (providerName) => { return toolStripComboDBType.Text == providerName; }))
            {
                toolStripComboDBType.SelectedIndex = 0;
            }

            // The table list and Load are locked until InitializeTables or CancelOperation runs.
            toolStripComboTable.Enabled = toolStripLoadButton.Enabled = false;
            toolStripCancel.Visible = toolStripProgressBar.Visible = true;
            toolStripLabelMessage.Text = Resource.tableGetting;

            providerName = (ProviderName)Enum.Parse(typeof(ProviderName), toolStripComboDBType.Text);
            // A new provider is made for each load, so Cancel and IsBusy always refer to the
            // latest fetch.
            dbProvider = new DatabaseProvider(toolStripConnectStringTextBox.Text, providerName);

            dbProvider.ProgressBar = toolStripProgressBar;
            // InitializeTables receives the fetched collection as its state object.
            dbProvider.AsyncGetTables(InitializeTables);
        }

        /// <summary>
        /// 获取列名称
        /// </summary>
        void LoadColumns()
        {
            // A cleared selection (InitializeTables empties the list) loads nothing.
            if (toolStripComboTable.SelectedItem == null) return;
            toolStripProgressBar.Visible = true;
            string strTableName = toolStripComboTable.SelectedItem.ToString();
            // The table shown before gets a grid of its own again, so code generated for it later
            // (batch) reads its own columns, not those the shared grid shows next.
            if (fairyTable != null && fairyTable.Grid == columnInfoGrid) fairyTable.Grid = new ColumnInfoGrid();
            // Matches table names ignoring case.
            fairyTable = tables.Find(t => string.Compare(t.TableName, strTableName, true) == 0);
            // The shared grid is handed to the table, so its columns appear in the window.
            fairyTable.Grid = columnInfoGrid;
            fairyTable.ProgressBar = toolStripProgressBar;
            // InitializeGridColumns receives the fetched column collection as its state object.
            fairyTable.AsyncGetColumns(InitializeGridColumns);
        }

        #region 初始化

        /// <summary>
         /// 初始化Tables
         /// </summary>
        void InitializeTables(object stateInfo)
        {
            // After a cancel the result is dropped, and the UI stays as CancelOperation left it.
            if (dbProvider.Cancelled) return;
            // A null result, or one that is not a table collection, takes the error branch below.
            tables = stateInfo as FairyTableCollection;
            logManager.Text += string.Format("\r\n*******************{0}***********************\r\n{1}", DateTime.Now, Resource.tableGetting);

            toolStripComboTable.Items.Clear();
            bool isTable = tables != null;
            toolStripComboTable.Enabled = isTable;
            // Columns of the previous table are cleared, because the selection is emptied too.
            columnInfoGrid.Reset();
            toolStripComboTable.Text = string.Empty;

            if (!isTable)
            {
                logManager.Text += string.Format("\r\n{0}", Resource.errorGetTable);
                toolStripGenerate.Enabled = false;
                toolStripLabelMessage.Text = Resource.errorGetTable;
            }
            else
            {
                toolStripLabelMessage.Text = Resource.tableGetting;
                foreach (var item in tables)
                {
                    toolStripComboTable.Items.Add(item.TableName);
                }

                logManager.Text += Resource.tableGettingDone;
                toolStripLabelMessage.Text = Resource.toolStripLoadTableDone;
            }

            ResetToolStripStatus();
            // Batch generation needs at least one table.
            menuItemBatch.Enabled = toolStripComboTable.Items.Count > 0;
            // The batch page shares the same collection; it is null after a failed load.
            frmBatch1.FairyTables = tables;
        }

        /// <summary>
        /// DataGridView初始化
        /// </summary>
        /// <param name="stateInfo"></param>
        void InitializeGridColumns(object stateInfo)
        {
            // Runs as the column fetch's callback and reports the table that is still selected in
            // the list.
            logManager.Text += string.Format("\r\n-------------------{0}-----------------------\r\n", DateTime.Now);

            string strTableName = toolStripComboTable.SelectedItem.ToString();
            logManager.Text += string.Format(Resource.columnGetting, strTableName);
            toolStripLabelMessage.Text = string.Format(Resource.columnGetting, strTableName);

            var columns = stateInfo as FairyColumnCollection;
            // Generation needs at least one column; an empty or null result keeps it off.
            toolStripGenerate.Enabled = columns != null && columns.Count > 0;

            if (columns == null)
            {
                logManager.Text += "\r\n";
                toolStripLabelMessage.Text = string.Format(Resource.errorGetColumn, strTableName);
                logManager.Text += toolStripLabelMessage.Text;
            }
            else
            {
                logManager.Text += Resource.columnGettingDone;
                // Class and file names follow the table, e.g. table "User" with Language "cs"
                // gives "User.cs".
                FairyContext.Current.CodeOption.ClassName = strTableName;
                FairyContext.Current.CodeOption.GenerateFileName = string.Format(@"{0}.{1}", strTableName, FairyContext.Current.CodeOption.Language);
                toolStripLabelMessage.Text += Resource.columnGettingDone;
                // Refreshes the property grid so it shows the new names.
                propertyGrid.Refresh();
            }
            ResetToolStripStatus();
            // These menu items follow the grid's row count, which can differ from the toolbar's
            // state for an empty table.
            menuItemGenerateBAL.Enabled = menuItemGenerateDAL.Enabled = menuItemEditHtmlCode.Enabled = columnInfoGrid.Rows.Count > 0;
        }

        #endregion

        #region 窗口控制台布局

        void InitializePanel()
        {
            // Created in code rather than in the designer; it is the editor that GenerateCode
            // writes into.
            lgbTextBox = new LgbTextEditorControl();
            lgbTextBox.Dock = DockStyle.Fill;
            lgbTextBox.ContextMenuStrip = cmsCode;
            tabPageCode.Controls.Add(lgbTextBox);

            #region 窗口事件

            tabControlMain.Selected += tabControlMain_Selected;

            // Collapsing a panel from the panel itself unticks its View item so the two stay in
            // step.
            propertyGrid.Collapsed += delegate
            {
                miPropertyGridPanel.Checked = propertyGrid.Visible;
            };

            columnInfoGrid.Collapsed += delegate
            {
                miColumnInfoPanel.Checked = columnInfoGrid.Visible;
            };

            logManager.Collapsed += delegate
            {
                miLogPanel.Checked = logManager.Visible;
            };

            #endregion
        }

        /// <summary>
        /// 设置窗体布局
        /// </summary>
        void SetViewLayout()
        {
            // The left side (log above properties) collapses only when both are unticked; e.g.
            // with the log unticked and properties ticked, only splProperty.Panel1 collapses.
            splMain.Panel1Collapsed = !miLogPanel.Checked & !miPropertyGridPanel.Checked;
            splProperty.Panel1Collapsed = !miLogPanel.Checked;
            splProperty.Panel2Collapsed = !miPropertyGridPanel.Checked;
            splCode.Panel2Collapsed = !miColumnInfoPanel.Checked;
            Refresh();
        }

        void tabControlMain_Selected(object sender, TabControlEventArgs e)
        {
            // Editing applies only to tabs that hold an editor.
            menuItemEdit.Enabled = tabPageView != tabControlMain.SelectedTab && tabPageBatch != tabControlMain.SelectedTab;
            // Only tabs after the three fixed ones get the close menu, matching the range
            // menuItemCloseAllButThis removes.
            tabControlMain.ContextMenuStrip = tabControlMain.SelectedIndex > 2 ? cmsClose : null;

            if (e.TabPage == tabPageView && tabPageCode.Tag != null)
            {
                string.Compare(Path.GetExtension(tabPageCode.Tag.ToString()), ".aspx", true);
            }
        }

        /// <summary>
        /// 新增代码预览tabPage
        /// </summary>
        void AddCodeTabPage(string strFileName)
        {
            LgbTextEditorControl tmpTextBox = new LgbTextEditorControl();
            tmpTextBox.Dock = DockStyle.Fill;
            tmpTextBox.ContextMenuStrip = cmsCode;
            // The encoding is set before LoadFile so that the file is read with the configured
            // encoding.
            tmpTextBox.Encoding = FairyContext.Current.Encoding;
            tmpTextBox.LoadFile(strFileName);

            TabPage newTab = new TabPage(Path.GetFileName(strFileName));
            // The full path goes to Tag for Save and Save As and to ToolTipText for display; the
            // tab title shows only the file name.
            newTab.Tag = newTab.ToolTipText = strFileName;
            newTab.Controls.Add(tmpTextBox);
            tabControlMain.TabPages.Add(newTab);
        }

        #endregion

        #endregion
    }
}
