/*
 * Shows the options dialog: on construction it copies the settings held in FairyContext.Current
 * into the controls, and OK copies them back. A tree on the left picks which of five panels is
 * shown, each moved to one shared spot. Some changes act at once rather than on OK: toggling the
 * tray box raises ShowNotifyIcon, and toggling the balloon box writes ShowBalloon and may raise
 * ShowBalloon. A changed UI language hides the form and raises UILanguageChanged. Reset restores
 * the context's defaults and redraws the controls, and Title, when set, replaces the form text in
 * the save dialog and tooltip titles.
 */
using Valleza;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Fairy.Configuration.Option
{
    partial class FrmOption : Form, IFairyOptionFrom
    {
        /// <summary>
        /// Holds the designer position of panEnvironment; every panel is moved here when its tree
        /// node is selected, so all five panels share one spot.
        /// </summary>
        private Point pLocation = new Point(0, 0);

        /// <summary>
        /// 创建选项窗体对象实例。
        /// </summary>
        public FrmOption()
        {
            InitializeComponent();

            // Read only after InitializeComponent, since the designer sets the panel's location
            // from resources.
            pLocation = panEnvironment.Location;
            treeViewOption.ExpandAll();

            // Each language item supplies NativeName as its display text and Name as its value, so
            // SelectedValue is the string that btnOk_Click compares with the thread's UI culture
            // name.
            cboLanguage.DataSource = FairyContext.Current.GetSupportedLanguages();
            cboLanguage.DisplayMember = "NativeName";
            cboLanguage.ValueMember = "Name";

            // Runs after the combo box is bound so that setting SelectedValue can find the saved
            // language among the items.
            ShowSettings();
        }

        /// <summary>
        /// 任务栏复选框状态改变时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTray_CheckStateChanged(object sender, EventArgs e)
        {
            // Both dependent boxes are enabled only while the tray icon is on.
            chkCloseToMin.Enabled = chkMinToTray.Enabled = chkTray.Checked;

            // Raised on every change, not on OK; during the constructor no handler can be attached
            // yet, so the call from ShowSettings reaches nobody.
            OnShowNotify(new ShowNotifyIconArgs(chkTray.Checked));
        }

        /// <summary>
        /// 工作记录复选框状态改变时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkRecorder_CheckStateChanged(object sender, EventArgs e)
        {
            txtRecorderFile.Enabled = btnBrowser.Enabled = chkRecorder.Checked;
        }

        /// <summary>
        /// 浏览按钮点击时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // Starts the save dialog in the folder of the current path when that folder exists,
            // else in the application base. Example: "C:\logs\a.log" gives "C:\logs"; an empty
            // box, or a root path for which GetDirectoryName returns null, falls back to the
            // application base.
            var strTemp = txtRecorderFile.Text.Trim();
            if (strTemp.Length > 0)
            {
                strTemp = System.IO.Path.GetDirectoryName(strTemp);
                if (!System.IO.Directory.Exists(strTemp)) strTemp = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            else strTemp = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            saveFileDialog.InitialDirectory = strTemp;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK) txtRecorderFile.Text = saveFileDialog.FileName;
        }

        /// <summary>
        /// treeViewOption After Select event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewOption_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each branch also indexes the first child of its top-level node, so each of the five
            // nodes loaded from resources must have at least one child. A node deeper than the
            // first child matches no branch and leaves the shown panel unchanged.
            if (e.Node == treeViewOption.Nodes[0] || e.Node == treeViewOption.Nodes[0].Nodes[0])
            {
                panEnvironment.Location = pLocation;
                panEnvironment.Visible = true;
                panLanguage.Visible = panEncode.Visible = panOperation.Visible = panStartup.Visible = false;
            }
            else if (e.Node == treeViewOption.Nodes[1] || e.Node == treeViewOption.Nodes[1].Nodes[0])
            {
                panOperation.Location = pLocation;
                panOperation.Visible = true;
                panLanguage.Visible = panEncode.Visible = panEnvironment.Visible = panStartup.Visible = false;
            }
            else if (e.Node == treeViewOption.Nodes[2] || e.Node == treeViewOption.Nodes[2].Nodes[0])
            {
                panEncode.Location = pLocation;
                panEncode.Visible = true;
                panLanguage.Visible = panEnvironment.Visible = panOperation.Visible = panStartup.Visible = false;
            }
            else if (e.Node == treeViewOption.Nodes[3] || e.Node == treeViewOption.Nodes[3].Nodes[0])
            {
                panStartup.Location = pLocation;
                panStartup.Visible = true;
                panLanguage.Visible = panEncode.Visible = panEnvironment.Visible = panOperation.Visible = false;
            }
            else if (e.Node == treeViewOption.Nodes[4] || e.Node == treeViewOption.Nodes[4].Nodes[0])
            {
                panLanguage.Location = pLocation;
                panLanguage.Visible = true;
                panEncode.Visible = panEnvironment.Visible = panOperation.Visible = panStartup.Visible = false;
            }
        }

        /// <summary>
        /// 显示气泡复选框状态改变时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBalloon_CheckStateChanged(object sender, EventArgs e)
        {
            // Unlike most settings, this one is written to the context immediately; the balloon is
            // raised only when the box turns on.
            FairyContext.Current.ShowBalloon = chkBalloon.Checked;
            if (chkBalloon.Checked) OnShowBalloon(e);
        }

        /// <summary>
        /// 确认按钮点击时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is OK, so after this handler the dialog closes with OK.
            FairyContext.Current.ShowBalloon = chkBalloon.Checked;
            FairyContext.Current.CloseToMin = chkCloseToMin.Checked;
            FairyContext.Current.MinToTray = chkMinToTray.Checked;
            FairyContext.Current.OverSaveFile = rdbOver.Checked;
            FairyContext.Current.RecorderFile = txtRecorderFile.Text;
            FairyContext.Current.RecorderOperation = chkRecorder.Checked;
            FairyContext.Current.ShowTray = chkTray.Checked;
            FairyContext.Current.ShowPartial = chkPartial.Checked;

            var isCultChanged = false;
            // The names are compared ignoring case. Example: the thread culture is "zh-CN" and
            // "en-US" is selected, so the comparison is nonzero and the new language is stored.
            if (string.Compare(Thread.CurrentThread.CurrentUICulture.Name, cboLanguage.SelectedValue.ToString(), true) != 0)
            {
                isCultChanged = true;
                FairyContext.Current.UILanguage = cboLanguage.SelectedValue.ToString();
            }

            // At most one encoding button is checked; if none is, Encode keeps its previous value.
            if (rdbDefault.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.Default;
            else if (rdbGB2312.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.GB2312;
            else if (rdbUTF32.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.UTF32;
            else if (rdbUTF8.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.UTF8;
            else if (rdbUTF7.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.UTF7;
            else if (rdbUnicode.Checked) FairyContext.Current.Encode = FairyContext.CodeEncode.Unicode;

            // The dialog is hidden before the event is raised, so subscribers react to the new
            // language with this form already off screen.
            if (isCultChanged)
            {
                Visible = false;
                OnUILanguageChanged(e);
            }
        }

        /// <summary>
        /// 重置按钮点击时发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only the context is reset; the dialog stays open and the controls are then refilled
            // from the restored values.
            FairyContext.Current.Reset();
            ShowSettings();
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">An E.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Falls back to the form's own Text when no Title has been set.
            saveFileDialog.Title = string.Format("{0} -- {1}", string.IsNullOrEmpty(title) ? Text : title, Resource.dialogSaveAs);
            toolTipOption.ToolTipTitle = string.IsNullOrEmpty(title) ? Text : title;
        }

        /// <summary>
        /// 显示上下文设置。
        /// </summary>
        private void ShowSettings()
        {
            // Setting Checked fires the CheckStateChanged handlers, so this method can enable or
            // disable the dependent controls and raise ShowNotifyIcon or ShowBalloon. The balloon
            // handler writes back the value just read.
            chkBalloon.Checked = FairyContext.Current.ShowBalloon;
            chkCloseToMin.Checked = FairyContext.Current.CloseToMin;
            chkMinToTray.Checked = FairyContext.Current.MinToTray;
            // Setting rdbOver to false does not check rdbPop, so the pair's display depends on
            // their prior state.
            rdbOver.Checked = FairyContext.Current.OverSaveFile;
            txtRecorderFile.Text = FairyContext.Current.RecorderFile;
            chkRecorder.Checked = FairyContext.Current.RecorderOperation;
            chkTray.Checked = FairyContext.Current.ShowTray;
            cboLanguage.SelectedValue = FairyContext.Current.UILanguage;
            chkPartial.Checked = FairyContext.Current.ShowPartial;
            // An Encode value with no matching case leaves the radio buttons as they were.
            switch (FairyContext.Current.Encode)
            {
                case FairyContext.CodeEncode.Default:
                    rdbDefault.Checked = true;
                    break;
                case FairyContext.CodeEncode.GB2312:
                    rdbGB2312.Checked = true;
                    break;
                case FairyContext.CodeEncode.UTF32:
                    rdbUTF32.Checked = true;
                    break;
                case FairyContext.CodeEncode.UTF7:
                    rdbUTF7.Checked = true;
                    break;
                case FairyContext.CodeEncode.UTF8:
                    rdbUTF8.Checked = true;
                    break;
                case FairyContext.CodeEncode.Unicode:
                    rdbUnicode.Checked = true;
                    break;
            }
        }

        #region event

        /// <summary>
        /// Backing delegate for the explicit add/remove accessors below; it stays null until a
        /// handler is attached.
        /// </summary>
        private EventHandler<ShowNotifyIconArgs> ShowNotifyEvent;
        /// <summary>
        /// 显示通知图标事件。
        /// </summary>
        public event EventHandler<ShowNotifyIconArgs> ShowNotifyIcon
        {
            add { ShowNotifyEvent += value; }
            remove { ShowNotifyEvent -= value; }
        }

        /// <summary>
        /// 当 ShowNotifyIcon 泡泡显示事件发生时引发。
        /// </summary>
        /// <param name="e">通知图标事件参数。</param>
        protected virtual void OnShowNotify(ShowNotifyIconArgs e)
        {
            // The null check skips raising when no handler is attached.
            if (ShowNotifyEvent != null) ShowNotifyEvent(this, e);
        }

        private EventHandler showBalloonEvent;
        /// <summary>
        /// 显示气泡事件
        /// </summary>
        public event EventHandler ShowBalloon
        {
            add { showBalloonEvent += value; }
            remove { showBalloonEvent -= value; }
        }

        /// <summary>
        /// 当 ShowBalloonEvent 显示气泡事件发生时引发。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnShowBalloon(EventArgs e)
        {
            // Raised only from chkBalloon_CheckStateChanged, and only when the box becomes
            // checked.
            if (showBalloonEvent != null) showBalloonEvent(this, e);
        }

        private EventHandler uiLanguageChangedEvent;
        /// <summary>
        /// 语言文化改变事件。
        /// </summary>
        public event EventHandler UILanguageChanged
        {
            add { uiLanguageChangedEvent += value; }
            remove { uiLanguageChangedEvent -= value; }
        }
        /// <summary>
        /// 当语言改变发生时引发。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnUILanguageChanged(EventArgs e)
        {
            // Raised from btnOk_Click only when the selected language differs from the current UI
            // culture.
            if (uiLanguageChangedEvent != null) uiLanguageChangedEvent(this, e);
        }

        #endregion event

        #region IFairyOption Members

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <returns></returns>
        DialogResult IFairyOptionFrom.ShowDialog() => ShowDialog();

        /// <summary>
        /// Stays null until Title is set, in which case OnLoad uses the form Text instead.
        /// </summary>
        private string title;
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        #endregion IFairyOption Members
    }
}
