namespace Fairy.Configuration.Document
{
    using System.Text;

    /// <summary>
    /// 文档抽象接口。
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// 获得/设定 文档内容.
        /// </summary>
        string TextContent { get; set; }

        /// <summary>
        /// 获得/设定 文档编码.
        /// </summary>
        Encoding Encoding { get; set; }

        /// <summary>
        /// 保存文档.
        /// </summary>
        /// <param name="path">The path.</param>
        void SaveFile(string path);
    }
}
