/*
 * Sends a sensor its final settings over serialPort1, reads back its address, sets its clock and
 * records it in the sensors table through globalclass.dbconn. runFinalSave runs one of two command
 * sequences chosen by retry; both end in the same #MR, #TS and #TC steps, then an UPDATE of a
 * known address or an INSERT of a new one. Each step writes a command, zeroes retryval, enables
 * checktimer and spins on Application.DoEvents until the shared field checkit reaches a threshold,
 * whose exact value picks the next step. A 100 leads to an #AK exchange that can restart the
 * sequence, and any exception returns false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Web.Services;
using System.IO.Ports;

namespace WiFi_TH
{
    public partial class serialportform : Form
    {
        /// <summary>
        /// Doubles every single quote so a value can sit between quotes in the SQL text built
        /// below, and turns null into an empty string instead of throwing. Example: it's becomes
        /// it''s. Numeric settings in the same statements are appended with ToString and never pass
        /// through here.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the success flag left by the database step, or false when a serial exchange
        /// fails or anything throws. retry "1" goes straight to reading the address; any other
        /// value, null included, first sends paramstring with #SC= and the set-up commands.
        /// serialPort1 must already be open for the first write, and globalclass.dbconn must accept
        /// queries: a write on a closed port or a failing query outside the inner try blocks
        /// throws, and the outer catch turns that into false. The call does not return until the
        /// whole exchange is over, while DoEvents keeps the window processing messages.
        /// </summary>
        public bool runFinalSave(string retry, string paramstring)
        {
            // Replies are read from readingval.Text after each wait, so it is emptied before a
            // command goes out to keep earlier text out of the parse.
            readingval.Text = "";
            // whatdoin is set to 5 before any command is sent and is not changed again anywhere in
            // this method.
            whatdoin = 5;
            // retries is declared once per call, so in the retry branch it keeps counting failed
            // #TC exchanges across restarts of the outer loop instead of starting again at 0.
            int retries = 0;
            // success stays false unless the database step sets it; every break out of the outer
            // loops ends up returning this value at the bottom of the method.
            bool success = false;
            try
            {
                // Exact string comparison: only "1" selects the short sequence, while "0", an
                // empty string or null all take the full set-up branch.
                if (retry == "1")
                {
                    // Left only by a break, by the return after the save, or by an exception. A
                    // completed #AK exchange either sets restart and continues here, or falls
                    // through to the end of the loop body, so in both cases the address read
                    // starts over.
                    while (true)
                    {
                        // checkit is put at 3, the state the #MR wait below counts up from;
                        // success for that wait is exactly 5.
                        checkit = 3;
                        readingval.Text = "";
                        if (checkit == 3)
                        {
                            readingval.Text = "";
                            // SerialPort.WriteLine appends the port's own NewLine after this text,
                            // so each command goes out with Environment.NewLine followed by that
                            // terminator.
                            serialPort1.WriteLine("#MR" + Environment.NewLine);
                            // Every command repeats the same pattern: clear the reply text, write,
                            // zero retryval, enable checktimer, then wait. retryval is reset each
                            // time so no value left from an earlier wait carries into this one.
                            retryval = 0;
                            checktimer.Enabled = true;
                            // This loop never changes checkit itself; it ends only when code run
                            // while DoEvents pumps messages raises checkit to 5 or more. Because
                            // DoEvents also processes user input, the form stays usable during the
                            // wait.
                            while (checkit < 5)
                            {
                                Application.DoEvents();
                            }
                            // checktimer is switched off as soon as the wait ends and is enabled
                            // again only for the next command's wait.
                            checktimer.Enabled = false;

                            // The wait ends on any value of 5 or more, but only exactly 5 means
                            // the address arrived; 100 selects the #AK path further down and any
                            // other value fails.
                            if (checkit == 5)
                            {
                                // Cuts the text from the first "#MR:1", removes the "#MR:1:"
                                // prefix and trims whitespace, leaving the address. Example:
                                // "noise#MR:1:AA-BB-CC\r\n" becomes "AA-BB-CC". If "#MR:1" is
                                // absent, IndexOf gives -1, Substring throws
                                // ArgumentOutOfRangeException and the outer catch returns false.
                                readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#MR:1")).Replace("#MR:1:", "").Trim();
                                // The address is kept in both globalclass.macaddress and
                                // testmacaddress; every query below finds the sensor's rows by
                                // matching macaddress.
                                globalclass.macaddress = readingval.Text;
                                globalclass.testmacaddress = globalclass.macaddress;

                                // no ends up as the sensor's existing sensorno or the next free
                                // number for a new sensor, and alreadyexists later chooses between
                                // UPDATE and INSERT.
                                int no;
                                bool alreadyexists = false;

                                // count(*) always returns one row, so ExecuteScalar yields a
                                // number here, 0 when the address is not yet in the table.
                                OleDbCommand noofsensor = new OleDbCommand("SELECT count(*) from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                if (Convert.ToInt32(noofsensor.ExecuteScalar()) > 0)
                                {
                                    // A known address keeps its stored sensorno rather than
                                    // receiving a new one.
                                    noofsensor = new OleDbCommand("SELECT sensorno from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);
                                    no = Convert.ToInt32(noofsensor.ExecuteScalar());
                                    alreadyexists = true;
                                }
                                else
                                {
                                    // A new address gets one above the current highest sensorno.
                                    // Example: highest sensorno 7 gives 8; on an empty table max()
                                    // returns NULL, seen as DBNull, so no starts at 0 and becomes
                                    // 1.
                                    noofsensor = new OleDbCommand("SELECT max(sensorno) from sensors", globalclass.dbconn);
                                    if (noofsensor.ExecuteScalar() != System.DBNull.Value)
                                    {
                                        // The same query is executed a second time to read the
                                        // value just tested against DBNull.
                                        no = Convert.ToInt32(noofsensor.ExecuteScalar());
                                    }
                                    else
                                    {
                                        no = 0;
                                    }
                                    no = no + 1;
                                }
                                // The lookup command is disposed once no and alreadyexists are
                                // settled.
                                noofsensor.Dispose();

                                // Seconds from 1970-01-01 00:00:00 to the local clock reading,
                                // since DateTime.Now is local time and the subtraction ignores
                                // time zones. Example: a clock one day and 30 seconds past the
                                // base gives 86400 + 30 = 86430.
                                DateTime BaseDateJS = new DateTime(1970, 1, 1, 0, 0, 0);
                                DateTime NowJS = DateTime.Now;

                                TimeSpan ts = NowJS.Subtract(BaseDateJS);
                                // Convert.ToInt32 rounds fractional seconds to the nearest whole
                                // number, ties to even, so 86430.6 becomes 86431; a total past the
                                // int range throws OverflowException and the call returns false.
                                int utctime = Convert.ToInt32(ts.TotalSeconds);

                                readingval.Text = "";
                                // Sends the clock value as #TS=<seconds>, for example #TS=86430.
                                serialPort1.WriteLine("#TS=" + utctime + Environment.NewLine);
                                retryval = 0;
                                checktimer.Enabled = true;
                                // The wait continues from the 5 left by #MR; exactly 7 moves on to
                                // #TC, 100 leads to #AK and any other value fails.
                                while (checkit < 7)
                                {
                                    Application.DoEvents();
                                }
                                checktimer.Enabled = false;
                                if (checkit == 7)
                                {
                                    // restart records that an #AK exchange inside the #TC loop
                                    // completed with 101, so the outer loop runs again from #MR
                                    // once this loop is left.
                                    bool restart = false;
                                    // Repeats #TC until it answers 9, a 100 path finishes, or
                                    // three failed exchanges have been counted across the call.
                                    while (true)
                                    {
                                        readingval.Text = "";
                                        serialPort1.WriteLine("#TC" + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        // Ends at 9 or more; 9 leads to the save, 100 to #AK, and
                                        // any other value counts as a retry.
                                        while (checkit < 9)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;

                                        if (checkit == 9)
                                        {
                                            // checkit is moved to 11 for the database work that
                                            // follows.
                                            checkit = 11;
                                            if (checkit == 11)
                                            {
                                                // Known address: the sensor's data is rebuilt and
                                                // its row rewritten in place; otherwise a new row is
                                                // inserted with sensorno no.
                                                if (alreadyexists)
                                                {
                                                    int sensorid2;

                                                    // sensorid identifies the row for the data rebuild;
                                                    // the match by address relies on the count check
                                                    // above having found at least one row.
                                                    OleDbCommand getit = new OleDbCommand("SELECT sensorid from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);



                                                    // If sensorid is NULL the rebuild is skipped and
                                                    // success stays false, yet the UPDATE and DELETE
                                                    // below still run.
                                                    if (getit.ExecuteScalar() != System.DBNull.Value)
                                                    {

                                                        sensorid2 = Convert.ToInt32(getit.ExecuteScalar());

                                                        getit.Dispose();
                                                        // success is raised before the rebuild, so only a
                                                        // failure in the steps below can clear it again.
                                                        success = true;

                                                        // The data is recreated before the row is
                                                        // updated. A failure shows a message and clears
                                                        // success, but the UPDATE and DELETE still run.
                                                        if (globalclass.useSQL)
                                                        {
                                                            if (!sqlBits.replaceSQLdata(sensorid2, true))
                                                            {
                                                                System.Windows.Forms.MessageBox.Show("Error creating SQL data file");
                                                                success = false;
                                                            }
                                                            else
                                                            {
                                                                // deleteAllData runs only after replaceSQLdata
                                                                // reported true, and recreateData is raised only
                                                                // after both calls.
                                                                sqlBits.deleteAllData(sensorid2);
                                                                globalclass.recreateData = true;
                                                            }
                                                        }
                                                        else if (!globalclass.createCSV(sensorid2, false, true, true, false))
                                                        {
                                                            // Reached when useSQL is false and
                                                            // globalclass.createCSV returns false for sensorid2
                                                            // with the four flags shown.
                                                            System.Windows.Forms.MessageBox.Show("Error creating data file");
                                                            success = false;
                                                        }
                                                    }

                                                    // Rewrites every stored setting for the address from
                                                    // the globalclass values, with dateadded from the
                                                    // database's now(), updated set to 0 and
                                                    // oldsampleperiod equal to sampleperiod. Temperature
                                                    // values have commas replaced by dots, so 21,5 under
                                                    // a comma-decimal culture is sent as 21.5. The
                                                    // humidmin_label and humidmax_label columns take
                                                    // tempmin2_label and tempmax2_label. sensorname and
                                                    // networkadaptor are quoted with Replace rather than
                                                    // escapeSql, so a null in either throws and the
                                                    // outer catch returns false.
                                                    getit = new OleDbCommand("UPDATE sensors set sensorname = '" + globalclass.sensorname.Replace("'",  "''") + "', tempunit = " + globalclass.tempunit.ToString()
                                                        + ", ipaddress = '" + escapeSql(globalclass.sensorip) + "', dateadded = now(), sampleperiod = " + globalclass.sampleperiod.ToString()
                                                        + ", oldsampleperiod = " + globalclass.sampleperiod.ToString() + ", nosamples = " + globalclass.nosamples.ToString()
                                                        + ", tempminalarm = " + globalclass.tempminalarm.ToString()
                                                        + ", tempmin = " + globalclass.tempmin.ToString().Replace(",", ".")
                                                        + ", tempmaxalarm = " + globalclass.tempmaxalarm.ToString()
                                                        + ", tempmax = " + globalclass.tempmax.ToString().Replace(",", ".")
                                                        + ", humidminalarm = " + globalclass.humidminalarm.ToString()
                                                        + ", humidmin = " + globalclass.humidmin.ToString()
                                                        + ", humidmaxalarm = " + globalclass.humidmaxalarm.ToString()
                                                        + ", humidmax = " + globalclass.humidmax.ToString()
                                                        + ", tempalarmhold = " + globalclass.tempalarmhold.ToString()
                                                        + ", humidalarmhold = " + globalclass.humidalarmhold.ToString()
                                                        + ", updated = 0, ssid = '" + escapeSql(globalclass.ssid) + "', sensortype = '" + escapeSql(globalclass.sensortype) + "', firmwareversion = '" + escapeSql(globalclass.sensorfv) + "', probetype = " + globalclass.probetype.ToString() + ", alarmdelay = " + globalclass.alarmdelay.ToString() + ", audit = " + globalclass.audit.ToString() + ", adaptorname = '" + globalclass.networkadaptor.Replace("'","''") + "', tempmin_label = " + globalclass.tempmin_label.ToString().Replace(",", ".") + ", tempmax_label = " + globalclass.tempmax_label.ToString().Replace(",", ".") + ", humidmin_label = " + globalclass.tempmin2_label.ToString().Replace(",", ".") + ", humidmax_label = " + globalclass.tempmax2_label.ToString().Replace(",", ".") + ", maxnoprobes = " + globalclass.noprobes.ToString() + ", fullsensorfv = '" + escapeSql(globalclass.fullsensorfv.ToString()) + "' where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                                    // A failed UPDATE is shown with the database message
                                                    // and clears success, but the DELETE below still
                                                    // runs.
                                                    try
                                                    {
                                                        getit.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {


                                                        System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                        success = false;
                                                    }

                                                    // Removes every sensorsup row for this address; a
                                                    // failure is reported the same way and also clears
                                                    // success.
                                                    getit = new OleDbCommand("DELETE from sensorsup where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                                    try
                                                    {
                                                        getit.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                        success = false;
                                                    }
                                                }
                                                else
                                                {
                                                    // New address: so is one above the highest so in the
                                                    // table, or 1 when max() returns NULL on an empty
                                                    // table. Example: highest so 4 gives 5.
                                                    int so;

                                                    OleDbCommand getSO = new OleDbCommand("SELECT max(so) from sensors", globalclass.dbconn);


                                                    // ExecuteScalar is run twice, once for the NULL test
                                                    // and once to read the value.
                                                    if (getSO.ExecuteScalar() != System.DBNull.Value)
                                                    {
                                                        so = Convert.ToInt32(getSO.ExecuteScalar()) + 1;


                                                    }
                                                    else
                                                    {
                                                        so = 1;

                                                    }

                                                    int intsensorid;



                                                    // intsensorid stays -1 until the new row's id is
                                                    // read; errored records a failed INSERT or id lookup
                                                    // and stops the data creation.
                                                    intsensorid = -1;
                                                    bool errored = false;



                                                    // Lists 34 columns with 34 values in the same order,
                                                    // so a column added here needs its value at the same
                                                    // position. Text values are quoted and numbers and
                                                    // now() are not; sampleperiod fills both
                                                    // sampleperiod and oldsampleperiod, updated is 0 and
                                                    // so comes from the step above. Temperature values
                                                    // get the same comma-to-dot change as in the UPDATE.
                                                    OleDbCommand getit2 = new OleDbCommand("INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion,probetype,alarmdelay,audit,adaptorname,tempmin_label,tempmax_label,humidmin_label,humidmax_label,maxnoprobes,fullsensorfv) VALUES ("
                                                       + no.ToString() + ",'"
                                                       + escapeSql(globalclass.macaddress.ToString()) + "','"
                                                        + globalclass.sensorname.Replace("'", "''") + "',"
                                                       + globalclass.tempunit.ToString() + ",'"
                                                       + escapeSql(globalclass.sensorip.ToString()) + "',now(),"
                                                       + globalclass.sampleperiod.ToString() + ","
                                                       + globalclass.sampleperiod.ToString() + ","
                                                       + globalclass.nosamples.ToString() + ","
                                                       + globalclass.tempminalarm.ToString() + ","
                                                       + globalclass.tempmin.ToString().Replace(",", ".") + ","
                                                       + globalclass.tempmaxalarm.ToString() + ","
                                                       + globalclass.tempmax.ToString().Replace(",", ".") + ","
                                                       + globalclass.humidminalarm.ToString() + ","
                                                       + globalclass.humidmin.ToString() + ","
                                                       + globalclass.humidmaxalarm.ToString() + ","
                                                       + globalclass.humidmax.ToString() + ","
                                                       + globalclass.tempalarmhold.ToString() + ","
                                                       + globalclass.humidalarmhold.ToString() + ",0," + so.ToString() + ",'" + escapeSql(globalclass.ssid) + "','" + escapeSql(globalclass.sensortype) + "','" + escapeSql(globalclass.sensorfv) + "'," + globalclass.probetype.ToString() + "," + globalclass.alarmdelay.ToString() + "," + globalclass.audit.ToString() + ",'" + globalclass.networkadaptor.Replace("'", "''") + "'," + globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") + "," + globalclass.noprobes.ToString() + ",'" + escapeSql(globalclass.fullsensorfv.ToString()) + "')", globalclass.dbconn);

                                                   // The INSERT's exception text is kept in debug and
                                                   // shown in the message built when errored is set.
                                                   try
                                                    {
                                                        getit2.ExecuteNonQuery();
                                                    }
                                                    catch(Exception e)
                                                    {
                                                        debug = e.Message.ToString(); 

                                                       errored = true;
                                                    }

                                                    if (!errored)
                                                    {

                                                        // max(sensorid) yields a single id for the address
                                                        // even when more than one row carries it.
                                                        getit2 = new OleDbCommand("SELECT max(sensorid) from sensors where macaddress = '" + escapeSql(globalclass.macaddress) + "'", globalclass.dbconn);

                                                        // A NULL result makes Convert.ToInt32 throw
                                                        // InvalidCastException, which sets errored and
                                                        // leaves intsensorid at -1.
                                                        try
                                                        {
                                                            intsensorid = Convert.ToInt32(getit2.ExecuteScalar());
                                                        }
                                                        catch
                                                        {
                                                            errored = true;
                                                            
                                                        }

                                                        if (!errored)
                                                        {
                                                            // The folder is the user's Personal folder joined
                                                            // with Config.softwarename; archiveIt is called with
                                                            // it and the new id before createData runs.
                                                            string strAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                                            string strAppDataPath2 = System.IO.Path.Combine(strAppDataPath, Config.softwarename);

                                                            globalclass.archiveIt(strAppDataPath2, intsensorid);

                                                            // recreateData and success are raised together only
                                                            // when createData reports true; a false result
                                                            // leaves success false and shows a message.
                                                            if (!globalclass.createData(intsensorid))
                                                            {
                                                                System.Windows.Forms.MessageBox.Show("Error Creating Data File");
                                                            }
                                                            else
                                                            {
                                                                globalclass.recreateData = true;
                                                                success = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The row was inserted but its id could not be read;
                                                            // success stays false and the DELETE below targets
                                                            // sensorid -1.
                                                            System.Windows.Forms.MessageBox.Show("Error identifying sensor");                                                            
                                                        }
                                                    }
                                                    else
                                                    {
                                                     

                                                        // Shows the saved exception text followed by an
                                                        // INSERT listing only the columns through
                                                        // firmwareversion, built from the same values; this
                                                        // text is only displayed and never executed.
                                                        System.Windows.Forms.MessageBox.Show("Error saving sensor data" + Environment.NewLine + Environment.NewLine 

                                                        + "Error Message: "+ debug + Environment.NewLine + Environment.NewLine 
                                                        + "INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion) VALUES ("
                                                       + no.ToString() + ",'"
                                                       + globalclass.macaddress.ToString() + "','"
                                                        + globalclass.sensorname.Replace("'", "''") + "',"
                                                       + globalclass.tempunit.ToString() + ",'"
                                                       + globalclass.sensorip.ToString() + "',now(),"
                                                       + globalclass.sampleperiod.ToString() + ","
                                                       + globalclass.sampleperiod.ToString() + ","
                                                       + globalclass.nosamples.ToString() + ","
                                                       + globalclass.tempminalarm.ToString() + ","
                                                       + globalclass.tempmin.ToString().Replace(",", ".") + ","
                                                       + globalclass.tempmaxalarm.ToString() + ","
                                                       + globalclass.tempmax.ToString().Replace(",", ".") + ","
                                                       + globalclass.humidminalarm.ToString() + ","
                                                       + globalclass.humidmin.ToString() + ","
                                                       + globalclass.humidmaxalarm.ToString() + ","
                                                       + globalclass.humidmax.ToString() + ","
                                                       + globalclass.tempalarmhold.ToString() + ","
                                                       + globalclass.humidalarmhold.ToString() + ",0," + so.ToString() + ",'" + globalclass.ssid + "','" + globalclass.sensortype + "','" + globalclass.sensorfv + "')");
                                                    }

                                                    // Deletes sensorsup rows by the new id, which is
                                                    // still -1 after a failed INSERT or id lookup.
                                                    // Errors are shown but do not change success.
                                                    getit2 = new OleDbCommand("DELETE from sensorsup where sensorid = " + intsensorid.ToString(), globalclass.dbconn);

                                                    try
                                                    {
                                                        getit2.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                    }

                                                    // The same DELETE is sent a second time with the
                                                    // same error handling.
                                                    getit2 = new OleDbCommand("DELETE from sensorsup where sensorid = " + intsensorid.ToString(), globalclass.dbconn);

                                                    try
                                                    {
                                                        getit2.ExecuteNonQuery();
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                    }

                                                }

                                                // The save step always leaves the method here with
                                                // whatever success it reached, without going back
                                                // through the loops.
                                                noofsensor.Dispose();
                                            
                                                return success;
                                            }
                                            else if (checkit == 100)
                                            {
                                                globalclass.macaddress = null;
                                                if (!serialPort1.IsOpen)
                                                {
                                                    serialPort1.Open();
                                                }
                                                serialPort1.WriteLine("#AK" + Environment.NewLine);
                                                retryval = 0;
                                                readingval.Text = "";
                                                checktimer.Interval = 500;
                                                checktimer.Enabled = true;
                                                while (checkit < 101)
                                                {
                                                    Application.DoEvents();
                                                }
                                                checktimer.Enabled = false;

                                                if (checkit == 101)
                                                {
                                                    restart = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    System.Windows.Forms.MessageBox.Show("Failed to send data to sensor, please restart and try again", "Error Sending Data To Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                                    success = false;
                                                    break;

                                                }
                                            }
                                            else
                                            {
                                                globalclass.macaddress = null;
                                                System.Windows.Forms.MessageBox.Show("Failed to send data to sensor, please restart and try again", "Error Sending Data To Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                                success = false;
                                                break;
                                            }
                                        }
                                        else if (checkit == 100)
                                        {
                                            // #TC answered 100: the port is reopened if it was
                                            // closed and #AK is sent, with checktimer set to a 500
                                            // ms interval for this wait, which ends at 101 or
                                            // more.
                                            if (!serialPort1.IsOpen)
                                            {
                                                serialPort1.Open();
                                            }
                                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                                            retryval = 0;
                                            readingval.Text = "";
                                            checktimer.Interval = 500;
                                            checktimer.Enabled = true;
                                            while (checkit < 101)
                                            {
                                                Application.DoEvents();
                                            }
                                            checktimer.Enabled = false;

                                            // 101 sets restart and leaves the #TC loop, so the
                                            // outer loop starts again from #MR; any other value
                                            // ends the call with false and no message.
                                            if (checkit == 101)
                                            {
                                                restart = true;
                                                break;
                                            }
                                            else
                                            {
                                                success = false;
                                                break;
                                            }

                                        }
                                        else
                                        {
                                            // Any other #TC result counts as one failure; the
                                            // third failure across the call ends the loop with
                                            // false, otherwise #TC is sent again.
                                            retries = retries + 1;
                                            if (retries >= 3)
                                            {
                                                success = false;
                                                break;
                                            }
                                        }
                                    }

                                    noofsensor.Dispose();
                                    // Reaching here means the #TC loop ended without a save: a
                                    // completed #AK restarts from #MR, and everything else leaves
                                    // the outer loop and returns false.
                                    if (restart)
                                    {
                                        continue;
                                    }
                                    break;
                                }
                                else if (checkit == 100)
                                {
                                    // #TS answered 100: #AK is sent the same way; 101 lets
                                    // execution fall to the end of the outer loop body, which
                                    // repeats the sequence from #MR, and any other value ends with
                                    // false.
                                    if (!serialPort1.IsOpen)
                                    {
                                        serialPort1.Open();
                                    }
                                    serialPort1.WriteLine("#AK" + Environment.NewLine);
                                    retryval = 0;
                                    readingval.Text = "";
                                    checktimer.Interval = 500;
                                    checktimer.Enabled = true;
                                    while (checkit < 101)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;

                                    if (checkit != 101)
                                    {
                                        success = false;
                                        break;
                                    }

                                }
                                else
                                {
                                    // Any #TS result other than 7 or 100 ends the call with false.
                                    success = false;
                                    break;
                                }
                            }
                            else if (checkit == 100)
                            {
                                // #MR answered 100: the same #AK exchange; 101 repeats from #MR,
                                // anything else fails.
                                if (!serialPort1.IsOpen)
                                {
                                    serialPort1.Open();
                                }
                                serialPort1.WriteLine("#AK" + Environment.NewLine);
                                retryval = 0;
                                readingval.Text = "";
                                checktimer.Interval = 500;
                                checktimer.Enabled = true;
                                while (checkit < 101)
                                {
                                    Application.DoEvents();
                                }
                                checktimer.Enabled = false;

                                if (checkit != 101)
                                {
                                    success = false;
                                    break;
                                }

                            }
                            else
                            {
                                // Any #MR result other than 5 or 100 ends the call with false.
                                success = false;
                                break;
                            }
                        }
                        else if (checkit == 100)
                        {
                            if (!serialPort1.IsOpen)
                            {
                                serialPort1.Open();
                            }
                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                            retryval = 0;
                            readingval.Text = "";
                            checktimer.Interval = 500;
                            checktimer.Enabled = true;
                            while (checkit < 101)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;

                            if (checkit != 101)
                            {
                                success = false;
                                break;
                            }

                        }
                        else
                        {
                            success = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Full set-up sequence: #SC, #GT, #ST, the optional probe and alarm commands,
                    // #SK, then the same #MR, #TS and #TC steps as the retry branch. A completed
                    // #AK at almost any step brings this loop back to resending #SC with the same
                    // paramstring.
                    while (true)
                    {
                        // paramstring is sent unchanged after #SC=; checkit is zeroed after the
                        // write and the wait below ends at 1 or more.
                        serialPort1.WriteLine("#SC=" + paramstring + Environment.NewLine);
                        checkit = 0;
                        retryval = 0;
                        checktimer.Enabled = true;
                        while (checkit < 1)
                            Application.DoEvents();
                        checktimer.Enabled = false;
                        retryval = 0;

                        // #SC answered exactly 1: move on to #GT; 100 and other values are handled
                        // at the end of this block.
                        if (checkit == 1)
                        {
                            // checkit is set to 18 so the #GT wait counts up to 19.
                            checkit = 18;
                            readingval.Text = "";
                            if (globalclass.sampleperiod < 3600)
                            {
                                serialPort1.WriteLine("#GT" + Environment.NewLine);
                            }
                            else
                            {
                                serialPort1.WriteLine("#GT" + Environment.NewLine);
                            }
                            retryval = 0;
                            checktimer.Enabled = true;
                            while (checkit < 19)
                                Application.DoEvents();
                            checktimer.Enabled = false;
                            // #GT answered 19: its reply is parsed and echoed back in #ST.
                            if (checkit == 19)
                            {
                                // Drops the "#GT:1:" prefix and splits the rest on commas; only
                                // the first field is used. Example: "#GT:1:120,7" gives
                                // substrings[0] = "120". With no comma the whole remainder becomes
                                // that field.
                                string temp1 = readingval.Text.Replace("#GT:1:", ""); char delimiter = ','; string[] substrings = temp1.Split(delimiter);

                                // checkit goes to 20 and the reply text is cleared, so the #ST
                                // wait counts up to 21.
                                checkit = 20; readingval.Text = "";
                                // The first #GT field is sent back with a second value chosen by
                                // sampleperiod: under 3600 appends 15, otherwise 30. Example:
                                // sampleperiod 600 with field "120" sends #ST=120,15, while
                                // sampleperiod 3600 sends #ST=120,30.
                                if (globalclass.sampleperiod < 3600)
                                {
                                    serialPort1.WriteLine("#ST=" + substrings[0] + ",15" + Environment.NewLine);
                                }
                                else
                                {
                                    serialPort1.WriteLine("#ST=" + substrings[0] + ",30" + Environment.NewLine);
                                }
                                retryval = 0;
                                checktimer.Enabled = true;
                                while (checkit < 21) Application.DoEvents();
                                checktimer.Enabled = false;

                                // #ST answered 21: the optional commands follow, and okos turns
                                // false when one of them reports its failure value.
                                if (checkit == 21)
                                {
                                    bool okos = true;


                                    // The probe type is sent only when probetype is positive and
                                    // the lowered sensortype contains el-wifi-tp anywhere in it.
                                    if ((globalclass.probetype > 0) && (globalclass.sensortype.ToLower().Contains("el-wifi-tp")))
                                    {

                                        readingval.Text = "";
                                        serialPort1.WriteLine("#TP=" + globalclass.probetype.ToString() + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 23) Application.DoEvents();
                                        checktimer.Enabled = false;

                                        retryval = 0;
                                        // checkit is still 21 when this wait starts, so it ends at
                                        // 23 or more; only 24 counts as failure and any other
                                        // value continues.
                                        if (checkit == 24)
                                        {
                                            okos = false;
                                        }
                                    }

                                    // A failed #TP leaves the outer loop, so the call returns
                                    // false.
                                    if (!okos)
                                    {
                                        break;
                                    }

                                    // Unlike the #TP test this is an exact match after lowering
                                    // case, so only the el-wifi-tc type receives the #SM, #SP and
                                    // #AS commands.
                                    if (globalclass.sensortype.ToLower() == "el-wifi-tc")
                                    {
                                        // Sends audit with #SM; checkit starts at 23 and the wait
                                        // ends at 25 or more.
                                        checkit = 23;
                                        readingval.Text = "";
                                        serialPort1.WriteLine("#SM=" + globalclass.audit.ToString() + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 25) Application.DoEvents();
                                        checktimer.Enabled = false;

                                        retryval = 0;
                                        // 26 fails and breaks out of the outer loop. Any other
                                        // value goes on to #SP with probetype, waiting from 25 for
                                        // 27 or more, where 28 fails the same way.
                                        if (checkit == 26)
                                        {
                                            okos = false;
                                            break;
                                        }
                                        else
                                        { checkit = 25; readingval.Text = ""; serialPort1.WriteLine("#SP=" + globalclass.probetype.ToString() + Environment.NewLine); retryval = 0; checktimer.Enabled = true; while (checkit < 27) Application.DoEvents(); checktimer.Enabled = false; retryval = 0; if (checkit == 28) { okos = false; break; }; }

                                        // Sends the alarm settings with alarmdelay repeated in the
                                        // last two fields. Example: alarmdelay 5 sends
                                        // #AS=1,,,,5,5. The wait runs from 27 to 29 or more, and
                                        // 30 is the failure value.
                                        checkit = 27;
                                        readingval.Text = "";
                                        serialPort1.WriteLine("#AS=1,,,," + globalclass.alarmdelay.ToString() + "," + globalclass.alarmdelay.ToString() + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 29) Application.DoEvents();
                                        checktimer.Enabled = false;

                                        retryval = 0;
                                        if (checkit == 30)
                                        {
                                            okos = false;
                                            break;
                                        }
                                    }



                                    // checkit is reset to 1 before #SK, whatever the optional
                                    // steps left it at, so the wait counts up to 3 and exactly 3
                                    // continues.
                                    checkit = 1;
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#SK" + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 3)
                                        Application.DoEvents();
                                    checktimer.Enabled = false;
                                    retryval = 0;
                                    readingval.Text = "";

                                    // #SK answered 3: the address is read and stored exactly as in
                                    // the retry branch.
                                    if (checkit == 3)
                                    {
                                        readingval.Text = "";
                                        serialPort1.WriteLine("#MR" + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 5)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;

                                        if (checkit == 5)
                                        {
                                            // Same address parse as the retry branch; a reply
                                            // without "#MR:1" throws and the outer catch returns
                                            // false.
                                            readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#MR:1")).Replace("#MR:1:", "").Trim();
                                            globalclass.macaddress = readingval.Text;
                                            globalclass.testmacaddress = globalclass.macaddress;

                                            int no;
                                            bool alreadyexists = false;

                                            // Same lookup as above: a known address keeps its
                                            // sensorno, and a new one gets max(sensorno) + 1, or 1
                                            // on an empty table.
                                            OleDbCommand noofsensor = new OleDbCommand("SELECT count(*) from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                            if (Convert.ToInt32(noofsensor.ExecuteScalar()) > 0)
                                            {
                                                noofsensor = new OleDbCommand("SELECT sensorno from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);
                                                no = Convert.ToInt32(noofsensor.ExecuteScalar());
                                                alreadyexists = true;
                                            }
                                            else
                                            {
                                                noofsensor = new OleDbCommand("SELECT max(sensorno) from sensors", globalclass.dbconn);
                                                if (noofsensor.ExecuteScalar() != System.DBNull.Value)
                                                {
                                                    no = Convert.ToInt32(noofsensor.ExecuteScalar());
                                                }
                                                else
                                                {
                                                    no = 0;
                                                }
                                                no = no + 1;
                                            }
                                            noofsensor.Dispose();

                                            DateTime BaseDateJS = new DateTime(1970, 1, 1, 0, 0, 0);
                                            DateTime NowJS = DateTime.Now;

                                            TimeSpan ts = NowJS.Subtract(BaseDateJS);
                                            // Same clock value as above: local-clock seconds since
                                            // 1970-01-01, rounded to an int.
                                            int utctime = Convert.ToInt32(ts.TotalSeconds);

                                            readingval.Text = "";
                                            serialPort1.WriteLine("#TS=" + utctime + Environment.NewLine);
                                            retryval = 0;
                                            checktimer.Enabled = true;
                                            while (checkit < 7)
                                            {
                                                Application.DoEvents();
                                            }
                                            checktimer.Enabled = false;
                                            if (checkit == 7)
                                            {
                                                bool restart = false;
                                                // #TC loop for this branch: 9 saves, 150 runs an #AN
                                                // exchange and sends #TC again, 100 runs #AK, and
                                                // anything else ends the call.
                                                while (true)
                                                {
                                                    readingval.Text = "";
                                                    serialPort1.WriteLine("#TC" + Environment.NewLine);
                                                    retryval = 0;
                                                    checktimer.Enabled = true;
                                                    while (checkit < 9)
                                                    {
                                                        Application.DoEvents();
                                                    }
                                                    checktimer.Enabled = false;
                                                    if (checkit == 9)
                                                    {
                                                        checkit = 11;
                                                        if (checkit == 11)
                                                        {
                                                            // Known address: rebuild the data, then rewrite the
                                                            // row and clear its sensorsup rows.
                                                            if (alreadyexists)
                                                            {
                                                                int sensorid2;
                                                                OleDbCommand getit = new OleDbCommand("SELECT sensorid from sensors where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);
                                                                // A NULL sensorid skips the rebuild and leaves
                                                                // success false; the UPDATE and DELETE still run.
                                                                if (getit.ExecuteScalar() != System.DBNull.Value)
                                                                {
                                                                    sensorid2 = Convert.ToInt32(getit.ExecuteScalar());

                                                                    getit.Dispose();

                                                                    success = true;

                                                                    // The SQL path clears success when replaceSQLdata
                                                                    // fails and calls deleteAllData only after it
                                                                    // succeeds.
                                                                    if (globalclass.useSQL)
                                                                    {
                                                                        if (!sqlBits.replaceSQLdata(sensorid2, true))
                                                                        {
                                                                            System.Windows.Forms.MessageBox.Show("Error creating SQL data file");
                                                                            success = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            sqlBits.deleteAllData(sensorid2);
                                                                            globalclass.recreateData = true;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // On the CSV path a failed createCSV only shows a
                                                                        // message; success stays true, unlike the retry
                                                                        // branch.
                                                                        if (!globalclass.createCSV(sensorid2, false, true, true, false))
                                                                        {
                                                                            System.Windows.Forms.MessageBox.Show("Error creating data file");
                                                                        }
                                                                    }
                                                                }

                                                                // Same UPDATE as in the retry branch, with the same
                                                                // value formatting, label mapping and null behaviour
                                                                // of sensorname and networkadaptor.
                                                                getit = new OleDbCommand("UPDATE sensors set sensorname = '" + globalclass.sensorname.Replace("'", "''") + "', tempunit = " + globalclass.tempunit.ToString()
                                                                    + ", ipaddress = '" + escapeSql(globalclass.sensorip) + "', dateadded = now(), sampleperiod = " + globalclass.sampleperiod.ToString()
                                                                    + ", oldsampleperiod = " + globalclass.sampleperiod.ToString() + ", nosamples = " + globalclass.nosamples.ToString()
                                                                    + ", tempminalarm = " + globalclass.tempminalarm.ToString()
                                                                    + ", tempmin = " + globalclass.tempmin.ToString().Replace(",", ".")
                                                                    + ", tempmaxalarm = " + globalclass.tempmaxalarm.ToString()
                                                                    + ", tempmax = " + globalclass.tempmax.ToString().Replace(",", ".")
                                                                    + ", humidminalarm = " + globalclass.humidminalarm.ToString()
                                                                    + ", humidmin = " + globalclass.humidmin.ToString()
                                                                    + ", humidmaxalarm = " + globalclass.humidmaxalarm.ToString()
                                                                    + ", humidmax = " + globalclass.humidmax.ToString()
                                                                    + ", tempalarmhold = " + globalclass.tempalarmhold.ToString()
                                                                    + ", humidalarmhold = " + globalclass.humidalarmhold.ToString()
                                                                    + ", updated = 0, ssid = '" + escapeSql(globalclass.ssid) + "', sensortype = '" + escapeSql(globalclass.sensortype) + "', firmwareversion = '" + escapeSql(globalclass.sensorfv) + "', probetype = " + globalclass.probetype.ToString() + ", alarmdelay = " + globalclass.alarmdelay.ToString() + ", audit = " + globalclass.audit.ToString() + ", adaptorname = '" + globalclass.networkadaptor.Replace("'","''") + "', tempmin_label = " + globalclass.tempmin_label.ToString().Replace(",", ".") + ", tempmax_label = " + globalclass.tempmax_label.ToString().Replace(",", ".") + ", humidmin_label = " + globalclass.tempmin2_label.ToString().Replace(",", ".") + ", humidmax_label = " + globalclass.tempmax2_label.ToString().Replace(",", ".") + ", maxnoprobes = " + globalclass.noprobes.ToString() + ", fullsensorfv = '" + escapeSql(globalclass.fullsensorfv.ToString()) + "' where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                                                // A failed UPDATE is reported and clears success;
                                                                // the DELETE below still runs.
                                                                try
                                                                {
                                                                    getit.ExecuteNonQuery();

                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                                    success = false;
                                                                }


                                                                // Removes sensorsup rows for the address; an error
                                                                // is reported and clears success.
                                                                getit = new OleDbCommand("DELETE from sensorsup where macaddress = '" + escapeSql(globalclass.macaddress.ToString()) + "'", globalclass.dbconn);

                                                                try
                                                                {
                                                                    getit.ExecuteNonQuery();

                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());

                                                                    success = false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Next so value, one above the highest or 1 on an
                                                                // empty table, as in the retry branch.
                                                                int so;

                                                                OleDbCommand getSO = new OleDbCommand("SELECT max(so) from sensors", globalclass.dbconn);


                                                                if (getSO.ExecuteScalar() != System.DBNull.Value)
                                                                {
                                                                    so = Convert.ToInt32(getSO.ExecuteScalar()) + 1;
                                                                }
                                                                else
                                                                {
                                                                    so = 1;
                                                                }

                                                                int intsensorid;


                                                                intsensorid = -1;
                                                                bool errored = false;

                                                               
                                                                // Same 34-column INSERT as in the retry branch, so
                                                                // columns and values must stay in matching order
                                                                // here too.
                                                                OleDbCommand getit2 = new OleDbCommand("INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion,probetype, alarmdelay, audit, adaptorname,tempmin_label,tempmax_label,humidmin_label,humidmax_label,maxnoprobes,fullsensorfv) VALUES ("
                                                                   + no.ToString() + ",'"
                                                                   + escapeSql(globalclass.macaddress.ToString()) + "','"
                                                                    + globalclass.sensorname.Replace("'", "''") + "',"
                                                                   + globalclass.tempunit.ToString() + ",'"
                                                                   + escapeSql(globalclass.sensorip.ToString()) + "',now(),"
                                                                   + globalclass.sampleperiod.ToString() + ","
                                                                   + globalclass.sampleperiod.ToString() + ","
                                                                   + globalclass.nosamples.ToString() + ","
                                                                   + globalclass.tempminalarm.ToString() + ","
                                                                   + globalclass.tempmin.ToString().Replace(",", ".") + ","
                                                                   + globalclass.tempmaxalarm.ToString() + ","
                                                                   + globalclass.tempmax.ToString().Replace(",", ".") + ","
                                                                   + globalclass.humidminalarm.ToString() + ","
                                                                   + globalclass.humidmin.ToString() + ","
                                                                   + globalclass.humidmaxalarm.ToString() + ","
                                                                   + globalclass.humidmax.ToString() + ","
                                                                   + globalclass.tempalarmhold.ToString() + ","
                                                                   + globalclass.humidalarmhold.ToString() + ",0," + so.ToString() + ",'" + escapeSql(globalclass.ssid) + "','" + escapeSql(globalclass.sensortype) + "','" + escapeSql(globalclass.sensorfv) + "'," + globalclass.probetype.ToString() + "," + globalclass.alarmdelay.ToString() + "," + globalclass.audit.ToString() + ",'" + globalclass.networkadaptor.Replace("'", "''") + "'," + globalclass.tempmin_label.ToString().Replace(",", ".") + "," + globalclass.tempmax_label.ToString().Replace(",", ".") + "," + globalclass.tempmin2_label.ToString().Replace(",", ".") + "," + globalclass.tempmax2_label.ToString().Replace(",", ".") + "," + globalclass.noprobes.ToString()+",'" + escapeSql(globalclass.fullsensorfv.ToString()) + "')", globalclass.dbconn);

                                                                // In this branch the INSERT error is shown at once
                                                                // and again in the summary message further down.
                                                                try
                                                                {
                                                                    getit2.ExecuteNonQuery();
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    debug = e.Message.ToString();
                                                                    System.Windows.Forms.MessageBox.Show("error inserting "+e.Message.ToString());
                                                                    errored = true;
                                                                }

                                                                if (!errored)
                                                                {

                                                                    // Reads the new row's id; a NULL result throws, sets
                                                                    // errored and keeps intsensorid at -1.
                                                                    getit2 = new OleDbCommand("SELECT max(sensorid) from sensors where macaddress = '" + escapeSql(globalclass.macaddress) + "'", globalclass.dbconn);

                                                                    try
                                                                    {
                                                                        intsensorid = Convert.ToInt32(getit2.ExecuteScalar());
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                        errored = true;
                                                                    }

                                                                    if (!errored)
                                                                    {

                                                                        // useSQL picks createSQLData for the new id;
                                                                        // otherwise archiveIt and createData run. success
                                                                        // and recreateData are set only when the chosen call
                                                                        // reports true.
                                                                        if (globalclass.useSQL)
                                                                        {
                                                                            if (!sqlBits.createSQLData(intsensorid, true))
                                                                            {
                                                                                System.Windows.Forms.MessageBox.Show("Error Creating SQL Data File");
                                                                            }
                                                                            else
                                                                            {
                                                                                globalclass.recreateData = true;
                                                                                success = true;
                                                                            }



                                                                        }
                                                                        else
                                                                        {
                                                                            // Folder is the Personal folder joined with
                                                                            // Config.softwarename, passed to archiveIt before
                                                                            // createData builds the data.
                                                                            string strAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                                                            string strAppDataPath2 = System.IO.Path.Combine(strAppDataPath, Config.softwarename);

                                                                            globalclass.archiveIt(strAppDataPath2, intsensorid);

                                                                            if (!globalclass.createData(intsensorid))
                                                                            {
                                                                                System.Windows.Forms.MessageBox.Show("Error Creating Data File");
                                                                            }
                                                                            else
                                                                            {
                                                                                globalclass.recreateData = true;
                                                                                success = true;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        System.Windows.Forms.MessageBox.Show("Error identifying sensor");
                                                                    }
                                                                }
                                                                else
                                                                {


                                                                    // Displays the saved error and a shortened INSERT
                                                                    // text built from the same values; this statement is
                                                                    // not run.
                                                                    System.Windows.Forms.MessageBox.Show("Error saving sensor data" + Environment.NewLine + Environment.NewLine

                                                                    + "Error Message: " + debug + Environment.NewLine + Environment.NewLine
                                                                    + "INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion) VALUES ("
                                                                   + no.ToString() + ",'"
                                                                   + globalclass.macaddress.ToString() + "','"
                                                                    + globalclass.sensorname.Replace("'", "''") + "',"
                                                                   + globalclass.tempunit.ToString() + ",'"
                                                                   + globalclass.sensorip.ToString() + "',now(),"
                                                                   + globalclass.sampleperiod.ToString() + ","
                                                                   + globalclass.sampleperiod.ToString() + ","
                                                                   + globalclass.nosamples.ToString() + ","
                                                                   + globalclass.tempminalarm.ToString() + ","
                                                                   + globalclass.tempmin.ToString().Replace(",", ".") + ","
                                                                   + globalclass.tempmaxalarm.ToString() + ","
                                                                   + globalclass.tempmax.ToString().Replace(",", ".") + ","
                                                                   + globalclass.humidminalarm.ToString() + ","
                                                                   + globalclass.humidmin.ToString() + ","
                                                                   + globalclass.humidmaxalarm.ToString() + ","
                                                                   + globalclass.humidmax.ToString() + ","
                                                                   + globalclass.tempalarmhold.ToString() + ","
                                                                   + globalclass.humidalarmhold.ToString() + ",0," + so.ToString() + ",'" + globalclass.ssid + "','" + globalclass.sensortype + "','" + globalclass.sensorfv + "')");
                                                                }

                                                                // One DELETE of sensorsup rows by the new id, which
                                                                // is -1 after a failed insert or lookup; errors are
                                                                // shown and leave success unchanged.
                                                                getit2 = new OleDbCommand("DELETE from sensorsup where sensorid = " + intsensorid.ToString(), globalclass.dbconn);

                                                                try
                                                                {
                                                                    getit2.ExecuteNonQuery();

                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    System.Windows.Forms.MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + e.Message.ToString());
                                                                }


                                                            }


                                                            // Ends the call with whatever success the save
                                                            // reached.
                                                            noofsensor.Dispose();

                                                            return success;
                                                        }
                                                        else if (checkit == 100)
                                                        {
                                                            if (!serialPort1.IsOpen)
                                                            {
                                                                serialPort1.Open();
                                                            }
                                                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                                                            retryval = 0;
                                                            readingval.Text = "";
                                                            checktimer.Interval = 500;
                                                            checktimer.Enabled = true;
                                                            while (checkit < 101)
                                                            {
                                                                Application.DoEvents();
                                                            }
                                                            checktimer.Enabled = false;

                                                            if (checkit == 101)
                                                            {
                                                                restart = true;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                System.Windows.Forms.MessageBox.Show("Failed to send data to sensor, please restart and try again", "Error Sending Data To Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                                                success = false;
                                                                break;

                                                            }
                                                        }
                                                        else
                                                        {
                                                            System.Windows.Forms.MessageBox.Show("Failed to send data to sensor, please restart and try again", "Error Sending Data To Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                                            success = false;
                                                            break;
                                                        }
                                                    }
                                                    else if (checkit == 150)
                                                    {
                                                        // #TC answered 150: #AN is sent from state 151 with
                                                        // a 500 ms timer interval; 152 sets checkit back to
                                                        // 7 and continues the #TC loop, so #TC goes out
                                                        // again with its wait counting from 7 to 9.
                                                        checkit = 151;
                                                        if (!serialPort1.IsOpen)
                                                        {
                                                            serialPort1.Open();
                                                        }
                                                        serialPort1.WriteLine("#AN" + Environment.NewLine);
                                                        retryval = 0;
                                                        readingval.Text = "";
                                                        checktimer.Interval = 500;
                                                        checktimer.Enabled = true;
                                                        while (checkit < 152)
                                                        {
                                                            Application.DoEvents();
                                                        }
                                                        checktimer.Enabled = false;

                                                        if (checkit == 152)
                                                        {
                                                            checkit = 7; continue;
                                                        }
                                                        else if (checkit == 100)
                                                        {
                                                            // #AN answered 100: #AK follows; 101 restarts from
                                                            // #SC, anything else fails.
                                                            if (!serialPort1.IsOpen)
                                                            {
                                                                serialPort1.Open();
                                                            }
                                                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                                                            retryval = 0;
                                                            readingval.Text = "";
                                                            checktimer.Interval = 500;
                                                            checktimer.Enabled = true;
                                                            while (checkit < 101)
                                                            {
                                                                Application.DoEvents();
                                                            }
                                                            checktimer.Enabled = false;

                                                            if (checkit == 101)
                                                            {
                                                                restart = true;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                success = false;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Any #AN result other than 152 or 100 ends the call
                                                            // with false.
                                                            success = false;
                                                            break;
                                                        }



                                                    }
                                                    else if (checkit == 100)
                                                    {
                                                        // #TC answered 100: #AK is sent; 101 sets restart so
                                                        // the outer loop resends #SC, and any other value
                                                        // fails.
                                                        if (!serialPort1.IsOpen)
                                                        {
                                                            serialPort1.Open();
                                                        }
                                                        serialPort1.WriteLine("#AK" + Environment.NewLine);
                                                        retryval = 0;
                                                        readingval.Text = "";
                                                        checktimer.Interval = 500;
                                                        checktimer.Enabled = true;
                                                        while (checkit < 101)
                                                        {
                                                            Application.DoEvents();
                                                        }
                                                        checktimer.Enabled = false;

                                                        if (checkit == 101)
                                                        {
                                                            restart = true;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            success = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // retries starts at 0 and only this branch raises
                                                        // it, so the first #TC result other than 9, 150 or
                                                        // 100 ends the call with false.
                                                        retries = retries + 1;
                                                        if (retries >= 1)
                                                        {
                                                            success = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            checkit = 7;
                                                        }
                                                    }
                                                }

                                                // A completed #AK restarts the whole set-up from
                                                // #SC; otherwise the outer loop ends and false is
                                                // returned.
                                                if (restart)
                                                {
                                                    continue;
                                                }
                                                break;
                                            }
                                            else if (checkit == 100)
                                            {
                                                // #TS answered 100: #AK is sent; 101 falls through
                                                // to the end of the loop body and the set-up
                                                // restarts from #SC, anything else fails.
                                                if (!serialPort1.IsOpen)
                                                {
                                                    serialPort1.Open();
                                                }
                                                serialPort1.WriteLine("#AK" + Environment.NewLine);
                                                retryval = 0;
                                                readingval.Text = "";
                                                checktimer.Interval = 500;
                                                checktimer.Enabled = true;
                                                while (checkit < 101)
                                                {
                                                    Application.DoEvents();
                                                }
                                                checktimer.Enabled = false;

                                                if (checkit != 101)
                                                {
                                                    success = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // Any #TS result other than 7 or 100 ends the call
                                                // with false.
                                                success = false;
                                                break;
                                            }
                                        }
                                        else if (checkit == 100)
                                        {
                                            // #MR answered 100: the same #AK handling, with 101
                                            // restarting from #SC.
                                            if (!serialPort1.IsOpen)
                                            {
                                                serialPort1.Open();
                                            }
                                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                                            retryval = 0;
                                            readingval.Text = "";
                                            checktimer.Interval = 500;
                                            checktimer.Enabled = true;
                                            while (checkit < 101)
                                            {
                                                Application.DoEvents();
                                            }
                                            checktimer.Enabled = false;

                                            if (checkit != 101)
                                            {
                                                success = false;
                                                break;
                                            }

                                        }
                                        else
                                        {
                                            // Any #MR result other than 5 or 100 ends the call
                                            // with false.
                                            success = false;
                                            break;
                                        }

                                    }
                                    else if (checkit == 100)
                                    {
                                        // #SK answered 100: #AK, and on 101 the whole sequence
                                        // repeats from #SC.
                                        if (!serialPort1.IsOpen)
                                        {
                                            serialPort1.Open();
                                        }
                                        serialPort1.WriteLine("#AK" + Environment.NewLine);
                                        retryval = 0;
                                        readingval.Text = "";
                                        checktimer.Interval = 500;
                                        checktimer.Enabled = true;
                                        while (checkit < 101)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;

                                        if (checkit != 101)
                                        {
                                            success = false;
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        // Any #SK result other than 3 or 100 ends the call with
                                        // false.
                                        success = false;
                                        break;
                                    }

                                }
                                else if (checkit == 100)
                                {
                                    // #ST answered 100: the same #AK handling, with 101 restarting
                                    // from #SC.
                                    if (!serialPort1.IsOpen)
                                    {
                                        serialPort1.Open();
                                    }
                                    serialPort1.WriteLine("#AK" + Environment.NewLine);
                                    retryval = 0;
                                    readingval.Text = "";
                                    checktimer.Interval = 500;
                                    checktimer.Enabled = true;
                                    while (checkit < 101)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;

                                    if (checkit != 101)
                                    {
                                        success = false;
                                        break;
                                    }

                                }
                                else
                                {
                                    // Any #ST result other than 21 or 100 ends the call with
                                    // false.
                                    success = false;
                                    break;
                                }




                            }
                            else if (checkit == 100)
                            {
                                // #GT answered 100: the same #AK handling, with 101 restarting
                                // from #SC.
                                if (!serialPort1.IsOpen)
                                {
                                    serialPort1.Open();
                                }
                                serialPort1.WriteLine("#AK" + Environment.NewLine);
                                retryval = 0;
                                readingval.Text = "";
                                checktimer.Interval = 500;
                                checktimer.Enabled = true;
                                while (checkit < 101)
                                {
                                    Application.DoEvents();
                                }
                                checktimer.Enabled = false;

                                if (checkit != 101)
                                {
                                    success = false;
                                    break;
                                }

                            }
                            else
                            {
                                // Any #GT result other than 19 or 100 ends the call with false.
                                success = false;
                                break;
                            }
                        }
                        else if (checkit == 100)
                        {
                            // #SC answered 100: #AK is sent; 101 resends #SC with the same
                            // paramstring, anything else fails.
                            if (!serialPort1.IsOpen)
                            {
                                serialPort1.Open();
                            }
                            serialPort1.WriteLine("#AK" + Environment.NewLine);
                            retryval = 0;
                            readingval.Text = "";
                            checktimer.Interval = 500;
                            checktimer.Enabled = true;
                            while (checkit < 101)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;

                            if (checkit != 101)
                            {
                                success = false;
                                break;
                            }
                        }
                        else
                        {
                            // Any #SC result other than 1 or 100 ends the call with false.
                            success = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the port, the text parsing, the conversions or a query
                // outside the inner try blocks ends the call here with false, without a message.
                success = false;
            }
            // Reached after a break from either outer loop or after an exception; a completed save
            // returns from inside the loops instead.
            return success;
        }
    }
}
