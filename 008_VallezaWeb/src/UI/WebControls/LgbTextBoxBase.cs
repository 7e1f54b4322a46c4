/*
 * Abstract base for single-line text inputs. These render an input element of type text and keep
 * Text, ReadOnly, AutoPostBack and the validation settings in ViewState. Rendering writes UniqueID
 * as the field name and registers it for event validation. On postback the page hands the value
 * posted under that key to LoadPostData, which validates it and copies it into Text when it
 * differs. A true result leads the page to call RaisePostDataChangedEvent, which fires TextChanged
 * from the Events list. With AutoPostBack on, rendering also adds client script that posts the
 * page back when the value changes.
 */
namespace Valleza.Web.UI.WebControls
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Web.UI.Design.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// LgbTextBox和LgbTextArea的基类，实现了IPostBackDataHandler, IEditableTextControl, ITextControl接口
    /// </summary>
    [DefaultProperty("Text")]
    [ControlValueProperty("Text")]
    [ValidationProperty("Text")]
    [DataBindingHandler(typeof(TextDataBindingHandler))]
    // Named rather than typed: Mono's System.Design has no PreviewControlDesigner, and a typed
    // reference fails every attribute lookup on the control at run time.
    [Designer("System.Web.UI.Design.WebControls.PreviewControlDesigner, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultEvent("TextChanged")]
    [SupportsEventValidation]
    [ControlBuilder(typeof(TextBoxControlBuilder))]
    [ParseChildren(true, "Text")]
    public abstract class LgbTextBoxBase : LgbWebControl, IPostBackDataHandler, IEditableTextControl, ITextControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbTextBoxBase() : base(HtmlTextWriterTag.Input) { }

        #endregion

        #region 重载父类方法

        /// <summary>
        /// 重画前调用方法
        /// </summary>
        protected override void LgbPreRender()
        {
            // GetPostBackEventReference is called only for its side effect of making the page emit
            // its postback script; the returned string is discarded.
            base.LgbPreRender();
            if (this.AutoPostBack && this.Page != null)
            {
                this.Page.ClientScript.GetPostBackEventReference(this, String.Empty);
            }
        }

        /// <summary>
        /// 添加HTML属性
        /// </summary>
        /// <param name="writer"></param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // The name must be UniqueID because that is the key LoadPostData receives and looks up
            // in the posted form collection.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");  // "text", "password" or "hidden"

            // Text never returns null, so an empty value simply omits the value attribute.
            if (!String.IsNullOrEmpty(this.Text))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, this.Text);
            }

            if (this.ReadOnly)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }

            if (!this.DesignMode && this.Page != null)
            {
                // Registers UniqueID with an empty argument, the same pair that ValidateEvent
                // checks in LoadPostData. Changing either side makes the posted value fail
                // validation.
                this.Page.ClientScript.RegisterForEventValidation(this.UniqueID, String.Empty);
            }
            // Postback script is added only outside the designer, for an enabled control with
            // AutoPostBack on and a page to post to.
            if (!this.DesignMode && this.IsEnabled && this.AutoPostBack && this.Page != null)
            {
                string text = String.Empty;
                if (this.HasAttributes)
                {
                    // A user onchange handler is kept and runs first. Trailing semicolons collapse
                    // to one, so 'check();;' becomes 'check();', and the postback call is appended
                    // after it. The attribute is then removed from Attributes.
                    text = this.Attributes["onchange"];
                    if (text != null)
                    {
                        text = text.TrimEnd(';') + ";";
                        this.Attributes.Remove("onchange");
                    }
                }
                PostBackOptions options1 = new PostBackOptions(this, String.Empty);
                // Client validation runs before the postback only when CausesValidation is set,
                // and is limited to ValidationGroup, which is empty unless set.
                if (this.CausesValidation)
                {
                    options1.PerformValidation = true;
                    options1.ValidationGroup = this.ValidationGroup;
                }
                // AutoPostBack in the options is turned on only when the page has a server form.
                if (this.Page.Form != null)
                {
                    options1.AutoPostBack = true;
                }
                // With no user handler, the script starts with 'javascript:'.
                if (String.IsNullOrEmpty(text))
                {
                    text = "javascript:";
                }
                text = text + this.Page.ClientScript.GetPostBackEventReference(options1, false);
                // Only the exact type LgbCalendar, not a subclass of it, gets the script on
                // onpropertychange; every other type uses onchange.
                if (this.GetType() == typeof(LgbCalendar))
                {
                    writer.AddAttribute("onpropertychange", text);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Onchange, text);
                }

                // When the ASP.NET WebForm_TextBoxKeyHandler returns false, the key press is
                // cancelled before any user onkeypress code runs. That user code is appended after
                // it and removed from Attributes.
                string script2 = "if (WebForm_TextBoxKeyHandler(event) == false) return false;";
                if (this.HasAttributes)
                {
                    string text2 = this.Attributes["onkeypress"];
                    if (text2 != null)
                    {
                        script2 = script2 + text2;
                        this.Attributes.Remove("onkeypress");
                    }
                }
                writer.AddAttribute("onkeypress", script2);
            }
        }

        #endregion

        #region 属性设置及方法

        /// <summary>
        /// 是否只读
        /// </summary>
        [Themeable(false)]
        [DefaultValue(false)]
        [Bindable(true)]
        [Category("Behavior")]
        [Description("控件是否只读属性。")]
        public virtual bool ReadOnly
        {
            // A missing ViewState entry reads as false; the same holds for AutoPostBack and
            // CausesValidation.
            get { return (this.ViewState["ReadOnly"] != null && (bool)this.ViewState["ReadOnly"]); }
            set { this.ViewState["ReadOnly"] = value; }
        }

        /// <summary>
        /// 文本框的内容在改变时是否立即传送给服务器，默认为false
        /// </summary>
        [Themeable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("控件是否自动回调。")]
        public virtual bool AutoPostBack
        {
            get { return (this.ViewState["AutoPostBack"] != null && (bool)this.ViewState["AutoPostBack"]); }
            set { this.ViewState["AutoPostBack"] = value; }
        }

        /// <summary>
        /// Gets or sets the group of controls for which the control causes validation when it posts back to the server.
        /// </summary>
        [Themeable(false)]
        [DefaultValue("")]
        [Category("Behavior")]
        [Description("Gets or sets the group of controls for which the control causes validation when it posts back to the server.")]
        public virtual string ValidationGroup
        {
            get
            {
                // An unset or null entry reads as an empty string.
                if (this.ViewState["ValidationGroup"] != null)
                    return (string)this.ViewState["ValidationGroup"];
                return string.Empty;
            }
            set { this.ViewState["ValidationGroup"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether validation is performed when the control is set to validate when a postback occurs.
        /// </summary>
        [Themeable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether validation is performed when the control is set to validate when a postback occurs.")]
        public virtual bool CausesValidation
        {
            get { return (this.ViewState["CausesValidation"] != null && (bool)this.ViewState["CausesValidation"]); }
            set { this.ViewState["CausesValidation"] = value; }
        }

        /// <summary>
        /// 显示文本，对应于HTML中value属性
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [PersistenceMode(PersistenceMode.EncodedInnerDefaultProperty)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Category("Appearance")]
        [Description("控件显示文本。")]
        public virtual string Text
        {
            get
            {
                // Null and empty both read back as String.Empty, so callers never see null, even
                // after Text is set to null.
                string text = (string)this.ViewState["Text"];
                if (String.IsNullOrEmpty(text))
                {
                    text = String.Empty;
                }
                return text;
            }
            set { this.ViewState["Text"] = value; }
        }

        /// <summary>
        /// 文本内容发生了改变，激发事件
        /// </summary>
        [Category("Action")]
        [Description("当控件显示文本变化时触发此事件。")]
        public virtual event EventHandler TextChanged
        {
            // Handlers live in the control's Events list under the static EventTextChanged key,
            // which OnTextChanged reads back.
            add { this.Events.AddHandler(EventTextChanged, value); }
            remove { this.Events.RemoveHandler(EventTextChanged, value); }
        }

        /// <summary>
        /// 装载客户机回送的数据操作
        /// </summary>
        /// <param name="postDataKey"></param>
        /// <param name="postCollection"></param>
        /// <returns>如果文本框的内容被改变返回true, 否则返回false</returns>
        public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // Checks the key against the registration made during rendering before the posted
            // value is used.
            this.Page.ClientScript.ValidateEvent(postDataKey, String.Empty);
            string text = this.Text;
            string text2 = postCollection[postDataKey];
            // The comparison is ordinal, so 'abc' posted over 'ABC' counts as a change. A
            // read-only control ignores the posted value and reports no change.
            if (!this.ReadOnly && !text.Equals(text2, StringComparison.Ordinal))
            {
                Text = text2;
                // Returning true makes the page call RaisePostDataChangedEvent once post data has
                // been loaded for all controls.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 当文本框的内容被改变后 激发TextChanged事件
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Makes sure that TextChanged is fired
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTextChanged(EventArgs e)
        {
            // With no handlers registered the entry is null, and nothing is raised.
            EventHandler handler1 = (EventHandler)this.Events[EventTextChanged];
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        /// <summary>
        /// 内容发生改变的关键字
        /// </summary>
        private static object EventTextChanged = new object();

        #endregion
    }
}
