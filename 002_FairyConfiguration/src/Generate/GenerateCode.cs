/*
 * Base for code generators: a subclass supplies InternalGenerate, and this class runs it either
 * inline or through an asynchronous delegate call, keeping the result in Code. Class and namespace
 * names are read from the shared context's code option at construction, and the properties can
 * override them before Generate. While an asynchronous run is in progress, a progress ticker
 * forwards its ticks through Proceed, and Completed fires with the generated text once the run
 * ends. FairyTable must be set before Generate, and Dispose releases the ticker.
 */
using System;
using Valleza;
using Valleza.CodeDOM;
using Valleza.ExceptionManagement;

namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 代码生成
    /// </summary>
    internal abstract class GenerateCode : IDisposable
    {
        #region Private Fields
        private LgbProgress progress;
        private string nameSpace;
        private string className;
        private ITableProvider fairyTable;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public GenerateCode()
        {
            className = FairyContext.Current.CodeOption.ClassName;
            nameSpace = FairyContext.Current.CodeOption.NameSpace;

            progress = new LgbProgress();
            // Ticks are re-raised with this generator as sender, so listeners see the generator
            // and not the ticker.
            progress.Tick += (sender, e) =>
              {
                  if (Proceed != null) Proceed(this, e);
              };

        }
        #endregion

        #region Properties
        /// <summary>
        /// 名称空间
        /// </summary>
        public string NameSpace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }

        /// <summary>
        /// 类名称
        /// </summary>
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        /// <summary>
        /// 数据表
        /// </summary>
        public ITableProvider FairyTable
        {
            get
            {
                return fairyTable;
            }
            set
            {
                fairyTable = value;
            }
        }

        #endregion

        #region Generate
        /// <summary>
        /// 生成代码
        /// </summary>
        /// <returns>返回生成的代码</returns>
        protected abstract string InternalGenerate();

        private bool useAsync = false;

        /// <summary>
        /// 是否使用异步
        /// </summary>
        public bool UseAsync
        {
            get { return useAsync; }
            set { useAsync = value; }
        }

        private string code = string.Empty;

        /// <summary>
        /// 生成代码
        /// </summary>
        public virtual void Generate()
        {
            // Both paths need the table, so the check comes before either of them and fails early
            // instead of inside InternalGenerate.
            if (fairyTable == null) throw new NullReferenceException("FairyTable");
            if (!useAsync)
            {
                // Synchronous path: Code is ready when Generate returns, and neither the ticker
                // nor Completed is involved.
                code = InternalGenerate();
            }
            else
            {
                // Asynchronous path: Generate returns at once, and Code keeps its previous value
                // (empty on a new instance) until InternalGenerateDone stores the result.
                progress.Start();
                var cb = new GeneratorCallBackHandler(InternalGenerate);
                cb.BeginInvoke(InternalGenerateDone, null);
            }
        }

        /// <summary>
        /// 异步执行回调
        /// </summary>
        /// <param name="result">回调参数</param>
        private void InternalGenerateDone(IAsyncResult result)
        {
            // EndInvoke must be called on the same delegate that BeginInvoke started; it also
            // rethrows any exception raised inside InternalGenerate, which is published, and Code
            // keeps its previous value.
            try
            {
                code = ((GeneratorCallBackHandler)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
            // Runs on the thread that completed the asynchronous call, not the caller's thread, so
            // Completed handlers run there too; Completed fires even after a failure and then
            // carries the last stored code.
            progress.Stop();
            if (Completed != null) Completed(this, new GenerateCompletedEventArgs(code));
        }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return code; }
        }
        #endregion

        #region Events

        /// <summary>
        /// 进度条
        /// </summary>
        public event EventHandler<LgbProgressTickEventArgs> Proceed;

        /// <summary>
        /// 生成完成
        /// </summary>
        public event EventHandler<GenerateCompletedEventArgs> Completed;

        /// <summary>
        /// 代码生成回调
        /// </summary>
        /// <returns>返回生成的代码</returns>
        private delegate string GeneratorCallBackHandler();

        #endregion

        /// <summary>
        /// 资源回收
        /// </summary>
        public virtual void Dispose()
        {
            progress.Dispose();
            progress = null;
        }
    }
}
