/*
 * Represents one database table and loads its column schema through its own SchemaProvider, either
 * on a delegate thread (AsyncGetColumns) or synchronously (GetColumns, called by GetFieldInfos).
 * The provider's Tick drives the progress bar, and its GetColumnsComplete binds the result
 * DataTable to the ColumnInfoGrid, with both marshalled to the control's thread when needed.
 * GetFieldInfos reads column info back from the grid rows, so values edited in the grid, including
 * cells still in edit mode, are what it returns. HasPrimaryKey is recomputed each time from
 * whether any column's constraint text is PRIMARY KEY.
 */
#region Using Directives

using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

using Valleza;
using Valleza.CodeDOM;
using Valleza.Data;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>数据库表封装</summary>
	public sealed class FairyTable : ITableProvider
	{
		#region Fields

		private ISchemaProvider dbProvider;
		private ToolStripProgressBar progressBar;
		private DatabaseTableType tableType;
		private ColumnInfoGrid grid;

		private string tableName;
		private bool hasPrimaryKey;

        #endregion Fields

        #region Constructor

        /// <summary>构造 Fairy.Database.FairyTable 类的一个新实例</summary>
        /// <param name="tableName">数据哭表名称</param>
        /// <param name="dbAccess">数据中心</param>
        public FairyTable( string tableName, DBAccess dbAccess )
        {
            grid = new ColumnInfoGrid();
            progressBar = new ToolStripProgressBar();
            dbProvider = new SchemaProvider( dbAccess );
            dbProvider.Tick += new EventHandler<LgbProgressTickEventArgs>(dbProvider_Tick);
            // This handler is what fills Grid.DataSource after each column query; GetFieldInfos
            // relies on it for the rows it reads.
            dbProvider.GetColumnsComplete += new EventHandler<GetColumnsEventArgs>(dbProvider_GetColumnsComplete);
            this.tableName = tableName;
            hasPrimaryKey = false;
        }

        #endregion Constructor

        void dbProvider_GetColumnsComplete(object sender, GetColumnsEventArgs e)
        {
            // In the AsyncGetColumns path the event is raised on a delegate thread, so binding is
            // re-invoked on the grid's thread.
            if (this.grid.InvokeRequired)
            {
                this.grid.Invoke(new EventHandler<GetColumnsEventArgs>(this.dbProvider_GetColumnsComplete), sender, e);
            }
            else
            {
                // A null e.Data unbinds the grid; GetFieldInfos raises it that way after a one-off
                // load.
                if (this.grid != null) this.grid.DataSource = e.Data;
            }
        }

		void dbProvider_Tick( object sender, LgbProgressTickEventArgs e )
		{
			// Tick arrives on whatever thread runs the query, so bar updates are marshalled to the
			// bar's thread.
			if ( this.progressBar.ProgressBar.InvokeRequired )
			{
				this.progressBar.ProgressBar.Invoke( new EventHandler<LgbProgressTickEventArgs>( this.dbProvider_Tick ), sender, e );
			}
			else
			{
				this.progressBar.Maximum = e.Maximum;
				this.progressBar.Value = e.Precentage;
			}
		}

		#region Properties

		/// <summary>获取或设置当前表的类别</summary>
		public DatabaseTableType TableType
		{
			get { return tableType; }
			set { tableType = value; }
		}

		/// <summary>获取或设置用于表示该表信息加载进度的进度条</summary>
		public ToolStripProgressBar ProgressBar
		{
			get { return progressBar; }
			set { progressBar = value; }
		}

		/// <summary>获取或设置该表所对应的DataGridView控件</summary>
		public ColumnInfoGrid Grid
		{
			get { return grid; }
			set { grid = value; }
		}

		/// <summary>获取或设置表名</summary>
		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>获取该表是否包含主键关系</summary>
		public bool HasPrimaryKey
		{
			get { return hasPrimaryKey; }
			set { hasPrimaryKey = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>异步获取数据中心对应表的列信息</summary>
		/// <param name="callBack">异步获取数据的回调函数</param>
		public void AsyncGetColumns( WaitCallback callBack )
		{
            // The provider reads its own TableName when building the query, so this must be set
            // before each call.
            dbProvider.TableName = tableName;
			GetColumnsHandler handler = new GetColumnsHandler( dbProvider.GetColumns );
			// callBack travels as the AsyncState and is read back in GetColumnsDone.
			handler.BeginInvoke( new AsyncCallback( this.GetColumnsDone ), callBack );
		}

		/// <summary>取消异步操作</summary>
		public void Cancel()
		{
			dbProvider.Cancel();
		}

		private void GetColumnsDone( IAsyncResult result )
		{
            if ( this.progressBar.Control.InvokeRequired )
            {
                // Re-enters this method on the bar's thread, where the else branches then run.
                this.progressBar.Control.Invoke( new AsyncCallback( this.GetColumnsDone ), result );
            }
            else if ( dbProvider.Cancelled )
			{
				( ( GetColumnsHandler )( result as AsyncResult ).AsyncDelegate ).EndInvoke( result );
				// After a cancel the callback is not invoked; EndInvoke above still completes the
				// delegate call.
				return;
			}
			else
			{
				FairyColumnCollection columnList = ( ( GetColumnsHandler )( result as AsyncResult ).AsyncDelegate ).EndInvoke( result );
                // A null list gives false; any column whose Constraint_Type is, for example,
                // "PRIMARY KEY" gives true.
                this.hasPrimaryKey = columnList != null && columnList.Find( column => IsPrimaryKey( column.Constraint_Type ) ) != null;
                WaitCallback callBack = result.AsyncState as WaitCallback;
				if ( callBack == null ) return;
				callBack( columnList );
			}
		}

        private bool IsPrimaryKey( string key )
        {
            // Primary_Key becomes "Primary Key" and is compared ignoring case, so "PRIMARY KEY"
            // matches; a null key compares unequal and gives false.
            return string.Compare( key, ConstrainType.Primary_Key.ToString().Replace( "_", " " ), true ) == 0;
        }

		/// <summary>
		/// Synchronous load: the returned list only sets hasPrimaryKey, while the grid gets its
		/// rows through the GetColumnsComplete handler.
		/// </summary>
		private void GetColumns()
		{
            dbProvider.TableName = tableName;
            FairyColumnCollection columnList = dbProvider.GetColumns();
            this.hasPrimaryKey = columnList != null && columnList.Find( column => IsPrimaryKey( column.Constraint_Type ) ) != null;
        }

		/// <summary>获取该表中所有的CodeFieldPropertyInfo信息</summary>
		public System.Collections.Generic.List<CodeFieldPropertyInfo> GetFieldInfos()
		{
			// Records that the grid was filled only for this call, so it is unbound again before
			// returning.
			bool fromTable = false;
			// An unbound grid is filled first by a synchronous query, so the loop below has rows
			// to read.
			if ( grid.DataSource == null )
			{
				GetColumns();
				fromTable = true;
			}
			System.Collections.Generic.List<CodeFieldPropertyInfo> result = new System.Collections.Generic.List<CodeFieldPropertyInfo>();
			// Reset here and rebuilt from the grid rows, which overrides the value GetColumns set.
			this.hasPrimaryKey = false;
			// Cell indexes follow the designer column order: 0 table, 1 column, 2 data type, 3
			// nullable, 4 constraint, 5 length.
			foreach ( DataGridViewRow row in Grid.Rows )
			{
                CodeFieldPropertyInfo columnInfo = new CodeFieldPropertyInfo();
				columnInfo.TableName = row.Cells[0].Value.ToString();
				columnInfo.ColumnName = row.Cells[1].Value.ToString();
                string isNullable = "No";
				// A cell in edit mode holds the user's pending text in EditedFormattedValue rather
				// than in Value.
				if ( row.Cells[3].IsInEditMode )
					isNullable = row.Cells[3].EditedFormattedValue.ToString();
				else
					isNullable = row.Cells[3].Value.ToString();
                // "YES" in any case gives true; "NO" or any other text gives false.
                columnInfo.IsNullable = string.Compare( isNullable, "yes", true ) == 0 ? true : false;
				columnInfo.TypeName = row.Cells[2].Value.ToString();
				if ( row.Cells[4].IsInEditMode )
					columnInfo.ConstraintName = row.Cells[4].EditedFormattedValue.ToString();
				else
					columnInfo.ConstraintName = row.Cells[4].Value.ToString();
				// An empty or non-numeric text leaves Length unset, while "50" sets it to 50.
				string num = row.Cells[5].Value.ToString();
				int length = 0;
				if ( row.Cells[5].IsInEditMode ) num = row.Cells[5].EditedFormattedValue.ToString();
				if ( !string.IsNullOrEmpty( num ) )
				{
					if ( int.TryParse( num, out length ) )
						columnInfo.Length = length;
				}
				if ( IsPrimaryKey( columnInfo.ConstraintName ) && !this.hasPrimaryKey ) hasPrimaryKey = true;
				result.Add( columnInfo );
			}
			//如果不是从Grid栏位数据中提取，则必须执行本句。
			if ( fromTable ) dbProvider_GetColumnsComplete( this, new GetColumnsEventArgs( null ) );
			return result;
		}
        
        #endregion Methods

        #region Delegate Method Declaration

        /// <summary>
        /// Matches the parameterless signature of GetColumns, so BeginInvoke can run it on another
        /// thread.
        /// </summary>
        private delegate FairyColumnCollection GetColumnsHandler();

        #endregion Delegate Method Declaration
    }
}
