/*
 * Drives generation of one code file per table into a directory, either on the calling thread or
 * on a delegate worker thread. Generate checks the output path and table list, creates the
 * directory, then runs the subclass's GenerateCode. Subclasses report each file through OnProceed.
 * In asynchronous mode, GenerateCodeDone collects the outcome, clears the busy flag, raises
 * Completed and carries out any Dispose that was deferred while work was running. The namespace is
 * taken from the global code options when the batch is constructed.
 */
namespace Fairy.Configuration.Generate
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using Valleza;
    using Valleza.CodeDOM;
    using Valleza.ExceptionManagement;

    internal abstract partial class GenerateBatch : IDisposable
    {
        #region 变量

        private List<ITableProvider> tables = null;
        private string filePath = null;
        private bool isbusy = false;
        private string nameSpace = null;

        #endregion

        #region 属性

        /// <summary>
        /// 是否异步生成代码。
        /// </summary>
        public bool UseAsync
        {
            get { return this.useAsync; }
            set { this.useAsync = value; }
        }

        /// <summary>
        /// 要生成的表。
        /// </summary>
        public List<ITableProvider> Tables
        {
            get { return this.tables; }
            set { this.tables = value; }
        }

        /// <summary>
        /// 代码生成路径。
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 获得一个值表示当前是否正在生成代码。
        /// </summary>
        public bool IsBusy
        {
            get { return isbusy; }
            set { isbusy = value; }
        }

        /// <summary>
        /// 命名空间。
        /// </summary>
        public string NameSpace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化 GenerateBatch 类的新实例。
        /// </summary>
        public GenerateBatch()
        {
            // Read once at construction, so later changes to the global NameSpace option do not
            // affect an existing batch; the NameSpace property can still override it.
            this.nameSpace = FairyContext.Current.CodeOption.NameSpace;
        }

        #endregion

        #region 事件

        /// <summary>
        /// 事件在进度变更时触发。
        /// </summary>
        public event EventHandler<LgbProgressTickEventArgs> Proceed;

        /// <summary>
        /// 事件在生成代码完毕之后触发。
        /// </summary>
        public event EventHandler Completed;
        #endregion

        #region 方法

        /// <summary>
        /// 触发生成代码进度事件。
        /// </summary>
        protected void OnProceed(LgbProgressTickEventArgs e)
        {
            // Handlers run on whichever thread runs GenerateCode, which is a worker thread in
            // asynchronous mode.
            if (this.Proceed != null)
            {
                this.Proceed(this, e);
            }
        }

        /// <summary>
        /// 生成代码。
        /// </summary>
        /// <returns>返回一个值表示当前动作是否成功。</returns>
        public virtual bool Generate()
        {
            // True means work was started or finished without error; in async mode, failures
            // inside GenerateCode are published and reach Completed instead.
            bool result = false;

            //安全性判断
            if (!string.IsNullOrEmpty(this.filePath) && this.tables != null)
            {
                try
                {
                    this.isbusy = true;

                    // The directory is created up front because subclasses write each file
                    // directly into FilePath.
                    if (!Directory.Exists(this.filePath))
                    {
                        Directory.CreateDirectory(this.filePath);
                    }

                    //同步或异步执行
                    if (!this.useAsync)
                    {
                        // If GenerateCode throws, the exception is published and Generate
                        // returns false.
                        this.GenerateCode();

                        //标记已经生成代码完毕
                        this.isbusy = false;
                    }
                    else
                    {
                        // BeginInvoke runs GenerateCode on a thread-pool thread and returns at
                        // once. isbusy stays true until GenerateCodeDone clears it, and Completed
                        // is raised only from that callback, never in synchronous mode.
                        MethodInvoker method = new MethodInvoker(GenerateCode);

                        method.BeginInvoke(new AsyncCallback(GenerateCodeDone), null);
                    }

                    result = true;
                }
                catch (Exception ex)
                {
                    this.isbusy = false;
                    ExceptionManager.Publish(ex);
                }
            }

            // Stays false when the path or the table list is missing, or when directory creation
            // or synchronous generation threw.
            return result;
        }

        /// <summary>
        /// 生成代码。
        /// </summary>
        protected abstract void GenerateCode();

        private void GenerateCodeDone(IAsyncResult result)
        {
            // A failure inside GenerateCode is rethrown by EndInvoke; it is published and handed
            // to Completed.
            EventArgs e = EventArgs.Empty;
            // EndInvoke needs the original delegate, which is recovered from the AsyncResult that
            // delegate BeginInvoke passes to its callback.
            try
            {
                ((MethodInvoker)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                e = new ThreadExceptionEventArgs(ex);
            }

            // Cleared under the same lock that Dispose takes. A Dispose racing with completion
            // either sees the batch busy and defers, or sees it idle and runs itself.
            lock (this) this.isbusy = false;

            #region 触发完成代码

            if (this.Completed != null)
            {
                this.Completed(this, e);
            }

            #endregion

            #region 是否下将其销毁

            // Completes a Dispose that arrived while work was running; isbusy is already false
            // here, so this call releases the tables.
            if (this.disposing)
            {
                this.Dispose();
            }

            #endregion
        }

        #endregion
    }
}
