namespace Fairy.Configuration.Generate
{
    using System;

    /// <summary>
    /// 生成代码使用的语言
    /// </summary>
    [Serializable]
    public enum CodeLanguage
    {
        /// <summary>
        /// C#
        /// </summary>
        CS = 0x0
    }
}
