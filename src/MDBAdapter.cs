/*
 * Wraps one shared OLE DB connection to the database file named by SettingsHelper.DBFilepath and
 * runs text SQL through it. Every query helper first calls GetConnection, which creates the static
 * Connection on first use or reopens it when closed. The connection then stays open until
 * CloseConnection disposes it and clears the field. The remaining static methods turn C# values
 * into SQL literal text: quote doubling, zero-padded date strings, a "0" default for blank
 * decimals, and "1"/"0" for booleans.
 */
using System;
using System.Data.OleDb;


namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// All members are static, so every caller shares the same Connection field and its open or
    /// closed state.
    /// </summary>
    class MDBAdapter
    {
        /// <summary>
        /// Null until the first GetConnection call, and null again after CloseConnection succeeds.
        /// </summary>
        public static OleDbConnection Connection = null;

        /// <summary>
        /// Built fresh on each call, but only read when a new connection object is created, so a
        /// changed DBFilepath takes effect only after CloseConnection.
        /// </summary>
        public static string GetConnectionString()
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + SettingsHelper.DBFilepath;
        }

        /// <summary>
        /// Get a data adapter for the specified query
        /// </summary>
        /// <param name="query">the SQL query</param>
        public static OleDbDataAdapter GetDataAdapter(string query)
        {
            // Opens the connection so the returned adapter is bound to a live Connection object.
            GetConnection();
            return new OleDbDataAdapter(query, Connection);
        }

        /// <summary>
        /// Get the connection object and open connection if closed;
        /// CloseConnection needs to be explicitly called after the operation has finished
        /// </summary>
        public static void GetConnection()
        {
            if (Connection == null)
            {
                OleDbConnection connection = new OleDbConnection(GetConnectionString());
                // The field is assigned before Open, so if Open fails it keeps an unopened object,
                // and the next call retries it through the Closed branch below.
                Connection = connection;
                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    // The error is shown to the user first, and then a new generic exception is
                    // thrown, which drops the original exception as inner detail.
                    Module.ShowError(ex);
                    throw new Exception("Error could not get connenction to database");
                }
            }
            else if(Connection.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    Connection.Open();
                }
                catch (Exception ex)
                {
                    Module.ShowError(ex);
                    throw new Exception("Error could not get connenction to database");
                }
            }
        }

        public static System.Data.DataTable GetDataTableQuery(string query)
        {
            GetConnection();

            using (OleDbCommand command = Connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;

                using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                {
                    System.Data.DataTable dt = new System.Data.DataTable("table");
                    // Fill uses the already opened shared connection, and the table is returned
                    // after the command and adapter are disposed.
                    adapter.Fill(dt);

                    return dt;
                }
            }
        }

        public static System.Data.DataTable GetDataTableSchema(string table)
        {
            GetConnection();
            using (OleDbCommand command = Connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // The condition 1=0 matches no rows, so Fill creates only the column definitions
                // and loads no data.
                command.CommandText = "select * from " + FixQuotes(table) + " where 1=0";

                using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                {
                    System.Data.DataTable dt = new System.Data.DataTable("table");
                    adapter.Fill(dt);
                    // FillSchema adds source schema details such as key and constraint information
                    // to the same empty table and returns it.
                    return adapter.FillSchema(dt, System.Data.SchemaType.Source);
                }
            }
        }

        /// <summary>
        /// Execute the given SQL command (ExecuteCommand)
        /// </summary>
        /// <param name="query">the SQL query</param>
        public static void ExecuteNonQuery(string query)
        {
            GetConnection();
            using (OleDbCommand command = Connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Get a value from the database from a query that returns a single value
        /// </summary>
        public static object GetQuerySingleResult(string query)
        {
            GetConnection();
            using(OleDbCommand command = Connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    // Only the first column of the first row is read; if the query returns no
                    // rows, Read returns false and the column access that follows throws.
                    reader.Read();
                    if (reader.IsDBNull(0))
                        return null;
                    return reader.GetValue(0);
                }
            }
        }

        /// <summary>
        /// Get a int value from the database from a query that returns a single value; 
        /// returns -1 if the result is null
        /// </summary>
        public static int GetQuerySingleResultInt(string query)
        {
            GetConnection();
            using (OleDbCommand command = Connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;

				// CloseConnection behavior closes the shared connection when the reader is
				// disposed, so the next GetConnection call reopens it through the Closed branch.
				using (OleDbDataReader reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
				{
					reader.Read();

					if (reader.IsDBNull(0)) {
						return -1;
					}
					// The unboxing cast needs a boxed Int32; a different numeric column type, such
					// as a long or decimal, throws InvalidCastException.
					return (int)reader.GetValue(0);
				}

            }
        }

        public static string FixQuotes(string str)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example O'Brien becomes O''Brien.
            return str.Replace("'", "''");
        }

        /// <summary>
        /// Close the connection to DB
        /// </summary>
        public static void CloseConnection()
        {
            // A connection that is already closed is left in the field as is, not disposed, and
            // GetConnection will reopen it.
            if (Connection != null && Connection.State != System.Data.ConnectionState.Closed)
            {
                // Any exception from Close or Dispose is swallowed, and if one is thrown the field
                // keeps the old object.
                try
                {
                    Connection.Close();
                    Connection.Dispose();
                    Connection = null;
                }
                catch
                {
                }
            }
        }

        public static string DateTime2String(DateTime dat)
        {
            // Produces the zero-padded form yyyy-MM-dd HH:mm:ss with a 24-hour clock and drops
            // milliseconds.
            return dat.Year.ToString("D4") + "-" + dat.Month.ToString("D2") + "-" + dat.Day.ToString("D2") + " " +
                dat.Hour.ToString("D2") + ":" + dat.Minute.ToString("D2") + ":" + dat.Second.ToString("D2");
        }

        public static string DateTime2StringShort(DateTime dat)
        {
            return dat.Year.ToString("D4") + "-" + dat.Month.ToString("D2") + "-" + dat.Day.ToString("D2");
        }

        public static string StringDec2String(string dec)
        {
            // A null, empty or whitespace-only input becomes "0"; any other value is returned
            // unchanged, without trimming.
            if (dec == null || dec.Trim() == String.Empty)
                return "0";
            return dec;
        }

        public static string Bool2String(bool bval)
        {
            // Returns "1" for true and "0" for false.
            if (bval)
                return "1";
            else
                return "0";
        }
    }
}
