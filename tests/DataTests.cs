/*
 * Tests for Valleza.Data's DBAccess providers against a live database. The tests check queries,
 * parameters, batches that fail as a whole, and failures that are written to Trace and give null
 * or false instead of throwing. xUnit creates a new instance for every test, so every test gets
 * its own table with three seeded rows, and the table is dropped in Dispose.
 */
namespace Valleza.Tests
{
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using Valleza.Data;
    using Xunit;

    /// <summary>
    /// Valleza.Data's Odbc provider against the PostgreSQL that .ci/run starts, created from the
    /// test configuration's connection strings as the program does.
    /// </summary>
    public class DataTests : IDisposable
    {
        private readonly DBAccess db;
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits with no hyphens, so the name is a valid
        /// SQL identifier that no other test shares.
        /// </summary>
        private readonly string table = "t_" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Messages published through Trace are collected here, and tests assert on their text.
        /// </summary>
        private readonly StringWriter published = new StringWriter();
        private readonly TextWriterTraceListener listener;

        public DataTests()
        {
            ClientConfiguration.Restore();
            db = DBAccess.CreateDB();
            listener = new TextWriterTraceListener(published);
            // Trace.Listeners is global, so this listener also catches messages from calls made
            // inside DBAccess.
            Trace.Listeners.Add(listener);
            // The overload that takes an array returns a bool for the whole batch. Asserting it
            // here stops a test from running on a table that was never created.
            Assert.True(db.ExecuteNonQuery(new[] { "create table " + table + " (id int primary key, name varchar(20))", "insert into " + table + " values (1, 'one'), (2, 'two'), (3, 'three')" }));
        }

        public void Dispose()
        {
            db.ExecuteNonQuery("drop table " + table);
            // The listener is removed so that later tests do not write into this test's writer.
            Trace.Listeners.Remove(listener);
        }

        [Fact]
        public void CreateDBReadsTheConfiguredProvider()
        {
            Assert.IsType<Odbc>(db);
            Assert.Equal("TestOdbc", db.Setting.Name);
            // The standard name chooses the OLE DB provider, whose connection Mono does not implement: that is published.
            Assert.Null(Record.Exception(() => DBAccess.CreateDB(new ConnectionStringSettings("OleDb", "Provider=SQLOLEDB", "System.Data.OleDb"))));
            Assert.Contains("at System.Data.OleDb.OleDbConnection..ctor", published.ToString());
        }

        [Fact]
        public void QueriesFillATableASetAndAPage()
        {
            Assert.Equal(3, db.ExecuteQuery("select * from " + table).Rows.Count);
            // Each statement fills its own table in the DataSet, so the second table holds only
            // the row with id 2.
            DataSet set = db.ExecuteQuery("select id from " + table, "select name from " + table + " where id = 2");
            Assert.Equal(2, set.Tables.Count);
            Assert.Equal("two", set.Tables[1].Rows[0][0]);
            // With the arguments 1 and 2, the page taken from the ordered ids 1, 2, 3 is expected
            // to be 2 and 3.
            DataTable page = db.ExecuteQuery("select id from " + table + " order by id", 1, 2, "page");
            Assert.Equal(new object[] { 2, 3 }, new[] { page.Rows[0][0], page.Rows[1][0] });
        }

        [Fact]
        public void ParametersScalarAndNonQuery()
        {
            // ODBC binds the ? markers by position, so the Hashtable key name only labels the
            // value.
            DataTable found = db.ExecuteQuery("select name from " + table + " where id = ?", new Hashtable { { "id", 3 } });
            Assert.Equal("three", found.Rows[0][0]);
            // Convert.ToInt64 is used because the count may come back as a different integer type
            // depending on the driver.
            Assert.Equal(3L, Convert.ToInt64(db.ExecuteScalar("select count(*) from " + table)));
            Assert.Equal(2, db.ExecuteNonQuery("update " + table + " set name = 'x' where id > 1"));
            Assert.Equal(1, db.ExecuteNonQuery("delete from " + table + " where id = ?", new Hashtable { { "id", 1 } }));
        }

        [Fact]
        public void BatchRollsBackWhenOneStatementFails()
        {
            // The first insert succeeds, but the second repeats primary key 1 and fails. The count
            // staying at 3 shows the first insert was rolled back as well.
            bool done = db.ExecuteNonQuery(new[] { "insert into " + table + " values (4, 'four')", "insert into " + table + " values (1, 'duplicate')" });
            Assert.False(done);
            Assert.Equal(3L, Convert.ToInt64(db.ExecuteScalar("select count(*) from " + table)));
            Assert.Contains("insert into " + table + " values (1, 'duplicate')", published.ToString());
            Assert.False(db.ExecuteNonQuery(new[] { "insert into missing_table values (1)" }));
        }

        [Fact]
        public void BadStatementIsPublishedAndGivesNull()
        {
            Assert.Null(db.ExecuteQuery("select nothing from nowhere_at_all"));
            // A null parameter table is expected to make the query give null as well.
            Assert.Null(db.ExecuteQuery("select * from " + table, (Hashtable)null));
            string log = published.ToString();
            Assert.Contains("Execute SQL: select nothing from nowhere_at_all", log);
        }

        [Fact]
        public void CreateDBWithoutAConnectionStringPublishesAndGivesNull()
        {
            // An empty connection string gives null, and the published message names the
            // strConnString parameter.
            Assert.Null(DBAccess.CreateDB(ProviderName.System_Data_Odbc, string.Empty));
            Assert.Contains("strConnString", published.ToString());
        }
    }

    /// <summary>
    /// Valleza.Data's SqlServer provider over the SQL Server stand-in on the test database:
    /// parameters and transactions reach PostgreSQL.
    /// </summary>
    public class SqlServerDataTests : IDisposable
    {
        private readonly DBAccess db;
        private readonly string table = "t_" + Guid.NewGuid().ToString("N");

        public SqlServerDataTests()
        {
            ClientConfiguration.Restore();
            // This class uses the TestSqlServer connection string, where parameters are written
            // with @ names.
            db = DBAccess.CreateDB(ConfigurationManager.ConnectionStrings["TestSqlServer"]);
            db.ExecuteNonQuery("create table " + table + " (id int primary key, name varchar(20), price numeric(8, 2), rate float, made timestamp, paid boolean, note varchar(20))");
        }

        public void Dispose()
        {
            db.ExecuteNonQuery("drop table " + table);
        }

        [Fact]
        public void ParametersOfEachTypeReachTheStatement()
        {
            DateTime made = new DateTime(2026, 12, 13, 10, 30, 0);
            // Each column gets a value of a different CLR type, and DBNull.Value for the note, so
            // the second query must match it with "is null".
            Hashtable values = new Hashtable { { "id", 7 }, { "name", "seven" }, { "price", 12.5m }, { "rate", 0.25 }, { "made", made }, { "paid", true }, { "note", DBNull.Value } };
            Assert.Equal(1, db.ExecuteNonQuery("insert into " + table + " values (@id, @name, @price, @rate, @made, @paid, @note)", values));
            DataTable found = db.ExecuteQuery("select name, price from " + table + " where id = @id and name = @name and price = @price and rate = @rate and made = @made and paid = @paid and note is null", values);
            // The price comes back as the string "12.50", formatted to the column's two decimal
            // places.
            Assert.Equal(new object[] { "seven", "12.50" }, found.Rows[0].ItemArray);
        }

        [Fact]
        public void FailedBatchIsRolledBack()
        {
            Assert.False(db.ExecuteNonQuery(new[] { "insert into " + table + " (id) values (1)", "insert into missing_table values (1)" }));
            // The count is compared as the string "0", which is the form this provider returns
            // from ExecuteScalar.
            Assert.Equal("0", db.ExecuteScalar("select count(*) from " + table));
        }
    }
}
