#region Using Directives

using System;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

using Valleza;
using Valleza.Data;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>数据库访问，该类提供通过异步异步访问数据库的功能。</summary>
	public sealed class DatabaseProvider : IDisposable
	{
		#region Fields

		private ISchemaProvider dbProvider;
		private ToolStripProgressBar progressBar;

		#endregion Fields

		#region Constructor

		/// <summary>构造 Fairy.Database.DatabaseProvider 类的一个新实例</summary>
		/// <param name="connectionString">数据中心连接字符串</param>
		/// <param name="providerName">数据中心名称，通常来自于配置文件</param>
		public DatabaseProvider( string connectionString, ProviderName providerName )
		{
			// This progress bar only receives Tick updates; a caller that wants them shown must
			// put it on a ToolStrip or swap in its own bar through ProgressBar.
			progressBar = new ToolStripProgressBar();
			dbProvider = new SchemaProvider( providerName, connectionString );
            dbProvider.Tick += new EventHandler<LgbProgressTickEventArgs>( dbProvider_Tick );
		}

        /// <summary>
        /// Tick is raised from the worker thread, so the handler re-posts itself to the progress
        /// bar's thread; Maximum is set before Value, so that Value stays within the new range.
        /// </summary>
        void dbProvider_Tick( object sender, LgbProgressTickEventArgs e )
        {
            if ( this.progressBar.Control.InvokeRequired )
            {
                this.progressBar.Control.Invoke( new EventHandler<LgbProgressTickEventArgs>( this.dbProvider_Tick ), sender, e );
            }
            else
            {
                this.progressBar.Maximum = e.Maximum;
                this.progressBar.Value = e.Precentage;
            }
        }

        #endregion Constructor

        #region Properties

        /// <summary>获取或设置获取数据中心表信息的对象</summary>
        public ToolStripProgressBar ProgressBar
        {
            get { return progressBar; }
            set { progressBar = value; }
        }

		/// <summary>获取该异步访问器是否正在工作</summary>
		public bool IsBusy
		{
			get { return dbProvider.IsBusy; }
		}

		/// <summary>获取该异步访问器是否已经被取消</summary>
		public bool Cancelled
		{
			get { return dbProvider.Cancelled; }
		}

		#endregion Properties

		#region Methods

		/// <summary>异步查询数据中心的表信息</summary>
		/// <param name="callBack">用于异步接收数据的回调函数</param>
		public void AsyncGetTables( WaitCallback callBack )
		{
            GetTablesHandler handler = new GetTablesHandler( dbProvider.GetTables );
			// GetTables runs on a thread-pool thread through the delegate's BeginInvoke; the
			// WaitCallback travels as the async state and is read back in GetTablesDone.
			handler.BeginInvoke( new AsyncCallback( this.GetTablesDone ), callBack );
		}

		/// <summary>取消异步请求</summary>
		public void Cancel()
		{
			dbProvider.Cancel();
		}

		/// <summary>
		/// This runs on a thread-pool thread when GetTables returns and is marshalled to the
		/// progress bar's thread first, so with a bar on a window the callback runs on the UI
		/// thread; the default bar has no window and the callback stays on the pool thread. After
		/// a cancel the callback is never called.
		/// </summary>
		private void GetTablesDone( IAsyncResult result )
		{
            if ( this.progressBar.ProgressBar.InvokeRequired )
            {
                this.progressBar.ProgressBar.Invoke( new AsyncCallback( this.GetTablesDone ), result );
            }
            else if ( dbProvider.Cancelled )
			{
				( ( GetTablesHandler )( result as AsyncResult ).AsyncDelegate ).EndInvoke( result );
				return;
			}
			else
			{
				WaitCallback callBack = result.AsyncState as WaitCallback;
				if ( callBack == null ) return;
                // EndInvoke must be called on the same delegate instance that started the call,
                // which AsyncResult.AsyncDelegate gives back. The callback may receive null when
                // the provider is neither SQL Server nor Oracle, or when the query returned no
                // table.
                callBack( ( ( GetTablesHandler )( result as AsyncResult ).AsyncDelegate ).EndInvoke( result ) );
			}
		}

		#endregion Methods

		/// <summary>释放资源</summary>
		public void Dispose()
		{
			// Only the progress bar is disposed here; the schema provider is not.
			if ( progressBar != null ) progressBar.Dispose();
		}

        #region Delegate Method Declaration

        private delegate FairyTableCollection GetTablesHandler();

        #endregion Delegate Method Declaration
    }

    /// <summary>
    /// 获取列信息的事件路由参数
    /// </summary>
    internal class GetColumnsEventArgs : EventArgs
    {
        DataTable data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dt"></param>
        public GetColumnsEventArgs( DataTable dt )
        {
            this.data = dt;
        }

        /// <summary>
        /// 获取数据库栏位信息
        /// </summary>
        public DataTable Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }
}
