/*
 * Tests for Fairy.Database's DatabaseProvider, FairyTable and GenerateFactory against a sample
 * database. The helpers turn the asynchronous callbacks into blocking calls: a ManualResetEvent is
 * set from the callback and waited on with a timeout. Tests check the table list, column details
 * and keys, cancelling a load, an unreachable server, and the DAL code produced from a loaded
 * table.
 */
namespace Valleza.Tests
{
    using System.Configuration;
    using System.Data.Odbc;
    using System.Linq;
    using System.Threading;
    using Fairy.Configuration;
    using Fairy.Configuration.Generate;
    using Fairy.Database;
    using Valleza.CodeDOM;
    using Valleza.Data;
    using Xunit;

    /// <summary>
    /// Fairy.Database over SqlClient and the SQL Server stand-in that .ci/run starts on the sample
    /// database.
    /// </summary>
    [Collection("FairyContext")]
    public class DatabaseTests
    {
        /// <summary>
        /// The constructor reads this connection string once for each test.
        /// </summary>
        private readonly string connectionString;

        public DatabaseTests()
        {
            ClientConfiguration.Restore();
            connectionString = ConfigurationManager.ConnectionStrings["SqlServerStandIn"].ConnectionString;
        }

        private FairyTableCollection LoadTables(DatabaseProvider provider)
        {
            FairyTableCollection tables = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The callback stores the result before setting the event, so tables holds the
                // result by the time WaitOne returns. The result is null when the load gives none.
                provider.AsyncGetTables(result => { tables = (FairyTableCollection)result; done.Set(); });
                Assert.True(done.WaitOne(20000));
            }
            return tables;
        }

        private FairyTable Table(string name)
        {
            // The full table list is loaded and Single picks the one table with the given name,
            // throwing if there is none or more than one.
            return LoadTables(new DatabaseProvider(connectionString, ProviderName.System_Data_SqlClient)).Single(table => table.TableName == name);
        }

        private static FairyColumnCollection LoadColumns(FairyTable table)
        {
            FairyColumnCollection columns = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                table.AsyncGetColumns(result => { columns = (FairyColumnCollection)result; done.Set(); });
                Assert.True(done.WaitOne(20000));
            }
            return columns;
        }

        [Fact]
        public void TablesAreListedWithTheirTypes()
        {
            FairyTableCollection tables = LoadTables(new DatabaseProvider(connectionString, ProviderName.System_Data_SqlClient));
            // The names are sorted first, so the test does not depend on the order the provider
            // lists tables in.
            Assert.Equal(new[] { "audit_log", "customer_orders", "customers", "orders" }, tables.Select(table => table.TableName).OrderBy(name => name));
            Assert.Equal(DatabaseTableType.View, tables.Single(table => table.TableName == "customer_orders").TableType);
            Assert.Equal(DatabaseTableType.Base_Table, tables.Single(table => table.TableName == "orders").TableType);
        }

        [Fact]
        public void ColumnsCarryTheirTypesAndThePrimaryKey()
        {
            FairyTable orders = Table("orders");
            FairyColumnCollection columns = LoadColumns(orders);
            // The column types are compared in the order the columns come back, from bigint
            // through bit.
            Assert.Equal(new[] { "bigint", "int", "smallint", "decimal", "money", "real", "float", "datetime", "bit" }, columns.Select(column => column.Data_Type));
            Assert.Equal("PRIMARY KEY", columns[0].Constraint_Type);
            Assert.Equal("NO", columns[1].Is_Nullable);
            Assert.True(orders.HasPrimaryKey);
            FairyColumn email = LoadColumns(Table("customers")).Single(column => column.ColumnName == "email");
            // The constraint, nullability and length all come back as strings, so the length is
            // compared as "80".
            Assert.Equal(new[] { "UNIQUE", "YES", "80" }, new[] { email.Constraint_Type, email.Is_Nullable, email.Character_Maximum_Length });
        }

        [Fact]
        public void TableWithoutAKeyReportsNone()
        {
            FairyTable log = Table("audit_log");
            Assert.Equal(2, LoadColumns(log).Count);
            Assert.False(log.HasPrimaryKey);
        }

        [Fact]
        public void UnknownTableGivesNoColumns()
        {
            DBAccess db = DBAccess.CreateDB(ProviderName.System_Data_SqlClient, connectionString);
            // The table is built directly from a name and a DBAccess, with no listing step, to
            // show that an unknown name gives an empty column set.
            FairyTable missing = new FairyTable("no_such_table", db);
            Assert.Empty(LoadColumns(missing));
            Assert.False(missing.HasPrimaryKey);
        }

        [Fact]
        public void CancelStopsALoad()
        {
            // The table list is held locked, so the load is still running when Cancel comes.
            using (OdbcConnection holder = new OdbcConnection(ConfigurationManager.ConnectionStrings["SampleOdbc"].ConnectionString))
            {
                holder.Open();
                OdbcTransaction transaction = holder.BeginTransaction();
                // Changing the view inside a transaction that is still open is what keeps the
                // provider's table query waiting.
                new OdbcCommand("alter view information_schema.tables alter column table_type set default 'VIEW'", holder, transaction).ExecuteNonQuery();
                DatabaseProvider provider = new DatabaseProvider(connectionString, ProviderName.System_Data_SqlClient);
                bool called = false;
                provider.AsyncGetTables(result => called = true);
                // SpinUntil waits up to ten seconds for the load to start before Cancel is called.
                SpinWait.SpinUntil(() => provider.IsBusy, 10000);
                provider.Cancel();
                Assert.True(provider.Cancelled);
                // Rolling back releases the view, so a load that ignored Cancel could now finish.
                // The half-second sleep gives it the time to call back before the check.
                transaction.Rollback();
                Thread.Sleep(500);
                Assert.False(called);
                // The same provider loads the tables when asked again.
                Assert.NotEmpty(LoadTables(provider));
            }
        }

        [Fact]
        public void UnreachableDatabaseGivesNoTables()
        {
            // Port 1 with a three-second connect timeout makes the connection fail, and the
            // callback is expected to pass null.
            Assert.Null(LoadTables(new DatabaseProvider("Data Source=127.0.0.1,1;Connect Timeout=3", ProviderName.System_Data_SqlClient)));
        }

        [Fact]
        public void DalCodeHoldsTheTablesFields()
        {
            IGenerateOption option = FairyContext.Current.CodeOption;
            // The class name and namespace are saved because the generated code takes both from
            // the shared options.
            string[] saved = { option.ClassName, option.NameSpace };
            try
            {
                option.ClassName = "Orders";
                option.NameSpace = "Shop.Data";
                // The DAL code is generated from the loaded orders table, whose bigint and bit
                // columns are expected to become long and bool properties.
                string code = new GenerateFactory(Fairy.Configuration.Generate.CodeType.DAL).Generate(Table("orders"));
                Assert.Contains("namespace Shop.Data", code);
                Assert.Contains("class Orders", code);
                Assert.Contains("public virtual long order_id", code);
                Assert.Contains("public virtual bool shipped", code);
                Assert.Contains("public virtual bool Insert()", code);
            }
            finally
            {
                option.ClassName = saved[0];
                option.NameSpace = saved[1];
            }
        }
    }
}
