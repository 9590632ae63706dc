// Part of the database stand-ins (OleDb.cs for the Jet file, SqlServerCe.cs for the SQL Server Compact files):
// both hand on to SQLite through Mono.Data.Sqlite. This holds what they share: the file named in a connection
// string, the translation of the few Jet and SQL CE forms SQLite lacks (Jet now(), UPDATE ... INNER JOIN ... SET,
// TOP (n)), and the binding of the project's parameters. The project's SQL itself stays as written.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace DataStandIn
{
    internal class HandOnParameter
    {
        public string ParameterName;
        public object Value;
    }

    internal static class SqliteHandOn
    {
        /// <summary>
        /// The file named by "Data Source=" in a connection string, with |DataDirectory| as the application
        /// domain's DataDirectory, or the exe's folder when none is set.
        /// </summary>
        public static string DataSource(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    string path = part.Substring(eq + 1).Trim();
                    string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                    path = path.Replace("|DataDirectory|", dataDirectory.TrimEnd('/', '\\'));
                    if (Path.DirectorySeparatorChar == '/')
                    {
                        path = path.Replace('\\', '/');
                    }
                    return path;
                }
            }
            return "";
        }

        public static SqliteConnection Open(string connectionString)
        {
            string path = DataSource(connectionString);
            if (path == "" || !File.Exists(path))
            {
                throw new FileNotFoundException("The database file was not found.", path);
            }
            SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3;");
            conn.Open();
            using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout = 5000", conn))
            {
                pragma.ExecuteNonQuery();
            }
            return conn;
        }

        private static readonly Regex top = new Regex(@"^\s*select\s+top\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
        private static readonly Regex joinUpdate = new Regex(@"^\s*update\s+(\w+)\s+inner\s+join\s+(\w+)\s+on\s+(.+?)\s+set\s+(.+?)\s+where\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex now = new Regex(@"\bnow\(\)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rewrites the Jet and SQL CE forms that SQLite does not know; any other SQL passes unchanged.
        /// </summary>
        public static string Translate(string sql)
        {
            sql = now.Replace(sql, "datetime('now','localtime')");
            Match m = top.Match(sql);
            if (m.Success)
            {
                sql = "select " + sql.Substring(m.Length).TrimEnd().TrimEnd(';') + " limit " + m.Groups[1].Value;
            }
            m = joinUpdate.Match(sql);
            if (m.Success)
            {
                string a = m.Groups[1].Value, b = m.Groups[2].Value;
                string sets = m.Groups[4].Value;
                // The table whose columns are set is the target; the other joins in through FROM.
                string target = Regex.IsMatch(sets, @"^\s*" + a + @"\.", RegexOptions.IgnoreCase) ? a : b;
                string other = target == a ? b : a;
                sets = Regex.Replace(sets, @"(^|,)\s*" + target + @"\.(\w+)\s*=", "$1 $2 =", RegexOptions.IgnoreCase);
                sql = "UPDATE " + target + " SET " + sets + " FROM " + other + " WHERE (" + m.Groups[3].Value + ") AND (" + m.Groups[5].Value + ")";
            }
            return sql;
        }

        /// <summary>
        /// Makes the SQLite command. Positional binding (OleDb) gives each ? or @name in the SQL the next parameter
        /// in order, as Jet does; named binding (SQL CE) matches @name to the parameter of that name.
        /// </summary>
        public static SqliteCommand Command(string sql, SqliteConnection conn, IList<HandOnParameter> parameters, bool positional)
        {
            sql = Translate(sql);
            SqliteCommand cmd = new SqliteCommand();
            cmd.Connection = conn;
            if (!positional || parameters.Count == 0)
            {
                foreach (HandOnParameter p in parameters)
                {
                    string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                    cmd.Parameters.Add(new SqliteParameter(name, Value(p.Value)));
                }
                cmd.CommandText = sql;
                return cmd;
            }
            StringBuilder sb = new StringBuilder();
            int next = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = sql.IndexOf('\'', i + 1);
                    while (end >= 0 && end + 1 < sql.Length && sql[end + 1] == '\'')
                    {
                        end = sql.IndexOf('\'', end + 2);
                    }
                    if (end < 0)
                    {
                        end = sql.Length - 1;
                    }
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (c == '?' || (c == '@' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_')))
                {
                    if (c == '@')
                    {
                        while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_'))
                        {
                            i++;
                        }
                    }
                    string name = "@p" + next;
                    sb.Append(name);
                    cmd.Parameters.Add(new SqliteParameter(name, next < parameters.Count ? JetValue(parameters[next].Value) : DBNull.Value));
                    next++;
                }
                else
                {
                    sb.Append(c);
                }
            }
            cmd.CommandText = sb.ToString();
            return cmd;
        }

        private static readonly Regex dateText = new Regex(@"^\d{1,4}[/.-]\d{1,2}[/.-]\d{1,4}( \d{1,2}:\d{1,2}(:\d{1,2})?)?$");

        /// <summary>
        /// Jet turns a date given as text in the machine's date format into a date; SQLite keeps dates
        /// as "yyyy-MM-dd HH:mm:ss" text, so such a value is stored in that form.
        /// </summary>
        private static object JetValue(object v)
        {
            string text = v as string;
            DateTime date;
            if (text != null && dateText.IsMatch(text.Trim()) && DateTime.TryParse(text, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return Value(v);
        }

        private static object Value(object v)
        {
            if (v is bool)
            {
                return (bool)v ? 1 : 0;
            }
            if (v is DateTime)
            {
                return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return v ?? DBNull.Value;
        }

        /// <summary>
        /// Neither Jet nor SQL CE has 64-bit integers in the columns the code reads (AutoNumber, Long,
        /// count(*) are 32-bit), so SQLite's integers come back as Int32 where they fit.
        /// </summary>
        public static object Value32(object v)
        {
            if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
            {
                return (int)(long)v;
            }
            return v;
        }

        public static void Fill(SqliteCommand cmd, DataSet ds)
        {
            // As a data adapter does: the rows go into the set's "Table", made when it has none.
            DataTable table = ds.Tables["Table"];
            if (table == null)
            {
                table = ds.Tables.Add("Table");
            }
            Fill(cmd, table);
        }

        public static void Fill(SqliteCommand cmd, DataTable dt)
        {
            using (SqliteDataReader rd = cmd.ExecuteReader())
            {
                int[] map = new int[rd.FieldCount];
                for (int i = 0; i < rd.FieldCount; i++)
                {
                    string name = rd.GetName(i);
                    if (!dt.Columns.Contains(name))
                    {
                        Type t = rd.GetFieldType(i);
                        // The declared Jet types come back as the types Jet gives: Single, Yes/No, Byte.
                        string declared = (rd.GetDataTypeName(i) ?? "").ToUpperInvariant();
                        if (declared == "SINGLE") t = typeof(float);
                        else if (declared == "BIT") t = typeof(bool);
                        else if (declared == "TINYINT") t = typeof(byte);
                        dt.Columns.Add(name, t == typeof(long) ? typeof(int) : t);
                    }
                    map[i] = dt.Columns.IndexOf(name);
                }
                while (rd.Read())
                {
                    DataRow row = dt.NewRow();
                    for (int i = 0; i < rd.FieldCount; i++)
                    {
                        object v = Value32(rd.GetValue(i));
                        if (v != DBNull.Value && dt.Columns[map[i]].DataType != v.GetType())
                        {
                            try
                            {
                                v = Convert.ChangeType(v, dt.Columns[map[i]].DataType, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
                        }
                        row[map[i]] = v;
                    }
                    dt.Rows.Add(row);
                }
            }
        }
    }
}
