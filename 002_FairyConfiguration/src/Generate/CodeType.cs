namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 代码类型。
    /// </summary>
    public enum CodeType
    {
        /// <summary>
        /// DAL 层。
        /// </summary>
        DAL = 0,

        /// <summary>
        /// BLL 层。
        /// </summary>
        BLL = 1
    }
}
