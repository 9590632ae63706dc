/*
 * Finds, opens and reads the program's Access-style data file through the Jet OLE DB provider, and
 * remembers where it is between runs. getdata is the entry point: it takes the path from getloc,
 * tries it with dataconnect, falls back to the file beside the program and then to the user's
 * choice in finddata, and on success writes the path back with saveconfig. The open connection is
 * kept in globalclass.dbconn, where populateConfig and closedata expect it. The remembered path
 * and the sensor view share one line of config.wft in the user's Personal folder.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace WiFi_TH
{
    class databits
    {
        /// <summary>
        /// Returns true only when some path has been opened and checked with the connection left
        /// open, so callers can query globalclass.dbconn straight away. Each successful branch
        /// rewrites config.wft so the next start finds the same file.
        /// </summary>
        public bool getdata()
        {
            //get user defined location first
            
            globalclass.datapath = getloc();
            // An empty location means getloc found neither a stored path nor the default file
            // beside the program.
            if (globalclass.datapath == "")
            {
                //just check current dir for wifidata file
                globalclass.datapath = Application.StartupPath + "\\corewifidata.bdf"; 
                if (dataconnect(globalclass.datapath, true))
                {
                    saveconfig();
                    return true;
                } 
                else
                {
                    // finddata only sets globalclass.datapath from the dialog; the file is opened
                    // by the dataconnect that follows.
                    if (finddata())
                    {
                        if (dataconnect(globalclass.datapath, true))
                        {
                            saveconfig();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                //check datapath is still good
                if (dataconnect(globalclass.datapath, true))
                {
                    saveconfig();
                    return true;
                }
                else
                {
                    // Cleared before the dialog so that, if the user cancels, the stale path is
                    // not kept in globalclass.datapath.
                    globalclass.datapath = "";
                    
                    if (finddata())
                    {
                        if (dataconnect(globalclass.datapath, true))
                        {
                            saveconfig();
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

        }

        /// <summary>
        /// Copies the first row of the config table into Config and globalclass. It needs the open
        /// connection that getdata leaves in globalclass.dbconn. It returns true even when the
        /// query fails, in which case the DataSet has no table and nothing is changed.
        /// </summary>
        public bool populateConfig()
        {
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT sensorname,sensornametitle,imgprefix,skipsections,softwarename,redval,greenval,blueval,backredval,backgreenval,backblueval,selbackredval,selbackgreenval,selbackblueval,sampleperiod,nosamples,setupfilecopy,cloudurl,listenerurl,listenerport from config", globalclass.dbconn);
            try
            {
                da.Fill(ds);
            }
            catch
            {
                MessageBox.Show("h");
            }
            da.Dispose();

            // Only the first row is used; an empty table leaves every setting at its current
            // value.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Text columns use ToString, so a null in the database becomes an empty string.
                Config.sensortitlename = ds.Tables[0].Rows[0]["sensornametitle"].ToString();
                Config.imgprefix = ds.Tables[0].Rows[0]["imgprefix"].ToString();
                Config.sensorname = ds.Tables[0].Rows[0]["sensorname"].ToString();
                Config.softwarename = ds.Tables[0].Rows[0]["softwarename"].ToString();

                if (ds.Tables[0].Rows[0]["skipsections"] != System.DBNull.Value)
                {
                    Config.skipsections = ds.Tables[0].Rows[0]["skipsections"].ToString();
                }
                else
                {
                    Config.skipsections = "";
                }

                // A null colour component is stored as -1 and not as 0, so code reading Config can
                // tell an unset colour from black.
                if (ds.Tables[0].Rows[0]["redval"] != System.DBNull.Value)
                {
                    Config.redval = Convert.ToInt32(ds.Tables[0].Rows[0]["redval"]);
                }
                else
                {
                    Config.redval = -1;
                }

                if (ds.Tables[0].Rows[0]["greenval"] != System.DBNull.Value)
                {
                    Config.greenval = Convert.ToInt32(ds.Tables[0].Rows[0]["greenval"]);
                }
                else
                {
                    Config.greenval = -1;
                }

                if (ds.Tables[0].Rows[0]["blueval"] != System.DBNull.Value)
                {
                    Config.blueval = Convert.ToInt32(ds.Tables[0].Rows[0]["blueval"]);
                }
                else
                {
                    Config.blueval = -1;
                }

                if (ds.Tables[0].Rows[0]["backredval"] != System.DBNull.Value)
                {
                    Config.backredval = Convert.ToInt32(ds.Tables[0].Rows[0]["backredval"]);
                }
                else
                {
                    Config.backredval = -1;
                }

                if (ds.Tables[0].Rows[0]["backgreenval"] != System.DBNull.Value)
                {
                    Config.backgreenval = Convert.ToInt32(ds.Tables[0].Rows[0]["backgreenval"]);
                }
                else
                {
                    Config.backgreenval = -1;
                }

                if (ds.Tables[0].Rows[0]["backblueval"] != System.DBNull.Value)
                {
                    Config.backblueval = Convert.ToInt32(ds.Tables[0].Rows[0]["backblueval"]);
                }
                else
                {
                    Config.backblueval = -1;
                }

                if (ds.Tables[0].Rows[0]["selbackredval"] != System.DBNull.Value)
                {
                    Config.selbackredval = Convert.ToInt32(ds.Tables[0].Rows[0]["selbackredval"]);
                }
                else
                {
                    Config.selbackredval = -1;
                }

                if (ds.Tables[0].Rows[0]["selbackgreenval"] != System.DBNull.Value)
                {
                    Config.selbackgreenval = Convert.ToInt32(ds.Tables[0].Rows[0]["selbackgreenval"]);
                }
                else
                {
                    Config.selbackgreenval = -1;
                }

                if (ds.Tables[0].Rows[0]["selbackblueval"] != System.DBNull.Value)
                {
                    Config.selbackblueval = Convert.ToInt32(ds.Tables[0].Rows[0]["selbackblueval"]);
                }
                else
                {
                    Config.selbackblueval = -1;
                }

                // The cloud service and the cloud listener the loggers are sent to.
                globalclass.cloudUrl = ds.Tables[0].Rows[0]["cloudurl"].ToString();
                globalclass.listenerUrl = ds.Tables[0].Rows[0]["listenerurl"].ToString();
                // Unlike the colours, a null port, sample period or sample count leaves the value
                // already held, so only columns that have a value override it.
                if (ds.Tables[0].Rows[0]["listenerport"] != System.DBNull.Value)
                {
                    globalclass.listenerPort = Convert.ToInt32(ds.Tables[0].Rows[0]["listenerport"]);
                }

                if (ds.Tables[0].Rows[0]["sampleperiod"] != System.DBNull.Value) Config.sampleperiod = Convert.ToInt32(ds.Tables[0].Rows[0]["sampleperiod"]); 
                if (ds.Tables[0].Rows[0]["nosamples"] != System.DBNull.Value) Config.nosamples = Convert.ToInt32(ds.Tables[0].Rows[0]["nosamples"]);

                
            }

            return true;
        }

        /// <summary>
        /// Finds the 32-bit Program Files folder. A pointer size of 8 means a 64-bit process, and a
        /// set PROCESSOR_ARCHITEW6432 means a 32-bit process on 64-bit Windows; either way the x86
        /// folder is returned, otherwise the plain ProgramFiles value.
        /// </summary>
        public string ProgramFilesx86()
        {
            try
            {
                if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
                {
                    return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                }
                else
                {
                    return Environment.GetEnvironmentVariable("ProgramFiles");
                }
            }
            catch
            {
                return Environment.GetEnvironmentVariable("ProgramFiles");
            }
        }

        /// <summary>
        /// Asks the user for the .bdf file. A cancelled dialog leaves FileName empty, so the method
        /// returns false and globalclass.datapath is not touched.
        /// </summary>
        public bool finddata()
        {
            MessageBox.Show("Unable to locate data file, please locate corewifidata.bdf using the following screen", "Unable to locate data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Locate Data File";
            openFileDialog.Filter = "EL-WiFi Files (*.bdf)|*.bdf";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ShowDialog();

            if (openFileDialog.FileName != null && openFileDialog.FileName != "")
            {
                globalclass.datapath = openFileDialog.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the first line of config.wft, split on '|': the first field is the data path and
        /// the second the sensor view. For "a.bdf|compact" it returns "a.bdf" and sets sensorview
        /// to "compact"; for "a.bdf" or "a.bdf|" the view becomes "normal" and the file is
        /// rewritten.
        /// </summary>
        public string getloc()
        {
            string systempath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            try {
                string location;
                TextReader tr = new StreamReader(systempath + "\\config.wft");
                string line = tr.ReadLine();
                tr.Close();
                tr.Dispose();
                // An empty file gives a null line, and Split then throws, so that case also ends
                // in the catch below.
                string[] data = line.Split('|');
                location = data[0].Replace(Environment.NewLine, "");

                if (data.Length > 1)
                {
                    globalclass.sensorview = data[1].ToString().Replace(Environment.NewLine, "");
                    if (globalclass.sensorview == "")
                    {
                        globalclass.sensorview = "normal";
                        // saveconfig writes the globalclass.datapath held at this moment, since
                        // getdata stores the returned location only after this method returns.
                        saveconfig();
                    }

                } else
                {
                    globalclass.sensorview = "normal";
                    saveconfig();
                }

                return location;
            }
            catch
            {
                // Any failure, such as a missing config.wft, falls back to the default file beside
                // the program, or to an empty string when it is not there.
                globalclass.sensorview = "normal"; 

                if (File.Exists(Application.StartupPath + "\\corewifidata.bdf"))
                {
                    return Application.StartupPath + "\\corewifidata.bdf";
                }
                else
                {
                    return "";
                }
            }
            

            
        }

        /// <summary>
        /// Creates a new connection in globalclass.dbconn for the given path and opens it,
        /// returning false when building or opening it throws. With keepopen false the connection
        /// is closed again once checkver has run, so the call only tests the file; with true it
        /// stays open for later queries.
        /// </summary>
        public bool dataconnect(string datapath, bool keepopen)
        {
            try
            {
                globalclass.dbconn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + datapath + ";");
            }
            catch
            {
                return false;
            }

            try
            {
                globalclass.dbconn.Open();
            }
            catch
            {
                return false;
            }

            if (keepopen == false)
            {
                if (checkver() == true)
                {
                    globalclass.dbconn.Close();
                    return true;
                }
                else
                {
                    globalclass.dbconn.Close();

                    return false;
                }
            }
            else
            {
                //dont automatically close. assume keep open so we dont start closing underlying data
                if (checkver() == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Brings an older data file up to date by adding the firmwarelink column and filling it.
        /// When the column already exists the ALTER throws, so the first UPDATE in that block is
        /// skipped; the second block runs in either case. The result is true whatever these
        /// statements do.
        /// </summary>
        public bool checkver()
        {
            //check new columns exist if not, create them.
            try
            {
                OleDbCommand objcmd = new OleDbCommand("ALTER TABLE config add column firmwarelink varchar(255)", globalclass.dbconn);
                objcmd.ExecuteNonQuery();
                objcmd = new OleDbCommand("UPDATE config set firmwarelink = 'http://download.firmware.example' where firmwarelink is null or firmwarelink = 'http://www...'", globalclass.dbconn);
                objcmd.ExecuteNonQuery();
            }
            catch
            {
               
            }

            try
            {
                OleDbCommand objcmd = new OleDbCommand("UPDATE config set firmwarelink = 'http://download.firmware.example' where firmwarelink = 'http://www.cloud.example/downloads'", globalclass.dbconn);
                objcmd.ExecuteNonQuery();
            }
            catch
            {

            }

            return true;
        }

        /// <summary>
        /// Closes the shared connection and returns false if Close throws, which includes the case
        /// where no connection was ever made.
        /// </summary>
        public bool closedata()
        {
            try
            {
                globalclass.dbconn.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites config.wft with the single line "datapath|sensorview" that getloc reads back.
        /// The folder is created first in case it is missing; errors while writing the file are not
        /// caught here.
        /// </summary>
        public void saveconfig()
        {
            string systempath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            try {
                System.IO.Directory.CreateDirectory(systempath);
            } catch
            {

            }
            TextWriter tw = new StreamWriter(systempath + "\\config.wft");
            tw.WriteLine(globalclass.datapath + "|" + globalclass.sensorview);
            tw.Close();
            tw.Dispose();
                
        }
    }
}
