/*
 * Settings bag for text box validation: whether empty input is allowed, maximum length, numeric
 * range, time format, validation type, and the messages shown on failure. It performs no checks
 * itself. It expands as a nested property in the designer, and each setting marks its parent as
 * changed when edited.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Windows.Forms.Design;
using Valleza.Web.UI.Designer;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// 验证类，包含了验证一个字符串的基本方法
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LgbValidator
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbValidator()
            : base()
        { }

        /// <summary>
        /// Defaults to true, so empty input is allowed unless a page sets this to false.
        /// </summary>
        private bool m_IsNullable = true;
        /// <summary>
        /// 是否可为空！此属性设置为真时，验证Text是否为Null或者string.Empty
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(true), Description("是否可为空！此属性设置为真时，验证Text是否为Null或者string.Empty")]
        public bool IsNullable
        {
            get { return m_IsNullable; }
            set { m_IsNullable = value; }
        }

        /// <summary>
        /// Message text for empty input when empty input is not allowed.
        /// </summary>
        private string m_NullMessage = "不能为空值";
        /// <summary>
        /// 当Text不可用的时候应该显示的文本信息
        /// </summary>
        [NotifyParentProperty(true), DefaultValue("不能为空值"), Description("Message should show when the text is invalid.")]
        public string NullMessage
        {
            get { return m_NullMessage; }
            set { m_NullMessage = value; }
        }

        /// <summary>
        /// Defaults to None.
        /// </summary>
        private LgbTextboxValidateType m_ValidateType = LgbTextboxValidateType.None;
        /// <summary>
        /// 文本框验证类型。
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(LgbTextboxValidateType.None), Description("文本框验证类型。枚举类型。"), TypeConverter(typeof(EnumConverter))]
        public LgbTextboxValidateType ValidateType
        {
            get { return m_ValidateType; }
            set { m_ValidateType = value; }
        }

        /// <summary>
        /// Zero is the default length.
        /// </summary>
        private int m_MaxLength = 0;
        /// <summary>
        /// 可仅输入的文本信息的最大长度
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(0), Description("Text's length must less than this setting."), TypeConverter(typeof(Int32Converter))]
        public int MaxLength
        {
            get { return m_MaxLength; }
            // Negative lengths are clamped: -5 is stored as 0, the default.
            set { m_MaxLength = value < 0 ? 0 : value; }
        }

        private int m_MaxValue = 0;
        /// <summary>
        /// 输入的文本信息的最大值
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(0), Description("文本框内数值类型数据的最大值，零表示未设置。"), TypeConverter(typeof(Int32Converter))]
        public int MaxValue
        {
            get { return m_MaxValue; }
            // Accepts any integer and is not checked against MinValue; 0 is the default.
            set { m_MaxValue = value; }
        }

        private int m_MinValue = 0;
        /// <summary>
        /// 输入的文本信息的最小值。
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(0), Description("文本框内数值类型数据的最小值，零表示未设置。"), TypeConverter(typeof(Int32Converter))]
        public int MinValue
        {
            get { return m_MinValue; }
            // Accepts any integer, including one above MaxValue; 0 is the default.
            set { m_MinValue = value; }
        }

        /// <summary>
        /// Message text for a value outside the MinValue to MaxValue range.
        /// </summary>
        private string m_RangeMessag = "输入值不在允许范围内";
        /// <summary>
        /// 当输入的文本信息超过最大值和最小值的时候应该显示的文本信息。
        /// </summary>
        [NotifyParentProperty(true), DefaultValue("输入值不在允许范围内"), Description("文本框内数值类型数据的值范围出错时显示的文本信息。")]
        public string RangeMessage
        {
            get { return m_RangeMessag; }
            set { m_RangeMessag = value; }
        }

        /// <summary>
        /// Message text for input whose format is wrong.
        /// </summary>
        private string m_FormatterMessage = "输入值格式不正确";
        /// <summary>
        /// 当输入的文本信息格式不对时应该显示的文本信息。
        /// </summary>
        [NotifyParentProperty(true), DefaultValue("输入值格式不正确"), Description("文本框内数据的格式出错时显示的文本信息。")]
        public string FormatterMessage
        {
            get { return m_FormatterMessage; }
            set { m_FormatterMessage = value; }
        }

        /// <summary>
        /// Defaults to HHmmss.
        /// </summary>
        private TimeFormat m_TimeFormat = TimeFormat.HHmmss;
        /// <summary>
        /// 文本框内数据为时间时的时间格式
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(TimeFormat.HHmmss), Description("文本框内时间字符串格式。")]
        public TimeFormat TimeStringFormat
        {
            get { return m_TimeFormat; }
            set { m_TimeFormat = value; }
        }

        /// <summary>
        /// 覆盖 ToString 方法。
        /// </summary>
        /// <returns>返回字符串。</returns>
        public override string ToString() { return string.Empty; }
    }
}
