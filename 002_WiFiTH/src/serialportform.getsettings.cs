/*
 * Reads a sensor's stored settings over the form's serial port and copies the parsed values into
 * static fields of globalclass, returning true only on the paths that reach the ALLDONE label.
 * Each exchange writes a "#" command line, zeroes retryval, enables checktimer and spins on
 * Application.DoEvents until the shared checkit field reaches the top of that exchange's window;
 * only code running outside this method during those DoEvents calls can advance it. Replies are
 * read from the readingval control's text, cut at the matching "#XX:1" marker and split on commas
 * into positional fields. When a wait ends at 100 the method falls into an "#AK" loop that either
 * restarts the whole sequence from "#SG" or gives up after repeated failures. Any exception ends
 * the call with false.
 */
using System;
using System.Windows.Forms;
using Microsoft.SqlServer;
using System.Data.SqlServerCe;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Web.Services.Protocols;
using System.Globalization;
namespace WiFi_TH
{
    public partial class serialportform : System.Windows.Forms.Form
    {                      
        /// <summary>
        /// The command sequence depends on sensortype. Every call starts with "#SG". Alert sensors
        /// then send "#MR". Other single-channel types send "#AG=1", an optional "#AG=2" and then
        /// "#GM", but only when sensorfv is at least 3 or the type is EL-WiFi-TC. EL-WiFi-DTC sends
        /// "#AG=1", "#AG=2" and "#GM", while EL-WiFi-DTP types stop after "#SG". Values written to
        /// globalclass before a failure stay written, so a false return can leave settings partly
        /// updated.
        /// </summary>
        public bool getSensorSettings()
        {
            // Clears the reply text so the first marker search doesn't match text left over from
            // an earlier exchange.
            readingval.Text = "";
            // Stores 4 in the shared whatdoin field before any command is sent; nothing in this
            // method sets it back.
            whatdoin = 4;
            // Counts failed #AK attempts across the whole call. A goto back to retryserialsettings
            // doesn't reset it, so every retry region shares one limit. Starting at 0, failures
            // raise it to 1, 2 and 3, and the fourth failure, seeing 3, returns false.
            int maxretry = 0;

            string[] serialdata;

            try
            {
                // Target of every successful #AK retry. Jumping here leaves all nested loops and
                // resends #SG from the start, without clearing readingval again, so the reply is
                // found by searching for its marker rather than by position.
                retryserialsettings:
                while (true)
                {   
                    // The reply to #SG is parsed below as "#SG:1:" followed by comma-separated
                    // fields.
                    serialPort1.WriteLine("#SG" + Environment.NewLine);
                    // checkit 0 opens the #SG window, and the wait ends once checkit is 1 or more.
                    // Exactly 1 is handled as a reply, 100 leads to the #AK retry, and any other
                    // value fails the call.
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    // The loop has no time limit of its own. It spins until something handled
                    // during DoEvents changes checkit.
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    // Disabled after each wait, so the timer is only enabled while a reply is
                    // awaited.
                    checktimer.Enabled = false;
                    if (checkit == 1)
                    {
                        // Cuts the text from the first "#SG:1" marker, removes every "#SG:1:"
                        // occurrence and trims. For a buffer of "xx#SG:1:Lab,60,5" this yields
                        // "Lab,60,5". If the marker is missing, IndexOf returns -1, Substring
                        // throws, and the outer catch returns false.
                        readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#SG:1")).Replace("#SG:1:", "").Trim();
                        // Fields are taken by index. An index past the array's end throws, which
                        // outside the inner try ends the method with false.
                        serialdata = readingval.Text.Split(',');

                        // Field 0 is the sensor name for every type.
                        globalclass.sensorname = serialdata[0].Trim();

                        // Alert sensors use their own layout: name, sound, volume, visual flag,
                        // snooze, mute.
                        if (globalclass.sensortype == "EL-WiFi-ALERT")
                        {
                            globalclass.audioalert = true;
                            // For example, fields "Office,2,0,1,10,30" give alertsound "Audio 2",
                            // alertvol 0 (so audioalert becomes false), visualalert true,
                            // alertsnooze 10 and alertmute 30.
                            globalclass.alertsound = "Audio " + serialdata[1].Trim();
                            globalclass.alertvol = Convert.ToInt32(serialdata[2].Trim());
                            // A volume of 0 overrides the audioalert flag set just above.
                            if (globalclass.alertvol == 0)
                            {
                                globalclass.audioalert = false;
                            }
                            // Only the exact text "1" enables the visual alert; any other value,
                            // "01" included, disables it.
                            if (serialdata[3].Trim() == "1")
                            {
                                globalclass.visualalert = true;
                            }
                            else
                            {
                                globalclass.visualalert = false;
                            }
                            // Snooze and mute must be integer text, or Convert throws and the call
                            // fails.
                            globalclass.alertsnooze = Convert.ToInt32(serialdata[4].Trim());
                            globalclass.alertmute = Convert.ToInt32(serialdata[5].Trim());

                            // checkit 5 opens the #MR window, whose wait ends at 7 or above: 7 is
                            // success and 100 starts the retry. Clearing readingval keeps the
                            // #MR:1 search from matching the #SG reply.
                            checkit = 5;
                            readingval.Text = "";

                            serialPort1.WriteLine("#MR" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;
                            while (checkit < 7)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            if (checkit == 7)
                            {
                                // Everything after the "#MR:1:" marker becomes macaddress as one
                                // trimmed string, with no splitting.
                                readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#MR:1")).Replace("#MR:1:", "").Trim();
                                globalclass.macaddress = readingval.Text;

                                goto ALLDONE;
                            }
                            #region "Retry Part (checkit 100 works)"
                            else if (checkit == 100)
                            {
                                // The retry loop reopens the port if needed, sends #AK with the
                                // timer interval at 500, and waits for checkit to reach 101 or
                                // more. Exactly 101 restarts from #SG, and anything else counts
                                // one failure against maxretry. The 500 interval isn't restored,
                                // so later waits in this call keep it. checkit isn't reset between
                                // attempts, so a value above 101 ends each following wait at once.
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
                                        // Restarts from the #SG request, so the alert path repeats
                                        // both #SG and #MR.
                                        goto retryserialsettings;
                                    }
                                    else
                                    {
                                        // Checked before incrementing, so four failed attempts in
                                        // total, counted across the whole call, end with false.
                                        if (maxretry >= 3)
                                        {
                                            maxretry = 0;
                                            return false;
                                        }
                                        else
                                        {
                                            maxretry = maxretry + 1;
                                        }

                                    }


                                }
                            }
                            #endregion
                            // Reached when the #MR wait ended on something other than 7 or 100.
                            return false;
                        }
                        else
                        {
                            // Non-alert layout: 1 is the sample period and 2 the sample count; 3
                            // and 4 are the temperature limits; 5 and 6 are humidity limits, or
                            // second-channel temperature limits for dual types. Fields 7 and 8 are
                            // the temperature alarms, 9 and 10 the humidity or second-temperature
                            // alarms, 11 the unit, and 12 and 13 the alarm holds.
                            globalclass.sampleperiod = Convert.ToInt32(serialdata[1].Trim());
                            globalclass.nosamples = Convert.ToInt32(serialdata[2].Trim());
                            // A sample count of 0 is stored as 1, so a field "0" leaves nosamples
                            // at 1.
                            if (globalclass.nosamples == 0)
                            { globalclass.nosamples = 1; }
                            // Temperature-only types get zero humidity limits: any type containing
                            // EL-WiFi-TP, plus EL-WiFi-T, EL-WiFi-T+ and EL-WiFi-TC. Every other
                            // type, dual types included, parses fields 5 and 6 as floats with the
                            // invariant culture, so "45.5" is read with a dot whatever the
                            // machine's locale.
                            if (globalclass.sensortype.Contains("EL-WiFi-TP") || globalclass.sensortype == "EL-WiFi-T" || globalclass.sensortype == "EL-WiFi-T+" || globalclass.sensortype == "EL-WiFi-TC")
                            {
                                globalclass.humidmax = 00;
                                globalclass.humidmin = 00;
                            }
                            else
                            {
                                globalclass.humidmax = Convert.ToSingle(serialdata[5].Trim(), CultureInfo.InvariantCulture);
                                globalclass.humidmin = Convert.ToSingle(serialdata[6].Trim(), CultureInfo.InvariantCulture);
                            }


                            // Failures in this block are swallowed. The first bad or missing field
                            // stops it; fields set before that keep their new values, and those
                            // after it, tempunit included, keep whatever globalclass held before.
                            try
                            {
                                globalclass.tempmaxalarm = Convert.ToInt32(serialdata[7].Trim());
                                globalclass.tempminalarm = Convert.ToInt32(serialdata[8].Trim());
                                if (globalclass.sensortype.Contains("EL-WiFi-TP") || globalclass.sensortype == "EL-WiFi-T" || globalclass.sensortype == "EL-WiFi-T+" || globalclass.sensortype == "EL-WiFi-TC")
                                {
                                    globalclass.humidmaxalarm = 0; globalclass.humidminalarm = 0;
                                }
                                else if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype.Contains("EL-WiFi-DTP"))
                                {
                                    globalclass.humidmaxalarm = 0; globalclass.humidminalarm = 0;

                                    // Dual-channel types reuse fields 9 and 10 for the second
                                    // temperature's alarms and leave the humidity alarms at 0.
                                    globalclass.tempmaxalarm2 = Convert.ToInt32(serialdata[9].Trim());
                                    globalclass.tempminalarm2 = Convert.ToInt32(serialdata[10].Trim());
                                }
                                else
                                {
                                    globalclass.humidmaxalarm = Convert.ToInt32(serialdata[9].Trim());
                                    globalclass.humidminalarm = Convert.ToInt32(serialdata[10].Trim());
                                }
                                // tempunit decides below whether the limits pass through ctof. If
                                // parsing stopped earlier in this block, the previous tempunit is
                                // used.
                                globalclass.tempunit = Convert.ToInt32(serialdata[11].Trim());



                                // Field 13 is the humidity hold for single-channel types and the
                                // second temperature hold for dual types.
                                globalclass.tempalarmhold = Convert.ToInt32(serialdata[12].Trim());
                                if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype.Contains("EL-WiFi-DTP"))
                                {
                                    globalclass.humidalarmhold = 0;
                                    globalclass.tempalarmhold2 = Convert.ToInt32(serialdata[13].Trim());
                                }
                                else
                                {
                                    globalclass.humidalarmhold = Convert.ToInt32(serialdata[13].Trim());
                                }

                            }
                            catch
                            {
                            }

                            // With tempunit 0, fields 3 and 4 (and 5 and 6 for dual types) are
                            // parsed with the invariant culture, passed to ctof, and the result
                            // converted to double. Any other unit stores the parsed numbers
                            // directly. These parses sit outside the inner try, so a bad field
                            // here fails the whole call.
                            if (globalclass.tempunit == 0)
                            {
                                globalclass.tempmax = Convert.ToDouble(ctof(Convert.ToDouble(serialdata[3].Trim(), CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                                globalclass.tempmin = Convert.ToDouble(ctof(Convert.ToDouble(serialdata[4].Trim(), CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                                if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype.Contains("EL-WiFi-DTP"))
                                {
                                    globalclass.tempmax2 = Convert.ToDouble(ctof(Convert.ToDouble(serialdata[5].Trim(), CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                                    globalclass.tempmin2 = Convert.ToDouble(ctof(Convert.ToDouble(serialdata[6].Trim(), CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                globalclass.tempmax = Convert.ToDouble(serialdata[3].Trim(), CultureInfo.InvariantCulture);
                                globalclass.tempmin = Convert.ToDouble(serialdata[4].Trim(), CultureInfo.InvariantCulture);
                                if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype.Contains("EL-WiFi-DTP"))
                                {
                                    globalclass.tempmax2 = Convert.ToDouble(serialdata[5].Trim(), CultureInfo.InvariantCulture);
                                    globalclass.tempmin2 = Convert.ToDouble(serialdata[6].Trim(), CultureInfo.InvariantCulture);
                                }
                            }
                        
                            // Single-channel types only; dual types skip to the DTC check below.
                            if (globalclass.sensortype != "EL-WiFi-DTC" && !globalclass.sensortype.Contains("EL-WiFi-DTP"))
                            {
                                // sensorfv is parsed as an invariant-culture number, so "3.1"
                                // qualifies and "2.9" doesn't. When it doesn't qualify, the call
                                // succeeds without the #AG and #GM exchanges. A non-numeric
                                // sensorfv throws, and the outer catch returns false.
                                if (Convert.ToDouble(globalclass.sensorfv, CultureInfo.InvariantCulture) >= 3 || globalclass.sensortype == "EL-WiFi-TC")// added last condition so that EL-WiFi-TC can have archived alarm and delay values
                                {
                                    readingval.Text = "";

                                    serialPort1.WriteLine("#AG=1" + Environment.NewLine);

                                    // The #AG window runs from 1 to 3: 3 is a reply and 100 starts
                                    // the retry.
                                    checkit = 1;
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 3)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;
                                    if (checkit == 3)
                                    {
                                        // The reply is cut at the "#AG:1" marker and split again,
                                        // reusing serialdata.
                                        readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#AG:1")).Replace("#AG:1:", "").Trim();
                                        serialdata = readingval.Text.Split(',');
                                        // alarmdelay comes from field 4. A missing or non-integer
                                        // field sets it to 0 instead of failing the call.
                                        try { globalclass.alarmdelay = Convert.ToInt32(serialdata[4]); }
                                        catch { globalclass.alarmdelay = 0; }
                                        readingval.Text = "";

                                        // Only types containing EL-WiFi-TH make the second
                                        // request, #AG=2. Its reply is also located by the "#AG:1"
                                        // marker, and its field 4 becomes alarmdelay2.
                                        if (globalclass.sensortype.Contains("EL-WiFi-TH"))
                                        {
                                            checkit = 1;

                                            serialPort1.WriteLine("#AG=2" + Environment.NewLine);

                                            checkit = 1;
                                            retryval = 0;
                                            checktimer.Enabled = true;
                                            while (checkit < 3)
                                            {
                                                Application.DoEvents();
                                            }
                                            checktimer.Enabled = false;

                                            if (checkit == 3)
                                            {
                                                readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#AG:1")).Replace("#AG:1:", "").Trim();
                                                serialdata = readingval.Text.Split(',');
                                                try { globalclass.alarmdelay2 = Convert.ToInt32(serialdata[4]); }
                                                catch { globalclass.alarmdelay2 = 0; }
                                            }
                                            readingval.Text = "";
                                            // checkit is forced to 3 whatever the #AG=2 wait ended
                                            // on. A missing second reply leaves alarmdelay2
                                            // unchanged and still lets #GM run.
                                            checkit = 3;
                                        }

                                        // The #GM window runs from 3 to 5. On 5, the remaining
                                        // reply text becomes audit.
                                        serialPort1.WriteLine("#GM" + Environment.NewLine);
                                        checkit = 3;
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 5)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;
                                        if (checkit == 5)
                                        {
                                            readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#GM:1")).Replace("#GM:1:", "").Trim();
                                            // audit must fit a byte (0 to 255). Text such as
                                            // "300", or an empty reply, makes Convert.ToByte throw
                                            // and sets audit to 0.
                                            try { globalclass.audit = Convert.ToByte(readingval.Text); }
                                            catch { globalclass.audit = 0; }

                                            goto ALLDONE;
                                        }
                                        #region "Retry Part (checkit 100 works)"
                                        else if (checkit == 100)// this works
                                        {
                                            // Same #AK retry as after #SG. A 101 restarts the
                                            // whole sequence from #SG, #AG and #GM included.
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
                                                    goto retryserialsettings;
                                                }
                                                else
                                                {
                                                    if (maxretry >= 3)
                                                    {
                                                        maxretry = 0;
                                                        return false;
                                                    }
                                                    else
                                                    {
                                                        maxretry = maxretry + 1;
                                                    }

                                                }


                                            }
                                        }
                                        #endregion
                                        // A #GM wait ending on anything other than 5 or 100 fails
                                        // the call.
                                        return false;
                                    }
                                    else if (checkit == 100)// this works
                                    {
                                        // Retry for a #AG=1 wait that ended on 100.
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
                                                goto retryserialsettings;
                                            }
                                            else
                                            {
                                                if (maxretry >= 3)
                                                {
                                                    maxretry = 0;
                                                    return false;
                                                }
                                                else
                                                {
                                                    maxretry = maxretry + 1;
                                                }

                                            }


                                        }
                                    }
                                    // A #AG=1 wait ending on anything other than 3 or 100 fails
                                    // the call.
                                    return false;
                                }
                                else
                                { goto ALLDONE; }                            
                            }

                            // Only EL-WiFi-DTC fetches alarm delays and the #GM value. DTP types
                            // reach the else branch and return true straight after #SG.
                            if (globalclass.sensortype == "EL-WiFi-DTC")
                            {
                                readingval.Text = "";
                                // DTC always asks for both channels, #AG=1 then #AG=2. Each reply
                                // is read through the same "#AG:1" marker and field 4, defaulting
                                // to 0 on a bad field.
                                serialPort1.WriteLine("#AG=1" + Environment.NewLine);
                                checkit = 1;
                                retryval = 0;
                                checktimer.Enabled = true;
                                while (checkit < 3)
                                {
                                    Application.DoEvents();
                                }
                                checktimer.Enabled = false;
                                if (checkit == 3)
                                {
                                    readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#AG:1")).Replace("#AG:1:", "").Trim();
                                    serialdata = readingval.Text.Split(',');
                                    try { globalclass.alarmdelay = Convert.ToInt32(serialdata[4]); }
                                    catch { globalclass.alarmdelay = 0; }
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#AG=2" + Environment.NewLine);
                                    checkit = 1;
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 3)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;
                                    // Unlike the TH path, a #AG=2 wait that doesn't end on 3 skips
                                    // #GM. It falls through to the return false below this block,
                                    // with no retry even on 100.
                                    if (checkit == 3)
                                    {
                                        readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#AG:1")).Replace("#AG:1:", "").Trim();
                                        serialdata = readingval.Text.Split(',');
                                        try { globalclass.alarmdelay2 = Convert.ToInt32(serialdata[4]); }
                                        catch { globalclass.alarmdelay2 = 0; }
                                        readingval.Text = "";
                                        // The #GM exchange matches the single-channel one: the
                                        // window runs from 3 to 5, and audit falls back to 0.
                                        serialPort1.WriteLine("#GM" + Environment.NewLine);
                                        checkit = 3;
                                        retryval = 0;
                                        checktimer.Enabled = true;
                                        while (checkit < 5)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;
                                        if (checkit == 5)
                                        {
                                            readingval.Text = readingval.Text.Substring(readingval.Text.IndexOf("#GM:1")).Replace("#GM:1:", "").Trim();
                                            try { globalclass.audit = Convert.ToByte(readingval.Text); }
                                            catch { globalclass.audit = 0; }

                                            goto ALLDONE;
                                        }
                                        #region "Retry Part (checkit 100 works)"
                                        else if (checkit == 100)// this works
                                        {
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
                                                    goto retryserialsettings;
                                                }
                                                else
                                                {
                                                    if (maxretry >= 3)
                                                    {
                                                        maxretry = 0;
                                                        return false;
                                                    }
                                                    else
                                                    {
                                                        maxretry = maxretry + 1;
                                                    }

                                                }


                                            }
                                        }
                                        #endregion
                                        // A #GM wait ending on anything other than 5 or 100 fails
                                        // the call.
                                        return false;
                                    }

                                }
                                else if (checkit == 100)// this works
                                {
                                    // Retry for a DTC #AG=1 wait that ended on 100.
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
                                            goto retryserialsettings;
                                        }
                                        else
                                        {
                                            if (maxretry >= 3)
                                            {
                                                maxretry = 0;
                                                return false;
                                            }
                                            else
                                            {
                                                maxretry = maxretry + 1;
                                            }

                                        }


                                    }
                                }
                                // Reached when the #AG=1 wait ended on something other than 3 or
                                // 100, or when the #AG=2 wait didn't end on 3.
                                return false;
                            }
                            else
                            { goto ALLDONE; }
                        }
                    }
                        #region "Retry Part (checkit 100 works)"
                    else if (checkit == 100)// this works
                    {
                                                 
                        // Retry for an #SG wait that ended on 100. A later 101 resends #SG, and
                        // anything else uses up one of the shared attempts.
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
                                goto retryserialsettings;
                            }
                            else
                            {
                                if (maxretry >= 3)
                                {
                                    maxretry = 0;
                                    return false;
                                }
                                else
                                {
                                    maxretry = maxretry + 1;
                                }
                                
                            }      
                            
                        
                        }
                    }
                        #endregion
                    // The #SG wait ended on a value other than 1 or 100.
                    return false;

                }
            // Every successful path reaches this label by goto, and it is the only place the
            // method returns true.
            ALLDONE: ;

                return true;
            }
            catch
            {
                // Any exception ends the call with false. Examples are a missing reply marker, a
                // short field array or an unparseable field outside the inner try.
                return false;
            }
        }


    }
}
