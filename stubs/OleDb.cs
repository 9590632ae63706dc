// Stand-in for System.Data.OleDb with the Jet provider (the corewifidata.bdf data file of 002_WiFiTH and
// 004_FieldUpdate), compiled as source into both: Mono's OleDb throws NotImplementedException even in its
// constructor. The classes and members the programs call, handing on to SQLite (SqliteHandOn.cs). As with Jet,
// parameters bind by position.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Mono.Data.Sqlite;
using DataStandIn;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : Component
    {
        internal SqliteConnection inner;
        internal readonly object gate = new object();

        public OleDbConnection()
        {
            ConnectionString = "";
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return inner != null && inner.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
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

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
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

    public sealed class OleDbParameter
    {
        internal readonly HandOnParameter held = new HandOnParameter();

        public OleDbParameter(string name, object value)
        {
            held.ParameterName = name;
            held.Value = value;
        }

        public string ParameterName { get { return held.ParameterName; } set { held.ParameterName = value; } }
        public object Value { get { return held.Value; } set { held.Value = value; } }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<HandOnParameter> items = new List<HandOnParameter>();

        public int Count { get { return items.Count; } }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter p = new OleDbParameter(parameterName, value);
            items.Add(p.held);
            return p;
        }

        public void Clear()
        {
            items.Clear();
        }
    }

    public sealed class OleDbCommand : Component
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get { return parameters; } }

        internal SqliteCommand Make()
        {
            return SqliteHandOn.Command(CommandText, Connection.Live(), parameters.items, true);
        }

        public int ExecuteNonQuery()
        {
            // A command with no Connection fails here with NullReferenceException, unlike
            // System.Data.OleDb, which throws InvalidOperationException when no connection is set.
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
                    object o = cmd.ExecuteScalar();
                    return SqliteHandOn.Value32(o ?? DBNull.Value);
                }
            }
        }
    }

    public sealed class OleDbDataAdapter : Component
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            lock (SelectCommand.Connection.gate)
            {
                using (SqliteCommand cmd = SelectCommand.Make())
                {
                    SqliteHandOn.Fill(cmd, dataSet);
                }
            }
            // Returns all rows of the data set's first table, counting any it held before this
            // call, whereas System.Data.OleDb returns only the rows this Fill added or refreshed.
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
        }

        public int Fill(DataTable dataTable)
        {
            lock (SelectCommand.Connection.gate)
            {
                using (SqliteCommand cmd = SelectCommand.Make())
                {
                    SqliteHandOn.Fill(cmd, dataTable);
                }
            }
            // Counts every row of the table, including rows it held before, unlike
            // System.Data.OleDb, which returns only the rows this Fill added or refreshed.
            return dataTable.Rows.Count;
        }
    }
}
