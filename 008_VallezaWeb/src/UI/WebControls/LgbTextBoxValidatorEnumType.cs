namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// 长度单位
    /// </summary>
    public enum LgbTextBoxLengthMode
    {
        /// <summary>
        /// 汉字等于一个Byte,英文字符等于一个Byte
        /// </summary>
        BigCharEqualOne,
        /// <summary>
        /// 汉字等于两个字符,英文字符等于一个Byte
        /// </summary>
        BigCharEqualTwo
    }

    /// <summary>
    /// 时间格式
    /// </summary>
    public enum TimeFormat
    {
        /// <summary>
        /// HHmmss
        /// </summary>
        HHmmss,
        /// <summary>
        /// HHmm
        /// </summary>
        HHmm,
        /// <summary>
        /// The lower-case names are the 12-hour formats; their validation only allows an hour with
        /// 0 or 1 as its first digit.
        /// </summary>
        hhmmss,
        hhmm
    }
}
