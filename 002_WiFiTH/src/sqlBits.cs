/*
 * Manages one SQL Server Compact database file per sensor, alongside a main OLE DB database
 * reached through globalclass.dbconn that supplies each sensor's MAC address and settings. Each
 * sensor's readings live in a Sensor_<mac>.sdf file in the program folder. That file is made by
 * copying the baseline blsensor.sdf and adding the sensor's settings row, and open connections to
 * these files are held in the shared sqlconns dictionary keyed by sensor id. replaceSQLdata moves
 * a filled file into an archive folder under the user's Documents folder, named by its first and
 * last reading times, then calls createSQLData to start a fresh file; deleteAllData renames those
 * archives. Other methods add newer columns to older files, export a file to comma-separated text
 * with a derived dew point, and read counts, dates and the latest reading from any file given by
 * path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using System.IO;

namespace WiFi_TH
{
    /// <summary>
    /// All members are static; the only state they share is the sqlconns dictionary.
    /// </summary>
    class sqlBits
    {
       /// <summary>
       /// Open connections keyed by sensor id, used by every method that takes a sensorid.
       /// addConnection, closeConnection and the newSensor overloads add and remove entries. The
       /// other methods expect the entry to exist, because indexing a Dictionary with a missing key
       /// throws KeyNotFoundException.
       /// </summary>
       public static Dictionary<Int32, SqlCeConnection> sqlconns = new Dictionary<Int32, SqlCeConnection>();
        /// <summary>
        /// Brings every sensor file listed in the main database up to date by adding the audit,
        /// sampleperiod and newalarms columns. Each ALTER runs in its own try, so a column that
        /// already exists, or any other failure, skips only that one change. A file that fails to
        /// open is skipped entirely. Only an exception while reading the sensor list can stop the
        /// method; otherwise it returns true.
        /// </summary>
        public static bool updateData()
        {
            SqlCeCommand sqlcomm = new SqlCeCommand();
            DataSet results = new DataSet();

            using (var adapter = new System.Data.OleDb.OleDbDataAdapter("SELECT macaddress from sensors", globalclass.dbconn))
            {
                adapter.Fill(results);

            }


            foreach (DataRow dr in results.Tables[0].Rows)
            {
                // Each MAC from the main database names a file in the program folder, with every
                // dot replaced by a hyphen, so the file name holds no extra dots before the .sdf
                // extension.
                using (SqlCeConnection sqlconn = new SqlCeConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\Sensor_" + dr[0].ToString().Replace('.', '-') + ".sdf;Password=YOUR_DATABASE_PASSWORD;"))
                {
                try
                {
                    sqlconn.Open();
                }
                catch
                {
                    sqlconn.Dispose();
                    continue;
                }
                // The columns are not checked first. Running the upgrade again on a file that
                // already has them only throws inside these tries and leaves the file as it is.
                sqlcomm = new SqlCeCommand("ALTER TABLE readings ADD COLUMN audit tinyint NOT NULL default 0", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }

                sqlcomm = new SqlCeCommand("ALTER TABLE sensors ADD COLUMN sampleperiod int", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                sqlcomm.Dispose();

                sqlcomm = new SqlCeCommand("ALTER TABLE sensors ADD COLUMN newalarms tinyint NOT NULL DEFAULT 0", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                sqlcomm.Dispose();


                }
                sqlcomm.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Adds the same three columns to the baseline file blsensor.sdf. createSQLData copies this
        /// file to make every new sensor file, so new files get these columns too. Returns false
        /// only when the baseline cannot be opened.
        /// </summary>
        public static bool updateblData()
        {
            using (SqlCeConnection sqlconn = new SqlCeConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\blsensor.sdf;Password=YOUR_DATABASE_PASSWORD;"))
            {
                try
                {
                    sqlconn.Open();
                }
                catch
                {
                    sqlconn.Dispose();
                    return false;
                }
                SqlCeCommand sqlcomm = new SqlCeCommand("ALTER TABLE readings ADD COLUMN audit tinyint NOT NULL default 0", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                sqlcomm.Dispose();

                sqlcomm = new SqlCeCommand("ALTER TABLE sensors ADD COLUMN sampleperiod int", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                sqlcomm.Dispose();

                sqlcomm = new SqlCeCommand("ALTER TABLE sensors ADD COLUMN newalarms tinyint NOT NULL DEFAULT 0", sqlconn);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                sqlcomm.Dispose();

            }
            return true;
        }

        /// <summary>
        /// Wraps replaceSQLdata(sensorid). When newSensor is true it builds its own connection: any
        /// existing entry is closed and removed, the MAC is looked up again, and a fresh connection
        /// is added and opened. After the archive and re-creation, that connection is closed and
        /// removed, so the dictionary holds no entry for the sensor on return. When newSensor is
        /// false, the caller must already hold an open entry.
        /// </summary>
        public static bool replaceSQLdata(Int32 sensorid, bool newSensor)
        {
            if (newSensor)
            {
                try
                {
                    // The using disposes the old connection. A missing key or a failed close is
                    // swallowed so that the replacement can go ahead.
                    using (SqlCeConnection sqlconn = sqlconns[sensorid])
                    {
                        sqlconn.Close();
                        sqlconn.Dispose();
                    }
                }
                catch
                { }

                try
                {
               sqlconns.Remove(sensorid);
                }
                catch
                { }
                string maccode = "";
                using (var adapter = new System.Data.OleDb.OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", globalclass.dbconn))
                {
                    adapter.Parameters.AddWithValue("@sensorid", sensorid);
                    try
                    {
                        maccode = adapter.ExecuteScalar().ToString().Replace('.', '-');
                    }
                    catch
                    {}
                }

                // This connection string uses the |DataDirectory| substitution rather than the
                // startup path used by the file operations. A failure in the Open below is not
                // caught and goes to the caller.
                sqlconns.Add(sensorid, new SqlCeConnection("Data Source=|DataDirectory|\\Sensor_" + maccode + ".sdf;Password=YOUR_DATABASE_PASSWORD;"));

                sqlconns[sensorid].Open();
            }
            // Closes, archives and recreates the file; createSQLData reopens the same connection
            // entry at the end.
            bool result = replaceSQLdata(sensorid);
            if (newSensor)
            { 
                using (SqlCeConnection sqlconn = sqlconns[sensorid])
                {
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
                sqlconns.Remove(sensorid);
            }
            return result;
        }

        /// <summary>
        /// Archives the sensor's current file and starts a new one. It counts the readings and, if
        /// there is at least one, takes the earliest readingdate as the start and gets the end from
        /// getMaxDate. It then closes the connection, deletes any archive with the same name, and
        /// moves the live file into the folder under Documents named by Config.softwarename. With
        /// no readings the connection is only closed. Only a failed move returns false before
        /// createSQLData, which then deletes and recreates the live file and reopens the
        /// connection.
        /// </summary>
        public static bool replaceSQLdata(Int32 sensorid)
        {
            string maccode = "";
            // A failed MAC lookup is swallowed, and the file names below are built from whatever
            // maccode holds.
            using (var adapter = new System.Data.OleDb.OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", globalclass.dbconn))
            {
                adapter.Parameters.AddWithValue("@sensorid", sensorid);
                try
                {
                    maccode = adapter.ExecuteScalar().ToString().Replace('.', '-');
                }
                catch
                { }
            }

             //start date is min
            //archive file name is sensor mac, day, month, year, hour, minute, second - day, month, year, hour, minute, second
            //move sensordata to sensordata day, month, year, hour, minute, second - day, month, year, hour, minute, second
           try
           {
               // The archive folder is <Documents>\<Config.softwarename>. Path.Combine adds the
               // separator here, and the archive names below add their own backslash.
               string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
               string scfilename = Path.Combine(mydocs, Config.softwarename);

               int noreads = 0;
               // A failed count leaves noreads at 0, which takes the branch that only closes the
               // connection.
               using (SqlCeCommand sqlcomm = new SqlCeCommand("SELECT count(*) from readings", sqlconns[sensorid]))
               {
                   try
                   {
                       noreads = Convert.ToInt32(sqlcomm.ExecuteScalar());
                   }
                   catch
                   {
                   }
               }

               if (noreads > 0)
               {
                   DateTime startdate;
                   using (SqlCeCommand sqlcomm = new SqlCeCommand("SELECT min(readingdate) from readings", sqlconns[sensorid]))
                   {
                       startdate = Convert.ToDateTime(sqlcomm.ExecuteScalar());

                       // noreads-1 is passed because the end is the time of the last reading, not
                       // one period after it. With 100 readings and a 60-second period, the end is
                       // 99 × 60 = 5940 seconds after the first reading.
                       DateTime enddate = getMaxDate(startdate, noreads-1, sensorid);
                       try
                       {
                           // The connection is closed before the move, because an open connection
                           // keeps the database file in use.
                           sqlconns[sensorid].Close();
                       }
                       catch
                       { }
                       try
                       {
                           // The archive name is "Sensor" and the MAC with no underscore, then the
                           // day, month, year, hour, minute and second of the start and of the
                           // end, without padding, so 9:05:00 gives "_9_5_0". Deleting first lets
                           // an archive of the same range be replaced, since File.Move does not
                           // overwrite an existing file.
                           File.Delete(scfilename + "\\Sensor" + maccode + "_" + startdate.Day + "_" + startdate.Month + "_" + startdate.Year + "_" + startdate.Hour + "_" + startdate.Minute + "_" + startdate.Second + "_" + enddate.Day + "_" + enddate.Month + "_" + enddate.Year + "_" + enddate.Hour + "_" + enddate.Minute + "_" + enddate.Second + ".sdf");
                       }
                       catch
                       { 
                       }
               
                       try
                       {
                           // The live file is always taken from the program's startup folder.
                           File.Move(System.Windows.Forms.Application.StartupPath + "\\Sensor_" + maccode + ".sdf", scfilename + "\\Sensor" + maccode + "_" + startdate.Day + "_" + startdate.Month + "_" + startdate.Year + "_" + startdate.Hour + "_" + startdate.Minute + "_" + startdate.Second + "_" + enddate.Day + "_" + enddate.Month + "_" + enddate.Year + "_" + enddate.Hour + "_" + enddate.Minute + "_" + enddate.Second + ".sdf");
                           
                       }
                       catch (Exception E)
                       {
                           Console.WriteLine("Error archiving SQL data " + E.Message);
                           // Returning here skips createSQLData, so the live file stays in place
                           // and its connection stays closed.
                           return false;
                       }

                   }
               }
               else
               {
                   try
                   {
                       sqlconns[sensorid].Close();
                   }
                   catch
                   { }
               }

           }
           catch(Exception)
           { }
           // Any other exception in the archive block is swallowed by the outer catch, and control
           // still reaches createSQLData.
           return createSQLData(sensorid, maccode);
        }

        //gets the enddate for the current file from the sample period multiplied by the number of readings
        //that are in the file, starting with the first read date
        private static DateTime getMaxDate(DateTime startDate, int noreads, int sensorid)
        {
            // Tries the sensors query with sampleperiod first, then without it for files that lack
            // that column. If both attempts fail, the latest stored readingdate is returned
            // instead of a computed end.
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            try
            {
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT sensorname, tempunit, channel1minalarm, channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue,sensortype, sampleperiod from sensors", sqlconns[sensorid]))
                {
                    adapter.Fill(dt);
                }

                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT readingdate, reading1, reading2, audit from readings order by readingdate", sqlconns[sensorid]))
                {
                    adapter.Fill(dt2);
                }
            }
            catch
            {
                try
                {
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT sensorname, tempunit, channel1minalarm, channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue, sensortype from sensors", sqlconns[sensorid]))
                    {
                        adapter.Fill(dt);
                    }
              
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT readingdate, reading1, reading2, audit from readings order by readingdate", sqlconns[sensorid]))
                    {
                        adapter.Fill(dt2);
                    }
                }
                catch
                {
                    using (var sqlcomm = new SqlCeCommand("SELECT max(readingdate) from readings", sqlconns[sensorid]))
                    {
                        return Convert.ToDateTime(sqlcomm.ExecuteScalar());
                    }
                }
            }


            // Uses the first sensors row. An empty sensors table throws here, and the exception
            // leaves the method.
            DataRow dr = dt.Rows[0];
            int sampleperiod = 0;
            try
            {
                // A DBNull value or a missing column makes Convert throw. The period then falls
                // back to the gap between the second and third readings, skipping the first; for
                // example, readings at 10:00:30 and 10:01:30 give 60. With fewer than three
                // readings the period stays 0.
                sampleperiod = Convert.ToInt32(dr["sampleperiod"]);
            }
            catch
            {
                if (dt2.Rows.Count > 2)
                {
                    DateTime read1 = Convert.ToDateTime(dt2.Rows[1]["readingdate"]);
                    DateTime read2 = Convert.ToDateTime(dt2.Rows[2]["readingdate"]);

                    TimeSpan span = read2 - read1;
                    sampleperiod = Convert.ToInt32(span.TotalSeconds);

                }
            }

            // When no positive period is known, the end falls back to the stored latest
            // readingdate. sampleperiod * noreads is integer multiplication in seconds.
            if (sampleperiod > 0)
            {
                return startDate.AddSeconds(sampleperiod * noreads);
            }
            else
            {
                using (var sqlcomm = new SqlCeCommand("SELECT max(readingdate) from readings", sqlconns[sensorid]))
                {
                    return Convert.ToDateTime(sqlcomm.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Rebuilds a sensor's live file from the baseline and adds the sensor's settings. It
        /// deletes Sensor_&lt;maccode&gt;.sdf in the startup folder, copies blsensor.sdf to that
        /// name, and opens the existing sqlconns entry. It then reads the sensor's row from the
        /// main database and inserts it into the new file's sensors table. Returns false if the
        /// copy, the open or the insert fails; a sensor id with no row in the main database throws
        /// at dt.Rows[0].
        /// </summary>
        public static bool createSQLData(Int32 sensorid, string maccode)
        {
            try
            {
                // File.Delete does not throw for a missing file. Other delete errors are ignored,
                // and the copy then fails because File.Copy without overwrite throws when the
                // target exists.
                File.Delete(System.Windows.Forms.Application.StartupPath + "\\Sensor_" + maccode + ".sdf");
            }
            catch
            { }
            try
            {
                File.Copy(System.Windows.Forms.Application.StartupPath + "\\blsensor.sdf", System.Windows.Forms.Application.StartupPath + "\\Sensor_" + maccode + ".sdf");
                
            }
            catch (Exception E)
            {
                Console.WriteLine("Error creating new SQL data " + E.Message);
                return false;
            }

            try
            {
                // Requires a sqlconns entry that points at this file. A missing key is caught here
                // as well and returns false.
                sqlconns[sensorid].Open();
            }
            catch (Exception E)
            {
                Console.WriteLine("Error opening new SQL data " + E.Message);
                return false;
            }

            DataTable dt = new DataTable();
            // Temperature settings become channel1 and humidity settings become channel2 in the
            // sensor file's sensors table.
            System.Data.OleDb.OleDbCommand adapter = new System.Data.OleDb.OleDbCommand("SELECT sensorname,tempunit,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,sensortype,sampleperiod, tempmin_label, tempmax_label, humidmin_label, humidmax_label from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn);
            System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(adapter);
            da.Fill(dt);
            da.Dispose();
            adapter.Dispose();

            DataRow dr = dt.Rows[0];
            dr.BeginEdit();
            byte newalarms = 0;

            // Each non-null *_label value replaces the matching threshold and sets newalarms to 1.
            // For example, a tempmax_label of 30 makes channel1maxalarmvalue 30 instead of the
            // tempmax value. createCSV reads newalarms to decide whether temperature alarm values
            // are unit-converted.
            if (dr["tempmin_label"] != DBNull.Value)
            {
                newalarms = 1;
                dr["tempmin"] = dr["tempmin_label"];
            }


            if (dr["tempmax_label"] != DBNull.Value)
            {
                newalarms = 1;
                dr["tempmax"] = dr["tempmax_label"];
            }

            if (dr["humidmin_label"] != DBNull.Value)
            {
                newalarms = 1;
                dr["humidmin"] = dr["humidmin_label"];
            }


            if (dr["humidmax_label"] != DBNull.Value)
            {
                newalarms = 1;
                dr["humidmax"] = dr["humidmax_label"];
            }
            // AcceptChanges only commits the edits in the in-memory row. Nothing goes back to the
            // main database, because no update command is ever issued.
            dr.AcceptChanges();

            using (SqlCeCommand sqlcomm = new SqlCeCommand("INSERT INTO sensors(sensorid,sensorname,tempunit,channel1minalarm,channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue,sensortype,sampleperiod,newalarms) VALUES (@sensorid,@sensorname,@tempunit,@channel1minalarm,@channel1minalarmvalue,@channel1maxalarm,@channel1maxalarmvalue,@channel2minalarm,@channel2minalarmvalue,@channel2maxalarm,@channel2maxalarmvalue,@sensortype,@sampleperiod,@newalarms)", sqlconns[sensorid]))
            {
                sqlcomm.Parameters.AddWithValue("@sensorid", sensorid);
                sqlcomm.Parameters.AddWithValue("@sensorname", dr["sensorname"]);
                sqlcomm.Parameters.AddWithValue("@tempunit", dr["tempunit"]);
                sqlcomm.Parameters.AddWithValue("@channel1minalarm", dr["tempminalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel1minalarmvalue", dr["tempmin"]);
                sqlcomm.Parameters.AddWithValue("@channel1maxalarm", dr["tempmaxalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel1maxalarmvalue", dr["tempmax"]);
                sqlcomm.Parameters.AddWithValue("@channel2minalarm", dr["humidminalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel2minalarmvalue", dr["humidmin"]);
                sqlcomm.Parameters.AddWithValue("@channel2maxalarm", dr["humidmaxalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel2maxalarmvalue", dr["humidmax"]);
                sqlcomm.Parameters.AddWithValue("@sensortype", dr["sensortype"]);
                sqlcomm.Parameters.AddWithValue("@sampleperiod", dr["sampleperiod"]);
                // newalarms stays 0 when all four label columns are null.
                sqlcomm.Parameters.AddWithValue("@newalarms", newalarms);

                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    Console.WriteLine("Error creating sensor data " + E.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the sensor's MAC and calls createSQLData(sensorid, maccode). With newSensor
        /// true, it first replaces any existing entry with a new, unopened connection to the
        /// |DataDirectory| file; createSQLData opens it, and afterwards it is closed and removed.
        /// With newSensor false, the caller's existing entry is used and left open.
        /// </summary>
        public static bool createSQLData(Int32 sensorid, bool newSensor)
        {
            string maccode = "";
            using (var adapter = new System.Data.OleDb.OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", globalclass.dbconn))
            {
                adapter.Parameters.AddWithValue("@sensorid", sensorid);
                try
                {
                    // A failed lookup is swallowed, as in the other overloads.
                    maccode = adapter.ExecuteScalar().ToString().Replace('.', '-');
                }
                catch
                { }
            }


            if (newSensor)
            {
                try
                {
                    using (SqlCeConnection sqlconn = sqlconns[sensorid])
                    {
                        sqlconn.Close();
                        sqlconn.Dispose();
                    }
                }
                catch
                { }

                try
                {
                    sqlconns.Remove(sensorid);
                }
                catch
                { }
                sqlconns.Add(sensorid, new SqlCeConnection("Data Source=|DataDirectory|\\Sensor_" + maccode + ".sdf;Password=YOUR_DATABASE_PASSWORD;"));
            }
            bool result = createSQLData(sensorid, maccode);
            if (newSensor)
            {
                using (SqlCeConnection sqlconn = sqlconns[sensorid])
                {
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
                sqlconns.Remove(sensorid);
            }
            return result;
        }

        /// <summary>
        /// Marks a sensor's archives as old by renaming them. It searches only the top level of
        /// &lt;Documents&gt;\&lt;Config.softwarename&gt; for .sdf files whose lower-cased path
        /// contains "sensor" plus the MAC but not "oldsensor" plus the MAC. Archive names such as
        /// "Sensor&lt;mac&gt;_..." therefore match, files already renamed are skipped, and names of
        /// the form Sensor_&lt;mac&gt;.sdf do not match because of the underscore. Returns false if
        /// the MAC lookup, the folder listing or a rename fails.
        /// </summary>
        public static bool deleteAllData(Int32 sensorid)
        {
            try
            {

                string maccode = "";

                using (var adapter = new System.Data.OleDb.OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", globalclass.dbconn))
                {
                    adapter.Parameters.AddWithValue("@sensorid", sensorid);
                    try
                    {
                        maccode = adapter.ExecuteScalar().ToString().Replace('.', '-');
                    }
                    catch
                    {
                        return false;
                    }
                }

                string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string scfilename = Path.Combine(mydocs, Config.softwarename);
                string[] stringresult = Directory.GetFiles(scfilename, "*.sdf", SearchOption.TopDirectoryOnly);

                foreach (var val in stringresult)
                {
                    if ((val.ToLower().Contains("sensor" + maccode.ToLower())) && (val.ToLower().Contains("oldsensor" + maccode.ToLower()) == false))
                    {
                        try
                        {
                            // The new name is the lower-cased file name, with the folder as it
                            // is. The first failed move returns false and leaves earlier renames
                            // in place.
                            File.Move(val, Path.Combine(scfilename, Path.GetFileName(val).ToLower().Replace("sensor" + maccode.ToLower(), "oldsensor" + maccode.ToLower())));
                        }
                        catch
                        {
                            return false;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exports a sensor database file to a comma-separated .txt file beside it and returns that
        /// path, or "" when the file cannot be opened or read. It reads the sensors row and all
        /// readings in date order, trying three column sets from the newest layout to the oldest.
        /// It then writes a header built from the first sensors row, followed by one line per
        /// reading: index, time, temperature, alarm thresholds, humidity, dew point and audit
        /// value.
        /// </summary>
        public static string createCSV(string origfilename)
        {
            
            SqlCeConnection sqlconn = new SqlCeConnection("Data Source=" + origfilename + ";Password=YOUR_DATABASE_PASSWORD;");
            try
            {
                sqlconn.Open();
            }
            catch
            {
                sqlconn.Dispose();
                return "";
            }
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();

            // convert becomes true when a fallback query was needed, or when newalarms is 0 or
            // cannot be read. With a non-Celsius unit, convert true passes temperature alarm
            // values through globalclass.ctof, while newalarms 1 writes them as stored.
            bool convert = false;
            try
            {
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT sensorname, tempunit, channel1minalarm, channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue,sensortype, sampleperiod, newalarms from sensors", sqlconn))
                {
                    adapter.Fill(dt);
                }

                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT readingdate, reading1, reading2, audit from readings order by readingdate", sqlconn))
                {
                    adapter.Fill(dt2);
                }
            }
            catch
            {
                try
                {
                    convert = true;
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT sensorname, tempunit, channel1minalarm, channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue, sensortype,sampleperiod from sensors", sqlconn))
                    {
                        adapter.Fill(dt);
                    }

                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT readingdate, reading1, reading2, audit from readings order by readingdate", sqlconn))
                    {
                        adapter.Fill(dt2);
                    }
                }
                catch
                {
                    try
                    {
                        convert = true;
                        using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT sensorname, tempunit, channel1minalarm, channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue, sensortype from sensors", sqlconn))
                        {
                            adapter.Fill(dt);
                        }

                        using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT readingdate, reading1, reading2, audit from readings order by readingdate", sqlconn))
                        {
                            adapter.Fill(dt2);
                        }
                    }
                    catch
                    {
                        return "";
                    }
                }
            }

            // All data is in memory from here on, so the database is closed before the text is
            // written.
            sqlconn.Close();
            sqlconn.Dispose();

            // The output path is the same path with ".sdf" replaced by ".txt". Any existing file
            // is overwritten, since append is false, and the text uses the system's default
            // encoding.
            TextWriter w = new StreamWriter(origfilename.Replace(".sdf", ".txt"), false, Encoding.Default);

            // An empty sensors table throws here, and nothing below catches it.
            DataRow dr = dt.Rows[0];
            if (convert == false)
            {
                try
                {
                    if (Convert.ToByte(dr["newalarms"]) == 0)
                    {
						convert = true;
                    }
                }
                catch
                {
                    convert = true;
                }
            }

            string buff = dr["sensorname"].ToString() + ",Time,";
            string c_hiclear = "";
            string c_loclear = "";
            string hum_hiclear = "";
            string hum_loclear = "";

            // The same period fallback as getMaxDate: a missing or null sampleperiod is replaced
            // by the gap between the second and third readings.
            int sampleperiod = 0;
            try
            {
                sampleperiod = Convert.ToInt32(dr["sampleperiod"]);
            }
            catch
            {
                if (dt2.Rows.Count > 2)
                {
                    DateTime read1=Convert.ToDateTime(dt2.Rows[1]["readingdate"]);
                    DateTime read2=Convert.ToDateTime(dt2.Rows[2]["readingdate"]);

                    TimeSpan span = read2 - read1;
                    sampleperiod = Convert.ToInt32(span.TotalSeconds);
                  
                }
            }

            // tempunit "1" gives Celsius and any other value gives Fahrenheit, both in the headers
            // and in the written values.
            if (dr["tempunit"].ToString() == "1")
                buff += "Temperature(°C),";
            else
                buff += "Temperature(°F),";

            if (Convert.ToByte(dr["channel1maxalarm"]) != 0)
            {
                buff += "High Alarm,";
                if ((dr["tempunit"].ToString() != "1") && (convert != false))
                {
                    double cahi = globalclass.ctof(Convert.ToDouble(dr["channel1maxalarmvalue"], System.Globalization.CultureInfo.InvariantCulture));
                    // Replacing commas with dots keeps a comma decimal separator from splitting
                    // one value into two CSV columns under cultures that use it.
                    c_hiclear = cahi.ToString().Replace(",", ".");
                }
                else
                {
                    c_hiclear = dr["channel1maxalarmvalue"].ToString().Replace(",", ".");
                }

            }
            if (Convert.ToByte(dr["channel1minalarm"]) != 0)
            {
                buff += "Low Alarm,";
                if ((dr["tempunit"].ToString() != "1") && (convert != false))
                {
                    c_loclear = globalclass.ctof(Convert.ToDouble(dr["channel1minalarmvalue"], System.Globalization.CultureInfo.InvariantCulture)).ToString().Replace(",", ".");
                }
                else
                    c_loclear = dr["channel1minalarmvalue"].ToString().Replace(",", ".");
            }

            // Only the two humidity sensor type strings get the humidity and dew point columns.
            // The humidity alarm columns depend only on the channel2 alarm flags.
            if (dr["sensortype"].ToString().ToLower() == "el-wifi-th" || dr["sensortype"].ToString().ToLower()=="el-wifi-th+")
                buff += "Humidity(%rh),";

            if (Convert.ToByte(dr["channel2maxalarm"]) != 0)
            {
                buff += "High Alarm rh,";
                hum_hiclear = dr["channel2maxalarmvalue"].ToString().Replace(",", ".");
            }
            if (Convert.ToByte(dr["channel2minalarm"]) != 0)
            {
                buff += "Low Alarm rh,";
                hum_loclear = dr["channel2minalarmvalue"].ToString().Replace(",", ".");
            }

            if (dr["sensortype"].ToString().ToLower() == "el-wifi-th" || dr["sensortype"].ToString().ToLower() == "el-wifi-th+")
            {
                if (dr["tempunit"].ToString() == "1")
                    buff += "Dew Point(°C)";
                else
                    buff += "Dew Point(°F)";
            }

            // Every header except dew point ends with a comma, so a comma is added only when the
            // dew point header came last, before "Event". For a humidity sensor in Celsius with no
            // alarms, the header is "Name,Time,Temperature(°C),Humidity(%rh),Dew Point(°C),Event".
            if (buff.Substring(buff.Length - 1, 1) != ",")
                buff += ",";

            buff += "Event";

            if (buff.Substring(buff.Length - 1, 1) == ",")
                buff = buff.Substring(0, buff.Length - 1);

            int counter = 0;
            w.WriteLine(buff);

            // firstReading carries the first row's time forward for the second row.
            DateTime firstReading = default(DateTime);
             DateTime seconddate;
            foreach (DataRow dr2 in dt2.Rows)
            {
                counter++;
                buff = counter.ToString();
                DateTime dt_row;
                // With a known sample period, the second line's time is the first reading's time
                // plus the period rather than its own stored readingdate. Every other line uses
                // its stored time.
                if (sampleperiod>0)
                {
                    if (counter==1)
                    {
                        firstReading = Convert.ToDateTime(dr2["readingdate"]);
                        dt_row = Convert.ToDateTime(dr2["readingdate"]);
                    }
                    else
                    if (counter == 2)
                    {
                        seconddate = Convert.ToDateTime(firstReading);
                        dt_row = seconddate.AddSeconds(sampleperiod);
                    }
                    else
                    {
                        dt_row = Convert.ToDateTime(dr2["readingdate"]);
                    }
                }
                else
                {
                    dt_row = Convert.ToDateTime(dr2["readingdate"]);
                }

                // Times are written as dd/MM/yyyy HH:mm:ss, with every part except the year padded
                // to two digits.
                buff += "," + dt_row.Day.ToString().PadLeft(2, '0') + "/" + dt_row.Month.ToString().PadLeft(2, '0') +
                    "/" + dt_row.Year.ToString() + " " + dt_row.Hour.ToString().PadLeft(2, '0') +
                    ":" + dt_row.Minute.ToString().PadLeft(2, '0') + ":" + dt_row.Second.ToString().PadLeft(2, '0') + ",";
                
                // A "+" anywhere in sensortype selects the two-decimal branch for temperature. In
                // Fahrenheit, the value is first converted with globalclass.ctof.
                if (dr["sensortype"].ToString().Contains("+"))
                {
                    if (dr["tempunit"].ToString() == "1")
                        buff += string.Format("{0:0.00}", dr2["reading1"].ToString().Replace(",", ".")) + ",";
                    else
                        buff += string.Format("{0:0.00}", globalclass.ctof(Convert.ToDouble(dr2["reading1"], System.Globalization.CultureInfo.InvariantCulture))).Replace(",", ".") + ",";
                }
                else
                {
                    if (dr["tempunit"].ToString() == "1")
                        buff += string.Format("{0:0.0}", dr2["reading1"].ToString().Replace(",",".")) + ",";
                    else
                        buff += string.Format("{0:0.0}", globalclass.ctof(Convert.ToDouble(dr2["reading1"], System.Globalization.CultureInfo.InvariantCulture))).Replace(",", ".") + ",";
                }
                // The alarm threshold columns repeat the same values on every line, so each line
                // matches the header.
                if (Convert.ToByte(dr["channel1maxalarm"]) != 0)
                    buff += c_hiclear + ",";
                if (Convert.ToByte(dr["channel1minalarm"]) != 0)
                    buff += c_loclear + ",";

                if (dr["sensortype"].ToString().ToLower() == "el-wifi-th")
                    buff += string.Format("{0:0.0}", dr2["reading2"].ToString().Replace(",", ".")) + ",";
                else
                if (dr["sensortype"].ToString().ToLower() == "el-wifi-th+")
                    buff += string.Format("{0:0.00}", dr2["reading2"].ToString().Replace(",", ".")) + ",";

                if (Convert.ToByte(dr["channel2maxalarm"]) != 0)
                    buff += hum_hiclear + ",";
                if (Convert.ToByte(dr["channel2minalarm"]) != 0)
                    buff += hum_loclear + ",";

                if (dr["sensortype"].ToString().ToLower() == "el-wifi-th" || dr["sensortype"].ToString().ToLower() == "el-wifi-th+")
                {
                    // Dew point from reading1, taken as °C by the formula's constants, and
                    // reading2 as relative humidity. beta is the base-10 log of the vapour
                    // pressure in hPa from a Magnus-type formula, and dp inverts that formula. For
                    // 20 °C and 50 %: beta = 0.66077 + 0.58298 + 1.69897 − 2 = 0.94272, and dp =
                    // (−0.28195 × 237.3) / (−7.21805) ≈ 9.3 °C. A humidity of 0 makes Log10
                    // negative infinity, and dp is then not a number.
                    double beta = 0.66077+7.5* Convert.ToDouble(dr2["reading1"],System.Globalization.CultureInfo.InvariantCulture)/(237.3+ Convert.ToDouble(dr2["reading1"],System.Globalization.CultureInfo.InvariantCulture)) + Math.Log10(Convert.ToDouble(dr2["reading2"], System.Globalization.CultureInfo.InvariantCulture))-2;
                    double dp = ((0.66077-beta)*237.3/(beta-8.16077));
                    if (dr["sensortype"].ToString().Contains("+"))
                    {
                        if (dr["tempunit"].ToString() == "1")
                            buff += string.Format("{0:0.0}", dp).Replace(",", ".") + ",";
                        else
                            buff += string.Format("{0:0.0}", globalclass.ctof(dp)).Replace(",", ".") + ",";
                    }
                    else
                    {
                        if (dr["tempunit"].ToString() == "1")
                            buff += string.Format("{0:0.00}", dp).Replace(",", ".") + ",";
                        else
                            buff += string.Format("{0:0.00}", globalclass.ctof(dp)).Replace(",", ".") + ",";
                    }
                }
                buff += dr2["audit"].ToString()+",";
                // Drops the final comma left after the audit value.
                buff = buff.Substring(0, buff.Length - 1);
                w.WriteLine(buff);
            }
            w.Close();
            return origfilename.Replace(".sdf", ".txt");
        }

        /// <summary>
        /// Runs a parameterised statement on the sensor's open connection. Names and values are
        /// paired by index, so paramvals must hold at least as many entries as paramnames; extra
        /// values are ignored. Returns false and logs the message when execution fails. A missing
        /// sqlconns entry throws before the try is reached.
        /// </summary>
        public static bool executeNonQuery(string sqlComm, string[] paramnames, ArrayList paramvals, Int32 sensorid)
        {
            using (SqlCeCommand sqlcomm = new SqlCeCommand(sqlComm, sqlconns[sensorid]))
            {
                for (int i = 0; i < paramnames.Length; i++)
                {
                    sqlcomm.Parameters.AddWithValue(paramnames[i], paramvals[i]);
                }
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    Console.WriteLine("Error executing statement (non query) " + E.Message);
                    sqlcomm.Dispose();
                    return false;
                }
                sqlcomm.Dispose();
                return true;

            }
        }

        /// <summary>
        /// Closes and disposes the sensor's connection if one is present, then removes the entry.
        /// For a missing key, both steps do nothing, since Dictionary.Remove returns false rather
        /// than throwing, so the method returns true in every case.
        /// </summary>
        public static bool closeConnection(Int32 sensorid)
        {
            try
            {
                using (SqlCeConnection sqlconn = sqlconns[sensorid])
                {
                    sqlconn.Close();
                    sqlconn.Dispose();
                }
            }
            catch
            { }
            sqlconns.Remove(sensorid);
            return true;
        }

        /// <summary>
        /// Adds and opens a connection to the sensor's |DataDirectory| file. If Open fails,
        /// createSQLData rebuilds the file from the baseline and opens the same entry; only if that
        /// also fails is the entry removed and false returned. A sensor id that is already present
        /// makes Dictionary.Add throw ArgumentException before any of this.
        /// </summary>
        public static bool addConnection(Int32 sensorid, string maccode)
        {
            sqlconns.Add(sensorid, new SqlCeConnection("Data Source=|DataDirectory|\\Sensor_" + maccode + ".sdf;Password=YOUR_DATABASE_PASSWORD;"));
            try
            {
                sqlconns[sensorid].Open();
            }

            catch (Exception E)
            {
               if (createSQLData(sensorid, maccode) == false)
                {
                    sqlconns.Remove(sensorid);
                    // The log shows the MAC with its hyphens turned back into dots.
                    Console.WriteLine("Unable to open SQL data file " + E.Message + ", sensorid: " + sensorid + ", mac: " + maccode.Replace("-", "."));
                         return false;
                }
               else
                    return true;
            }
            return true;
        }


        /// <summary>
        /// Counts the rows in readings for any database file given by path. Returns -1 when the
        /// connection cannot be built or opened. Returns 0 both for an empty table and for a failed
        /// count query.
        /// </summary>
        public static int countReadings(string filename)
        {
           SqlCeConnection sqlconn=null;
            bool connok = false;
            try
            {
                sqlconn = new SqlCeConnection("Data Source=" + filename + ";Password=YOUR_DATABASE_PASSWORD;");
            }
            catch
            {
                return -1;
            }
            try
            {
                sqlconn.Open();
                connok = true;
            }
            catch 
            {
                return -1;
            }
            if (connok)
            {
                SqlCeCommand sqlcomm = new SqlCeCommand("SELECT count(*) from readings", sqlconn);
                int returnval=0;
                try
                {
                    returnval = Convert.ToInt32(sqlcomm.ExecuteScalar());
                }
                catch
                {
                }
                sqlcomm.Dispose();
                sqlconn.Close();
                sqlconn.Dispose();
                return returnval;
            }
            return -1;
        }

        /// <summary>
        /// Copies the latest reading of a file into newdr: column 4 gets its readingdate, column 2
        /// reading1, column 3 reading2 rounded to an integer when it is not null, and column 6
        /// samplestart. Column 5 is copied from dr when it is not null. "Latest" means the highest
        /// readingid, not the latest date. filename is put in front of the password unchanged, so
        /// it must already include the data source part of the connection string. With no readings,
        /// newdr is left unchanged; errors go to the caller.
        /// </summary>
        public static void getSensorInfo(string filename, ref DataRow newdr, DataRow dr)
        {
            SqlCeConnection sqlconn = new SqlCeConnection(filename + ";Password=YOUR_DATABASE_PASSWORD;");


            sqlconn.Open();
            SqlCeCommand sqlcomm = new SqlCeCommand("select top (1) readingdate, reading1, reading2, samplestart from readings order by readingid desc", sqlconn);
            SqlCeDataReader rd = sqlcomm.ExecuteReader();
            while (rd.Read())
            {
                newdr[4] = rd.GetDateTime(0);
                if (dr[5] != DBNull.Value)
                    newdr[5] = Convert.ToDateTime(dr[5]);
                newdr[2] = Convert.ToSingle(rd.GetFloat(1));
                if (rd[2] != DBNull.Value)
                {
                    newdr[3] = Convert.ToInt32(rd.GetFloat(2));
                }
                newdr[6] = rd.GetInt32(3);

            }
            rd.Close();
            rd.Dispose();
            sqlcomm.Dispose();
            sqlconn.Close();
            sqlconn.Dispose();
        }

        /// <summary>
        /// Runs the caller's scalar query on a file and returns the result as a DateTime. It
        /// returns DateTime's default value when the file cannot be opened or the query fails. A
        /// MIN or MAX over an empty table returns DBNull, which Convert.ToDateTime rejects, so that
        /// case also gives the default.
        /// </summary>
        public static DateTime getDate(string sqlcomm, string filename)
        {
            SqlCeConnection sqlconn = null;
            bool connok = false;
            DateTime returnval;
            try
            {
                sqlconn = new SqlCeConnection("Data Source=" + filename + ";Password=YOUR_DATABASE_PASSWORD;");
            }
            catch
            {
                return new DateTime();
            }
            try
            {
                sqlconn.Open();
                connok = true;
            }
            catch
            {
                return new DateTime();
            }
            if (connok)
            {
                returnval = new DateTime();
                SqlCeCommand scommand = new SqlCeCommand(sqlcomm, sqlconn);

                try
                {
                    returnval = Convert.ToDateTime(scommand.ExecuteScalar());

                }
                catch
                {
                    sqlconn.Close();
                    return new DateTime();
                }

                scommand.Dispose();
                sqlconn.Close();
                return returnval;

            }
            return new DateTime();
        }

        /// <summary>
        /// Makes sure the sensor's file has a sensors row. Returns false if the count query fails
        /// and true if rows already exist. Otherwise the settings are copied from the main database
        /// as in createSQLData, but without the *_label overrides and without newalarms. A sensor
        /// id with no row in the main database throws at dt.Rows[0].
        /// </summary>
        public static bool checkSensorTab(Int32 sensorid)
        {
            Int16 nosensors = -1;
            using (SqlCeCommand sqlcomm = new SqlCeCommand("SELECT count(*) from sensors", sqlconns[sensorid]))
            {
                try
                {
                    nosensors = Convert.ToInt16(sqlcomm.ExecuteScalar());
                }
                catch
                {
                    return false;
                }
                if (nosensors > 0)
                    return true;
            }
            DataTable dt = new DataTable();
            using (var adapter = new System.Data.OleDb.OleDbCommand("SELECT sensorname,tempunit,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,sensortype,sampleperiod from sensors where sensorid = " + sensorid.ToString(), globalclass.dbconn))
            {
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(adapter);
                da.Fill(dt);
                da.Dispose();
            }

            DataRow dr = dt.Rows[0];

            using (SqlCeCommand sqlcomm = new SqlCeCommand("INSERT INTO sensors(sensorid,sensorname,tempunit,channel1minalarm,channel1minalarmvalue,channel1maxalarm,channel1maxalarmvalue,channel2minalarm,channel2minalarmvalue,channel2maxalarm,channel2maxalarmvalue,sensortype,sampleperiod) VALUES (@sensorid,@sensorname,@tempunit,@channel1minalarm,@channel1minalarmvalue,@channel1maxalarm,@channel1maxalarmvalue,@channel2minalarm,@channel2minalarmvalue,@channel2maxalarm,@channel2maxalarmvalue,@sensortype,@sampleperiod)", sqlconns[sensorid]))
            {
                sqlcomm.Parameters.AddWithValue("@sensorid", sensorid);
                sqlcomm.Parameters.AddWithValue("@sensorname", dr["sensorname"]);
                sqlcomm.Parameters.AddWithValue("@tempunit", dr["tempunit"]);
                sqlcomm.Parameters.AddWithValue("@channel1minalarm", dr["tempminalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel1minalarmvalue", dr["tempmin"]);
                sqlcomm.Parameters.AddWithValue("@channel1maxalarm", dr["tempmaxalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel1maxalarmvalue", dr["tempmax"]);
                sqlcomm.Parameters.AddWithValue("@channel2minalarm", dr["humidminalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel2minalarmvalue", dr["humidmin"]);
                sqlcomm.Parameters.AddWithValue("@channel2maxalarm", dr["humidmaxalarm"]);
                sqlcomm.Parameters.AddWithValue("@channel2maxalarmvalue", dr["humidmax"]);
                sqlcomm.Parameters.AddWithValue("@sensortype", dr["sensortype"]);
                sqlcomm.Parameters.AddWithValue("@sampleperiod", dr["sampleperiod"]);
                try
                {
                    sqlcomm.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    Console.WriteLine("Error creating sensor data " + E.Message);
                    return false;
                }
            }
            return true;

        }

    }

}
