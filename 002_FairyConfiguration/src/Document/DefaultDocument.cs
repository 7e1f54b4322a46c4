/*
 * Holds a piece of text together with an encoding and writes it to disk through SaveFile;
 * DocumentFactory.CreateDocument returns a new instance on each call.
 */
using System.IO;
using System.Text;

namespace Fairy.Configuration.Document
{
    /// <summary>
    /// 默认文档
    /// </summary>
    internal class DefaultDocument : IDocument
    {
        #region IDocument 成员

        private string textContent;

        /// <summary>
        /// 文件内容
        /// </summary>
        public string TextContent
        {
            get
            {
                return textContent;
            }
            set
            {
                textContent = value;
            }
        }

        private Encoding encoding;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultDocument()
        {
            // The encoding is copied from the shared context once, at construction; later changes
            // to the context's encoding do not reach an existing document, though the Encoding
            // setter can still override it.
            encoding = FairyContext.Current.Encoding;
        }

        /// <summary>
        /// 编码
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="path">保存文件路径</param>
        public void SaveFile(string path)
        {
            // append is false, so an existing file at path is overwritten rather than extended; a
            // null TextContent writes nothing and leaves an empty file.
            StreamWriter sw = new StreamWriter(path, false, encoding);
            sw.Write(textContent);
            sw.Close();
        }

        #endregion
    }
}
