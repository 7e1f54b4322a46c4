/*
 * Main code-generator window: the constructor runs the designer setup and then this class's
 * initializers, and this file generates code from the table loaded through the other partial.
 * GenerateCode checks the property grid, builds DAL or BLL code for the selected table, shows it,
 * asks before overwriting and saves it, while GenerateHtmlEditCode only builds and shows an edit
 * page. Minimize and close messages that LgbWin32.IsMinOrClose accepts hide the window to the tray
 * instead, and closing the form stores the last action and connection for the next start.
 */
using Fairy.Configuration;
using Fairy.Configuration.Generate;
using Fairy.Configuration.Option;
using Fairy.Database;
using Fairy.LogManagement;
using Valleza;
using Valleza.CodeDOM;
using Valleza.CodeDOM.Html;
using Valleza.Data;
using Valleza.Forms;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace GenerateCodeTools
{
    partial class FrmFairy : Form
    {
        #region 构造函数

        /// <summary>
         /// 构造函数
         /// </summary>
        public FrmFairy()
        {
            // Must run first, because every control used below is created there.
            InitializeComponent();

            #region 初始化

            // Has to exist before the Init methods below, which read localized strings from it.
            resLocalization = new ComponentResourceManager(GetType());
            strRegisterKey = string.Format(strRegisterKey, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

            ResizeRedraw = true;

            #endregion

            #region 信息窗初始化

            logManager.Text = Resource.environmentLoad;
            toolStripLabelMessage.Text = Resource.environmentLoad;
            openFile.Title = string.Format(@"{0} -- {1}", Text, openFile.Title);
            saveFileDialog.Title = string.Format(@"{0} -- {1}", Text, saveFileDialog.Title);
            tipFairy.ToolTipTitle = Text;

            #endregion

            // InitializeToolStrip loads the saved connection and last action; InitializePanel adds
            // the code editor that generation writes into.
            InitializeNotify();
            InitializeMenus();
            InitializeToolStrip();
            InitializePanel();

            logManager.Text += Resource.environmentLoadDone;
            // The status line shows the whole startup log text.
            toolStripLabelMessage.Text = logManager.Text;
        }

        void fairyOption_UILanguageChanged(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Resource.dialogLanguageMessage, Resource.dialogLanguageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                ShowNotifyIcon(false);
                Visible = false;
                // Lets the hide take effect before Application.Restart relaunches with the new
                // language.
                Application.DoEvents();
                Application.Restart();
            }
        }

        #endregion

        #region 生成代码

        #region GenerateCode

        /// <summary>
         /// 生成DAL或BAL代码
         /// </summary>
        void GenerateCode()
        {
            Fairy.Configuration.Generate.CodeType codeType;
            // The split button's text chooses the code type; any other text, such as the HTML
            // action, generates nothing here.
            if (toolStripGenerate.Text == toolStripGenerateBAL.Text)
            {
                codeType = Fairy.Configuration.Generate.CodeType.BLL;
            }
            else if (toolStripGenerate.Text == toolStripGenerateDAL.Text)
            {
                codeType = Fairy.Configuration.Generate.CodeType.DAL;
            }
            else
                return;

            #region 显示并验证错误

            // Verify returning true means errors were found; generation stops and the error is
            // shown.
            bool showError = propertyGrid.Verify();
            toolStripLabelMessage.Text = propertyGrid.ErrorMessage;
            if (showError)
            {
                if (!miPropertyGridPanel.Checked)
                {
                    // Ticking the item makes its CheckedChanged handler show the grid and
                    // relayout.
                    miPropertyGridPanel.Checked = true;
                }
                propertyGrid.ShowErrorMessage();
                return;
            }

            #endregion

            #region 生成代码

            var factory = new GenerateFactory(codeType);
            // Works on fairyTable, the table whose columns LoadColumns last loaded.
            string code = factory.Generate(fairyTable);
            lgbTextBox.Text = code;
            tabPageCode.Text = string.Format(Resource.tabCodeTitle, FairyContext.Current.CodeOption.GenerateFileName);
            // Directory and file name are joined with one backslash, e.g. "C:\out\" and "User.cs"
            // give "C:\out\User.cs"; a share's leading "\\" stays.
            string strFileName = string.Format(@"{0}\{1}", FairyContext.Current.CodeOption.GenerateFileDirectory.TrimEnd('\\'), FairyContext.Current.CodeOption.GenerateFileName);
            tabPageCode.Tag = strFileName;
            tabPageCode.ToolTipText = (string)tabPageCode.Tag;
            tabControlMain.SelectedTab = tabPageCode;

            // Asks only when the file exists and overwriting is not switched on in the options;
            // answering No keeps the code in the editor but writes nothing.
            if (File.Exists(strFileName) && !FairyContext.Current.OverSaveFile)
            {
                DialogResult result = MessageBox.Show(this, string.Format(Resource.dialogOverwriteInfo, Path.GetFileName(strFileName)), Resource.dialogConfirmSave, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                    return;
            }

            // A table without a primary key only triggers a warning, and the file is still saved.
            if (!fairyTable.HasPrimaryKey)
            {
                toolStripLabelMessage.Text = Resource.dataGridViewToolTip;
                columnInfoGrid.ShowErrorMessage(Resource.dataGridViewToolTip);
            }
            // The configured encoding is applied just before writing.
            lgbTextBox.Encoding = FairyContext.Current.Encoding;
            lgbTextBox.SaveFile(strFileName);

            #endregion
        }

        #endregion

        #region GenerateHtmlEditCode

        /// <summary>
        /// 生成用于编辑的页面HTML代码
        /// </summary>
        void GenerateHtmlEditCode()
        {
            // The edit page of the selected table: a form holding a table of its columns,
            // MaxColumnsCount cells a row.
            HtmlCodeTable table = new HtmlCodeTable();
            table.Columns = FairyContext.Current.CodeOption.MaxColumnsCount;
            table.Add(fairyTable.GetFieldInfos().ToArray());
            HtmlCodeBody body = new HtmlCodeBody();
            body.Form = new HtmlCodeForm();
            body.Form.Add(table.ToString());
            HtmlCodePage page = new HtmlCodePage(Path.GetFileNameWithoutExtension(FairyContext.Current.CodeOption.GenerateFileName), FairyContext.Current.CodeOption.NameSpace);
            page.Header = new HtmlCodeHeader(FairyContext.Current.CodeOption.ClassName);
            page.Body = body;
            string code = page.ToString();
            lgbTextBox.Text = code;
            tabPageCode.Text = string.Format(Resource.tabCodeTitle, Path.ChangeExtension(FairyContext.Current.CodeOption.GenerateFileName, ".aspx"));
            // Joins the two parts and then collapses doubled backslashes, e.g. "C:\out\" and
            // "User.cs" give "C:\out\User.cs"; this method only displays the page and writes no
            // file.
            string strFileName = string.Format(@"{0}\{1}", FairyContext.Current.CodeOption.GenerateFileDirectory, FairyContext.Current.CodeOption.GenerateFileName).Replace(@"\\", @"\");
            // The tab's path gets the .aspx extension, so Save writes the page beside the code
            // file.
            tabPageCode.Tag = Path.ChangeExtension(strFileName, ".aspx");
            tabPageCode.ToolTipText = (string)tabPageCode.Tag;
            tabControlMain.SelectedTab = tabPageCode;
        }

        #endregion

        #endregion

        #region 窗体最小化窗口过程

        /// <summary>
         /// 重写消息传递方法
         /// </summary>
        protected override void WndProc(ref Message m)
        {
            // A matched message is not passed on, so the window hides to the tray with part 1 of
            // the balloon text; the tray menu's Quit ends the application through
            // Application.Exit.
            if (LgbWin32.IsMinOrClose(m))
            {
                Visible = false;
                notifyFairy.ShowBalloonTip(10, Text, resLocalization.GetString("notifyFairy.BalloonTipText").Split('|')[1], ToolTipIcon.Info);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region 窗体关闭前事件

        void FrmFairy_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowNotifyIcon(false);
            Visible = false;

            // Stops a running table fetch so its callback does not act after shutdown starts.
            if (dbProvider != null && dbProvider.IsBusy)
                dbProvider.Cancel();

            // Stored under the culture-specific key that InitializeToolStrip reads back at the
            // next start.
            Application.UserAppDataRegistry.SetValue(strRegisterKey, toolStripGenerate.Text);

            // Saves the current provider and connection text; InitializeToolStrip prefers this
            // setting over the configuration file.
            FairyContext.Current.DBAccessSetting = new DBAccessSetting(@"NewConnectiongString", providerName, toolStripConnectStringTextBox.Text);

            FairyContext.Current.Save();
        }

        #endregion

        #region 按键事件

        void FrmFairy_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape alone cancels a running load; KeyPreview, set in the designer, lets the form
            // see the key even when a child control has focus.
            if (dbProvider != null && e.KeyCode == Keys.Escape && !e.Shift && !e.Control && !e.Alt && dbProvider.IsBusy)
                CancelOperation();
        }

        #endregion
    }
}
