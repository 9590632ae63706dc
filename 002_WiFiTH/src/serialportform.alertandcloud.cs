/*
 * Exchanges line-based commands with a device over serialPort1 and, after one successful pairing
 * sequence, records the sensor in the OleDb database. Each public method sets whatdoin to a mode
 * number, writes a '#'-prefixed command, enables checktimer and spins on Application.DoEvents
 * until the shared checkit field reaches a threshold. The wait loops never change checkit
 * themselves, so other code in the class must raise it. Reaching exactly the threshold means the
 * step succeeded, and 100 starts an '#AK' recovery that must yield 101. Most other values end the
 * method with false, and every exception becomes false.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.OleDb;
using System.Web;
using System.Security.Cryptography;


namespace WiFi_TH
{
    public partial class serialportform : Form
    {
        /// <summary>
        /// Writes the two arguments joined by a comma after '#TA=', so sound "2" and volume "5"
        /// give '#TA=2,5'. Returns true only when checkit ends at exactly 1, and false for any
        /// higher value or any exception, such as writing to a closed port. Unlike the other
        /// methods it has no '#AK' recovery path.
        /// </summary>
        public bool runAudioTest(string sound, string volume)
        {
            readingval.Text = "";
            // set up app and serial port to be ready to do whatever we want
            whatdoin = 8;
            // checkit must be below 1 before the write, or the wait loop below would exit at once
            // on a stale result.
            checkit = 0;
            // send request down the wire
            try
            {
                // SerialPort.WriteLine appends the port's own NewLine after the
                // Environment.NewLine already in the string, so the device receives both
                // terminators.
                serialPort1.WriteLine("#TA=" + sound + "," + volume + Environment.NewLine);
                checkit = 0;
                retryval = 0;
                checktimer.Enabled = true;
                // The loop exits only when checkit reaches 1 or more. That change must come from
                // code run during DoEvents or from another thread, because the loop body only
                // pumps messages.
                while (checkit < 1)
                {
                    Application.DoEvents();
                }
                // Disabling the timer before the result is checked stops its Tick events once this
                // step is over.
                checktimer.Enabled = false;
                // Exactly 1 is success, and any larger value, such as 2, is reported as false.
                if (checkit == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends an '#SC=' settings string and then runs a fixed sequence: '#SD' and '#SA' with the
        /// address FF.FF.FF.FF.FF.FF, then '#SK' and '#TC', and finally inserts or updates the
        /// sensor row. The waits use thresholds 1, 5, 7, 9 and 11, and each step goes on only at
        /// the exact value. At any step a checkit of 100 sends '#AK'; if that gives 101, continue
        /// restarts the whole sequence from '#SC', with no cap on how often. Returns true only
        /// after the database write succeeds.
        /// </summary>
        public bool runAlertSave(string retry, string paramstring)
        {
            readingval.Text = "";
            // set up app and serial port to be ready to do whatever we want
            whatdoin = 7;
            checkit = 0;

            // send request down the wire
            try
            {
                // Each pass starts the sequence from '#SC'. The loop is left only by a return, and
                // the recovery branches come back here with continue.
                while (true)
                {
                    serialPort1.WriteLine("#SC=" + paramstring + Environment.NewLine);
                    // Reset on every pass, including after a recovery left it at 101, so the wait
                    // for 1 below really waits for the new reply.
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    checktimer.Enabled = false;
                    retryval = 0;
                    // Only exactly 1 moves on to the list steps; 100 goes to the recovery at the
                    // bottom, and anything else returns false.
                    if (checkit == 1)
                    {
                        // unmapped sensor list

                        // first, try to delete from the list...if it exists, this will clear it
                        checkit = 3;

                        // From here checkit is expected to rise from 3 to 5 on the '#SD' reply. 5
                        // continues, 100 starts recovery, and any other value returns false.
                        if (checkit == 3)
                        {
                            readingval.Text = "";
                            // The same fixed address is removed here with '#SD=' and added again
                            // with '#SA=' below.
                            serialPort1.WriteLine("#SD=FF.FF.FF.FF.FF.FF" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;

                            // Waits for the '#SD' reply; checkit starts at 3 for this wait.
                            while (checkit < 5)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            retryval = 0;

                            // now, build the list
                            if (checkit == 5)
                            {
                                readingval.Text = "";
                                string[] sensorList = globalclass.attachedsensors.Split(',');
                                // intcnt is 1, so the loop below runs exactly once, for the single
                                // fixed address.
                                int intcnt = 1;
                                for (int intx = 0; intx < intcnt; intx++)
                                {
                                    // Set back to 5 at the start of each pass so the wait for 7
                                    // starts from the '#SD' success value.
                                    checkit = 5;
                                    readingval.Text = "";
                                    string macstring = "FF.FF.FF.FF.FF.FF";
                                    if (macstring == "")
                                    {
                                        return false;
                                    }
                                    serialPort1.WriteLine("#SA=" + macstring + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;

                                    // Waits for 7, the '#SA' success value. Any other result
                                    // breaks out of the loop and is handled just after it.
                                    while (checkit < 7)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;
                                    retryval = 0;

                                    if (checkit != 7)
                                    {
                                        break;
                                    }
                                }

                                // After the loop, a value other than 7 either goes into '#AK'
                                // recovery when it is 100, or ends the method with false.
                                if (checkit != 7)
                                {
                                    if (checkit == 100)
                                    {
                                        // Reopens the port if it is closed. WriteLine on a closed
                                        // port throws, and the outer catch would turn that into
                                        // false.
                                        if (!serialPort1.IsOpen)
                                        {
                                            serialPort1.Open();
                                        }

                                        serialPort1.WriteLine("#AK" + Environment.NewLine);
                                        retryval = 0;
                                        readingval.Text = "";
                                        // Recovery waits use a 500 ms timer interval. Nothing
                                        // later in this method sets it back, so any later waits in
                                        // the same call also run at 500 ms.
                                        checktimer.Interval = 500;
                                        checktimer.Enabled = true;

                                        // Waits for 101, the recovery success value. 101 restarts
                                        // from '#SC' through continue, and any other value returns
                                        // false.
                                        while (checkit < 101)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;

                                        if (checkit == 101)
                                        {
                                            continue;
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
                                // end build

                                string sensorname = "";
                                // finish up the pairing and record the new sensor in the db
                                if (checkit == 7)
                                {
                                    // '#SK' is sent only after the '#SA' step reached exactly 7;
                                    // its success value is 9.
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#SK" + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;

                                    while (checkit < 9)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;
                                    retryval = 0;
                                    if (checkit == 9)
                                    {
                                        // Once '#SK' succeeds, the device address is copied into
                                        // testmacaddress before '#TC' is written.
                                        globalclass.testmacaddress = globalclass.macaddress;
                                        readingval.Text = "";
                                        serialPort1.WriteLine("#TC" + Environment.NewLine);
                                        retryval = 0;
                                        checktimer.Enabled = true;

                                        // Waits for 11, the '#TC' success value, which leads to
                                        // the database work.
                                        while (checkit < 11)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;
                                        retryval = 0;
                                        if (checkit == 11)
                                        {
                                            // recreateData is raised before any database call, so
                                            // it stays set even if the UPDATE or INSERT below
                                            // fails and the method returns false.
                                            globalclass.recreateData = true;
                                            // Assume insert, update if there is already a sensor

                                            // first find out if the sensor is already there...if it is
                                            // assume that we are updating an existing record
                                            OleDbCommand sensorinsert = new OleDbCommand("SELECT sensorid from sensors where macaddress = ?", globalclass.dbconn);
                                            // OleDb binds '?' markers by position, not by the name
                                            // given here. A null sensormac is passed as an empty
                                            // string.
                                            sensorinsert.Parameters.AddWithValue("@macaddress", (object)globalclass.sensormac ?? "");
                                            try
                                            {
                                                // When no row matches, ExecuteScalar returns null
                                                // and ToString throws. The empty catch then leaves
                                                // sensorname as "", which selects the insert branch
                                                // below. Despite its name, sensorname holds the
                                                // sensorid of a matching row.
                                                sensorname = sensorinsert.ExecuteScalar().ToString();
                                            }
                                            catch
                                            {
                                            }
                                            sensorinsert.Dispose();

                                            // A non-empty sensorname means a row exists; for
                                            // example, sensorid 12 makes the UPDATE end with
                                            // 'where sensorid = 12'. The alert and default values
                                            // are concatenated into the SQL text, while the five
                                            // '?' values come from the parameters.
                                            if (sensorname != "")
                                            {
                                                // then just update the row and set the sampleperiod to a default value
                                                sensorinsert = new OleDbCommand("UPDATE sensors set sensorname = ?, tempunit = 1, dateadded = now(), sampleperiod = 10, oldsampleperiod = 10, nosamples = 6, updated = 0, ssid = ?, sensortype = ?, firmwareversion = ?, alertvol = " + globalclass.alertvol.ToString() + ", alerttone = " + globalclass.alertsound.Replace("Audio","").Trim() 
                                                    + ", visualalert = " + globalclass.visualalert + ", alertmute = " + globalclass.alertmute.ToString()
                                                    + ", tempminalarm = 1, tempmin = 0, adaptorname = ? where sensorid = " + sensorname, globalclass.dbconn);
                                                // Parameters must be added in the order of the '?'
                                                // markers in the UPDATE: name, ssid, type, firmware
                                                // version, adaptor name. Null globals become empty
                                                // strings, except networkadaptor, which is passed as
                                                // it is.
                                                sensorinsert.Parameters.AddWithValue("@sensorname", (object)globalclass.sensorname ?? "");
                                                sensorinsert.Parameters.AddWithValue("@ssid", (object)globalclass.ssid ?? "");
                                                sensorinsert.Parameters.AddWithValue("@sensortype", (object)globalclass.sensortype ?? "");
                                                sensorinsert.Parameters.AddWithValue("@firmwareversion", (object)globalclass.sensorfv ?? "");
                                                sensorinsert.Parameters.AddWithValue("@adaptorname", globalclass.networkadaptor);
                                                try
                                                {
                                                    // On success the command is disposed after the
                                                    // if-else and the method goes on to its final return
                                                    // true. On failure the catch disposes it and returns
                                                    // false.
                                                    sensorinsert.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    sensorinsert.Dispose();
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                // otherwise, create a new sensor record and assume nextvalue
                                                int nextval = 0;
                                                // sensorno for a new row is one more than the
                                                // current maximum.
                                                sensorinsert = new OleDbCommand("SELECT max(sensorno) from sensors", globalclass.dbconn);
                                                try
                                                {
                                                    // On an empty table max returns DBNull,
                                                    // Convert.ToInt32 throws, and the catch leaves
                                                    // nextval at 0. The first sensor therefore gets
                                                    // sensorno 1, and a table whose maximum is 4 gives
                                                    // 5.
                                                    nextval = Convert.ToInt32(sensorinsert.ExecuteScalar());
                                                }
                                                catch
                                                {
                                                }
                                                sensorinsert.Dispose();
                                                nextval++;

                                                int nextso = 0;
                                                sensorinsert = new OleDbCommand("SELECT max(so) from sensors", globalclass.dbconn);
                                                // so is found the same way but checks for DBNull
                                                // explicitly, running the query a second time to
                                                // read the value. A maximum of 7 gives 8, and an
                                                // empty table gives 1.
                                                if(sensorinsert.ExecuteScalar() != DBNull.Value)
                                                {
                                                    nextso = Convert.ToInt32(sensorinsert.ExecuteScalar()) + 1;
                                                }
                                                else
                                                {
                                                    nextso = 1;
                                                }
                                                sensorinsert.Dispose();

                                                // alerttone is built by removing "Audio" from
                                                // alertsound and trimming, so "Audio 3" becomes " 3"
                                                // and then "3". That text, along with sensorno, so
                                                // and the fixed defaults, is concatenated into the
                                                // SQL; the six '?' values come from the parameters
                                                // below.
                                                sensorinsert = new OleDbCommand("INSERT INTO sensors(macaddress,sensorname,sensorno,isAlert,alertvol,alerttone,visualalert,alertmute,tempunit,dateadded,sampleperiod,oldsampleperiod,nosamples,updated,so,ssid,sensortype,firmwareversion,tempminalarm,tempmin,adaptorname) VALUES (?,?," +
                                                nextval.ToString() + ",-1," + globalclass.alertvol.ToString() + "," + globalclass.alertsound.Replace("Audio", "").Trim() + "," + globalclass.visualalert + "," +
                                                globalclass.alertmute.ToString() + ",1,now(),10,10,6,0," + nextso + ",?,?,?,1,0,?)", globalclass.dbconn);
                                                // Parameters follow the '?' order: macaddress, name,
                                                // ssid, type, firmware version, adaptor name. This
                                                // value comes from globalclass.macaddress, and a
                                                // null there throws, which the outer catch turns
                                                // into false. The lookups before and after use
                                                // globalclass.sensormac instead.
                                                sensorinsert.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
                                                sensorinsert.Parameters.AddWithValue("@sensorname", (object)globalclass.sensorname ?? "");
                                                sensorinsert.Parameters.AddWithValue("@ssid", (object)globalclass.ssid ?? "");
                                                sensorinsert.Parameters.AddWithValue("@sensortype", (object)globalclass.sensortype ?? "");
                                                sensorinsert.Parameters.AddWithValue("@firmwareversion", (object)globalclass.sensorfv ?? "");
                                                sensorinsert.Parameters.AddWithValue("@adaptorname", globalclass.networkadaptor);

                                                try
                                                {
                                                    sensorinsert.ExecuteNonQuery();
                                                }
                                                catch
                                                {
                                                    sensorinsert.Dispose();
                                                    return false;
                                                }
                                                sensorinsert.Dispose();
                                                // Reads the new row's sensorid back into sensorname;
                                                // if the read fails, the catch leaves sensorname
                                                // empty.
                                                sensorinsert = new OleDbCommand("SELECT max(sensorid) from sensors where macaddress = ?", globalclass.dbconn);
                                                sensorinsert.Parameters.AddWithValue("@macaddress", (object)globalclass.sensormac ?? "");
                                                try
                                                {
                                                    sensorname = sensorinsert.ExecuteScalar().ToString();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            // Disposes whichever command was created last in the
                                            // chosen branch: the UPDATE, or the sensorid lookup
                                            // after an insert.
                                            sensorinsert.Dispose();

                                        }
                                        else if (checkit == 100)
                                        {
                                            // Recovery for the '#TC' step, the same '#AK' exchange
                                            // used after the other steps. A 101 restarts the
                                            // sequence from '#SC'.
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
                                                continue;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            // Any other '#TC' result, such as 12, returns false
                                            // without touching the database.
                                            return false;
                                        }

                                    }
                                    else if (checkit == 100)
                                    {
                                        // Recovery for the '#SK' step; 101 restarts from '#SC',
                                        // and any other result returns false.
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
                                            continue;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // Any '#SK' result other than 9 or 100 returns false.
                                        return false;
                                    }
                                }
                                // Reached only after the database step finished without a failed
                                // UPDATE or INSERT.
                                return true;
                            }

                            else if (checkit == 100)
                            {
                                // Recovery for the '#SD' step, entered when its wait ended at 100
                                // instead of 5.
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
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // Any '#SD' result other than 5 or 100 returns false.
                                return false;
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

                            if (checkit == 101)
                            {
                                continue;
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
                    else if (checkit == 100)
                    {
                        // Recovery for the first '#SC' step; 101 restarts the loop and resends
                        // '#SC'.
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
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Any '#SC' result other than 1 or 100 returns false.
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes '#TC' and returns true when checkit ends at exactly 1. A result of 100 starts
        /// '#AK' recovery: each 101 goes back and resends '#TC', and each failed '#AK' is counted
        /// in intcnt. Other results, and any exception, return false.
        /// </summary>
        public bool testConnection()
        {
            readingval.Text = "";
            // set up app and serial port to be ready to do whatever we want
            whatdoin = 6;
            // intcnt counts failed '#AK' attempts over the whole call and is not reset when one
            // succeeds.
            int intcnt = 0;
            checkit = 0;
            // send request down the wire
            try
            {
                while (true)
                {
                    // Cleared before each write so a 101 left by a recovery cannot end the next
                    // wait at once.
                    checkit = 0;
                    serialPort1.WriteLine("#TC" + Environment.NewLine);
                    retryval = 0;
                    checktimer.Enabled = true;
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    checktimer.Enabled = false;
                    if (checkit == 1)
                    {
                        return true;
                    }
                    else if (checkit == 100)
                    {
                        // Repeats '#AK' until one succeeds or the failure count runs out. break
                        // returns to the outer loop, which resends '#TC'.
                        while (true)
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
                                break;
                            }
                            else
                            {
                                // Failures found with intcnt at 0, 1 and 2 raise it to 3, and the
                                // fourth failure finds 3 and returns false. So at most four '#AK'
                                // attempts can fail in one call.
                                if (intcnt >= 3)
                                {
                                    intcnt = 0;
                                    return false;
                                }
                                else
                                {
                                    intcnt++;
                                    // A failed wait left checkit above 101. Putting it back to 100
                                    // makes the next while (checkit < 101) wait for a fresh
                                    // result.
                                    checkit = 100;
                                }
                            }
                        }
                    }
                    else
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Pushes settings to the device in this order: '#SC=' string, an optional probe command
        /// chosen by sensortype, '#DS=' with the listener address and port, '#PK', then '#TC'. The
        /// waits use thresholds 1, 9, 3, 5 and 7; at '#SC', '#DS', '#PK' and '#TC' the values 2, 4,
        /// 6 and 8 return false. A 100 at any step except the probe step starts '#AK' recovery, and
        /// its success restarts from '#SC'. Values no branch tests leave the loop by break and
        /// reach the final return true.
        /// </summary>
        public bool sendToCloud(string paramstring)
        {
            readingval.Text = "";
            // set up app and serial port to be ready to do whatever we want
            whatdoin = 10;
            // One intcnt is shared by all four recovery loops, so failed '#AK' attempts at
            // different steps add up toward the same limit of three.
            int intcnt = 0;
            // send request down the wire
            try
            {
                while (true)
                {
                    serialPort1.WriteLine("#SC=" + paramstring + Environment.NewLine);
                    // Cleared on every pass so a 101 left by an earlier recovery cannot satisfy
                    // the wait for 1.
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    // Unlike the probe steps, this wait and the '#DS', '#PK' and '#TC' waits leave
                    // checktimer enabled while the next command is written.
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    if (checkit == 1)
                    {
                        // if there is an active probe we need to push it to the unit
                        if (globalclass.probetype > 0 && globalclass.sensortype.ToLower().Contains("el-wifi-tp"))
                        {
                            // sensortype is lowercased before matching, so a null sensortype
                            // throws and the outer catch returns false. A type containing
                            // "el-wifi-tp" with probetype 0 fails this test, matches neither later
                            // test, and sends no probe command. checkit is set to 7 so the result
                            // must rise to exactly 9.
                            checkit = 7;
                            readingval.Text = "";
                            serialPort1.WriteLine("#TP=" + globalclass.probetype.ToString() + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;

                            while (checkit < 9)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            retryval = 0;
                            if (checkit == 9)
                            {
                                // Set back to 1 so the 9 just received does not already satisfy
                                // the '#DS' wait for 3.
                                checkit = 1;
                            }
                            else
                            {
                                // At a probe step, any result other than 9, including 100, returns
                                // false without recovery.
                                return false;
                            }
                        }
                        else if (globalclass.sensortype.ToLower().Contains("el-wifi-dtc") || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
                        {
                            checkit = 7;
                            readingval.Text = "";
                            // For dtc and dtp types both probe values are joined by a comma, so
                            // probetype 2 and probetype2 3 give '#SP=2,3'.
                            serialPort1.WriteLine("#SP=" + globalclass.probetype + "," + globalclass.probetype2 + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;

                            while (checkit < 9)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            retryval = 0;
                            if (checkit == 9)
                            {
                                checkit = 1;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (globalclass.sensortype.ToLower().Contains("el-wifi-tc"))
                        {
                            checkit = 7;
                            readingval.Text = "";
                            // For tc types only the first probe value is sent, so probetype 2
                            // gives '#SP=2'.
                            serialPort1.WriteLine("#SP=" + globalclass.probetype.ToString() + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;

                            while (checkit < 9)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            retryval = 0;
                            if (checkit == 9)
                            {
                                checkit = 1;
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // prepare for listen, which can only be sent once and requires power cycle to reset
                        readingval.Text = "";
                        // The listener URL and port are sent as two comma-separated values, with
                        // the port converted by ToString.
                        serialPort1.WriteLine("#DS=" + globalclass.listenerUrl + "," + globalclass.listenerPort.ToString() + Environment.NewLine);
                        retryval = 0;
                        checktimer.Enabled = true;

                        // Waits for 3. Without a probe step checkit is still 1 from '#SC', and
                        // after a probe step it was set back to 1.
                        while (checkit < 3)
                        {
                            Application.DoEvents();
                        }

                        // handle the last steps
                        if (checkit == 3)
                        {
                            readingval.Text = "";
                            // '#PK' is sent only on exactly 3; its success value is 5.
                            serialPort1.WriteLine("#PK" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;

                            while (checkit < 5)
                            {
                                Application.DoEvents();
                            }
                            if (checkit == 5)
                            {
                                readingval.Text = "";
                                // '#TC' is the last step, and exactly 7 ends the method with true.
                                serialPort1.WriteLine("#TC" + Environment.NewLine);
                                retryval = 0;
                                checktimer.Enabled = true;
                                while (checkit < 7)
                                {
                                    Application.DoEvents();
                                }
                                if (checkit == 7)
                                {
                                    return true;
                                }
                                else if (checkit == 100)
                                {
                                    // After a successful '#AK' this loop breaks, control falls to
                                    // the end of the outer loop body, and the whole sequence
                                    // restarts from '#SC', including '#DS'.
                                    while (true)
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
                                            break;
                                        }
                                        else
                                        {
                                            if (intcnt >= 3)
                                            {
                                                intcnt = 0;
                                                return false;
                                            }
                                            else
                                            {
                                                intcnt++;
                                                checkit = 100;
                                            }
                                        }
                                    }
                                }
                                else if (checkit == 8)
                                {
                                    // 8 marks a '#TC' failure.
                                    return false;
                                }
                                else
                                {
                                    // Any other '#TC' value, such as 9, leaves the outer loop and
                                    // reaches the final return true.
                                    break;
                                }

                            }
                            else if (checkit == 100)
                            {
                                // Recovery for the '#PK' step; its success also restarts from
                                // '#SC'.
                                while (true)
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
                                        break;
                                    }
                                    else
                                    {
                                        if (intcnt >= 3)
                                        {
                                            intcnt = 0;
                                            return false;
                                        }
                                        else
                                        {
                                            intcnt++;
                                            checkit = 100;
                                        }
                                    }
                                }
                            }
                            else if (checkit == 6)
                            {
                                // 6 marks a '#PK' failure.
                                return false;
                            }
                            else
                            {
                                break;
                            }
                        }

                        else if (checkit == 100)
                        {
                            // Recovery for the '#DS' step, entered when its wait ended at 100.
                            while (true)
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
                                    break;
                                }
                                else
                                {
                                    if (intcnt >= 3)
                                    {
                                        intcnt = 0;
                                        return false;
                                    }
                                    else
                                    {
                                        intcnt++;
                                        checkit = 100;
                                    }
                                }
                            }
                        }
                        else if (checkit == 4)
                        {
                            // 4 marks a '#DS' failure.
                            return false;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (checkit == 100)
                    {
                        // Recovery for the first '#SC' step; each success resends '#SC' on the
                        // next pass.
                        while (true)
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
                                break;
                            }
                            else
                            {
                                if (intcnt >= 3)
                                {
                                    intcnt = 0;
                                    return false;
                                }
                                else
                                {
                                    intcnt++;
                                    checkit = 100;
                                }
                            }
                        }
                    }
                    else if (checkit == 2)
                    {
                        // 2 marks an '#SC' failure.
                        return false;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }


            // Reached only through one of the break statements taken for a value no branch tests.
            // The '#TC' success path has already returned true at 7.
            return true;
        }

    }
}
