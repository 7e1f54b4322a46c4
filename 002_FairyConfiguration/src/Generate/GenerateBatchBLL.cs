/*
 * Writes one business-layer source file per table into the batch's output directory, named after
 * the table; for example, FilePath C:\out and table Orders give C:\out\Orders.cs.
 */
namespace Fairy.Configuration.Generate
{
    using Document;
    using Valleza;
    using Valleza.CodeDOM;

    internal class GenerateBatchBLL : GenerateBatch
    {
        #region 构造函数

        /// <summary>
        /// 初始化 GenerateBatchBLL 类的新实例
        /// </summary>
        public GenerateBatchBLL() { }

        #endregion

        /// <summary>
        /// One GenerateBLL is reused for every table, reset by assigning FairyTable and ClassName
        /// on each pass. It is disposed in finally even when a table fails, and the exception then
        /// reaches Generate or EndInvoke.
        /// </summary>
        protected override void GenerateCode()
        {
            //创建代码文件
            GenerateCode generate = new GenerateBLL();
            generate.NameSpace = this.NameSpace;

            int index = 0;

            try
            {
                foreach (ITableProvider item in this.Tables)
                {
                    generate.FairyTable = item; //表对象
                    generate.ClassName = item.TableName; //想生成的类名
                    generate.Generate();

                    //保存代码文件
                    string filePath = string.Format("{0}\\{1}.cs", this.FilePath, item.TableName);
                    IDocument document = DocumentFactory.CreateDocument();
                    document.TextContent = generate.Code; 
                    // After each save, progress is raised with the zero-based position from
                    // index++, so three tables report 0, 1 and 2, each with a count of 3.
                    document.SaveFile(filePath);

                    //触发进度事件
                    this.OnProceed(new LgbProgressTickEventArgs(index++, 0, this.Tables.Count));
                }
            }
            finally
            {
                generate.Dispose();
            }
        }
    }
}
