/*
 * Declares the settings that code generation reads, such as the target namespace that
 * GenerateBatch copies when it is constructed.
 */
namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 表示一个接口，创建生成配置
    /// </summary>
    public interface IGenerateOption
    {
        string ClassName { get; set; }

        string GenerateFileDirectory { get; set; }

        string GenerateFileName { get; set; }

        CodeLanguage Language { get; set; }

        int MaxColumnsCount { get; set; }

        string NameSpace { get; set; }
    }
}
