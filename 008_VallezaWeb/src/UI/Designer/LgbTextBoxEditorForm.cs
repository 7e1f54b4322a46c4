/*
 * Modal editor for the text box control's validation settings. The public constructor loads the
 * control's validator into the matching tab: None, Int or Time. After editing, reading Validator
 * copies the fields of whichever tab is selected back into the validator and returns it. Fields on
 * the other tabs are neither read nor reset. The time-format combo is checked as focus leaves it,
 * so the later Enum.Parse sees a listed name.
 */
namespace Valleza.Web.UI.Designer
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Web.UI;
    using Valleza.Web.UI.WebControls;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// LgbTextBox验证属性编辑窗体类
    /// </summary>
    public class LgbTextBoxEditorForm : LgbEditorForm
    {
        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private TabControl tabValidators;
        private TabPage tabNone;
        private TabPage tabInt;
        private Label lblIntMaxLength;
        private NumericUpDown nudIntLength;
        private CheckBox chkIntNullable;
        private TabPage tabTime;
        private Label lblIntMinValue;
        private Label lblIntMaxValue;
        private NumericUpDown nudIntMaxValue;
        private NumericUpDown nudIntMinValue;
        private GroupBox grbIntRange;
        private GroupBox grbIntNullable;
        private TextBox txtIntNullMessage;
        private Label lblIntNullMessage;
        private Label lblIntRangeMessage;
        private TextBox txtIntRangeMessage;
        private GroupBox grbTimeNullable;
        private CheckBox chkTimeNullable;
        private TextBox txtTimeNullMessage;
        private Label lblTimeMessage;
        private GroupBox grbTimeFormat;
        private TextBox txtTimeFormatterMessage;
        private Label lblTimeFormatMessage;
        private ComboBox cboTimeFormat;
        private Label lblFormat;
        private LgbTextBox lgbTextBox;
        /// <summary>
        /// Starts as a default validator, so the form still works when the constructor receives
        /// something other than an LgbTextBox. Otherwise it is replaced by the control's own
        /// validator.
        /// </summary>
        private LgbValidator m_LgbValidator = new LgbValidator();
        internal LgbTextBoxEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 根据LgbTextBox控件和Control对象构造LgbTextBoxEditorForm类的新实例
        /// </summary>
        /// <param name="control">LgbWebControl类型，当前LgbTextBox控件实例</param>
        public LgbTextBoxEditorForm(LgbWebControl control): this()
        {
            lgbTextBox = control as LgbTextBox;
            // A control of another type leaves the title, format list and tab selection at their
            // designer defaults. The form then opens on the None tab, which is first and selected
            // at index 0.
            if (lgbTextBox == null)
            {
                return;
            }
            Title = string.Format("Valleza Component {0} Control {1} Property Settings", typeof(LgbTextBox).Name, "Vilidator");
            // Fills the combo with the TimeFormat names, so its list, the Validating check and
            // Enum.Parse all work with the same enum names.
            cboTimeFormat.DataSource = Enum.GetNames(typeof(TimeFormat));
            m_LgbValidator = lgbTextBox.Validator;
            InitializeTabs();
        }

        private void InitializeTabs()
        {
            LgbTextboxValidateType validateType = m_LgbValidator.ValidateType;
            // Only the tab for the stored type is filled. The other tabs keep their designer
            // defaults, such as Nullable checked.
            switch (validateType)
            {
                case LgbTextboxValidateType.None:
                    tabValidators.SelectedTab = tabNone;
                    break;
                case LgbTextboxValidateType.Int:
                    tabValidators.SelectedTab = tabInt;
                    chkIntNullable.Checked = m_LgbValidator.IsNullable;
                    txtIntNullMessage.Text = m_LgbValidator.NullMessage;
                    txtIntRangeMessage.Text = m_LgbValidator.RangeMessage;
                    // A NumericUpDown throws ArgumentOutOfRangeException when a stored value falls
                    // outside its range. The length accepts 0 to 999999, the bounds -999999 to 999999.
                    nudIntLength.Value = m_LgbValidator.MaxLength;
                    nudIntMaxValue.Value = m_LgbValidator.MaxValue;
                    nudIntMinValue.Value = m_LgbValidator.MinValue;
                    break;
                case LgbTextboxValidateType.Time:
                    chkTimeNullable.Checked = m_LgbValidator.IsNullable;
                    tabValidators.SelectedTab = tabTime;
                    txtTimeNullMessage.Text = m_LgbValidator.NullMessage;
                    txtTimeFormatterMessage.Text = m_LgbValidator.FormatterMessage;
                    cboTimeFormat.Text = m_LgbValidator.TimeStringFormat.ToString();
                    break;
                // An unlisted type leaves the default None tab selected.
                default:
                    break;
            }
        }

        private void InitializeValidators()
        {
            // Tabs are matched by Name, so the tab selected when Validator is read decides
            // ValidateType. Choosing None only changes the type and keeps any earlier Int or Time
            // values.
            if (tabValidators.SelectedTab.Name == tabNone.Name)
            {
                m_LgbValidator.ValidateType = LgbTextboxValidateType.None;
                return;
            }
            if (tabValidators.SelectedTab.Name == tabInt.Name)
            {
                m_LgbValidator.ValidateType = LgbTextboxValidateType.Int;
                m_LgbValidator.NullMessage = txtIntNullMessage.Text;
                m_LgbValidator.IsNullable = chkIntNullable.Checked;
                // The spinner ranges stop at ±999999, so these casts to int cannot overflow.
                m_LgbValidator.MaxLength = (int)nudIntLength.Value;
                m_LgbValidator.MaxValue = (int)nudIntMaxValue.Value;
                m_LgbValidator.MinValue = (int)nudIntMinValue.Value;
                m_LgbValidator.RangeMessage = txtIntRangeMessage.Text;
                return;
            }
            if (tabValidators.SelectedTab.Name == tabTime.Name)
            {
                m_LgbValidator.ValidateType = LgbTextboxValidateType.Time;
                m_LgbValidator.FormatterMessage = txtTimeFormatterMessage.Text;
                m_LgbValidator.NullMessage = txtTimeNullMessage.Text;
                m_LgbValidator.IsNullable = chkTimeNullable.Checked;
                // Parses the combo text without regard to case and throws for text that is not a
                // TimeFormat name. cboTimeFormat_Validating guards against such text when focus
                // leaves the combo.
                m_LgbValidator.TimeStringFormat = (TimeFormat)Enum.Parse(typeof(TimeFormat), cboTimeFormat.Text, true);
            }
        }

        /// <summary>
        /// 控件验证配置属性对象
        /// </summary>
        public LgbValidator Validator
        {
            get
            {
                // Each read rewrites the validator from the controls. Read it after the dialog
                // closes with OK, when the fields hold the user's choices.
                InitializeValidators();
                return m_LgbValidator;
            }
        }

        #region 界面事件控制代码

        #region 时间验证格式编辑 Formatter

        private void cboTimeFormat_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the combo until its text matches a list item exactly. The
            // list is then dropped open to show the valid choices.
            e.Cancel = !cboTimeFormat.Items.Contains(cboTimeFormat.Text);
            if (e.Cancel)
            {
                MessageBox.Show("时间格式不正确，请选择列表框中的任一个！", "LgbTextBox");
                cboTimeFormat.DroppedDown = true;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing">释放标识</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件生成代码

        /// <summary>
        /// OK and Cancel carry DialogResult values and serve as AcceptButton and CancelButton, so
        /// Enter and Esc close the dialog with those results. Both Nullable boxes start checked.
        /// Each SetChildIndex call moves a control to the front, which leaves tabValidators
        /// frontmost, then Cancel, then OK.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            tabValidators = new TabControl();
            tabNone = new TabPage();
            tabInt = new TabPage();
            grbIntRange = new GroupBox();
            lblIntRangeMessage = new Label();
            txtIntRangeMessage = new TextBox();
            lblIntMaxLength = new Label();
            nudIntLength = new NumericUpDown();
            lblIntMaxValue = new Label();
            lblIntMinValue = new Label();
            nudIntMaxValue = new NumericUpDown();
            nudIntMinValue = new NumericUpDown();
            grbIntNullable = new GroupBox();
            chkIntNullable = new CheckBox();
            txtIntNullMessage = new TextBox();
            lblIntNullMessage = new Label();
            tabTime = new TabPage();
            grbTimeFormat = new GroupBox();
            cboTimeFormat = new ComboBox();
            lblFormat = new Label();
            txtTimeFormatterMessage = new TextBox();
            lblTimeFormatMessage = new Label();
            grbTimeNullable = new GroupBox();
            chkTimeNullable = new CheckBox();
            txtTimeNullMessage = new TextBox();
            lblTimeMessage = new Label();
            tabValidators.SuspendLayout();
            tabInt.SuspendLayout();
            grbIntRange.SuspendLayout();
            ((ISupportInitialize)nudIntLength).BeginInit();
            ((ISupportInitialize)nudIntMaxValue).BeginInit();
            ((ISupportInitialize)nudIntMinValue).BeginInit();
            grbIntNullable.SuspendLayout();
            tabTime.SuspendLayout();
            grbTimeFormat.SuspendLayout();
            grbTimeNullable.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(313, 337);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 21);
            btnOk.TabIndex = 3;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(401, 337);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 21);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabValidators
            // 
            tabValidators.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabValidators.Controls.Add(tabNone);
            tabValidators.Controls.Add(tabInt);
            tabValidators.Controls.Add(tabTime);
            tabValidators.Location = new System.Drawing.Point(15, 39);
            tabValidators.Name = "tabValidators";
            tabValidators.SelectedIndex = 0;
            tabValidators.Size = new System.Drawing.Size(461, 292);
            tabValidators.TabIndex = 0;
            // 
            // tabNone
            // 
            tabNone.Location = new System.Drawing.Point(4, 21);
            tabNone.Name = "tabNone";
            tabNone.Padding = new System.Windows.Forms.Padding(3);
            tabNone.Size = new System.Drawing.Size(453, 267);
            tabNone.TabIndex = 0;
            tabNone.Text = "None";
            tabNone.ToolTipText = "无验证";
            tabNone.UseVisualStyleBackColor = true;
            // 
            // tabInt
            // 
            tabInt.Controls.Add(grbIntRange);
            tabInt.Controls.Add(grbIntNullable);
            tabInt.Location = new System.Drawing.Point(4, 21);
            tabInt.Name = "tabInt";
            tabInt.Padding = new System.Windows.Forms.Padding(3);
            tabInt.Size = new System.Drawing.Size(453, 267);
            tabInt.TabIndex = 1;
            tabInt.Text = "Int";
            tabInt.UseVisualStyleBackColor = true;
            // 
            // grbIntRange
            // 
            grbIntRange.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grbIntRange.Controls.Add(lblIntRangeMessage);
            grbIntRange.Controls.Add(txtIntRangeMessage);
            grbIntRange.Controls.Add(lblIntMaxLength);
            grbIntRange.Controls.Add(nudIntLength);
            grbIntRange.Controls.Add(lblIntMaxValue);
            grbIntRange.Controls.Add(lblIntMinValue);
            grbIntRange.Controls.Add(nudIntMaxValue);
            grbIntRange.Controls.Add(nudIntMinValue);
            grbIntRange.Location = new System.Drawing.Point(16, 99);
            grbIntRange.Name = "grbIntRange";
            grbIntRange.Size = new System.Drawing.Size(421, 150);
            grbIntRange.TabIndex = 1;
            grbIntRange.TabStop = false;
            grbIntRange.Text = "Range";
            // 
            // lblIntRangeMessage
            // 
            lblIntRangeMessage.AutoSize = true;
            lblIntRangeMessage.Location = new System.Drawing.Point(9, 80);
            lblIntRangeMessage.Name = "lblIntRangeMessage";
            lblIntRangeMessage.Size = new System.Drawing.Size(77, 12);
            lblIntRangeMessage.TabIndex = 6;
            lblIntRangeMessage.Text = "RangeMessage";
            // 
            // txtIntRangeMessage
            // 
            txtIntRangeMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtIntRangeMessage.Location = new System.Drawing.Point(9, 106);
            txtIntRangeMessage.Name = "txtIntRangeMessage";
            txtIntRangeMessage.Size = new System.Drawing.Size(400, 21);
            txtIntRangeMessage.TabIndex = 7;
            // 
            // lblIntMaxLength
            // 
            lblIntMaxLength.AutoSize = true;
            lblIntMaxLength.Location = new System.Drawing.Point(9, 23);
            lblIntMaxLength.Name = "lblIntMaxLength";
            lblIntMaxLength.Size = new System.Drawing.Size(59, 12);
            lblIntMaxLength.TabIndex = 0;
            lblIntMaxLength.Text = "MaxLength";
            // 
            // nudIntLength
            // 
            nudIntLength.Location = new System.Drawing.Point(74, 19);
            nudIntLength.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            nudIntLength.Name = "nudIntLength";
            nudIntLength.Size = new System.Drawing.Size(88, 21);
            nudIntLength.TabIndex = 1;
            // 
            // lblIntMaxValue
            // 
            lblIntMaxValue.AutoSize = true;
            lblIntMaxValue.Location = new System.Drawing.Point(191, 50);
            lblIntMaxValue.Name = "lblIntMaxValue";
            lblIntMaxValue.Size = new System.Drawing.Size(53, 12);
            lblIntMaxValue.TabIndex = 4;
            lblIntMaxValue.Text = "MaxValue";
            // 
            // lblIntMinValue
            // 
            lblIntMinValue.AutoSize = true;
            lblIntMinValue.Location = new System.Drawing.Point(9, 50);
            lblIntMinValue.Name = "lblIntMinValue";
            lblIntMinValue.Size = new System.Drawing.Size(53, 12);
            lblIntMinValue.TabIndex = 2;
            lblIntMinValue.Text = "MinValue";
            // 
            // nudIntMaxValue
            // 
            nudIntMaxValue.Location = new System.Drawing.Point(253, 46);
            nudIntMaxValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            nudIntMaxValue.Minimum = -999999;
            nudIntMaxValue.Name = "nudIntMaxValue";
            nudIntMaxValue.Size = new System.Drawing.Size(88, 21);
            nudIntMaxValue.TabIndex = 3;
            // 
            // nudIntMinValue
            // 
            nudIntMinValue.Location = new System.Drawing.Point(74, 46);
            nudIntMinValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            nudIntMinValue.Minimum = -999999;
            nudIntMinValue.Name = "nudIntMinValue";
            nudIntMinValue.Size = new System.Drawing.Size(88, 21);
            nudIntMinValue.TabIndex = 5;
            // 
            // grbIntNullable
            // 
            grbIntNullable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grbIntNullable.Controls.Add(chkIntNullable);
            grbIntNullable.Controls.Add(txtIntNullMessage);
            grbIntNullable.Controls.Add(lblIntNullMessage);
            grbIntNullable.Location = new System.Drawing.Point(16, 11);
            grbIntNullable.Name = "grbIntNullable";
            grbIntNullable.Size = new System.Drawing.Size(421, 70);
            grbIntNullable.TabIndex = 0;
            grbIntNullable.TabStop = false;
            grbIntNullable.Text = "Nullable";
            // 
            // chkIntNullable
            // 
            chkIntNullable.AutoSize = true;
            chkIntNullable.Checked = true;
            chkIntNullable.CheckState = CheckState.Checked;
            chkIntNullable.Location = new System.Drawing.Point(11, 20);
            chkIntNullable.Name = "chkIntNullable";
            chkIntNullable.Size = new System.Drawing.Size(72, 16);
            chkIntNullable.TabIndex = 0;
            chkIntNullable.Text = "Nullable";
            chkIntNullable.UseVisualStyleBackColor = true;
            // 
            // txtIntNullMessage
            // 
            txtIntNullMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtIntNullMessage.Location = new System.Drawing.Point(11, 42);
            txtIntNullMessage.Name = "txtIntNullMessage";
            txtIntNullMessage.Size = new System.Drawing.Size(398, 21);
            txtIntNullMessage.TabIndex = 2;
            // 
            // lblIntNullMessage
            // 
            lblIntNullMessage.AutoSize = true;
            lblIntNullMessage.Location = new System.Drawing.Point(96, 20);
            lblIntNullMessage.Name = "lblIntNullMessage";
            lblIntNullMessage.Size = new System.Drawing.Size(71, 12);
            lblIntNullMessage.TabIndex = 1;
            lblIntNullMessage.Text = "NullMessage";
            // 
            // tabTime
            // 
            tabTime.Controls.Add(grbTimeFormat);
            tabTime.Controls.Add(grbTimeNullable);
            tabTime.Location = new System.Drawing.Point(4, 21);
            tabTime.Name = "tabTime";
            tabTime.Size = new System.Drawing.Size(453, 267);
            tabTime.TabIndex = 2;
            tabTime.Text = "Time";
            tabTime.UseVisualStyleBackColor = true;
            // 
            // grbTimeFormat
            // 
            grbTimeFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grbTimeFormat.Controls.Add(cboTimeFormat);
            grbTimeFormat.Controls.Add(lblFormat);
            grbTimeFormat.Controls.Add(txtTimeFormatterMessage);
            grbTimeFormat.Controls.Add(lblTimeFormatMessage);
            grbTimeFormat.Location = new System.Drawing.Point(16, 99);
            grbTimeFormat.Name = "grbTimeFormat";
            grbTimeFormat.Size = new System.Drawing.Size(421, 153);
            grbTimeFormat.TabIndex = 1;
            grbTimeFormat.TabStop = false;
            grbTimeFormat.Text = "Formatter";
            // 
            // cboTimeFormat
            // 
            cboTimeFormat.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboTimeFormat.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboTimeFormat.FormattingEnabled = true;
            cboTimeFormat.Items.AddRange(new object[] {
            "HH:mm:ss",
            "HH:mm"});
            cboTimeFormat.Location = new System.Drawing.Point(71, 18);
            cboTimeFormat.Name = "cboTimeFormat";
            cboTimeFormat.Size = new System.Drawing.Size(121, 20);
            cboTimeFormat.TabIndex = 5;
            cboTimeFormat.Validating += new CancelEventHandler(cboTimeFormat_Validating);
            // 
            // lblFormat
            // 
            lblFormat.AutoSize = true;
            lblFormat.Location = new System.Drawing.Point(11, 21);
            lblFormat.Name = "lblFormat";
            lblFormat.Size = new System.Drawing.Size(41, 12);
            lblFormat.TabIndex = 2;
            lblFormat.Text = "Format";
            // 
            // txtTimeFormatterMessage
            // 
            txtTimeFormatterMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTimeFormatterMessage.Location = new System.Drawing.Point(9, 94);
            txtTimeFormatterMessage.Name = "txtTimeFormatterMessage";
            txtTimeFormatterMessage.Size = new System.Drawing.Size(398, 21);
            txtTimeFormatterMessage.TabIndex = 1;
            // 
            // lblTimeFormatMessage
            // 
            lblTimeFormatMessage.AutoSize = true;
            lblTimeFormatMessage.Location = new System.Drawing.Point(9, 67);
            lblTimeFormatMessage.Name = "lblTimeFormatMessage";
            lblTimeFormatMessage.Size = new System.Drawing.Size(113, 12);
            lblTimeFormatMessage.TabIndex = 0;
            lblTimeFormatMessage.Text = "FormatErrorMessage";
            // 
            // grbTimeNullable
            // 
            grbTimeNullable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grbTimeNullable.Controls.Add(chkTimeNullable);
            grbTimeNullable.Controls.Add(txtTimeNullMessage);
            grbTimeNullable.Controls.Add(lblTimeMessage);
            grbTimeNullable.Location = new System.Drawing.Point(16, 11);
            grbTimeNullable.Name = "grbTimeNullable";
            grbTimeNullable.Size = new System.Drawing.Size(421, 70);
            grbTimeNullable.TabIndex = 0;
            grbTimeNullable.TabStop = false;
            grbTimeNullable.Text = "Nullable";
            // 
            // chkTimeNullable
            // 
            chkTimeNullable.AutoSize = true;
            chkTimeNullable.Checked = true;
            chkTimeNullable.CheckState = CheckState.Checked;
            chkTimeNullable.Location = new System.Drawing.Point(11, 20);
            chkTimeNullable.Name = "chkTimeNullable";
            chkTimeNullable.Size = new System.Drawing.Size(72, 16);
            chkTimeNullable.TabIndex = 0;
            chkTimeNullable.Text = "Nullable";
            chkTimeNullable.UseVisualStyleBackColor = true;
            // 
            // txtTimeNullMessage
            // 
            txtTimeNullMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTimeNullMessage.Location = new System.Drawing.Point(11, 42);
            txtTimeNullMessage.Name = "txtTimeNullMessage";
            txtTimeNullMessage.Size = new System.Drawing.Size(398, 21);
            txtTimeNullMessage.TabIndex = 2;
            // 
            // lblTimeMessage
            // 
            lblTimeMessage.AutoSize = true;
            lblTimeMessage.Location = new System.Drawing.Point(96, 20);
            lblTimeMessage.Name = "lblTimeMessage";
            lblTimeMessage.Size = new System.Drawing.Size(71, 12);
            lblTimeMessage.TabIndex = 1;
            lblTimeMessage.Text = "NullMessage";
            // 
            // LgbTextBoxEditorForm
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(489, 391);
            Controls.Add(tabValidators);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Name = "LgbTextBoxEditorForm";
            Text = "LgbTextBox ValidFormat Editor";
            Controls.SetChildIndex(btnOk, 0);
            Controls.SetChildIndex(btnCancel, 0);
            Controls.SetChildIndex(tabValidators, 0);
            tabValidators.ResumeLayout(false);
            tabInt.ResumeLayout(false);
            grbIntRange.ResumeLayout(false);
            grbIntRange.PerformLayout();
            ((ISupportInitialize)nudIntLength).EndInit();
            ((ISupportInitialize)nudIntMaxValue).EndInit();
            ((ISupportInitialize)nudIntMinValue).EndInit();
            grbIntNullable.ResumeLayout(false);
            grbIntNullable.PerformLayout();
            tabTime.ResumeLayout(false);
            grbTimeFormat.ResumeLayout(false);
            grbTimeFormat.PerformLayout();
            grbTimeNullable.ResumeLayout(false);
            grbTimeNullable.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
