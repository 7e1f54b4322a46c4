using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Valleza.ExceptionManagement;

namespace Valleza.Data {

    #region DBAccess Class 抽象类:数据库访问类

    /// <summary>
    ///  数据库访问类
    ///   创建日期：2004年8月8日
    /// </summary>
    [Serializable]
    public abstract class DBAccess {
        #region 字段

        /// <summary>
        /// 数据库连接对象
        /// </summary>
        protected IDbConnection dbConn;

        /// <summary>
        /// 定义错误发生事件。
        /// </summary>
        public event EventHandler<DBAccessErrorEventArgs> DBAccessError;

        /// <summary>
        /// 连接数据库的字符串变量
        /// </summary>
        protected string strConnString;

        /// <summary>
        /// 连接数据库的字符串变量
        /// </summary>
        protected DBAccessSetting dbSetting;

        #endregion 字段

        /// <summary>
        /// 初始化 Valleza.Data.DBAccess 类的新实例
        /// </summary>
        /// <param name="connectionString">连接串。</param>
        protected DBAccess(string connectionString) {
            // The instance subscribes its own handler so every error is published even when no
            // outside handler is attached. Outside subscribers run in addition to it.
            DBAccessError += DBAccess_DBAccessError;
            strConnString = connectionString;
        }

        #region 事件

        private void DBAccess_DBAccessError(object sender, DBAccessErrorEventArgs e) {
            NameValueCollection exceptionExpando = new NameValueCollection();
            exceptionExpando.Add("Execute SQL", e.ErrorSQL);
            if (e.OtherInfo != null) {
                foreach (var item in e.OtherInfo) {
                    Hashtable param = item as Hashtable;
                    if (param != null) {
                        foreach (DictionaryEntry dicEntry in param) {
                            // Hashtable entries are logged one key per line. A null value is
                            // written as a fixed placeholder text so that ToString is never called
                            // on null.
                            exceptionExpando.Add(string.Format(CultureInfo.CurrentCulture, "SQL Params {0}", dicEntry.Key), dicEntry.Value == null ? "此值为空" : dicEntry.Value.ToString());
                        }
                    }
                    else {
                        // Items that are not Hashtables, such as the statement array or the
                        // isolation level, are logged through ToString under a single shared key; a
                        // null item is logged as empty.
                        exceptionExpando.Add("SQL Params", Convert.ToString(item));
                    }
                }
            }

            ExceptionManager.Publish(e.DBAccessException, exceptionExpando);
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~DBAccess() {
            // The finalizer closes the connection only if dbConn is still reachable and not
            // already closed. Finalization order is not guaranteed, so dbConn may already have
            // been finalized by then.
            Close();
        }

        /// <summary>
        /// 定义事件。
        /// </summary>
        /// <param name="e">e 为 Valleza.Data.DBAccessErrorEventArgs 类型的对象，用于说明 Error 错误。</param>
        protected virtual void OnDBAccessError(DBAccessErrorEventArgs e) {
            // The null check allows for the handler list having been emptied by removing the
            // built-in handler.
            if (DBAccessError != null) {
                DBAccessError(this, e);
            }
        }

        #endregion 事件

        #region 属性

        /// <summary>
        /// 获取当前对象配置
        /// </summary>
        public DBAccessSetting Setting {
            get { return dbSetting; }
        }

        #endregion 属性

        #region Public methods

        /// <summary>
        /// 返回查询结果为 System.Data.DataSet 数据集。
        /// </summary>
        /// <param name="sqlString">要执行的一个或多个以分号分隔的查询语句。</param>
        /// <returns>返回查询结果为 System.Data.DataSet 数据集。</returns>
        public virtual DataSet ExecuteQuery(params string[] sqlString) {
            DataSet dataSet = new DataSet("LgbDBAccess");
            string strSQLString = string.Empty;
            try {
                // Statements are joined with ';' and one trailing ';' run is trimmed. For example,
                // {"select 1;", "select 2"} becomes "select 1;;select 2" because only the end of
                // the string is trimmed. Each result set fills its own table in the DataSet.
                strSQLString = string.Join(";", sqlString).TrimEnd(';');
                DbDataAdapter dbDataAdapter = GetDataAdapter(strSQLString, strConnString);
                dbDataAdapter.Fill(dataSet);
                dataSet.Locale = CultureInfo.CurrentCulture;
            }
            catch (Exception e) {
                // On failure the error is published and the DataSet is still returned. It may be
                // empty or partly filled, so callers cannot tell success from failure by a null
                // result.
                OnDBAccessError(new DBAccessErrorEventArgs(e, strSQLString, sqlString));
            }
            return dataSet;
        }

        /// <summary>
        /// 返回查询结果为 System.Data.DataTable 数据表。
        /// </summary>
        /// <param name="sqlString">要执行的查询语句。</param>
        /// <returns>返回查询结果为 System.Data.DataTable 数据表。</returns>
        public virtual DataTable ExecuteQuery(string sqlString)
        {
            DataTable dataTable = new DataTable();
            // The adapter is created before the try, so an exception from the provider constructor
            // reaches the caller instead of being published.
            DbDataAdapter dbDataAdapter = GetDataAdapter(sqlString, strConnString);
            if (dbDataAdapter == null)
            {
                return null;
            }

            try
            {
                dbDataAdapter.Fill(dataTable);
                dataTable.Locale = CultureInfo.InvariantCulture;
            }
            catch (Exception e)
            {
                OnDBAccessError(new DBAccessErrorEventArgs(e, sqlString, null));
                // A null return from the DataTable overloads signals a published error.
                dataTable = null;
            }
            finally
            {
                if (dbDataAdapter != null)
                {
                    dbDataAdapter.Dispose();
                }
            }

            return dataTable;
        }

        /// <summary>
        /// 返回查询结果为 System.Data.DataTable 数据表。
        /// </summary>
        /// <param name="paramSql">要执行的查询语句。</param>
        /// <param name="paramTable">Hashtable,Name为字段名称，Value为参数的值。</param>
        /// <returns>返回查询结果为 System.Data.DataTable 数据表。</returns>
        public virtual DataTable ExecuteQuery(string paramSql, Hashtable paramTable) {
            // A null parameter table returns null without querying and without publishing an
            // error. An empty table runs the query with no parameters.
            if (paramTable == null) {
                return null;
            }
            DataTable dataTable = new DataTable();
            DbDataAdapter dbDataAdapter = GetDataAdapter(paramSql, strConnString);
            IDbDataAdapter dataAdapter = dbDataAdapter;
 
            try {
                // 循环添加参数
                foreach (DictionaryEntry dicEntry in paramTable) {
                    // Parameters are added in the Hashtable's enumeration order, which is not
                    // insertion order. That matters for providers that bind by position rather
                    // than by name.
                    dataAdapter.SelectCommand.Parameters.Add(GetDataParameter(dicEntry.Key.ToString(), dicEntry.Value));
                }
                dbDataAdapter.Fill(dataTable);
                dataTable.Locale = CultureInfo.InvariantCulture;
            }
            catch (Exception e) {
                this.OnDBAccessError(new DBAccessErrorEventArgs(e, paramSql, new object[] { paramTable }));
                dataTable = null;
            }
            finally {
                if (dbDataAdapter != null) {
                    dbDataAdapter.Dispose();
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 返回查询结果为 System.Data.DataTable 数据表（支持分页）。
        /// </summary>
        /// <param name="sqlString">要执行的查询语句。</param>
        /// <param name="startRecord">数据集的起始行。</param>
        /// <param name="maxRecords">数据集最大行数。</param>
        /// <param name="scrTable">数据集名称。</param>
        /// <returns>返回查询结果为 System.Data.DataTable 数据表。</returns>
        public virtual DataTable ExecuteQuery(string sqlString, int startRecord, int maxRecords, string scrTable)
        {
            DataTable _DataTable = new DataTable();

            try
            {
                DbDataAdapter dbDataAdapter = GetDataAdapter(sqlString, strConnString);
                DataSet dataSet = new DataSet();
                // startRecord is zero-based and maxRecords caps the rows copied. The adapter still
                // reads and discards the rows before startRecord, so the database does not do the
                // paging.
                dbDataAdapter.Fill(dataSet, startRecord, maxRecords, scrTable);
                dataSet.Locale = CultureInfo.CurrentCulture;
                // The first table is copied so it stays usable after the DataSet is disposed on
                // the next lines.
                _DataTable = dataSet.Tables[0].Copy();
                _DataTable.Locale = CultureInfo.CurrentCulture;
                dataSet.Dispose();
            }
            catch (Exception e)
            {
                OnDBAccessError(new DBAccessErrorEventArgs(e, sqlString, new[] { scrTable }));
                _DataTable = null;
            }

            return _DataTable;
        }

        // ExecuteScalar
        /// <summary>
        /// 脚本指向是执行。如果成功则返回对象 。
        /// </summary>
        /// <param name="sqlString">要执行的查询语句。</param>
        /// <returns>脚本指向是执行。如果成功则返回对象 。</returns>
        public virtual Object ExecuteScalar(string sqlString)
        {
            Object returnValue = null;

            // Open's result is ignored. If the connection failed to open, ExecuteScalar throws,
            // and that is caught and published as a query error, so null comes back for both "no
            // rows" and "error".
            Open();

            IDbCommand dbCmd = dbConn.CreateCommand();
            dbCmd.CommandText = sqlString;

            try
            {
                returnValue = dbCmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                OnDBAccessError(new DBAccessErrorEventArgs(e, sqlString, null));
            }
            finally
            {
                // Close runs on every path, so the instance keeps no open connection between
                // calls. Each scalar or non-query call opens and closes again.
                Close();
            }

            return returnValue;
        }


        /// <summary>
        /// 打开数据库连接。
        /// </summary>
        /// <returns>成功返回 True，如果打开失败则返回 False。</returns>
        protected virtual bool Open()
        {
            bool isSuccess = true;

            // Only a Closed connection is opened. Broken or already-open states are left as they
            // are, and true is returned.
            if (dbConn.State == ConnectionState.Closed)
            {
                try
                {
                    dbConn.Open();
                }
                catch (Exception e)
                {
                    // The connection string is logged with Password and Pwd removed so credentials
                    // do not reach the exception publisher.
                    OnDBAccessError(new DBAccessErrorEventArgs(e, MaskConnectionString(dbConn.ConnectionString), null));
                    isSuccess = false;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// 去除连接字符串中的密码信息。
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <returns>不含密码的连接字符串</returns>
        private static string MaskConnectionString(string connectionString)
        {
            try
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = connectionString;
                // DbConnectionStringBuilder keys are case-insensitive, so "PASSWORD" and "pwd" are
                // removed too. Other spellings such as "User Password" stay.
                builder.Remove("Password");
                builder.Remove("Pwd");
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                // A string the builder cannot parse is logged as empty rather than raw.
                return string.Empty;
            }
        }

        /// <summary>
        /// 关闭数据库连接。
        /// </summary>
        protected virtual void Close()
        {
            // The null check covers the finalizer, which can run on an instance whose subclass
            // constructor never assigned dbConn.
            if (dbConn != null && dbConn.State != ConnectionState.Closed)
            {
                dbConn.Close();
            }
        }

        /// <summary>
        /// 执行 T-Sql 语句。
        /// </summary>
        /// <param name="sqlString">要执行的查询语句。</param>
        /// <returns>如果没有更新任何行，返回 -1；否则返回受影响的行数。</returns>
        public virtual int ExecuteNonQuery(string sqlString)
        {
            // -1 is returned both when the statement fails and when the provider reports -1, for
            // example for statements that affect no rows count.
            int rowsLine = -1;

            Open();

            IDbCommand dbCmd = dbConn.CreateCommand();
            dbCmd.CommandText = sqlString;
            try
            {
                rowsLine = dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                OnDBAccessError(new DBAccessErrorEventArgs(e, sqlString, null));
            }
            finally
            {
                Close();
            }

            return rowsLine;
        }

        /// <summary>
        /// 执行 T-Sql 语句。
        /// </summary>
        /// <param name="paramSql">要执行的查询语句。</param>
        /// <param name="paramTable">Hashtable,Name为字段名称，Value为参数的值。</param>
        /// <returns>如果没有更新任何数据，返回 -1；否则返回受影响的行数。</returns>
        public virtual int ExecuteNonQuery(string paramSql, Hashtable paramTable)
        {
            int rowsLine = -1;
            // A null table returns -1 without opening the connection, which is the same value a
            // failed execution returns.
            if (paramTable == null)
            {
                return -1;
            }

            this.Open();

            IDbCommand dbCmd = this.dbConn.CreateCommand();
            dbCmd.CommandText = paramSql;
            // 循环添加参数
            foreach (DictionaryEntry dicEntry in paramTable)
            {
                // Parameters are added before the try, so a bad key or value throws to the caller
                // and leaves the connection opened above still open.
                dbCmd.Parameters.Add(GetDataParameter(dicEntry.Key.ToString(), dicEntry.Value));
            }
            try
            {
                rowsLine = dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                this.OnDBAccessError(new DBAccessErrorEventArgs(e, paramSql, new object[] { paramTable }));
            }
            finally
            {
                this.Close();
            }

            return rowsLine;
        }

        /// <summary>
        /// 批量执行 System.Data.IDbCommand 命令。
        /// </summary>
        /// <param name="sqlStrings">执行批量操作字符串数组。</param>
        /// <returns>成功返回 True，如果发生异常则返回 False。</returns>
        public virtual bool ExecuteNonQuery(string[] sqlStrings)
        {
            return ExecuteNonQuery(sqlStrings, IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 批量执行 System.Data.IDbCommand 命令。
        /// </summary>
        /// <param name="sqlStrings">执行批量操作字符串数组。</param>
        /// <param name="level">System.Data.IsolationLevel。</param>
        /// <returns>成功返回 True，如果发生异常则返回 False。</returns>
        public virtual bool ExecuteNonQuery(string[] sqlStrings, IsolationLevel level)
        {
            // isSuccess starts false so that "return isSuccess" means failure when Open fails, and
            // "!isSuccess" means true for an empty batch.
            bool isSuccess = false;

            if (!Open())
            {
                return isSuccess;
            }

            // An empty array counts as success; the connection opened above is closed again.
            if (sqlStrings.Length == 0)
            {
                Close();
                return !isSuccess;
            }

            IDbCommand dbCmd = dbConn.CreateCommand();
            // All statements share one command and one transaction. An exception from any of them
            // rolls back every statement executed before it.
            IDbTransaction idbt = null;

            // current is declared outside the loop so the catch block can name the exact statement
            // that failed; past the last one it is the commit that failed.
            int current = 0;
            try
            {
                idbt = dbConn.BeginTransaction(level);
                dbCmd.Transaction = idbt;

                for (current = 0; current < sqlStrings.Length; current++)
                {
                    dbCmd.CommandText = sqlStrings[current];
                    dbCmd.ExecuteNonQuery();
                }

                idbt.Commit();

                isSuccess = true;
            }
            catch (Exception e)
            {
                if (idbt != null) idbt.Rollback();

                // The published details include the whole array and the isolation level, not just
                // the failing statement.
                OnDBAccessError(new DBAccessErrorEventArgs(e, current < sqlStrings.Length ? sqlStrings[current] : string.Empty, new object[] { sqlStrings, level }));
                isSuccess = false;
            }
            finally
            {
                Close();
            }

            return isSuccess;
        }
        #endregion Public methods

        #region IDataAccess

        /// <summary>
        /// 获取 Valleza.Data.DataAdapter 对象
        /// </summary>
        /// <param name="sqlString">SQL 语句</param>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        protected abstract DbDataAdapter GetDataAdapter(string sqlString, string connectionString);

        /// <summary>
        /// 获取 Valleza.Data.IDataParameter 对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="nvalue">参数值</param>
        /// <returns>Valleza.Data.IDataParameter</returns>
        protected abstract IDataParameter GetDataParameter(string name, object nvalue);

        #endregion

        #region Create DBAccess

        /// <summary>
        /// 获取 Valleza.Data.DBAccess 类的数据库实例
        /// </summary>
        /// <returns>Valleza.Data.DBAccess 类的数据库实例对象</returns>
        public static DBAccess CreateDB() {
            // Index 1 is the second connection-string entry visible to the application, and that
            // includes entries inherited from machine-level configuration. With fewer than two
            // entries the indexer returns null and the overload below then throws on null.
            return CreateDB(ConfigurationManager.ConnectionStrings[1]);
        }

        /// <summary>
        /// 获取 Valleza.Data.DBAccess 类的数据库实例
        /// </summary>
        /// <param name="connectStringSetting">System.Configuration.ConnectionStringSettings 位于应用程序配置文件 (configSections/connectionStrings) 中的单条连接字符串设置。无法继承此类。</param>
        /// <returns>Valleza.Data.DBAccess 类的数据库实例对象</returns>
        public static DBAccess CreateDB(ConnectionStringSettings connectStringSetting) {
            // The provider name is mapped to an enum member by turning dots into underscores, so
            // "System.Data.SqlClient" parses as System_Data_SqlClient. The match ignores case, so
            // "System.Data.OleDb" parses as System_Data_OleDB. An unknown name throws
            // ArgumentException here, outside any handler.
            ProviderName providerName = (ProviderName)Enum.Parse(typeof(ProviderName), connectStringSetting.ProviderName.Replace(".", "_"), true);
            return CreateDB(connectStringSetting.Name, providerName, connectStringSetting.ConnectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.DBAccess 类的数据库实例
        /// </summary>
        /// <param name="provider">System.Data 提供程序名称</param>
        /// <param name="connectionString">与数据源建立连接的字符串</param>
        /// <returns>Valleza.Data.DBAccess 类的数据库实例对象</returns>
        public static DBAccess CreateDB(ProviderName provider, string connectionString) {
            return CreateDB("ConnectionString1", provider, connectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.DBAccess 类的数据库实例
        /// </summary>
        /// <param name="strName">连接字符串名称</param>
        /// <param name="provider">System.Data 提供程序名称</param>
        /// <param name="strConnString">与数据源建立连接的字符串</param>
        /// <returns>Valleza.Data.DBAccess 类的数据库实例对象</returns>
        public static DBAccess CreateDB(string strName, ProviderName provider, string strConnString) {
            DBAccess dba = null;
            try {
                // The check sits inside the try, so the ArgumentNullException is never seen by the
                // caller. It is published and CreateDB returns null.
                if (string.IsNullOrEmpty(strConnString)) {
                    throw new ArgumentNullException("strConnString");
                }
                switch (provider) {
                    case ProviderName.System_Data_SqlClient:
                        dba = new SqlServer(strConnString);
                        break;
                    case ProviderName.System_Data_OracleClient:
                        dba = new Oracle(strConnString);
                        break;
                    case ProviderName.System_Data_Odbc:
                        dba = new Odbc(strConnString);
                        break;
                    case ProviderName.System_Data_OleDB:
                        dba = new OleDB(strConnString);
                        break;
                }

                // For ProviderName.None or any value without a case, dba is still null here. The
                // NullReferenceException is caught and published, and the caller receives null.
                dba.dbSetting = new DBAccessSetting(strName, provider, strConnString);
            }
            catch (Exception ex) {
                ExceptionManager.Publish(ex);
            }
            return dba;
        }

        #endregion
    }
    #endregion

    #region DBAccessSetting Class 密封类:保存数据库连接配置信息设置
    /// <summary>
    /// 保存数据库连接配置信息设置
    ///   创建日期：2004年8月25日
    /// </summary>
    [Serializable]
    public sealed class DBAccessSetting {
        /// <summary>
        /// ：构造函数。
        /// </summary>
        /// <param name="strConnectName">ConnectionStrings name。</param>
        /// <param name="dbType">System.Data 的类型</param>
        /// <param name="strConnectionString">数据库连接字符串。</param>
        public DBAccessSetting(string strConnectName, ProviderName dbType, string strConnectionString) {
            m_DBType = dbType;
            m_ConnectionString = strConnectionString;
            m_ConnectName = strConnectName;
        }

        /// <summary>
        /// 获取 数据库连接字符串。
        /// </summary>
        public string ConnectionString {
            get { return m_ConnectionString; }
        }


        /// <summary>
        /// 获取 System.Data 的类型
        /// </summary>
        public ProviderName ProviderName {
            get { return m_DBType; }
        }

        /// <summary>
        /// 获取 ConnectionStrings name。
        /// </summary>
        public string Name {
            get { return m_ConnectName; }
        }

        private readonly ProviderName m_DBType; //! System.Data 的类型
        private readonly string m_ConnectionString = string.Empty; //! 数据库连接字符串
        private readonly string m_ConnectName = string.Empty; //! ConnectionStrings name
    }
    #endregion

    /// <summary>
    /// SQL Server 数据库访问类
    /// </summary>
    [Serializable]
    public sealed class SqlServer : DBAccess {
        /// <summary>
        /// 初始化 SqlServer 类的新实例
        /// </summary>
        /// <param name="ConnStr">连接字符串</param>
        internal SqlServer(string ConnStr)
            : base(ConnStr) {
            dbConn = new System.Data.SqlClient.SqlConnection(ConnStr);
        }

        /// <summary>
        /// 获取 Valleza.Data.DataAdapter 对象
        /// </summary>
        /// <param name="sqlString">SQL 语句</param>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        protected override DbDataAdapter GetDataAdapter(string sqlString, string connectionString) {
            return new System.Data.SqlClient.SqlDataAdapter(sqlString, connectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.IDataParameter 对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="nvalue">参数值</param>
        /// <returns>Valleza.Data.IDataParameter</returns>
        protected override IDataParameter GetDataParameter(string name, object nvalue) {
            return new System.Data.SqlClient.SqlParameter(name, nvalue);
        }
    }

    /// <summary>
    /// OleDB 数据访问类
    /// </summary>
    [Serializable]
    public sealed class OleDB : DBAccess {
        /// <summary>
        /// 初始化 OleDB 类的新实例
        /// </summary>
        /// <param name="ConnStr">连接字符串</param>
        internal OleDB(string ConnStr)
            : base(ConnStr) {
            dbConn = new System.Data.OleDb.OleDbConnection(ConnStr);
        }

        /// <summary>
        /// 获取 Valleza.Data.DataAdapter 对象
        /// </summary>
        /// <param name="sqlString">SQL 语句</param>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        protected override DbDataAdapter GetDataAdapter(string sqlString, string connectionString) {
            return new System.Data.OleDb.OleDbDataAdapter(sqlString, connectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.IDataParameter 对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="nvalue">参数值</param>
        /// <returns>Valleza.Data.IDataParameter</returns>
        protected override IDataParameter GetDataParameter(string name, object nvalue) {
            return new System.Data.OleDb.OleDbParameter(name, nvalue);
        }
    }

    /// <summary>
    /// ODBC 数据访问类
    /// </summary>
    [Serializable]
    public sealed class Odbc : DBAccess {
        /// <summary>
        /// 初始化 Odbc 类的新实例
        /// </summary>
        /// <param name="ConnStr">连接字符串</param>
        internal Odbc(string ConnStr)
            : base(ConnStr) {
            dbConn = new System.Data.Odbc.OdbcConnection(ConnStr);
        }

        /// <summary>
        /// 获取 Valleza.Data.DataAdapter 对象
        /// </summary>
        /// <param name="sqlString">SQL 语句</param>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        protected override DbDataAdapter GetDataAdapter(string sqlString, string connectionString) {
            return new System.Data.Odbc.OdbcDataAdapter(sqlString, connectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.IDataParameter 对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="nvalue">参数值</param>
        /// <returns>Valleza.Data.IDataParameter</returns>
        protected override IDataParameter GetDataParameter(string name, object nvalue) {
            return new System.Data.Odbc.OdbcParameter(name, nvalue);
        }
    }

    #region DBAccess 事件 DBAccessErrorEventArgs Class

    /// <summary>
    /// 发生错误的可用参数
    /// </summary>
    public class DBAccessErrorEventArgs : EventArgs {
        private Exception m_DBAccessException;
        private string m_ErrorSQL;
        private object[] m_OtherInfo;

        /// <summary>
        /// 初始化 Valleza.Data.DBAccessErrorEventArgs 类的新实例
        /// </summary>
        public DBAccessErrorEventArgs() {
        }

        /// <summary>
        /// 初始化 Valleza.Data.DBAccessErrorEventArgs 类的新实例
        /// </summary>
        /// <param name="e">System.Exception 可用参数</param>
        /// <param name="sql">出错的SQL语句</param>
        /// <param name="objInfo">其它对象</param>
        public DBAccessErrorEventArgs(Exception e, string sql, object[] objInfo) {
            m_DBAccessException = e;
            m_ErrorSQL = sql;
            m_OtherInfo = objInfo;
        }

        /// <summary>
        /// 获取或设置 System.Exception 可用参数
        /// </summary>
        public Exception DBAccessException {
            get { return m_DBAccessException; }
            set { m_DBAccessException = value; }
        }

        /// <summary>
        /// 获取或设置 出错的SQL语句
        /// </summary>
        public string ErrorSQL {
            get { return m_ErrorSQL; }
            set { m_ErrorSQL = value; }
        }

        /// <summary>
        /// 获取或设置 其它对象
        /// </summary>
        public object[] OtherInfo {
            get { return m_OtherInfo; }
            set { m_OtherInfo = value; }
        }
    }
    #endregion

    /// <summary>
    /// Oracle 数据库访问类
    /// </summary>
    [Serializable]
    public sealed class Oracle : DBAccess {
        /// <summary>
        /// 初始化 Oracle 类的新实例
        /// </summary>
        /// <param name="ConnStr">连接字符串</param>
        internal Oracle(string ConnStr)
            : base(ConnStr) {
            dbConn = new System.Data.OracleClient.OracleConnection(ConnStr);
        }

        /// <summary>
        /// 获取 Valleza.Data.DataAdapter 对象
        /// </summary>
        /// <param name="sqlString">SQL 语句</param>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        protected override DbDataAdapter GetDataAdapter(string sqlString, string connectionString) {
            return new System.Data.OracleClient.OracleDataAdapter(sqlString, connectionString);
        }

        /// <summary>
        /// 获取 Valleza.Data.IDataParameter 对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="nvalue">参数值</param>
        /// <returns>Valleza.Data.IDataParameter</returns>
        protected override IDataParameter GetDataParameter(string name, object nvalue) {
            return new System.Data.OracleClient.OracleParameter(name, nvalue);
        }
    }

    #region 枚举数据库访问的类型 ProviderName Enum
    /// <summary>
    /// 枚举数据库访问的类型。
    /// 类似 ADO.NET Data Provider。
    ///    SQL ：System.Data.SqlClient
    ///    OledB ：System.Data.OleDb；
    ///    ODBC：System.Data.Odbc，ODBC　.NET 数据提供程序支持 ODBC 1.0 中定义的所有数据类型 ；
    ///    Oracle ：System.Data.OracleClient
    /// </summary>
    [Serializable]
    public enum ProviderName {
        /// <summary>
        /// 没有任何类型
        /// </summary>
        None,
        /// <summary>
        /// SQL Server 数据库
        /// </summary>
        System_Data_SqlClient,
        /// <summary>
        /// Oracle 数据库
        /// </summary>
        System_Data_OracleClient,
        /// <summary>
        /// Odbc 类型
        /// </summary>
        System_Data_Odbc,
        /// <summary>
        /// OleDB 类型
        /// </summary>
        System_Data_OleDB
    }
    #endregion
}
