/*
 * Runs schema queries through a DBAccess for SQL Server or Oracle and turns the rows into
 * FairyTableCollection or FairyColumnCollection objects, reporting progress through an LgbProgress
 * whose Tick is re-raised as this class's Tick. GetTables queues its query to the thread pool and
 * blocks on an AutoResetEvent that DoWork or Cancel sets. GetColumns runs its query on the
 * caller's thread. Both set isBusy and clear cancelled at the start, check cancelled between rows,
 * and raise their completion event before clearing isBusy. All calls share the isBusy and
 * cancelled flags.
 */
#region Using Directives

using System;
using System.Data;
using System.Threading;

using Valleza;
using Valleza.CodeDOM;
using Valleza.Data;

using System.Collections.Generic;

#endregion Using Directives

namespace Fairy.Database
{
   
	/// <summary>
	/// Serves as the ISchemaProvider behind each FairyTable and DatabaseProvider.
	/// </summary>
	internal class SchemaProvider : ISchemaProvider, IDisposable
	{
		#region Fields

		bool isBusy = false;
		bool cancelled = false;

		/// <summary>
		/// Counts rows as they are turned into objects; its Tick is forwarded through this class's
		/// Tick event.
		/// </summary>
		LgbProgress lgbProgress;
		/// <summary>
		/// DoWork writes this on a pool thread, and GetTables reads it after its wait returns.
		/// </summary>
		DataTable dt;
		/// <summary>
		/// Starts unsignalled and auto-resets, so each Set releases one WaitOne.
		/// </summary>
		AutoResetEvent are;
        /// <summary>
        /// Names are stored in upper case because GetTables upper-cases each table name before the
        /// lookup.
        /// </summary>
        List<string> lstExcept;

		private DBAccess dbAccess;

		private string tableName;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// SchemaProvider构造函数
		/// </summary>
		/// <param name="providerName">创建的数据库类型</param>
		/// <param name="connectionString">连接数据库的连接字符串</param>
		public SchemaProvider( ProviderName providerName, string connectionString ) : this( DBAccess.CreateDB( providerName, connectionString ) )
		{ }

		/// <summary>
		/// SchemaProvider构造函数
		/// </summary>
		/// <param name="dbAccess">封装连接字符串类型和连接字符串的DBAccess对象</param>
		public SchemaProvider( DBAccess dbAccess )
		{
			this.dbAccess = dbAccess;
			// A null DBAccess, for example one that CreateDB could not build, is rejected here.
			if ( this.dbAccess == null ) throw new Exception( "创建Valleza.Data.DBAccess失败！" );
			lgbProgress = new LgbProgress();
			// Forwards every progress tick; with no subscribers the tick is dropped.
			this.lgbProgress.Tick += ( sender, e ) => { if ( this.Tick != null ) this.Tick( sender, e ); };
            this.are = new AutoResetEvent( false );
            this.lstExcept = new List<string>();
            this.lstExcept.AddRange( new string[] { "SYSDIAGRAMS", "DTPROPERTIES" } );
		}

		#endregion Constructor

		#region Properties

		/// <summary>获取该访问类所封装的DBAccess对象</summary>
		public DBAccess DBAccess
		{
            get { return dbAccess; }
		}

		/// <summary>获取或设置表名</summary>
		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>获取该异步访问器是否正在工作</summary>
		public bool IsBusy
		{
			get { return isBusy; }
		}

		/// <summary>获取该异步访问器是否已经被取消</summary>
		public bool Cancelled
		{
			get { return cancelled; }
		}

		#endregion Properties

		private void DoWork( object target )
		{
            if ( target == null || string.IsNullOrEmpty( target.ToString() ) ) return;
			// The result goes to the shared field because GetTables, not this thread, turns it
			// into tables.
			this.dt = dbAccess.ExecuteQuery( target.ToString() );
			// Releases the WaitOne in GetTables.
			are.Set();
		}

		/// <summary>查询该数据库文件中所有数据库对象</summary>
        public FairyTableCollection GetTables()
		{
			string cmd = string.Empty;
			// Only these two providers have a query; any other returns null before any flag
			// changes.
			switch ( dbAccess.Setting.ProviderName )
			{
				case ProviderName.System_Data_SqlClient:
					cmd = "select * from information_schema.tables";
					break;
				case ProviderName.System_Data_OracleClient:
					cmd = "select tname as table_name from sys.tab";
					break;
				default:
					break;
			}
			if ( string.IsNullOrEmpty( cmd ) ) return null;

			isBusy = true;
			cancelled = false;
			lgbProgress.Reset();
			lgbProgress.Start();

            System.Threading.ThreadPool.QueueUserWorkItem( this.DoWork, cmd );
            // Blocks the calling thread until DoWork finishes or Cancel sets the event.
            are.WaitOne();
			// A cancel during this request returns null; the next request starts afresh.
			if ( cancelled )
			{
				isBusy = false;
				return null;
			}

			//该方法可以通过事件，将状态先通知界面上的ProgressBar
			lgbProgress.Stop();
			FairyTableCollection tables = null;
			if ( dt != null )
			{
                tables = new FairyTableCollection();
				// Caps the maximum at rows plus progress so far: with 40 rows, Value 10 and
				// Maximum 100 it becomes 50, and with 200 rows it stays 100.
				if ( dt.Rows.Count > 0 ) lgbProgress.Maximum = Math.Min( dt.Rows.Count + lgbProgress.Value, lgbProgress.Maximum );
				foreach ( DataRow row in dt.Rows )
				{
					if ( cancelled )
					{
						isBusy = false;
						return null;
					}
					// The enum name serves as the row's column key, which matches the table_name
					// column of the query.
					string tbName = row[FairyTableColumnName.Table_Name.ToString()].ToString();
					//此处将排除指定的表名，例如：Sql server中的关系表
					if ( lstExcept.Contains( tbName.ToUpper() ) ) continue;
					FairyTable table = new FairyTable( tbName, dbAccess );
					// A table_type such as "BASE TABLE" becomes "BASE_TABLE" and is parsed
					// ignoring case; Enum.Parse throws if no member matches, and Oracle rows keep
					// the default type.
					if ( dbAccess.Setting.ProviderName == ProviderName.System_Data_SqlClient ) table.TableType = (DatabaseTableType)Enum.Parse( typeof( DatabaseTableType ), row[FairyTableColumnName.Table_Type.ToString()].ToString().Replace( " ", "_" ), true );
					tables.Add( table );
					lgbProgress.Proceed();
				}
			}
			// The event carries no data; callers take the tables from the return value.
			if ( this.GetTablesComplete != null ) this.GetTablesComplete( this, EventArgs.Empty );
			isBusy = false;
			return tables;
		}

		/// <summary>获取该DBAccess所封装的表或视图、存储过程的所有的栏位信息</summary>
        public FairyColumnCollection GetColumns()
        {
            // Without a table name it returns null and no flag changes.
            if ( string.IsNullOrEmpty( this.tableName ) ) return null;
            string cmd = string.Empty;
            switch ( dbAccess.Setting.ProviderName )
            {
                case ProviderName.System_Data_SqlClient:
                    cmd = "select col.table_name, col.column_name, rtrim(upper(col.is_nullable)) as is_nullable, col.data_type, tbpk.constraint_type, col.character_maximum_length from information_schema.columns col left join information_schema.constraint_column_usage colpk on col.table_name = colpk.table_name and col.column_name = colpk.column_name and col.table_catalog = colpk.table_catalog and col.table_schema=colpk.table_schema left join information_schema.table_constraints tbpk on colpk.table_name = tbpk.table_name and colpk.constraint_catalog = tbpk.constraint_catalog and colpk.constraint_schema = tbpk.constraint_schema and colpk.constraint_name = tbpk.constraint_name and colpk.table_catalog = tbpk.table_catalog and tbpk.table_schema=colpk.table_schema where col.table_name = '{0}' order by col.ordinal_position";
                    break;
                case ProviderName.System_Data_OracleClient:
                    cmd = "select tname as table_name, cname as column_name, decode(nulls, 'NULL', 'YES', 'NOT NULL', 'NO') as is_nullable, coltype as data_type, '' as constraint_type, width as character_maximum_length from sys.col where tname = '{0}'";
                    break;
                default:
                    break;
            }
            if ( string.IsNullOrEmpty( cmd ) ) return null;
            isBusy = true;
            cancelled = false;
            // Doubling quotes keeps the name inside the '{0}' literal: O'Brien becomes O''Brien.
            cmd = string.Format( cmd, tableName.Replace( "'", "''" ) );
            lgbProgress.Reset();
            lgbProgress.Start();
            // Runs on the calling thread, so a Cancel from another thread only takes effect at the
            // checks after the query returns.
            DataTable dt = dbAccess.ExecuteQuery( cmd );
            if ( cancelled )
            {
                isBusy = false;
                return null;
            }
            lgbProgress.Stop();
            FairyColumnCollection columns = null;
            if ( dt != null )
            {
                if ( dt.Rows.Count > 0 ) lgbProgress.Maximum = Math.Min( dt.Rows.Count + lgbProgress.Value, lgbProgress.Maximum );
                columns = new FairyColumnCollection();
                foreach ( DataRow row in dt.Rows )
                {
                    if ( cancelled )
                    {
                        isBusy = false;
                        return null;
                    }
                    FairyColumn column = new FairyColumn( tableName );
                    column.ColumnName = row[FairyColumnColumnName.Column_Name.ToString()].ToString();
                    column.Constraint_Type = row[FairyColumnColumnName.Constraint_Type.ToString()].ToString();
                    column.Data_Type = row[FairyColumnColumnName.Data_Type.ToString()].ToString();
                    column.Is_Nullable = row[FairyColumnColumnName.Is_Nullable.ToString()].ToString();
                    column.Character_Maximum_Length = row[FairyColumnColumnName.Character_Maximum_Length.ToString()].ToString();
                    columns.Add( column );
                    lgbProgress.Proceed();
                }
            }
            // The raw DataTable is passed even when it is null, and FairyTable binds it to its
            // grid.
            if ( this.GetColumnsComplete != null ) this.GetColumnsComplete( this, new GetColumnsEventArgs( dt ) );
            isBusy = false;
            return columns;
        }

		/// <summary>执行进度改变事件声明</summary>
		public event EventHandler<LgbProgressTickEventArgs> Tick;

		/// <summary>当表列表检索完成时触发</summary>
		public event EventHandler GetTablesComplete;

        /// <summary>当表列检索完成时触发</summary>
        public event EventHandler<GetColumnsEventArgs> GetColumnsComplete;

		/// <summary>取消时上次请求</summary>
		public void Cancel()
		{
			// Acts only while a request is running; each new request clears cancelled anyway.
			if ( isBusy )
			{
				lgbProgress.Stop();
				lgbProgress.Reset();
				cancelled = true;
                // Releases a GetTables call blocked in WaitOne, which then sees cancelled and
                // returns null.
                are.Set();
			}
		}

		/// <summary>释放资源</summary>
		public void Dispose()
		{
			if ( are != null )
				are.Close();
			if ( dt != null )
				dt.Dispose();
			if ( lgbProgress != null )
				lgbProgress.Dispose();
		}


		/// <summary>
		/// FairyTable datatable field name
		/// </summary>
		private enum FairyTableColumnName
		{
			/// <summary>
			/// ToString of these members gives the column keys read from each result row.
			/// </summary>
			Table_Name,
			Table_Type
		}

		/// <summary>
		/// FairyColumn datatable field name
		/// </summary>
		private enum FairyColumnColumnName
		{
			Column_Name,
			Constraint_Type,
			Data_Type,
			Is_Nullable,
			Character_Maximum_Length
		}
	}
}
