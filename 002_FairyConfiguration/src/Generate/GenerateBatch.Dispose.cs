/*
 * Releases the batch's table list, and defers that release while a generation is running.
 */
namespace Fairy.Configuration.Generate
{
    using System;

    internal abstract partial class GenerateBatch : IDisposable
    {
        #region 变量

        private bool useAsync = false;
        private bool disposing = false;

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 销毁类的实例。
        /// </summary>
        public void Dispose()
        {
            // While busy, Dispose only records the request. GenerateCodeDone calls Dispose again
            // after it clears isbusy.
            lock (this)
            {
                if (this.isbusy)
                {
                    this.disposing = true;
                    return;
                }
            }

            // Clear empties the same list object that was handed to Tables, so the caller's list
            // is emptied too.
            if (this.tables != null)
            {
                this.tables.Clear();
                this.tables = null;
            }
        }

        #endregion
    }
}
