/*
 * A date-only text box. Every assignment to Text, posted values included, is cut to the part
 * before the first space and stored as a short date string, or emptied when it does not parse. The
 * control always reports itself read-only, and clicking it or pressing a key in it calls the
 * setday script from the embedded Calendar.js.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Collections.Specialized;
using System.Web.UI.WebControls;

namespace Valleza.Web.UI.WebControls
{
    #region LgbCalendar
    /// <summary>
    /// LgbCalendar 控件是在Web页上显示日历。
    /// </summary>
    [ToolboxData("<{0}:LgbCalendar runat=server></{0}:LgbCalendar>")]
    [LicenseProvider(typeof(ComponentModel.LgbLicenseProvider))]
    [DefaultProperty("Text")]
    public sealed class LgbCalendar : LgbTextBoxBase
    {
        /// <summary>
        /// 控件默认为input元素type=Text构造
        /// </summary>
        public LgbCalendar() { }

        #region 重写方法

        /// <summary>
        /// 重写处理JavaScript等脚本的呈现处理程序
        /// </summary>
        protected override void LgbPreRender()
        {
            base.LgbPreRender();
            // Registers the embedded Calendar.js, which the setday calls in AddAttributesToRender
            // rely on; this is skipped when the control has no page.
            if (Page != null) Page.ClientScript.RegisterClientScriptResource(GetType(), "Valleza.Web.Javascript.Calendar.js");
        }

        /// <summary>
        /// 重写 LgbCalendar 控件的 Text 属性。
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                string strVal = value;
                // Null becomes empty, which then fails to parse and ends as empty text.
                if (string.IsNullOrEmpty(strVal)) strVal = string.Empty;
                //控制出现一个时间现在自动屏蔽时间部分
                int space = strVal.Trim().IndexOf(" ");
                // Only a space after the first character counts as a separator; anything from that
                // space on is dropped before parsing.
                if (space > 0)
                    strVal = strVal.Substring(0, space);
                DateTime t = DateTime.Now;
                // Parsing and formatting follow the current culture, and any time part cut above
                // never reaches the stored text.
                if (DateTime.TryParse(strVal, out t))
                    strVal = t.ToShortDateString();
                else
                    strVal = string.Empty;

                base.Text = strVal;
            }
        }

        /// <summary>
        /// 设置一个用来指明是否可以更改控件内容的值。默认为记录ViewState值
        /// </summary>
        [DesignOnly(true), Browsable(false)]
        public override bool ReadOnly
        {
            // Always true and without a setter, so the value is meant to change only through the
            // script calendar or a post.
            get { return true; }
        }

        /// <summary>
        /// 向 HTML 元素类呈现标记为属性，使属性以指定的行格式包含换行符。
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // Size and maxlength are both fixed at 10 characters, whatever the culture's date
            // format.
            writer.AddAttribute(HtmlTextWriterAttribute.Size, "10");
            writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, "10");
            // The hand cursor is added only while the control is enabled.
            if (IsEnabled) writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "hand");
            writer.AddAttribute("Onkeydown", "setday(this);");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "setday(this);");
        }

        /// <summary>
        /// 从 POST 数据中检索内容，以检测此内容是否已更改并相应地更新此内容
        /// </summary>
        /// <param name="postDataKey">一个与服务器控件关联的键。这个键用来从集合中检索控件的内容。</param>
        /// <param name="postCollection">HttpRequest 标头中包含的所有值的名称和值的集合。</param>
        public override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // Registers the event for validation with an empty argument before the posted value is
            // read.
            Page.ClientScript.ValidateEvent(postDataKey, string.Empty);  //从当前回接被控制的控件产生的事件。
            string strPresentValue = Text;
            string strPostedValue = postCollection[postDataKey];
            // The raw posted string is compared with the already normalized Text, so any
            // difference in form reports a change. A missing post value (null) also counts as
            // different and clears the text through the setter.
            if (!strPresentValue.Equals(strPostedValue, StringComparison.Ordinal))
            {
                Text = strPostedValue;
                // Returning true makes the page raise the change notification for this control.
                return true;
            }
            return false;
        }

        #endregion
    }
    #endregion
}
