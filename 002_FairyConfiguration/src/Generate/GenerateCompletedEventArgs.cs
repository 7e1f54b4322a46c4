using System;

namespace Fairy.Configuration.Generate
{
    /// <summary>
    /// 完成代码生成事件.
    /// </summary>
    public sealed class GenerateCompletedEventArgs : EventArgs
    {
        #region Private Vars

        /// <summary>
        /// Holds whatever text the creator passes; it may be null.
        /// </summary>
        private string statement;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Statement.
        /// </summary>
        public string Statement
        {
            get { return this.statement; }
            set { this.statement = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="statement">
        /// The statement.
        /// </param>
        public GenerateCompletedEventArgs(string statement)
        {
            this.statement = statement;
        }
    }
}
