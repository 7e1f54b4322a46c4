namespace Valleza
{
    /// <summary>
    /// 程序类型枚举
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// WebApplication value
        /// </summary>
        WebApplication = 0,

        /// <summary>
        /// WindowsApplication value
        /// </summary>
        WindowsApplication = 1
    }
}
