namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// 文本框验证类型枚举类
    /// </summary>
    public enum LgbTextboxValidateType
    {
        /// <summary>
        /// 不验证.
        /// </summary>
        None,
        /// <summary>
        /// 整数验证.
        /// </summary>
        Int,
        /// <summary>
        /// 时间格式验证.
        /// </summary>
        Time,
    }
}
