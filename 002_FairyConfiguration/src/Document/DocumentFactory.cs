namespace Fairy.Configuration.Document
{
    /// <summary>
    /// 文档工厂
    /// </summary>
    public static class DocumentFactory
    {
        /// <summary>
        /// 工厂方法获取创建文档
        /// </summary>
        /// <returns>返回文档</returns>
        public static IDocument CreateDocument()
        {
            // Every call returns a new document that takes its encoding from the current context.
            return new DefaultDocument();
        }
    }
}
