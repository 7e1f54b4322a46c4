/*
 * Picks the DAL or BLL generator from the code type given to the constructor. Generate builds code
 * for one table synchronously, returns it and disposes the generator. GenerateBatch hands a list
 * of tables, the file path and the namespace to a batch generator set to run asynchronously. When
 * a progress bar is attached, its ticks are wired into the bar, and generator_Completed hides the
 * bar and calls the stored callback. Both handlers re-run themselves on the progress bar's UI
 * thread when called from another thread.
 */
using System;
using Valleza;
using Valleza.CodeDOM;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 生成工厂
    /// </summary>
    public sealed class GenerateFactory
    {
        #region Private Fields
        private WaitCallback callBack;
        private ToolStripProgressBar progressBar;
        private string nameSpace;
        private string filePath;
        private CodeType codeType = CodeType.DAL;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="codeType">生成代码类型</param>
        public GenerateFactory(CodeType codeType)
        {
            // The namespace defaults to the shared context's value. Only GenerateBatch passes this
            // field on, and the NameSpace property can change it; Generate leaves the namespace to
            // the generator itself.
            nameSpace = FairyContext.Current.CodeOption.NameSpace;
            this.codeType = codeType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 进度条
        /// </summary>
        public ToolStripProgressBar ProgressBar
        {
            get { return progressBar; }
            set { progressBar = value; }
        }

        /// <summary>
        /// 名称空间
        /// </summary>
        public string NameSpace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }

        /// <summary>
        /// 保存路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        #endregion

        /// <summary>
        /// 生成代码
        /// </summary>
        /// <param name="fairyTable">数据表</param>
        /// <returns>返回生成的代码</returns>
        public string Generate(ITableProvider fairyTable)
        {
            string code = string.Empty;
            GenerateCode cgen = null;
            if (codeType == CodeType.DAL) cgen = new GenerateDAL();
            else if (codeType == CodeType.BLL) cgen = new GenerateBLL();
            cgen.FairyTable = fairyTable;
            // UseAsync stays at its false default, so this call finishes generating before Code is
            // read on the next line.
            cgen.Generate();
            code = cgen.Code;
            cgen.Dispose();
            return code;
        }

        /// <summary>
        /// 批量生成代码
        /// </summary>
        /// <param name="fairyTables">实体表</param>
        /// <param name="callBack">完成回调函数</param>
        /// <returns>如果生成文件成功，返回 true</returns>
        public bool GenerateBatch(List<ITableProvider> fairyTables, WaitCallback callBack)
        {
            // Kept in a field because the completion handler invokes it, not this method.
            this.callBack = callBack;
            bool ret = false;
            GenerateBatch gen = null;
            if (codeType == CodeType.DAL) gen = new GenerateBatchDAL();
            else if (codeType == CodeType.BLL) gen = new GenerateBatchBLL();
            gen.UseAsync = true;
            if (progressBar != null)
            {
                progressBar.Visible = true;
                progressBar.Value = 0;
                // The bar starts with one step per table; tick events later replace Maximum and
                // Value with the figures they carry.
                progressBar.Maximum = fairyTables.Count;

                // Ticks are subscribed only when a bar exists, which is why generator_Proceed uses
                // progressBar without a null check.
                gen.Proceed += generator_Proceed;
            }
            gen.Completed += generator_Completed;
            gen.Tables = fairyTables;
            gen.FilePath = filePath;
            gen.NameSpace = nameSpace;
            ret = gen.Generate();
            gen.Dispose();
            return ret;
        }

        /// <summary>
        /// 生成代码完成
        /// </summary>
        /// <param name="sender">对象本身</param>
        /// <param name="e">事件参数</param>
        private void generator_Completed(object sender, EventArgs e)
        {
            // When called off the UI thread, the same handler is re-run on the bar's thread
            // through Invoke, and the else branch then does the work there; with no bar it runs on
            // the calling thread.
            if (progressBar != null && progressBar.ProgressBar.InvokeRequired) //请求调界面线程
            {
                progressBar.ProgressBar.Invoke(new EventHandler(generator_Completed), new object[] { sender, e });
            }
            else
            {
                if (progressBar != null) progressBar.Visible = false;
                if (callBack != null)
                {
                    // The callback is cleared after use so it runs at most once per batch; its
                    // state is the failure that stopped the batch, or null.
                    callBack.Invoke(e is ThreadExceptionEventArgs ? ((ThreadExceptionEventArgs)e).Exception : null);
                    callBack = null;
                }
            }
        }

        /// <summary>
        /// 执行生成代码事件
        /// </summary>
        /// <param name="sender">本身参数</param>
        /// <param name="e">事件参数</param>
        private void generator_Proceed(object sender, LgbProgressTickEventArgs e)
        {
            if (progressBar != null && progressBar.ProgressBar.InvokeRequired) //请求调界面线程
            {
                progressBar.ProgressBar.Invoke(new EventHandler<LgbProgressTickEventArgs>(generator_Proceed), new object[] { sender, e });
            }
            else
            {
                // Maximum is set before Value, so the new value is checked against the updated
                // range.
                progressBar.Maximum = e.Maximum;
                progressBar.Value = e.Precentage;
            }
        }
    }
}
