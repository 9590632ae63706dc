using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace WiFi_TH
{
    ////////////////////////////////////////////
    //  this is a Lousy window. Basically, has  
    //  all the logic and functions for reset, 
    // & buffer flush, and network scan
    //////////////////////////////////////////
    public partial class serialportform : Form
    {
        outerwin m_parent;
        short whatdoin;             // remember position and what we're trying to do
        /// <summary>
        /// checkit is the step counter every wait loop below watches. Each request sets a starting
        /// value and then spins until checkit reaches a threshold. The code below treats 100 as a
        /// user stop and 101 as an answer to the reconnect #AK.
        /// </summary>
        int checkit = 0;            // is string from sensor echo
        int retryval = 0;           // retries
        string lookfor = "";        // string to expect return from
        string debug = "";          // debug

        private IContainer components;
        private SerialPort serialPort1;
        private System.Windows.Forms.Timer checktimer;
        private TextBox readingval;
        private TextBox cancelval;
        private CheckBox cancelit;
        private System.Windows.Forms.Timer resetTimer;
     
        public serialportform(outerwin form1)
        {
            InitializeComponent();
            // store reference to the initiating form
            m_parent = form1;
        }

        private void serialportform_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Flushes both buffers before closing so unsent or unread bytes are dropped, and does
        /// nothing when the port is already closed. Exceptions from the port are not caught here.
        /// </summary>
        public void tryClose()
        {

            if (serialPort1.IsOpen)
            {
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Close();
            }
        }
// ________________________________________________________________________
        //
        // run the Plugin Test window
        //
        // ________________________________________________________________________
        public bool runPluginTest(string comin)
        // return true, continue to screen with network scan data (all well)
        // false, cannot continue to next screen, return from base
        // so pop-up messages are all handled here, otherwise if base handles it
        // might not close down serial port gracefully
        {
            // clear text field
            readingval.Text = "";
            whatdoin = 1;           // set prefix char

            int attemptcount = 0;   // number of attempts to check if device is a sensor
            bool giveup = false;    // set when all attempts have failed

            // return integer is success = 1, not 1 and try again, not 1 and cancel
            if (WiFi_TH.combits.initialiseComm(comin, serialPort1) == 1)
            {
                //
                // setup ok. Try identifying it.
                //
                try
                {
                    while (true)
                    {
                        //
                        // try request identification of device, and look for "=L!Solar" response. 
                        // if don't get response, try again unless user cancels
                        // we know that in this window, cannot have a visible sensor, 
                        // so can ask this way instead of "!!!"
                        // 
                        serialPort1.WriteLine("#AK" + Environment.NewLine);
                        // Both counters are reset before the timer starts, so a value left over
                        // from an earlier step cannot satisfy the wait below at once.
                        checkit = 0;
                        retryval = 0;
                        checktimer.Enabled = true;

                        while (checkit < 1)
                        {
                            // Nothing inside this loop changes checkit, so the wait ends only when
                            // a handler run by DoEvents moves it to 1 or higher, and the loop has
                            // no time limit of its own. DoEvents also lets the user click other
                            // controls meanwhile, so handlers can run re-entrantly while this
                            // method is mid-sequence.
                            Application.DoEvents();            // do nothing but hang around
                        }
                        checktimer.Enabled = false;               // stop timer as we've identified something
                        //
                        // handle response
                        //
                        if (checkit == 1)
                        {                         
                            // Starting from 3 means the wait below needs checkit to reach 5 for
                            // the MAC reply. In the other two methods the MAC step runs from 1 to
                            // 3, so a threshold only means something together with the value set
                            // just before it.
                            checkit = 3;
                            // now we want to know MAC address
                            readingval.Text = "";
                            serialPort1.WriteLine("#MR" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;
                            while (checkit < 5)             // do nothing but hang around
                            {
                                Application.DoEvents();            
                            }
                            checktimer.Enabled = false;         // stop timer as we've identified something

                            if (checkit == 5)
                            {
                                // The reply prefix is stripped, so "#MR:1:0012B3-11E045-3B"
                                // becomes "0012B3-11E045-3B". If the prefix is absent, the whole
                                // trimmed text is stored.
                                globalclass.sensormac = readingval.Text.Replace("#MR:1:", "").Trim();
                                // Buffers are flushed before returning so leftover reply bytes are
                                // not read as part of the next command's answer. The port stays
                                // open for the caller's next step.
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                        // if required stop, try opening serial port again. If successful ok, 
                        // reset loop and start testing again. If no success, revert to new com port select
                        {
                            while (true)
                            {   // try opening and sending
                                if (!serialPort1.IsOpen)
                                {
                                    // Open is called only on a closed port, since SerialPort.Open
                                    // throws InvalidOperationException when the port is already
                                    // open.
                                    serialPort1.Open();
                                }

                                serialPort1.WriteLine("#AK" + Environment.NewLine);
                                retryval = 0;
                                readingval.Text = "";
                                // The timer interval is set to 500 ms for the reconnect, and
                                // nothing here sets it back, so later waits on this form keep that
                                // interval.
                                checktimer.Interval = 500;
                                checktimer.Enabled = true;
                                while (checkit < 101)
                                {
                                    Application.DoEvents();           // do nothing but hang around

                                }
                                checktimer.Enabled = false;

                                if (checkit == 101)
                                {
                                    // Leaving this loop returns to the outer loop, which resends
                                    // #AK with checkit reset to 0, so a successful reconnect
                                    // repeats the identification from the start.
                                    break;       // and go round again
                                }
                                else
                                {
                                    // attemptcount is checked before it is incremented, so the
                                    // loop gives up on the fourth failed reconnect (counts 0, 1,
                                    // 2, then 3).
                                    if (attemptcount >= 3)
                                    {
                                        attemptcount = 0;
                                        giveup = true;
                                        break;          // give up after 3 attempts
                                    }
                                    else
                                    {
                                        attemptcount++;     // next attempt
                                        checkit = 100;
                                    }
                                }


                            } // endwhile

                            // Giving up leaves the outer loop as well, so control reaches the port
                            // cleanup below and the method returns false.
                            if (giveup)
                            {
                                break;
                            }

                        } // endif checkit=100
                        else
                        {
                            // Any other result after #AK leaves the loop; the port is then flushed
                            // and closed, and false is returned.
                            break;      // previous code returns from here, so necessary break
                        }

                    } // end while true
                }  // try
                catch
                {
                }


            }   // comm port selected
            // it's an error why the post codes get here
            try
            {
                // Reached after giving up, an unexpected reply state, an initialiseComm result
                // other than 1, or any exception swallowed above. The port is closed here so a
                // later attempt can reopen it. The success path returns earlier and leaves the
                // port open.
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    serialPort1.Close();
                }
            }
            catch
            {
            }
            return false;
        
        }

        // ________________________________________________________________________
        //
        // run the firmware vers check window
        //
        // ________________________________________________________________________
        public bool runFirmWareCheck()
        // return true, firmware is recent enough and the MAC address has been read
        // false, cannot continue
        // assumes the port is open and identified as an EL-WiFi unit
        {
            // clear text field
            readingval.Text = "";
            whatdoin = 9;           // set prefix char

            // attemptcount is shared by both reconnect loops below and is never reset on success,
            // so failures add up over the whole check.
            int attemptcount = 0;   // number of attempts to check if device is a sensor

            //
            // setup ok. Try identifying firmware.
            //
            try
            {
                while (true)
                {
                    // send the String
                    // get this back if nothing around - 	00#    
                    //
                    serialPort1.WriteLine("#VR" + Environment.NewLine);
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    // now the serial port returns object is plugged into another system - this system is blocked awaiting return

                    while (checkit < 1)
                    {
                        Application.DoEvents();            // do nothing but hang around
                    }
                    // and comes back here after serialPort1_DataReceived has been activated...
                    if (checkit == 1)
                    {
                        // Fields are taken by comma position: words[1] carries the firmware
                        // version and words[3] the model code. A reply with fewer than four fields
                        // throws IndexOutOfRangeException, which the outer catch turns into false.
                        string[] words = readingval.Text.Split(',');
                        // set the global_firmwarevers
                        // format is #VR:1:FVv.v_ESSID_Channel_ModelCode
                        globalclass.sensorfv = words[1].Replace("FV", "").Trim();

                        string fixit = "";
                        for (int i = 0; i < globalclass.sensorfv.Length; i++)
                        {
                            if (globalclass.sensorfv.Substring(i, 1) == ".")
                            {
                                fixit = fixit + ".";
                            }
                            else
                            {
                                try
                                {
                                    byte bb = System.Convert.ToByte(globalclass.sensorfv.Substring(i, 1));
                                    fixit = fixit + bb.ToString();
                                }
                                catch
                                {

                                }
                            }
                        }
                        // set to string with no rubbish chars now
                        globalclass.sensorfv = fixit;

                        // only the alert model needs to be known here
                        if (words[3].Contains("3001"))
                        {
                            globalclass.sensortype = "EL-WiFi-ALERT";
                        }
                        else
                        {
                            globalclass.sensortype = "";
                        }

                        // compare firmware version
                        if (!(System.Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) >= 3.0000 ||
                            (System.Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) >= 1.3000 &&
                            globalclass.sensortype == "EL-WiFi-ALERT")))
                        {
                            // older firmware, cannot continue
                            return false;
                        }
                        else
                        {
                            // firmware is recent enough, now get the MAC address
                            readingval.Text = "";
                            serialPort1.WriteLine("#MR" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;
                            // The MAC wait here runs from 1 to 3, since checkit is still 1 from
                            // the version reply.
                            while (checkit < 3)
                            {
                                Application.DoEvents();            // do nothing but hang around
                            }

                            // The outcomes are: 3 stores the MAC and succeeds, 100 tries to
                            // reconnect, 4 fails, and any other value returns true without a MAC
                            // being stored.
                            if (checkit == 3)
                            {
                                globalclass.sensormac = readingval.Text.Replace("#MR:1:", "").Trim();
                                return true;
                            }
                            else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                            {
                                // A successful reconnect breaks out to the outer loop, which sends
                                // #VR again and repeats the whole version check.
                                while (true)
                                {   // try opening and sending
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
                                        Application.DoEvents();           // do nothing but hang around

                                    }
                                    checktimer.Enabled = false;

                                    if (checkit == 101)
                                    {
                                        break;       // and go round again
                                    }
                                    else
                                    {
                                        if (attemptcount >= 3)
                                        {
                                            attemptcount = 0;
                                            return false;          // give up after 3 attempts, and let base function 
                                            // return to combit selection
                                        }
                                        else
                                        {
                                            attemptcount++;     // next attempt
                                            // Setting checkit back to 100 makes the next pass wait
                                            // for a fresh 101. Without it, a value already past
                                            // 101 would end the wait at once.
                                            checkit = 100;
                                        }
                                    }

                                } // endwhile
                            }
                            else if (checkit == 4)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }

                    } // endif checkit=1
                    else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                    // if required stop, try opening serial port again. If successful ok, 
                    // reset loop and start testing again. If no success, revert to new com port select
                    {
                        while (true)
                        {   // try opening and sending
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
                                Application.DoEvents();           // do nothing but hang around

                            }
                            checktimer.Enabled = false;

                            if (checkit == 101)
                            {
                                break;       // and go round again
                            }
                            else
                            {
                                if (attemptcount >= 3)
                                {
                                    attemptcount = 0;
                                    return false;          // give up after 3 attempts, and let base function 
                                    // return to combit selection
                                }
                                else
                                {
                                    attemptcount++;     // next attempt
                                    checkit = 100;
                                }
                            }


                        } // endwhile

                    } // endif checkit=100
                    else if (checkit == 2)
                    {

                        // A result of 2 after #VR is treated as a failure, with no reconnect
                        // attempt.
                        return false;
                    }
                    else
                    {
                        break;      // previous code returns from here, so necessary break
                    }

                } // end while true
            }  // try
            catch
            {
                // Any exception, including a short reply or a version that will not parse, ends
                // the check with false.
                return false;
            }

            return true;
        }   // function


    
        // ________________________________________________________________________
        //
        // run the Network Scan window
        // returns true if Plugin Test passed muster.
        // False if can't continue to Get Status window
        //
        // ________________________________________________________________________
        public bool runNetworkScan()
        {
            // clear text field
            readingval.Text = "";
            whatdoin = 2;           // set prefix char

            // attemptcount is shared by every reconnect loop in this method and is never reset on
            // success. Failed reconnects therefore add up across the whole scan, and the fourth
            // one ends it with false.
            int attemptcount = 0;   // number of attempts to check if device is a sensor

            //
            // setup ok. Try identifying it.
            //
            try
            {
                while (true)
                {
                    // send the String
                    // get this back if nothing around - 	00#    
                    //
                    serialPort1.WriteLine("#VR" + Environment.NewLine);
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    // now the serial port returns object is plugged into another system - this system is blocked awaiting return

                    while (checkit < 1)
                    {
                        Application.DoEvents();            // do nothing but hang around
                    }
                    // and comes back here after serialPort1_DataReceived has been activated...
                    if (checkit == 1)
                    {
                        string[] words = readingval.Text.Split(',');
                        // set the global_firmwarevers - there's some string fiddling here.
                        // format is #VR:1:FVv.v_ESSID_Channel_ModelCode
                        globalclass.sensorfv = words[1].Replace("FV", "").Trim();

                        string fixit = "";
                        for (int i = 0; i < globalclass.sensorfv.Length; i++)
                        {
                            if (globalclass.sensorfv.Substring(i, 1) == ".")
                            {
                                fixit = fixit + ".";
                            }
                            else
                            {
                                try
                                {
                                    byte bb = System.Convert.ToByte(globalclass.sensorfv.Substring(i, 1));
                                    fixit = fixit + bb.ToString();
                                }
                                catch
                                {

                                }
                            }
                        }
                        // set to string with no rubbish chars now
                        globalclass.sensorfv = fixit;
                        // also and set remains for full fw vers and ESSID indication
                        globalclass.fullsensorfv = words[2].ToString().Replace("*", "/").Replace("M", "").Replace(" ", "/").Replace("/", " / ") +
                            " / " + words[1].Replace("FV", "").Replace("F", "").Trim();
                        // also separate necessary string chunk into its own variable for later comparisons
                        string[] blah = globalclass.fullsensorfv.Split('/');
                        // The first chunk keeps its trailing space, so the example above gives
                        // "1.2 " rather than "1.2". Comparisons against gainspanfv have to allow
                        // for it.
                        globalclass.gainspanfv = blah[0].ToString();

                        // while it's handy to have this here, store the sensortype as global
                        if (words[3].Contains("0102"))
                        {
                            globalclass.sensortype = "EL-WiFi-TH"; // return "#VR:1:95_ESSID_1_0102
                        }
                        else if (words[3].Contains("0201"))
                        {
                            globalclass.sensortype = "EL-WiFi-TP"; // return ":#VR:1:86_ESSID_1_0201
                        }
                        else if (words[3].Contains("0301"))
                        {
                            globalclass.sensortype = "EL-WiFi-TC"; // return "#VR:1:89_ESSID_1_0301
                        }
                        else if (words[3].Contains("0401") ) 
                        {
                            globalclass.sensortype = "EL-WiFi-T";        // return #VR:1:72_ESSID_1_0401
                        }
                        else if (words[3].Contains("0601"))
                        {
                            globalclass.sensortype = "EL-WiFi-T+";    // return #VR:1:77_ESSID_1_0601
                        }
                        else if (words[3].Contains("0701")) 
                        {
                            globalclass.sensortype = "EL-WiFi-TP+";  // return #VR:1:76_ESSID_1_0701
                        }
                        else if (words[3].Contains("0801"))
                        {
                            globalclass.sensortype = "EL-WiFi-TH+";  // return #VR:1:77_ESSID_1_0801
                        }
                        else if (words[3].Contains("0901") && !globalclass.useSQL)
                        {
                            globalclass.sensortype = "EL-WiFi-DTC";         
                        }
                        else if (words[3].Contains("0A01") && !globalclass.useSQL)
                        {
                            globalclass.sensortype = "EL-WiFi-DTP+";
                        }
                        else if (words[3].Contains("P3001"))
                        {
                            globalclass.sensortype = "EL-WiFi-ALERT";
                        }
                        else
                        {
                            globalclass.sensortype = "Unknown";
                        }
                        globalclass.sensortype = globalclass.sensortype.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-GB"));

                        // now we want to know MAC address so we can populate packing slips 
                        // with serial numbers later. This will only get done in retrospect 
                        // if this unit ever gets sent back here. The principle is that 
                        // about five times as much stock is sent out to field agents as 
                        // is ever used, so this will help track when slips are 'reused'
                        // as the MAC address will repeat
                        readingval.Text = "";
                        serialPort1.WriteLine("#MR" + Environment.NewLine);
                        retryval = 0;
                        checktimer.Enabled = true;
                        while (checkit < 3)
                        {
                            Application.DoEvents();            // do nothing but hang around
                        }
                        checktimer.Enabled = false;

                        if (checkit == 3)
                        {
                            // returns #MR:1:0012B3-11E045-3B
                            // so that needs Change-n-Chop
                            // but if "" then it also returns too quickly, so ensure you're
                            // still listening - cos a unit might have dodgy MAC and might not respond at all
                            globalclass.sensormac = readingval.Text.Replace("#MR:1:", "").Trim();

                            // check recording is running here (arrggh more serial comms) 
                            checkit = 7;
                            // This counts seconds since the 1970 epoch on the local clock
                            // (DateTime.Now), so the value includes the local UTC offset. On a PC
                            // one hour ahead of UTC it is 3600 more than UTC-based Unix time. One
                            // day after the epoch would be sent as "#TS=86400".
                            System.DateTime datetimen = new System.DateTime(1970, 1, 1, 0, 0, 0);
                            System.TimeSpan time_diff = System.DateTime.Now.Subtract(datetimen);
                            // Convert.ToInt32 rounds the fractional seconds to the nearest whole
                            // number. It throws OverflowException once the count exceeds
                            // 2147483647, and that exception reaches the outer catch so the method
                            // returns false.
                            int seczz = System.Convert.ToInt32(time_diff.TotalSeconds);
                            readingval.Text = "";
                            serialPort1.WriteLine("#TS=" + seczz + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;
                            while (checkit < 9)
                            {
                                Application.DoEvents();      
                            }
                            checktimer.Enabled = false;

                            if (checkit == 9)
                            {
                                // cool. Sensor date now matches clock, and rec is started if it was stopped
                                checkit = 3;
                            }
                            else
                            {
                                // Any outcome other than 9, including a user stop, ends the scan
                                // with false. Unlike the other steps, the clock set gets no
                                // reconnect attempt.
                                return false;                                
                            }

                            // now get network stuff
                            readingval.Text = "";
                            serialPort1.WriteLine("#SR" + Environment.NewLine);
                            retryval = 0;
                            checktimer.Enabled = true;
                            while (checkit < 5)
                            {
                                Application.DoEvents();            // do nothing but hang around
                            }
                            checktimer.Enabled = false;

                            if (checkit == 5)
                            {
                                // we have string of networks with dBM and Mac address and if open, each separated by \n, 
                                // so we need to break it down and firtly sort by dBm
                                // Create new List collection class
                                ArrayList names = new ArrayList();

                                // Replies are split on '\n', so each line may still end in '\r'.
                                // The fields used last have '\r' replaced and trimmed. Empty lines
                                // and the echoed "#SR" line are skipped.
                                string[] words2 = readingval.Text.Split('\n');
                                for (int i = 0; i < words2.Length; i++)
                                {
                                    // so find \n, simple. #SR not a worry - dnt get into list.
                                    if (words2[i] != "" && (!words2[i].Contains("#SR")))
                                    {
                                        // split each chunk 
                                        string[] words3 = words2[i].ToString().Split(',');
                                        string tmp = "";
                                        // Strictly above 3 means a version of exactly 3.0 still
                                        // uses the four-field layout, while a later version reads
                                        // a fifth field holding the channel. A line with fewer
                                        // fields than its layout needs throws, and the whole scan
                                        // returns false through the outer catch.
                                        if (System.Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) > 3)
                                        {   // new firmware scans channels, so grab channel, dump lastfield
                                            // The first field is only a sort key and is cut off
                                            // after sorting, so it must not contain a comma. The
                                            // list is sorted as strings, so every key needs the
                                            // same length for the order to follow the numbers.
                                            tmp = getsig2(words3[2]) + "," + words3[1].Trim() + "," + getsec(words3[3].
                                            Replace('\r', ' ').Trim()) + "," + getsig(words3[2].Trim()) + ",0," + words3[4].Replace('\r', ' ').Trim();
                                        }
                                        else
                                        {
                                            tmp = getsig2(words3[2]) + "," + words3[1].Trim() + "," + getsec(words3[3].
                                            Replace('\r', ' ').Trim()) + "," + getsig(words3[2].Trim()) + ",0,";
                                        }

                                        names.Add(tmp);
                                    }
                                }
                                // and sort on strongest ==  also first letter of MAC is stored, 
                                // which open networks have as A,B,C,D,E,F
                                if (names.Count > 0)
                                {
                                    string[] networks = new string[names.Count];
                                    // ArrayList.Sort uses the default comparer, which orders
                                    // strings ascending and culture-sensitively. The loop below
                                    // copies them in reverse.
                                    names.Sort();

                                    // and ensure that this is passed out as an sorted array - opposite order now cos dBM is -ve int 
                                    // needs all sigs to be same length. Easy with ints.
                                    int j = -1;
                                    for (int i = names.Count - 1; i >= 0; i--)
                                    {
                                        j++;
                                        // Everything up to and including the first comma is
                                        // dropped, so "key,ssid,sec,sig,0,ch" becomes
                                        // "ssid,sec,sig,0,ch".
                                        networks[j] = names[i].ToString().Substring(names[i].ToString().IndexOf(",") + 1);
                                    }
                                    globalclass.networksfound = networks;
                                }
                                else
                                {
                                    // With no networks the result is null, not an empty array, so
                                    // readers must check for null.
                                    globalclass.networksfound = null;
                                }

                                // based on model, find external probe status and any connected probes
                                // external sensor is plugged in and probe type returns known val, else default offer all
                                // digital and all don't give shit about external sensors
                                if (globalclass.sensortype.ToLower() == "el-wifi-tp" || globalclass.sensortype.ToLower() == "el-wifi-tp+")
                                {
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#TT" + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 7)
                                    {
                                        Application.DoEvents();            // do nothing but hang around
                                    }
                                    if (checkit == 7)
                                    {
                                        // #TT:1:10,0 is Kty81-11,none - and is default
                                        // so parse out
                                        try
                                        {
                                            // Following the example above, "#TT:1:10,0" gives
                                            // probetype 10 and noprobes 0. A trailing '\r' on the
                                            // last field is accepted, because Convert.ToInt32
                                            // allows surrounding white space.
                                            string[] words4 = readingval.Text.Replace("#TT:1:", "").Split(',');
                                            globalclass.probetype = System.Convert.ToInt32(words4[0]);
                                            globalclass.noprobes = System.Convert.ToInt32(words4[1]);

                                            //ProbeShortName ProbeLongName     ProbeEngUnit  ProbeEngScale
                                            //  Int16          Nvarchar(50)       Nvarchar(15)   Nvarchar(15)
                                            //0,None,c,0:0,0,100,0,0,0
                                            //1,ExternalPt100,c,-99.99:400.00,0,100,0,0,0
                                            //10,ExternalKty810100,c,-99.99:200.00,0,100,0,0,0
                                            //12,ExternalPt1000,c,-99.99:400.00,0,100,0,0,0
                                            //13,ExternalKty310200,c,-99.99:400.00,0,100,0,0,0
                                            //14,ExternalTc-t,c,-99.99:400.00,0,100,0,0,0
                                            //15,ExternalTc-j,c,-99.99:400.00,0,100,0,0,0
                                            //16,ExternalTc-k,c,-99.99:1253.00,0,100,0,0,0
                                            //17,ExternalTc-e,c,-99.99:940.00,0,100,0,0,0
                                        }
                                        catch
                                        {
                                            // On any parse failure the defaults are noprobes -1
                                            // and probetype 0, even if the first field had already
                                            // parsed.
                                            globalclass.noprobes = -1;// default
                                            globalclass.probetype = 0;

                                        }   // ignore error, defaults are above
                                        return true;       // break out from next while loop altogether
                                    }
                                    else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                                    // if required stop, try opening serial port again. If successful ok, 
                                    // reset loop and start testing again. If no success, revert to new com port select
                                    {
                                        // A successful reconnect at any step of this scan falls
                                        // out through every enclosing branch to the outer loop.
                                        // That loop restarts from #VR, so the version is read, the
                                        // clock set and the networks scanned again.
                                        while (true)
                                        {   // try opening and sending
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
                                                Application.DoEvents();           // do nothing but hang around

                                            }
                                            checktimer.Enabled = false;

                                            if (checkit == 101)
                                            {
                                                break;       // and go round again
                                            }
                                            else
                                            {
                                                if (attemptcount >= 3)
                                                {
                                                    attemptcount = 0;
                                                    return false;          // give up after 3 attempts, and let base function 
                                                    // return to combit selection
                                                } else
                                                {
                                                    attemptcount++;     // next attempt
                                                    checkit = 100;
                                                }
                                            }


                                        } // endwhile

                                    }                                                                  
                                    else
                                    {
                                        globalclass.noprobes = -1;// default
                                        globalclass.probetype = 0;
                                        return true;       // break out from next while loop altogether
                                    }
                                    // end probe sensor test well it's empty, so by default the external sensor type is 0
                                    // and the sensor number is -1
                                }
                                else if (globalclass.sensortype == "EL-WiFi-TC")
                                {
                                    // tc has an internal TC only, so need to look up if it's different to the std TC
                                    // that's comes in the bag - 0.
                                    
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#GP" + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 7)
                                    {
                                        Application.DoEvents();            // do nothing but hang around
                                    }
                                    if (checkit == 7)
                                    {
                                        // returns #GP:1:500,20,NTC,200,90,60,0,FF,1B,C2,00,00,00,0,10,0,01,1090  
                                        // solar (old #GP:1:103,20,NTC,200,90,60,0,FF,1A,D6,  
                                        //
                                        try
                                        {
                                            string[] words5 = readingval.Text.Replace("#GP:1:", "").Split(',');
                                            // For "#GP:1:500,20,NTC,..." only the first field is
                                            // used, giving probetype 500 and noprobes 0.
                                            globalclass.probetype = System.Convert.ToInt32(words5[0]);
                                            globalclass.noprobes = 0;
                                        }
                                        catch
                                        {
                                            globalclass.noprobes = -1;// default
                                            globalclass.probetype = 0;

                                        }   // ignore error, defaults are above
                                        return true;       // break out from next while loop altogether
                                    }
                                    else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                                    // if required stop, try opening serial port again. If successful ok, 
                                    // reset loop and start testing again. If no success, revert to new com port select
                                    {
                                        while (true)
                                        {   // try opening and sending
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
                                                Application.DoEvents();           // do nothing but hang around

                                            }
                                            checktimer.Enabled = false;

                                            if (checkit == 101)
                                            {
                                                break;       // and go round again
                                            }
                                            else
                                            {
                                                if (attemptcount >= 3)
                                                {
                                                    attemptcount = 0;
                                                    return false;          // give up after 3 attempts, and let base function 
                                                    // return to combit selection
                                                }
                                                else
                                                {
                                                    attemptcount++;     // next attempt
                                                    checkit = 100;
                                                }
                                            }


                                        } // endwhile

                                    }
                                    else
                                    {
                                        globalclass.noprobes = -1;// default
                                        globalclass.probetype = 0;
                                        return true;       // break out from next while loop altogether
                                    }

                                    // end TC only sensor test, external sensor type is 0
                                    // and the sensor number is 0
                                }
                                else  if (globalclass.sensortype == "EL-WiFi-DTC" || globalclass.sensortype.Contains("DTP"))
                                {
                                    readingval.Text = "";
                                    serialPort1.WriteLine("#GP" + Environment.NewLine);
                                    retryval = 0;
                                    checktimer.Enabled = true;
                                    while (checkit < 7)
                                    {
                                        Application.DoEvents();            // do nothing but hang around
                                    }
                                    if (checkit == 7)
                                    {
                                        // returns #GP:1:500,20,NTC,200,90,60,0,FF,1B,C2,00,00,00,0,10,0,01,1090  
                                        // solar (old #GP:1:103,20,NTC,200,90,60,0,FF,1A,D6,  
                                        // 4th field is 3 or 4 depending on sensor type - this gets missed below
                                        // so set it here
                                        try
                                        {
                                            // All three fields must parse as integers. If any
                                            // fails, the catch resets probetype, probetype2 and
                                            // noprobes to their defaults, including values already
                                            // parsed.
                                            string[] words5 = readingval.Text.Replace("#GP:1:", "").Split(',');
                                            globalclass.probetype = System.Convert.ToInt32(words5[0]);
                                            globalclass.probetype2 = System.Convert.ToInt32(words5[1]);
                                            globalclass.noprobes = System.Convert.ToInt32(words5[2].Replace("\r", "").Replace("\n", ""));
                                        }
                                        catch
                                        {
                                            globalclass.noprobes = -1;// default
                                            globalclass.probetype = 0;
                                            globalclass.probetype2 = 0;

                                        }   // ignore error, defaults are above
                                        return true;       // break out from next while loop altogether
                                    }
                                    else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                                    // if required stop, try opening serial port again. If successful ok, 
                                    // reset loop and start testing again. If no success, revert to new com port select
                                    {
                                        while (true)
                                        {   // try opening and sending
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
                                                Application.DoEvents();           // do nothing but hang around

                                            }
                                            checktimer.Enabled = false;

                                            if (checkit == 101)
                                            {
                                                break;       // and go round again
                                            }
                                            else
                                            {
                                                if (attemptcount >= 3)
                                                {
                                                    attemptcount = 0;
                                                    return false;          // give up after 3 attempts, and let base function 
                                                    // return to combit selection
                                                }
                                                else
                                                {
                                                    attemptcount++;     // next attempt
                                                    checkit = 100;
                                                }
                                            }


                                        } // endwhile

                                    } // endif checkit=100
                                    else
                                    {
                                        globalclass.noprobes = -1;// default
                                        globalclass.probetype = 0;
                                        return true;       // break out from next while loop altogether
                                    }

                                    // end digital sensor test, external sensor type is actuall probe1
                                    // and the sensor number is noprobes
                                }
                                    else
                                {
                                    // it has a BATT status indicator, so easy
                                    return true;       // break out from while loop
                                }
                            }
                            else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                            // if required stop, try opening serial port again. If successful ok, 
                            // reset loop and start testing again. If no success, revert to new com port select
                            {
                                while (true)
                                {   // try opening and sending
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
                                        Application.DoEvents();           // do nothing but hang around

                                    }
                                    checktimer.Enabled = false;

                                    if (checkit == 101)
                                    {
                                        break;       // and go round again
                                    }
                                    else
                                    {
                                        if (attemptcount >= 3)
                                        {
                                            attemptcount = 0;
                                            return false;          // give up after 3 attempts, and let base function 
                                            // return to combit selection
                                        }
                                        else
                                        {
                                            attemptcount++;     // next attempt
                                            checkit = 100;
                                        }
                                    }


                                } // endwhile

                            }   // endif
                            else
                            {
                                // it's not a valid response, fatal
                                return false;
                            }
                        }   // if checkit == 3
                        else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                        // if required stop, try opening serial port again. If successful ok, 
                        // reset loop and start testing again. If no success, revert to new com port select
                        {
                            while (true)
                            {   // try opening and sending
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
                                    Application.DoEvents();           // do nothing but hang around

                                }
                                checktimer.Enabled = false;

                                if (checkit == 101)
                                {
                                    break;       // and go round again
                                }
                                else
                                {
                                    if (attemptcount >= 3)
                                    {
                                        attemptcount = 0;
                                        return false;          // give up after 3 attempts, and let base function 
                                        // return to combit selection
                                    }
                                    else
                                    {
                                        attemptcount++;     // next attempt
                                        checkit = 100;
                                    }
                                }


                            } // endwhile

                        }   // endif
                        else
                        {
                            // it's not a valid response, fatal
                            return false;
                        }

                    } // endif checkit=1
                    else if (checkit == 100)     // checkit returns 100 if user required it be stopped
                    // if required stop, try opening serial port again. If successful ok, 
                    // reset loop and start testing again. If no success, revert to new com port select
                    {
                        while (true)
                        {   // try opening and sending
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
                                Application.DoEvents();           // do nothing but hang around

                            }
                            checktimer.Enabled = false;

                            if (checkit == 101)
                            {
                                break;       // and go round again
                            }
                            else
                            {
                                if (attemptcount >= 3)
                                {
                                    attemptcount = 0;
                                    return false;          // give up after 3 attempts, and let base function 
                                    // return to combit selection
                                }
                                else
                                {
                                    attemptcount++;     // next attempt
                                    checkit = 100;
                                }
                            }


                        } // endwhile

                    } // endif checkit=100
                    else
                    {
                        // Any result after #VR other than 1 or 100 leaves the loop, and the method
                        // returns false below.
                        break;      // previous code returns from here, so necessary break
                    }

                } // end while true
            }  // try
            catch
            {
                // Any exception, such as a short reply line, an unparsable version or a port
                // error, ends the scan with false. The port is not closed here.
                return false;
            }
            return false;       // should never get here
        }   // runnetworkscan
    } // class
} // namespace
