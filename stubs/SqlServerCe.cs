// Stand-in for System.Data.SqlServerCe (SQL Server Compact, Windows only and not served), compiled as source into
// 002_WiFiTH for sqlBits' per-logger data files (Sensor_<mac>.sdf, template blsensor.sdf). The members sqlBits calls,
// handing on to SQLite (SqliteHandOn.cs). |DataDirectory| is the exe's folder; the password in the connection string
// is accepted and not used. Parameters bind by name, as in SQL CE.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using DataStandIn;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        internal SqliteConnection inner;
        internal readonly object gate = new object();

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return inner != null ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (inner != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            inner = SqliteHandOn.Open(ConnectionString);
        }

        public void Close()
        {
            lock (gate)
            {
                if (inner != null)
                {
                    inner.Close();
                    inner.Dispose();
                    inner = null;
                }
            }
        }

        public void Dispose()
        {
            Close();
        }

        internal SqliteConnection Live()
        {
            if (inner == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return inner;
        }
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<HandOnParameter> items = new List<HandOnParameter>();

        public void AddWithValue(string parameterName, object value)
        {
            items.Add(new HandOnParameter { ParameterName = parameterName, Value = value });
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get { return parameters; } }

        internal SqliteCommand Make()
        {
            return SqliteHandOn.Command(CommandText, Connection.Live(), parameters.items, false);
        }

        public int ExecuteNonQuery()
        {
            lock (Connection.gate)
            {
                using (SqliteCommand cmd = Make())
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        public object ExecuteScalar()
        {
            lock (Connection.gate)
            {
                using (SqliteCommand cmd = Make())
                {
                    // An empty result gives DBNull.Value here, where SQL CE, like other ADO.NET
                    // commands, gives null.
                    return SqliteHandOn.Value32(cmd.ExecuteScalar() ?? DBNull.Value);
                }
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            DataTable table = new DataTable();
            lock (Connection.gate)
            {
                using (SqliteCommand cmd = Make())
                {
                    SqliteHandOn.Fill(cmd, table);
                }
            }
            return new SqlCeDataReader(table);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads the rows of a query that has already run, so that the connection stays free for other threads.
    /// </summary>
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly DataTable table;
        private int row = -1;

        internal SqlCeDataReader(DataTable table)
        {
            this.table = table;
        }

        public bool Read()
        {
            row++;
            return row < table.Rows.Count;
        }

        public object this[int i] { get { return table.Rows[row][i]; } }
        /// <summary>
        /// These getters convert the value, where the SQL CE reader throws InvalidCastException
        /// when the column is not of that type.
        /// </summary>
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(this[i]); }
        public float GetFloat(int i) { return Convert.ToSingle(this[i]); }
        public int GetInt32(int i) { return Convert.ToInt32(this[i]); }

        public void Close()
        {
            // After Close, Read here just returns false, where the SQL CE reader throws
            // InvalidOperationException.
            row = table.Rows.Count;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand select;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            select = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataTable dataTable)
        {
            lock (select.Connection.gate)
            {
                using (SqliteCommand cmd = select.Make())
                {
                    SqliteHandOn.Fill(cmd, dataTable);
                }
            }
            // Counts every row in the table, including any that were there before, where an
            // adapter's Fill returns only the rows it added or refreshed.
            return dataTable.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
