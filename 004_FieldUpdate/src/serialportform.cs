/*
 * Drives a device over a serial port with a line-based command protocol. Each public method writes
 * one '#' command, then spins on Application.DoEvents until checktimer_Tick sets checkit to a
 * result code. Incoming bytes reach the form through serialPort1_DataReceived, which marshals to
 * the UI thread so myMethod can append them to the readingval text box. The tick handler then
 * matches reply prefixes in that text according to whatdoin. runPluginTest opens the port, and the
 * later commands write to the already open port; eraseFlash, sendHeader and sendData close it on
 * failure. A '#CT' reply starts a recovery loop that resends '#AK' and restarts the command once
 * it is acknowledged, while cancelling or closing the form sets checkit to 200 to end any wait.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FieldUpdate
{
    public partial class serialportform : Form
    {
        private outerwin m_parent;
        /// <summary>
        /// Result code shared between the waiting methods and checktimer_Tick: 0 while waiting, 1
        /// when the first reply passes, 2 when it fails or times out, 3 and 4 for the MAC reply in
        /// runNetworkScan, 100 after '#CT', 101 and 102 for a passed or failed recovery
        /// acknowledge, 200 for cancel or closing, and 300 for a cancel through cancelval.
        /// </summary>
        private int checkit;
        /// <summary>
        /// Selects which reply checktimer_Tick looks for: 1 acknowledge, 2 version and MAC, 3
        /// erase, 4 header write, 5 data block write.
        /// </summary>
        short whatdoin = 0;
        /// <summary>
        /// Timer ticks since the current command was sent; each method resets it to 0 after
        /// writing, and the tick handler compares it with its limit of 10, 20 or 1000 ticks.
        /// </summary>
        private int retryval = 0;
        string lookfor = "";
        string debug = "";
        public serialportform(outerwin form1)
        {
            InitializeComponent();
            m_parent = form1;
        }

        private void serialportform_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the port named by comin through combits.initialiseComm and goes on only when that
        /// returns 1, then checks that the device answers '#AK:1'. On success the port is left open
        /// with empty buffers for the commands that follow; on any other outcome it is closed and
        /// false is returned.
        /// </summary>
        public bool runPluginTest(string comin)
        {
            readingval.Text = "";
            whatdoin = 1;
            // Counts failed recovery acknowledges across the whole call, including after a goto
            // restarts the command; the fourth failure ends recovery, and only then does the count
            // go back to 0.
            int errorneedreset = 0;
            if (combits.initialiseComm(comin, serialPort1) == 1)//open the comm port
            {
                try
                {
                restartit:
                    while (true)
                    {
                        // Each command is one '#' line; WriteLine also adds the port's own NewLine
                        // after the Environment.NewLine appended here.
                        serialPort1.WriteLine("#AK" + Environment.NewLine);
                        checkit = 0;
                        retryval = 0;
                        checktimer.Enabled = true;
                        // The busy loop keeps the form responsive and lets queued BeginInvoke
                        // calls append reply text. It ends once the tick handler sets any code; 10
                        // ticks of 500 ms give about 5 seconds before timeout code 2.
                        while (checkit<1)
                        {
                            Application.DoEvents();
                        }
                        checktimer.Enabled = false;
                        if (checkit == 1)//passed
                        {
                            // Discarding both buffers drops leftover reply bytes; the text box is
                            // cleared by the next command.
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                             
                                return true;
                        }
                        // A '#CT' reply leads here: the recovery loop reopens the port if needed
                        // and resends '#AK' until the tick handler reports 101.
                        if (checkit == 100)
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
                                // In recovery the tick handler applies no tick limit, so this wait
                                // ends only on an '#AK:1' or '#AK:2' reply, a cancel, or the form
                                // closing.
                                while (checkit < 101)
                                {
                                    Application.DoEvents();
                                }
                                checktimer.Enabled = false;
                                if (checkit == 101)
                                {
                                    // An acknowledged recovery jumps back to resend the original
                                    // command from the top of the outer loop.
                                    goto restartit;
                                }
                                else
                                {
                                    if (errorneedreset >= 3)
                                    {
                                        errorneedreset = 0;
                                        break;
                                    }
                                    else
                                    {
                                        errorneedreset++;
                                        // Resetting to 100 keeps the next ticks in recovery mode
                                        // for the retried '#AK'.
                                        checkit = 100;
                                    }
                                }
                            }
                        // Codes other than 1 and 100, such as 2 for '#AK:2' or a timeout and 200
                        // for a cancel, fall through to close the port.
                        break;
                    }
                }
                catch { }
            }
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    serialPort1.Close();
                }
            }
            catch{ }
            return false;

        }
        /// <summary>
        /// Sends '#VR', parses the comma-separated reply into the globalclass sensor fields, then
        /// sends '#MR' for the MAC address; it returns true only after both replies pass.
        /// </summary>
        public bool runNetworkScan()
        {
            readingval.Text = "";
            whatdoin = 2;
            int errorneedreset = 0;
            try
            {
            restartit:
                while (true)
                {
                    serialPort1.WriteLine("#VR" + Environment.NewLine);
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    if (checkit == 1)
                    {
                        // The reply text is split on commas and read by position: field 0 goes to
                        // sensorhv after its '#VR:1:HV' prefix is removed, field 1 to sensorfv,
                        // fields 2 and 4 to sensorsys, and field 3 is matched against config.txt.
                        // A reply with fewer than five fields throws, and the outer catch returns
                        // false.
                        string[] stringval = readingval.Text.Split(new char[] { ',' });

                        globalclass.sensorfv = stringval[1].Trim();
                        globalclass.sensorhv = stringval[0].Trim().Replace("#VR:1:HV", "");
                        // For example, a field 2 of '12*34M' and a field 4 of 'TB5' give '12 / 34
                        // / 5'.
                        globalclass.sensorsys = stringval[2].ToString().Replace("*", " / ").Replace("M", "") + " / " + stringval[4].ToString().Replace("TB", "");
                        string val1 = "";
                        // Keeps only the digits and dots of sensorfv, plus the character just
                        // before the first digit unless globalclass.doingfinal is set; any other
                        // character makes Convert.ToByte throw and is skipped. For example
                        // 'ab1.2c' becomes 'b1.2', or '1.2' when doingfinal is true.
                        for (int i = 0; i < globalclass.sensorfv.Length; i++)
                        {
                            if (globalclass.sensorfv.Substring(i, 1) == ".")
                            {
                                val1 += ".";
                                continue;
                            }
                            try
                            {
                                Byte val2 = Convert.ToByte(globalclass.sensorfv.Substring(i,1));
                                if (val1 == "")
                                {
                                    if (!globalclass.doingfinal)
                                    {
                                        val1 = globalclass.sensorfv.Substring(i - 1, 1).ToString();
                                    }
                                }
                                val1 += val2.ToString();
                            }
                            catch
                            {
                            }
                        }
                        globalclass.sensorfv = val1;
                        // config.txt is read from a folder named Config.softwarename under the
                        // user's Personal (Documents) folder.
                        string appcfgpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        appcfgpath = Path.Combine(appcfgpath, Config.softwarename);
                        globalclass.sensortype = "";
                        if (File.Exists(appcfgpath + "\\config.txt"))
                        {
                            StreamReader sr = new StreamReader(appcfgpath + "\\config.txt");
                            string line;

                            while ((line = sr.ReadLine()) != null)
                            {
                                if (line.Trim() != "")
                                {
                                    string[] item = line.Split(new char[] { ',' });
                                    // Each non-blank line is split on commas; the first line whose
                                    // fifth field occurs in reply field 3 sets sensortype to its
                                    // second field. A line with fewer than five fields throws into
                                    // the outer catch.
                                    if (stringval[3].Contains(item[4]))
                                    {
                                        globalclass.sensortype = item[1];
                                        break;
                                    }
                                }
                            }

                            sr.Close();
                            sr.Dispose();
                        }
                        // With no file or no matching line, the type falls back to 'WiFi Device'.
                        if (globalclass.sensortype == "")
                        {
                            globalclass.sensortype = "WiFi Device";
                        }

                        globalclass.sensortypeval = stringval[3];


                        // checkit is still 1 here, so the tick handler's second branch (checkit
                        // below 3) now looks for '#MR:1' as code 3 or '#MR:2' as code 4 in the
                        // cleared text.
                        readingval.Text = "";
                        //get MAC

                        serialPort1.WriteLine("#MR" + Environment.NewLine);
                        retryval = 0;
                        checktimer.Enabled = true;
                        while (checkit < 3)
                        {
                            Application.DoEvents();
                        }
                        checktimer.Enabled = false;
                        if (checkit == 3)
                        {
                            // The MAC is whatever follows the '#MR:1:' prefix, trimmed.
                            globalclass.sensormac = readingval.Text.Replace("#MR:1:", "").Trim();
                            readingval.Text = "";
                            return true;
                        }
                        // A '#CT' during the MAC stage runs the same recovery, and a restart
                        // resends '#VR' from the beginning.
                        if (checkit == 100)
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
                                    goto restartit;
                                }
                                else
                                {
                                    if (errorneedreset >= 3)
                                    {
                                        errorneedreset = 0;
                                        return false;
                                    }
                                    else
                                    {
                                        errorneedreset++;
                                        checkit = 100;
                                    }
                                }
                            }
                        // Code 4, from an '#MR:2' reply or a 10-tick timeout, or a cancel code
                        // ends the scan with false.
                        return false;
                    }
                    else if (checkit == 100)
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
                                goto restartit;
                            }
                            else
                            {
                                if (errorneedreset >= 3)
                                {
                                    errorneedreset = 0;
                                    // Only this recovery path and the final failure below show a
                                    // message box with the code and the received text.
                                    MessageBox.Show("sensor reset, not responding to ACK, errorcode: " + checkit + ", desc: " + readingval.Text);
                                    return false;
                                }
                                else
                                {
                                    errorneedreset++;
                                    checkit = 100;
                                }
                            }
                        }
                    // Reached on code 2, from '#VR:2' or 20 ticks (about 10 seconds), or on a
                    // cancel code.
                    MessageBox.Show("errorcode: " + checkit + ", desc: " + readingval.Text);
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the '#EF' erase command with its fixed argument and waits for '#EF:1'. As in
        /// runPluginTest, the port stays open on success, a '#CT' reply gets the same recovery
        /// loop, and every other outcome closes the port.
        /// </summary>
        public bool eraseFlash()
        {
            readingval.Text = "";
            whatdoin = 3;
            int errorneedreset = 0;
            try
            {
            restartit:
                while (true)
                {
                    serialPort1.WriteLine("#EF=65626F6F74" + Environment.NewLine);
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    checktimer.Enabled = false;
                    if (checkit == 1)//passed
                    {
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();

                        return true;
                    }
                    else if (checkit == 100)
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
                                goto restartit;
                            }
                            else
                            {
                                if (errorneedreset >= 3)
                                {
                                    errorneedreset = 0;
                                    break;
                                }
                                else
                                {
                                    errorneedreset++;
                                    checkit = 100;
                                }
                            }
                        }
                    // Code 2, from '#EF:2' or 10 ticks, a cancel, or exhausted recovery all arrive
                    // here and fall through to close the port.
                    break;
                }
            }
            catch
            {
            }
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    serialPort1.Close();
                }
            }
            catch{ }
            return false;

        }
        /// <summary>
        /// Writes data as the block at flash address 0 with '#WF=000000,10,&lt;hex&gt;' and waits
        /// for '#WF:1'; sendData writes from address 0x10 onward, so the two do not overlap.
        /// </summary>
        public bool sendHeader(byte[] data)
        {
            readingval.Text = "";
            whatdoin = 4;
            int errorneedreset = 0;
            // BitConverter gives 'AA-BB-...', and removing the dashes leaves two hex digits per
            // byte, so 16 bytes become 32 characters.
            string val = BitConverter.ToString(data).Replace("-", "");

            // The byte count field is always 16, sent as hex '10', whatever length data has.
            var hexValue = (16).ToString("X");
            try
            {
            restartit:
                while (true)
                {
                    serialPort1.WriteLine("#WF=000000," + hexValue + "," + val + Environment.NewLine);
                    checkit = 0;
                    retryval = 0;
                    checktimer.Enabled = true;
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    checktimer.Enabled = false;

                    if (checkit == 1)//passed
                    {
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        return true;
                    }
                    else if (checkit == 100)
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
                                goto restartit;
                            }
                            else
                            {
                                if (errorneedreset >= 3)
                                {
                                    errorneedreset = 0;
                                    break;
                                }
                                else
                                {
                                    errorneedreset++;
                                    checkit = 100;
                                }
                            }
                        }
                    break;
                }
            }
            catch
            {
            }
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    serialPort1.Close();
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Writes data in 32-byte blocks with one '#WF' command each and calls frm.updateProgress
        /// once per block, whether it is skipped or written. The first failure closes the port and
        /// returns false, and the timer interval is set back to 500 ms before each return.
        /// </summary>
        public bool sendData(byte[] data, int datalength,FirmUpdate frm)
        {
            readingval.Text = "";
            whatdoin = 5;
            // A nominal 5 ms tick with the 1000-tick limit for whatdoin 5 gives each block about 5
            // seconds to be acknowledged while the reply text is polled often.
            checktimer.Interval = 5;
            // Block count rounds up: 100 bytes give 3.125, floor 3, remainder 4, so 4 blocks with
            // a 4-byte last block. 96 bytes give exactly 3 blocks, and the zero remainder becomes
            // a full 32. A length of 0 sends nothing and returns true.
            double totinsetsdbl = (Convert.ToDouble(datalength) / Convert.ToDouble(32));
            int totinsets = Convert.ToInt32(Math.Floor(totinsetsdbl));
            int lastinsetdata = datalength - (totinsets * 32);
            if (totinsetsdbl > Convert.ToDouble(totinsets))
                totinsets=totinsets+1;
            if (lastinsetdata == 0)
                lastinsetdata = 32;
            for (int i = 0; i < totinsets; i++)
            {

                string val = "";
                var hexValue = "0";
                var hexValue2 = (32).ToString("X");
                if (i < totinsets - 1)
                {
                    val = BitConverter.ToString(data, i * 32, 32).Replace("-", "");
                    hexValue = (16 + (i * 32)).ToString("X");// the first 16 bytes are the header, so need to shift data by 16 bytes for each data so as not to overwrite the header section in flash
                    hexValue2 = (32).ToString("X");
                    // An all-FF block other than the last is not sent, as the erased flash
                    // already holds FF; it counts on the bar and the next block follows.
                    if (val == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                    {
                        frm.updateProgress();
                        continue;
                    }
                }
                else//last one
                {
                    // The last block is padded with 'FF' pairs to 64 hex characters, so every
                    // write carries 32 bytes; the 4-byte example sends its 4 bytes followed by 28
                    // bytes of FF.
                    val = BitConverter.ToString(data, i * 32, lastinsetdata).Replace("-", "");
                    while (val.Length < 64)
                        val += "FF";
                    hexValue = (16 + (i * 32)).ToString("X");// the first 16 bytes are the header, so need to shift data by 16 bytes for each data so as not to overwrite the header section in flash
                    hexValue2 = (32).ToString("X");
                }
                // The address is left-padded to 8 hex digits; block 2, for example, goes to 16 +
                // 64 = 80, hex '50', sent as '00000050'.
                while (hexValue.Length< 8)
                    hexValue = "0" + hexValue;
                try
                {
                    // Each block gets a single attempt: the loop either breaks on '#WF:1' or
                    // returns false, and no '#CT' recovery applies in this mode.
                    while (true)
                    {
                       serialPort1.WriteLine("#WF=" + hexValue + "," + hexValue2 + "," + val + Environment.NewLine);

                        checkit = 0;
                        retryval = 0;
                        checktimer.Enabled = true;
                        while (checkit < 1)
                        {
                            Application.DoEvents();
                        }
                        checktimer.Enabled = false;
                        if (checkit == 1)//passed
                        {
                            frm.updateProgress();
                            checkit = 0;
                            // Clearing the text keeps the previous '#WF:1' from passing the next
                            // block's check.
                            readingval.Text = "";
                            break;
                        }
                        else
                        {
                            try
                            {
                                if (serialPort1.IsOpen)
                                {
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.Close();
                                }
                            }
                            catch { }
                            checktimer.Interval = 500;
                            return false;
                        }
                    }
                }
                catch
                {
                    try
                    {
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.DiscardOutBuffer();
                            serialPort1.DiscardInBuffer();
                            serialPort1.Close();
                        }
                    }
                    catch { }
                    checktimer.Interval = 500;
                    return false;
                }
            }
            checktimer.Interval = 500;
            return true;

        }
        /// <summary>
        /// Sends the '#CE' command with its fixed argument without waiting for a reply, then closes
        /// the port; it returns false only when the write throws.
        /// </summary>
        public bool restartSensor()
        {
            readingval.Text = "";
            try
            {
                serialPort1.WriteLine("#CE=4552415345" + Environment.NewLine);
                checkit = 0;
                retryval = 0;
                // The pause comes before DiscardOutBuffer, which would drop bytes not yet
                // transmitted, and before Close; it blocks the UI thread meanwhile.
                Thread.Sleep(500);
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Close();
                    }
                }
                catch { }
            }
            catch
            {
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Close();
                    }
                }
                catch { }
                return false;
            }
            return true;

        }
        public static double ctof(double c)
        {
            // Computes 1.8 × c + 32 rounded to a whole number; 21.5 gives 70.7, then 71.
            return Math.Round(1.8 * c + 32, 0);
        }
        /// <summary>
        /// Runs on each tick while a command waits and turns the accumulated reply text into a
        /// checkit code; the waiting method's busy loop reacts to that code.
        /// </summary>
        private void checktimer_Tick(object sender, EventArgs e)
        {
            // A '1' in cancelval ends any wait with code 300 and is consumed by setting it back to
            // '0'; this check comes before the command type.
            if (cancelval.Text=="1")
            {
                checkit = 300;
                cancelval.Text = "0";
                return;
            }
            if (whatdoin==1)
            {
                retryval = retryval + 1;
                
                // In recovery only the acknowledge reply counts, and the text is cleared so later
                // stages do not see it; retryval grows, but no limit applies here.
                if (checkit == 100)
                {
                    if (readingval.Text.Contains("#AK:1"))
                    {
                        checkit = 101;
                        readingval.Text = null;
                    }
                    else if (readingval.Text.Contains("#AK:2"))
                    {
                        checkit = 102;
                        readingval.Text = null;
                    }
                    return;
                }
                // First-reply stage: after 10 ticks without a match, the command counts as failed
                // with code 2.
                if (checkit < 1)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#AK:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#AK:2"))
                        {
                            checkit = 2;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }
                else if (checkit < 3)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#CS:1"))
                        {
                            checkit = 3;
                        }
                        else if (readingval.Text.Contains("#CS:2"))
                        {
                            checkit = 4;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 3;
                    }
                }
            }
            else if (whatdoin == 2)
            {
                retryval = retryval + 1;
                if (checkit == 100)
                {
                    if (readingval.Text.Contains("#AK:1"))
                    {
                        checkit = 101;
                        readingval.Text = null;
                    }
                    else if (readingval.Text.Contains("#AK:2"))
                    {
                        checkit = 102;
                        readingval.Text = null;
                    }
                    return;
                }
                if (checkit < 1)
                {
                    // The version reply gets 20 ticks, twice the limit of the other commands.
                    if (retryval < 20)
                    {
                        if (readingval.Text.Contains("#VR:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#VR:2"))
                        {
                            checkit = 2;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }
                else if (checkit < 3)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#MR:1"))
                        {
                            checkit = 3;
                        }
                        else if (readingval.Text.Contains("#MR:2"))
                        {
                            checkit = 4;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 4;
                    }
                }

            }
            else if (whatdoin == 3)
            {
                retryval = retryval + 1;

                if (checkit == 100)
                {
                    if (readingval.Text.Contains("#AK:1"))
                    {
                        checkit = 101;
                        readingval.Text = null;
                    }
                    else if (readingval.Text.Contains("#AK:2"))
                    {
                        checkit = 102;
                        readingval.Text = null;
                    }
                    return;
                }
                if (checkit < 1)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#EF:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#EF:2"))
                        {
                            checkit = 2;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }
            }
            else if (whatdoin == 4)
            {
                retryval = retryval + 1;
                if (checkit == 100)
                {
                    if (readingval.Text.Contains("#AK:1"))
                    {
                        checkit = 101;
                        readingval.Text = null;
                    }
                    else if (readingval.Text.Contains("#AK:2"))
                    {
                        checkit = 102;
                        readingval.Text = null;
                    }
                    return;
                }
                if (checkit < 1)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#WF:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#WF:2"))
                        {
                            checkit = 2;
                        }
                        else if (readingval.Text.Contains("#CT"))
                        {
                            checkit = 100;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }

            }
            else if (whatdoin == 5)
            {
                retryval = retryval + 1;
                // Data blocks have no '#CT' handling and a 1000-tick limit, matched to the 5 ms
                // interval that sendData sets.
                if (checkit < 1)
                {
                    if (retryval < 1000)
                    {
                        if (readingval.Text.Contains("#WF:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#WF:2"))
                        {
                            checkit = 2;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }
            }
            else if (whatdoin == 6)
            {
                retryval = retryval + 1;
                if (checkit < 1)
                {
                    if (retryval < 10)
                    {
                        if (readingval.Text.Contains("#CE:1"))
                        {
                            checkit = 1;
                        }
                        else if (readingval.Text.Contains("#CE:2"))
                        {
                            checkit = 2;
                        }
                    }
                    else
                    {
                        checkit = 2;
                    }
                }
            }
        }

        /// <summary>
        /// SerialPort raises this event on a worker thread, so the read is handed to the UI thread
        /// with BeginInvoke. The queued call runs when the UI thread processes messages, which the
        /// DoEvents loops allow while a command waits.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                readingval.BeginInvoke(new myDelegate(myMethod), null);
            }
            catch { }
        }
        public void myMethod()
        {
            try
            {
                // ReadExisting takes whatever bytes are buffered, so one reply can arrive over
                // several calls, and the tick handler matches against the accumulated text.
                readingval.AppendText(serialPort1.ReadExisting());
            }
            catch { }
        }
        private void serialportform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Code 200 ends any pending wait loop, and the port is then closed.
            checkit = 200;
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Close();
                }
                else
                {

                }
            }
            catch { }

        }

        /// <summary>
        /// Ticking the box stops the timer and sets 200, so the waiting method leaves through its
        /// failure path; resetTimer unticks the box 2 seconds later.
        /// </summary>
        private void cancelit_CheckedChanged(object sender, EventArgs e)
        {
            if (cancelit.Checked)
            {
                checktimer.Enabled = false;
                checkit = 200;
                resetTimer.Enabled = true;
            }
        }

        private void resetTimer_Tick(object sender, EventArgs e)
        {
            resetTimer.Enabled = false;
            // Unticking raises CheckedChanged again, which does nothing because Checked is false;
            // checkit returns to 0 for the next command.
            cancelit.Checked = false;
            checkit = 0;
        }

        /// <summary>
        /// Parameterless delegate used to queue myMethod on the UI thread.
        /// </summary>
        public delegate void myDelegate();


    }
}
