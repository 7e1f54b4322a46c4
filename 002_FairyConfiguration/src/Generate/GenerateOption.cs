/*
 * Serializable settings object shown in the property grid. It holds the language, class name,
 * output directory, file name, namespace and an HTML table column count. The Category, Description
 * and DefaultValue attributes control how the grid groups and describes each entry.
 * FairyPropertyGrid reads DefaultValue by reflection to reset an entry and to decide whether a
 * reset is offered.
 */
using System;
using Fairy.Configuration.Option;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 代码选项
    /// </summary>
    [Serializable]
    internal sealed class GenerateOption : IGenerateOption
    {
        #region IGenerateOption 成员
        /// <summary>
        /// Starts at CS, which matches its DefaultValue, so the grid's reset item is disabled for
        /// this entry on a new instance.
        /// </summary>
        private CodeLanguage m_Language = CodeLanguage.CS;
        /// <summary>
        /// 代码语言
        /// </summary>
        [DefaultValue(CodeLanguage.CS)]
        [Category("Properties")]
        [Description(@"Generate Language Type. Now only support C#.")]
        public CodeLanguage Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        private string m_ClassName = string.Empty;
        /// <summary>
        /// 生成类名称
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description(@"Generate Class Name.")]
        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
            set
            {
                m_ClassName = value;
            }
        }

        private string m_Directory = string.Empty;
        /// <summary>
        /// 文档生成目录
        /// </summary>
        [DefaultValue("")]
        [Description(@"Generate File Directory.")]
        [Category("Generation")]
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string GenerateFileDirectory
        {
            get
            {
                return m_Directory;
            }
            set
            {
                m_Directory = value;
                // A blank or whitespace-only directory is replaced by the application's startup
                // folder, so resetting this entry to its empty default stores the startup path.
                // The field initializer bypasses the setter, so a new instance holds an empty
                // string until the setter runs.
                if (m_Directory.Trim() == string.Empty) m_Directory = System.Windows.Forms.Application.StartupPath;
            }
        }

        private string m_FileName = string.Empty;
        /// <summary>
        /// 文档生成文件名
        /// </summary>
        [Category("Generation")]
        [DefaultValue("")]
        [Description(@"Save File Name.")]
        public string GenerateFileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }

        private string m_NameSpace = string.Empty;
        /// <summary>
        /// 命名空间
        /// </summary>
        [Category("Properties")]
        [DefaultValue("")]
        [Description(@"Code Namespace.")]
        public string NameSpace
        {
            get
            {
                return m_NameSpace;
            }
            set
            {
                m_NameSpace = value;
            }
        }

        /// <summary>
        /// Starts at 6, matching its DefaultValue. No range is enforced, so zero or negative values
        /// are stored as given.
        /// </summary>
        private int m_MaxColumn = 6;
        /// <summary>
        /// 获取或设置Html代码编辑每行表格列数
        /// </summary>
        [Category("Html Code")]
        [Description(@"Html Edit Table Column Count.")]
        [DefaultValue(6)]
        public int MaxColumnsCount
        {
            get
            {
                return m_MaxColumn;
            }
            set
            {
                m_MaxColumn = value;
            }
        }
        #endregion
    }
}
