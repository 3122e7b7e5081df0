// Stand-in for System.Data.OleDb with the Jet 4.0 provider (missing under Mono): hands the work to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the SQLite file named by the connection string's Data Source; the Provider part is ignored.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)builder["Data Source"];
            sqlite.FailIfMissing = true;
            this.Inner = new SqliteConnection(sqlite.ToString());
        }

        public ConnectionState State { get { return this.Inner.State; } }
        public void Open() { this.Inner.Open(); }
        public void Close() { this.Inner.Close(); }
        public void Dispose() { this.Inner.Dispose(); }
        public OleDbCommand CreateCommand() { return new OleDbCommand(this.Inner.CreateCommand()); }
    }

    /// <summary>
    /// A command on an OleDbConnection; `?` parameters bind by position as in OleDb.
    /// </summary>
    public class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        internal OleDbCommand(SqliteCommand inner) { this.Inner = inner; }

        public CommandType CommandType { get { return this.Inner.CommandType; } set { this.Inner.CommandType = value; } }
        public string CommandText { get { return this.Inner.CommandText; } set { this.Inner.CommandText = value; } }
        public OleDbParameterCollection Parameters { get { return new OleDbParameterCollection(this.Inner.Parameters); } }
        public object ExecuteScalar() { return this.Inner.ExecuteScalar(); }
        public int ExecuteNonQuery() { return this.Inner.ExecuteNonQuery(); }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(this.Inner.ExecuteReader()); }
        public OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(this.Inner.ExecuteReader(behavior)); }
        public void Dispose() { this.Inner.Dispose(); }
    }

    /// <summary>
    /// The parameters of an OleDbCommand.
    /// </summary>
    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal OleDbParameterCollection(SqliteParameterCollection inner) { this.inner = inner; }

        /// <summary>
        /// OleDb binds by position, not by name, so the name is dropped and SQLite binds the value to the next `?`.
        /// </summary>
        public SqliteParameter AddWithValue(string parameterName, object value) { return this.inner.AddWithValue(null, value); }
    }

    /// <summary>
    /// Reads the rows of an OleDbCommand.
    /// </summary>
    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() { return this.inner.Read(); }
        public bool IsDBNull(int i) { return this.inner.IsDBNull(i); }
        public object GetValue(int i) { return this.inner.GetValue(i); }
        public void Close() { this.inner.Close(); }
        public void Dispose() { this.inner.Dispose(); }
    }

    /// <summary>
    /// Fills DataTables from a select command; Fill and FillSchema are DbDataAdapter's own.
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand command) { this.SelectCommand = command.Inner; }
        public OleDbDataAdapter(string query, OleDbConnection connection) { this.SelectCommand = new SqliteCommand(query, connection.Inner); }
    }
}
