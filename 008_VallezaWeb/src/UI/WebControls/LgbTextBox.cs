/*
 * Wraps an ASP.NET TextBox so that, based on the Validator settings, it renders either alone
 * inside a span or inside a one-row table next to standard validators. Int adds required and
 * integer-range checks, and Time adds required and time-pattern checks. Building the child
 * controls sets the validators and, for Time, Validator.MaxLength; rendering then copies that
 * length and the message style onto the controls. Because of this, the children must be built
 * before the control renders. Key presses are filtered by a script registered before rendering.
 * The inner box's TextChanged and the custom validator's ServerValidate are re-raised as this
 * control's own events.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valleza.Web.UI.Designer;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// Describe content of web control
    /// </summary>
    [Serializable()]
    [LicenseProvider(typeof(Valleza.ComponentModel.LgbLicenseProvider)), DefaultProperty("Text"), ToolboxData("<{0}:LgbTextBox runat=server></{0}:LgbTextBox>"), Designer(typeof(LgbTextBoxDesigner))]
    public sealed class LgbTextBox : LgbCompositeControl
    {
        /// <summary>
        /// The inner box. Text, TextMode and AutoPostBack read and write it directly, so those
        /// values live in the box's own state.
        /// </summary>
        TextBox txtControl = new TextBox();
        /// <summary>
        /// This value is replaced in the constructor. MessageStyle hands it out, and rendering
        /// copies it onto the required field, range and pattern validators.
        /// </summary>
        Style validatorStyle = new Style();
        /// <summary>
        /// Exposed as TextboxStyle and copied onto the inner box each time the control renders.
        /// </summary>
        Style txtControlStyle = new Style();
        /// <summary>
        /// The custom validator is added whenever the type is not None, and it passes its server
        /// check on to ServerValidate.
        /// </summary>
        CustomValidator cv = new CustomValidator();
        RegularExpressionValidator rev = new RegularExpressionValidator();
        RangeValidator rv = new RangeValidator();
        RequiredFieldValidator rfv = new RequiredFieldValidator();
        /// <summary>
        ///  服务器端event，校验控件时触发。
        /// </summary>
        [Category("Action"), Description("控件服务器端验证时触发此事件。")]
        public event ServerValidateEventHandler ServerValidate
        {
            add
            {
                Events.AddHandler(EventServerValidate, value);
            }
            remove
            {
                Events.RemoveHandler(EventServerValidate, value);
            }
        }
        /// <summary>
        /// 服务器端event,Textbox's text changed...
        /// </summary>
        [Category("Action"), Description("当控件显示文本变化时此事件发生。")]
        public event EventHandler TextChanged
        {
            add
            {
                Events.AddHandler(EventTextChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventTextChanged, value);
            }
        }

        /// <summary>
        /// 构造函数,初始化。
        /// </summary>
        public LgbTextBox()
            : base(HtmlTextWriterTag.Table)
        {
            // Validator is assigned first because TagKey and the build and render steps read it. A
            // null value there would fail on its first use.
            Validator = new LgbValidator();
            // The fixed ID lets each validator name the box in ControlToValidate.
            txtControl.ID = "txtControl";
            cv.ID = "LgbValidatorCV";
            rev.ID = "LgbValidatorREV";
            rfv.ID = "LgbValidatorRFV";
            rv.ID = "LgbValidatorRV";
            cv.ControlToValidate = txtControl.ID;
            rev.ControlToValidate = txtControl.ID;
            rfv.ControlToValidate = txtControl.ID;
            rv.ControlToValidate = txtControl.ID;
            // With Dynamic display, a validator takes no layout space until its message appears.
            // SetFocusOnError moves focus back to the box when that validator fails.
            cv.SetFocusOnError = rev.SetFocusOnError = rfv.SetFocusOnError = rv.SetFocusOnError = true;
            cv.Display = rev.Display = rfv.Display = rv.Display = ValidatorDisplay.Dynamic;
            validatorStyle = new LgbControlStyle(ViewState);
        }

        /// <summary>
        /// These are keys into the Events handler list. Being static, they are the same objects for
        /// every instance.
        /// </summary>
        static readonly object EventTextChanged = new object();
        static readonly object EventServerValidate = new object();

        /// <summary>
        /// Handlers receive the same arguments the custom validator received, so setting IsValid in
        /// a handler decides that validator's result.
        /// </summary>
        private void OnServerValidate(ServerValidateEventArgs e)
        {
            ServerValidateEventHandler handler = (ServerValidateEventHandler)Events[EventServerValidate];
            if (handler != null)
                handler(this, e);
        }

        private void OnTextChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventTextChanged];
            if (handler != null)
                handler(this, e);
        }

        #region protected functions
        /// <summary>
        /// 呈现属性。重置Style属性。
        /// </summary>
        /// <param name="writer"></param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // The table or span gets a name attribute equal to the control's UniqueID.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);

            // The style is reset before copying because CopyFrom copies only values that are set.
            // Without the reset, a value cleared in TextboxStyle would linger from an earlier
            // render.
            txtControl.ControlStyle.Reset();
            txtControl.ControlStyle.CopyFrom(txtControlStyle);
            // Only the validators used by each type get MessageStyle. The custom validator keeps
            // its own style.
            switch (Validator.ValidateType)
            {
                case LgbTextboxValidateType.Int:
                    // This length comes from the Validator settings. For Time, it was set while
                    // building the children: 8 for "23:59:59" or 5 for "23:59".
                    txtControl.MaxLength = Validator.MaxLength;
                    rfv.ControlStyle.Reset();
                    rfv.ControlStyle.CopyFrom(validatorStyle);
                    rv.ControlStyle.Reset();
                    rv.ControlStyle.CopyFrom(validatorStyle);
                    break;
                case LgbTextboxValidateType.Time:
                    txtControl.MaxLength = Validator.MaxLength;
                    rfv.ControlStyle.Reset();
                    rfv.ControlStyle.CopyFrom(validatorStyle);
                    rev.ControlStyle.Reset();
                    rev.ControlStyle.CopyFrom(validatorStyle);
                    break;
                case LgbTextboxValidateType.None:
                    // None returns here and skips the table-style step below, since TagKey renders
                    // a span in that case.
                    return;
            }
            if (!base.ControlStyleCreated)
            {
                this.CreateControlStyle();
                this.ControlStyle.AddAttributesToRender(writer);
            }
        }

        /// <summary>
        /// 创建子控件。
        /// </summary>
        protected override void LgbCreateChildControls()
        {
            // The collection is cleared so that a rebuild after a Validator change starts empty.
            Controls.Clear();
            // The handler is taken off before it is added, so a rebuild does not wire it twice.
            txtControl.TextChanged -= new EventHandler(txtControl_TextChanged);
            txtControl.TextChanged += new EventHandler(txtControl_TextChanged);
            // For None, the box stays at the top level. For other types it is added again later to
            // the first table cell, and adding a control to a new collection takes it out of the
            // old one.
            Controls.Add(txtControl);

            switch (Validator.ValidateType)
            {
                case LgbTextboxValidateType.Int:
                    // The Integer type makes the range check compare numbers, not text, with the
                    // bounds turned into strings.
                    rv.Type = ValidationDataType.Integer;
                    rv.ErrorMessage = Validator.RangeMessage;
                    rfv.ErrorMessage = Validator.NullMessage;
                    rv.MinimumValue = Validator.MinValue.ToString();
                    rv.MaximumValue = Validator.MaxValue.ToString();
                    break;
                case LgbTextboxValidateType.Time:
                    #region 设置各种时间格式的验证正则表达式
                    // Each format sets a pattern and a maximum length equal to the longest text
                    // that pattern accepts.
                    switch (Validator.TimeStringFormat)
                    {
                        case TimeFormat.HHmmss:
                            // Hours run from 0 to 23; the minute and second parts cap the first
                            // digit at 5, so 59 is the highest they allow.
                            rev.ValidationExpression = @"([0-1]?[0-9]|2[0-3])\:[0-5]?[0-9]\:[0-5]?[0-9]";
                            Validator.MaxLength = 8;
                            break;
                        case TimeFormat.HHmm:
                            rev.ValidationExpression = @"([0-1]?[0-9]|2[0-3])\:[0-5]?[0-9]";
                            Validator.MaxLength = 5;
                            break;
                        case TimeFormat.hhmmss:
                            // The 12-hour patterns allow hours from 0 through 12.
                            rev.ValidationExpression = @"(0?[0-9]|1[0-2])\:[0-5]?[0-9]\:[0-5]?[0-9]";
                            Validator.MaxLength = 8;
                            break;
                        case TimeFormat.hhmm:
                            rev.ValidationExpression = @"(0?[0-9]|1[0-2])\:[0-5]?[0-9]";
                            Validator.MaxLength = 5;
                            break;

                    }
                    #endregion
                    rev.ErrorMessage = Validator.FormatterMessage;
                    rfv.ErrorMessage = Validator.NullMessage;
                    break;
                case LgbTextboxValidateType.None:
                    return;
            }
            cv.ServerValidate -= new ServerValidateEventHandler(cv_ServerValidate);
            cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);
            // The table has a single row: the first cell holds the box and the second holds the
            // validators.
            HtmlTableRow tRowItem = new HtmlTableRow();
            Controls.Add(tRowItem);
            HtmlTableCell tCell = new HtmlTableCell();
            tRowItem.Cells.Add(tCell);
            tCell.Controls.Add(txtControl);
            tCell = new HtmlTableCell();
            tRowItem.Cells.Add(tCell);
            // The required-field check is added only when the value may not be left empty.
            if (!Validator.IsNullable) tCell.Controls.Add(rfv);
            // The range check is skipped when both bounds are 0. It is still added if only one
            // bound is non-zero, for example MinValue 5 with MaxValue 0.
            if (Validator.ValidateType == LgbTextboxValidateType.Int)
                if (Validator.MinValue != 0 || Validator.MaxValue != 0)
                    tCell.Controls.Add(rv);
            if (Validator.ValidateType == LgbTextboxValidateType.Time)
                tCell.Controls.Add(rev);
            // The custom validator raises ServerValidate on postback.
            tCell.Controls.Add(cv);
        }
        /// <summary>
        /// Gets the HTML tag to be rendered.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                // With no validation, the control renders as a span around the bare box. Otherwise
                // it uses the base tag, which the constructor set to a table.
                if (Validator.ValidateType == LgbTextboxValidateType.None)
                    return HtmlTextWriterTag.Span;
                return base.TagKey;
            }
        }

        #region 显示前处理
        /// <summary>
        /// 预处理时注册客户端javascript函数。
        /// </summary>
        protected override void LgbPreRender()
        {
            // The validator script is an embedded resource. RegisterClientScriptResource emits it
            // once per page for this type and name, no matter how many of these boxes the page
            // has.
            switch (Validator.ValidateType)
            {
                case LgbTextboxValidateType.None:
                    return;
                case LgbTextboxValidateType.Int:
                    Page.ClientScript.RegisterClientScriptResource(this.GetType(), "Valleza.Web.Javascript.Validator.js");
                    // Key presses call ValidateNumeric from that script.
                    txtControl.Attributes["OnKeyPress"] = "ValidateNumeric();";
                    break;
                case LgbTextboxValidateType.Time:
                    Page.ClientScript.RegisterClientScriptResource(this.GetType(), "Valleza.Web.Javascript.Validator.js");
                    // Key presses call ValidateCharCollection from that script with the allowed
                    // characters "0123456789:".
                    txtControl.Attributes["OnKeyPress"] = string.Format("ValidateCharCollection('{0}', true);", "0123456789:");
                    break;
            }
        }
        #endregion
        protected override Style CreateControlStyle()
        {
            // The style is backed by the control's ViewState, so table settings persist across
            // postbacks. Padding and spacing start at 0, matching the DefaultValue(0) of
            // CellPadding and CellSpacing.
            TableStyle o = new TableStyle(ViewState);
            o.CellPadding = o.CellSpacing = 0;
            return o;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Relays the custom validator's check to this control's ServerValidate handlers.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            OnServerValidate(args);
        }

        #endregion

        #region Public proprty

        /// <summary>
        /// Raises this control's TextChanged when the inner box's text changes on postback.
        /// </summary>
        private void txtControl_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }
        /// <summary>
        /// getset:the style of the table's grid lines,current table.
        /// </summary>
        [Category("Appearance"), DefaultValue(GridLines.None), Description("Gets or sets the grid line style to display in the control.")]
        public GridLines GridLines
        {
            get
            {
                // The getter returns the default without creating the style. The setter goes
                // through ControlStyle, which builds the style through CreateControlStyle, so the
                // TableStyle cast holds.
                return base.ControlStyleCreated ? ((TableStyle)base.ControlStyle).GridLines : GridLines.None;
            }
            set
            {
                ((TableStyle)base.ControlStyle).GridLines = value;
            }
        }

        /// <summary>
        /// getset:the cell spacing within this table.
        /// </summary>
        [Category("Appearance"), DefaultValue(0), Description("Gets or sets the amount of space between cells.")]
        public int CellSpacing
        {
            get
            {
                // The getter returns 0 before the style exists instead of creating it.
                return base.ControlStyleCreated ? ((TableStyle)base.ControlStyle).CellSpacing : 0;
            }
            set
            {
                ((TableStyle)base.ControlStyle).CellSpacing = value;
            }
        }

        /// <summary>
        /// getset:the cell padding within this table.
        /// </summary>
        [Category("Appearance"), DefaultValue(0), Description("Gets or sets the amount of space between the contents of a cell and the cell's border.")]
        public int CellPadding
        {
            get
            {
                // The getter returns 0 before the style exists instead of creating it.
                return base.ControlStyleCreated ? ((TableStyle)base.ControlStyle).CellPadding : 0;
            }
            set
            {
                ((TableStyle)base.ControlStyle).CellPadding = value;
            }
        }

        /// <summary>
        /// getset:background image url of this component.
        /// </summary>
        [DefaultValue(""), Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)), UrlProperty(), Category("Appearance"), Description("Gets or sets the URL of the background image to display behind the control.")]
        public string BackImageUrl
        {
            get
            {
                // The getter returns an empty string before the style exists instead of creating
                // it.
                if (base.ControlStyleCreated)
                {
                    return ((TableStyle)base.ControlStyle).BackImageUrl;
                }
                else
                    return string.Empty;
            }
            set
            {
                ((TableStyle)base.ControlStyle).BackImageUrl = value;
            }
        }

        /// <summary>
        /// getset:whether this component fires server postback when focus lost.
        /// </summary>
        [Category("Behavior"), DefaultValue(false), Description("Whether auto post back of the TextBox.")]
        public bool AutoPostBack
        {
            get
            {
                // This passes straight through to the inner box, so a postback happens when its
                // text changes and it loses focus.
                return txtControl.AutoPostBack;
            }
            set
            {
                txtControl.AutoPostBack = value;
            }
        }

        /// <summary>
        /// getset:this component Text
        /// </summary>
        [DefaultValue(""), Category("Appearence"), Description("Text of the textbox.")]
        public string Text
        {
            get
            {
                return txtControl.Text;
            }
            set
            {
                txtControl.Text = value;
            }
        }

        /// <summary>
        /// getset:this components TextMode.
        /// </summary>
        [TypeConverter(typeof(EnumConverter)), Category("Behavior"), DefaultValue(TextBoxMode.SingleLine), Description("TextBox render mode.")]
        public TextBoxMode TextMode
        {
            get
            {
                return txtControl.TextMode;
            }
            set
            {
                txtControl.TextMode = value;
            }
        }

        /// <summary>
        /// LgbValidator
        /// </summary>
        [Category("Behavior"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Editor(typeof(LgbTextBoxEditor), typeof(UITypeEditor)), Description("Which validate format on textbox's text.")]
        public LgbValidator Validator
        {
            // The settings live in ViewState. The getter yields null until something is assigned,
            // which is why the constructor assigns a value.
            get { return (LgbValidator)ViewState["Validator"]; }
            set
            {
                ViewState["Validator"] = value;
                // Clearing the flag makes the next build recreate the children, so the validators
                // match the new settings.
                ChildControlsCreated = false;
            }
        }

        /// <summary>
        /// 错误消息展示Style。
        /// </summary>
        [Category("Styles"), PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The style to be applied to error message.")]
        public Style MessageStyle
        {
            // The getter returns the live object, so changes to it reach the validators when the
            // control next renders.
            get { return validatorStyle; }
        }


        /// <summary>
        /// getset:this component style.
        /// </summary>
        [Category("Styles"), PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The style to be applied to Textbox.")]
        public Style TextboxStyle
        {
            get { return txtControlStyle; }
        }

        #endregion
    }
}
