/*
 * Drives a sensor over the serial port through a network setup exchange, then checks that the
 * address the sensor reports lies on the same subnet as a local network adapter. runNetworkTest
 * builds a #PS settings line from globalclass values and sends it. It then sends #PK, an optional
 * security command, #PK again and #AN, and after each send it waits for the shared field checkit
 * to reach a threshold while Application.DoEvents keeps the form's message loop running. Each
 * threshold (1, 5, 7, 9, 13) must be hit exactly for the sequence to go on; a value of 100 instead
 * starts an #AK resend loop that restarts the whole exchange. When the sensor's address matches a
 * local host address other than globalclass.hostip, the method stores that host and subnet and
 * starts over so the #PS line carries them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace WiFi_TH
{
    public partial class serialportform : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true only when the sensor reports a non-empty address and, outside cloud mode,
        /// the first matching local address already equals globalclass.hostip. The secure checkbox
        /// decides whether a security command is sent, and password goes into the WEP, WPA and WPA2
        /// commands.
        /// </summary>
        public bool runNetworkTest(CheckBox secure, string password, string keyno)
        {
            // Clears the failure message so that text from an earlier run can't be mistaken for
            // this run's result. Only the same-router failure and the no-IP failure set it again.
            globalclass.extranet = "";
            // readingval collects the serial reply text that the #AN step parses later, so it
            // starts empty.
            readingval.Text = "";
            // Sets the form-wide whatdoin value to 3 before any command goes out.
            whatdoin = 3;
            // counter1 counts failed #AK attempts. It is declared outside the outer loop, so
            // attempts add up across every restart within one call.
            int counter1 = 0;
            int retval = 0;
            string cmd;
            bool retvalue;
            try
            {
                // Each pass rebuilds and resends the full settings sequence. A new pass happens
                // after an #AK recovery or after the host address is switched to another matching
                // local address.
                while (true)
                {
                    cmd = "";
                    // These defaults from globalclass are used in DHCP mode. In static mode they
                    // are overwritten, so the same cmd layout carries the static mask, address and
                    // gateway instead.
                    string subnet = globalclass.subnet;
                    String sensorip = globalclass.sensorip;
                    string channel = globalclass.channel;
                    string dhcp = "";

                    // A non-empty static address selects static mode. The mask, address and
                    // gateway must each have four numeric dot parts; fewer parts or a non-number
                    // throws, and the catch then returns false.
                    if (globalclass.staticipaddr != "")
                    {
                        String[] statics = globalclass.staticsubnet.Split('.');
                        subnet = Convert.ToInt32(statics[0]).ToString("D3") + "." + Convert.ToInt32(statics[1]).ToString("D3") + "." + Convert.ToInt32(statics[2]).ToString("D3") + "." + Convert.ToInt32(statics[3]).ToString("D3");
                        statics = globalclass.staticipaddr.Split('.');
                        sensorip = Convert.ToInt32(statics[0]).ToString("D3") + "." + Convert.ToInt32(statics[1]).ToString("D3") + "." + Convert.ToInt32(statics[2]).ToString("D3") + "." + Convert.ToInt32(statics[3]).ToString("D3");
                        statics = globalclass.staticgateway.Split('.');
                        // In static mode the gateway, padded the same way, goes into the field
                        // that otherwise carries channel.
                        channel = Convert.ToInt32(statics[0]).ToString("D3") + "." + Convert.ToInt32(statics[1]).ToString("D3") + "." + Convert.ToInt32(statics[2]).ToString("D3") + "." + Convert.ToInt32(statics[3]).ToString("D3");
                        // The dhcp code is 0 for static with cloud and 4 for static without cloud.
                        // The DHCP branch below gives 1 with cloud and 5 without.
                        if (globalclass.doingCloud)
                        {
                            dhcp = "0";
                        }
                        else
                        {
                            dhcp = "4";
                        }
                    }
                    else
                    {
                        if (globalclass.doingCloud)
                        {
                            dhcp = "1";
                        }
                        else
                        {
                            dhcp = "5";
                        }
                    }
                    string macaddr = "";
                    // An empty lockapmac leaves the MAC field blank. Otherwise colons become dots,
                    // so AA:BB:CC becomes AA.BB.CC.
                    if (globalclass.lockapmac != "")
                    {
                        macaddr = globalclass.lockapmac.Replace(':', '.');
                    }

                    // sensorfv is parsed with the invariant culture, so a value such as 3.1 reads
                    // the same on any locale. An unparsable value throws, and the method returns
                    // false.
                    if (Convert.ToDouble(globalclass.sensorfv, System.Globalization.CultureInfo.InvariantCulture) > 3.0 || globalclass.sensortype.ToLower().Contains("alert"))
                    {
                        if (!globalclass.doingCloud)
                        {
                            // In every branch the fields come in this order: ssid, MAC, channel or
                            // gateway, host IP, sensor IP, subnet, the fixed values 8010 and 1024,
                            // then the dhcp code, ending with a newline.
                            cmd = "#PS=" + globalclass.ssid + "," + macaddr + "," + channel + "," + globalclass.hostip + "," + sensorip + "," + subnet + ",8010,1024," + dhcp + System.Environment.NewLine;
                        }
                        else
                        {
                            cmd = "#PS=" + globalclass.ssid + "," + macaddr + "," + channel + "," + globalclass.hostip + "," + sensorip + "," + subnet + ",8010,1024," + dhcp + System.Environment.NewLine;
                        }
                    }
                    else
                    {
                        cmd = "#PS=" + globalclass.ssid + "," + macaddr + "," + channel + "," + globalclass.hostip + "," + sensorip + "," + subnet + ",8010,1024," + dhcp + System.Environment.NewLine;
                    }

                    // WriteLine adds the port's own NewLine value after the Environment.NewLine
                    // already in cmd.
                    serialPort1.WriteLine(cmd);

                    // checkit is the shared progress marker: this method resets or advances it,
                    // then waits for it to reach each next threshold. retryval is cleared before
                    // every wait.
                    checkit = 0;
                    retryval = 0;
                    // The timer is enabled for the duration of each wait.
                    checktimer.Enabled = true;
                    // Busy-waits while DoEvents lets the form's handlers run. The loop ends once
                    // checkit is 1 or more, and only exactly 1 lets the sequence continue.
                    while (checkit < 1)
                    {
                        Application.DoEvents();
                    }
                    checktimer.Enabled = false;
                    // Any other value, including 100, skips past this block to the recovery check
                    // near the end of the loop.
                    if (checkit == 1)
                    {
                        // Both port buffers and readingval are cleared before each command, so the
                        // next reply read comes only from that command.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        readingval.Text = null;
                        retryval = 0;
                        // checkit is moved straight to 3, so the next wait, for 5, starts from
                        // this step's base value.
                        checkit = 3;
                        if (checkit == 3)
                        {
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            readingval.Text = null;
                            retryval = 0;
                            // #PK is sent with the progress marker at 3. The wait below ends when
                            // it reaches 5 or more.
                            serialPort1.WriteLine("#PK" + System.Environment.NewLine);
                            checktimer.Enabled = true;
                            while (checkit < 5)
                            {
                                Application.DoEvents();
                            }

                            // Only exactly 5 proceeds; any other value falls through to the
                            // recovery check.
                            if (checkit == 5)
                            {
                                // The checkbox decides between sending a security command first
                                // and going straight to the #AN address query in the else branch.
                                if (secure.Checked == true)
                                {
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.DiscardOutBuffer();
                                    readingval.Text = null;
                                    retryval = 0;
                                    // security is compared in lower case, so WPA2 and wpa2 pick
                                    // the same command. lookfor is set to the reply prefix that
                                    // matches the command sent.
                                    if (globalclass.security.ToLower() == "wep")
                                    {
                                        // WEP sends #S1 with a leading 1 before the password. WPA2
                                        // uses #S3 and WPA uses #S2, each carrying the password
                                        // alone.
                                        serialPort1.WriteLine("#S1=1," + password + System.Environment.NewLine);
                                        lookfor = "#S1:";
                                    }
                                    else if (globalclass.security.ToLower() == "wpa2")
                                    {
                                        serialPort1.WriteLine("#S3=" + password + System.Environment.NewLine);
                                        lookfor = "#S3:";
                                    }
                                    else if (globalclass.security.ToLower() == "wpa")
                                    {
                                        serialPort1.WriteLine("#S2=" + password + System.Environment.NewLine);
                                        lookfor = "#S2:";
                                    }
                                    else if (globalclass.security.ToLower() == "enterprise")
                                    {
                                        // Enterprise sends the authentication type, the fixed
                                        // MSCHAP, the username, the password and a trailing 0. All
                                        // of these come from globalclass, and none from the
                                        // password parameter.
                                        serialPort1.WriteLine("#S4=" +
                                            globalclass.entauthentication + ",MSCHAP," +
                                            globalclass.entusername + "," +
                                            globalclass.entpassword + ",0" + System.Environment.NewLine);
                                        lookfor = "#S4:";
                                    }
                                    checktimer.Enabled = true;
                                    // Waits for 7 or more; only exactly 7 leads on to the second
                                    // #PK.
                                    while (checkit < 7)
                                    {
                                        Application.DoEvents();
                                    }
                                    checktimer.Enabled = false;
                                    if (checkit == 7)
                                    {
                                        //pk test WiFi
                                        serialPort1.DiscardInBuffer();
                                        // A second #PK follows the security command. The sequence
                                        // goes on only if checkit lands on exactly 9.
                                        serialPort1.DiscardOutBuffer();
                                        readingval.Text = null;
                                        retryval = 0;

                                        serialPort1.WriteLine("#PK" + System.Environment.NewLine);
                                        checktimer.Enabled = true;
                                        while (checkit < 9)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;

                                        if (checkit == 9)
                                        {
                                            serialPort1.DiscardInBuffer();
                                            serialPort1.DiscardOutBuffer();
                                            readingval.Text = null;
                                            retryval = 0;
                                            // Advances to 11, so the #AN wait for 13 starts from
                                            // the same base the unsecured path uses.
                                            checkit = 11;
                                            if (checkit == 11)
                                            {
                                                serialPort1.DiscardInBuffer();
                                                serialPort1.DiscardOutBuffer();
                                                readingval.Text = null;
                                                retryval = 0;

                                                // #AN asks the sensor for its address. The reply is
                                                // read from readingval once checkit reaches exactly
                                                // 13.
                                                serialPort1.WriteLine("#AN" + System.Environment.NewLine);
                                                checktimer.Enabled = true;
                                                while (checkit < 13)
                                                {
                                                    Application.DoEvents();
                                                }
                                                checktimer.Enabled = false;
                                                if (checkit == 13)
                                                {
                                                    string ipval = readingval.Text.Replace("#AN:1", "").Replace(":", "").Replace("\r\n", "");
                                                    //make sure that the network address between PC and sensor match

                                                    if (ipval != null && ipval != "")
                                                    {
                                                        // In cloud mode any non-empty address passes without
                                                        // the subnet comparison.
                                                        if (!globalclass.doingCloud)
                                                        {
                                                            // The sensor address is split on dots for octet
                                                            // comparison. If it has fewer than four parts, the
                                                            // method returns false as soon as there is a host
                                                            // row to compare against.
                                                            String[] theintip = ipval.Split('.');

                                                            ArrayList hostips = new ArrayList();
                                                            ArrayList hostmasks = new ArrayList();
                                                            ArrayList adaptors = new ArrayList();
                                                            // temptable holds one row per usable local IPv4
                                                            // address: the padded IP, the padded mask, the
                                                            // adapter description and a sort rank in so.
                                                            DataTable temptable = new DataTable();
                                                            DataColumn hostip2 = new DataColumn("hostip", System.Type.GetType("System.String"));
                                                            DataColumn subnet2 = new DataColumn("subnet", System.Type.GetType("System.String"));
                                                            DataColumn adapter2 = new DataColumn("adaptor", System.Type.GetType("System.String"));
                                                            DataColumn so2 = new DataColumn("so", System.Type.GetType("System.Int32"));
                                                            temptable.Columns.Add(hostip2);
                                                            temptable.Columns.Add(subnet2);
                                                            temptable.Columns.Add(adapter2);
                                                            temptable.Columns.Add(so2);

                                                            // With no adapter stored, every interface that is up
                                                            // is scanned. Once an adapter has been chosen, only
                                                            // the interface whose description matches it,
                                                            // ignoring case and outer spaces, is scanned.
                                                            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                                                            {
                                                                if (globalclass.networkadaptor == "")
                                                                {
                                                                    if (ni.OperationalStatus == OperationalStatus.Up)
                                                                    {
                                                                        IPInterfaceProperties moreip = ni.GetIPProperties();
                                                                        string tempstr = "";
                                                                        foreach (UnicastIPAddressInformation ip in moreip.UnicastAddresses)
                                                                        {
                                                                            if (ip.IPv4Mask != null && ip.IPv4Mask.ToString() != "0.0.0.0")
                                                                            {
                                                                                DataRow temprow = temptable.Rows.Add();
                                                                                temprow[2] = ni.Description;

                                                                                String[] tempip = ip.Address.ToString().Split('.');
                                                                                tempstr = Convert.ToInt32(tempip[0]).ToString("D3") + "." + Convert.ToInt32(tempip[1]).ToString("D3") + "." + Convert.ToInt32(tempip[2]).ToString("D3") + "." + Convert.ToInt32(tempip[3]).ToString("D3");

                                                                                temprow[0] = tempstr;
                                                                                String[] tempsubnet = ip.IPv4Mask.ToString().Split('.');
                                                                                tempstr = Convert.ToInt32(tempsubnet[0]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[1]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[2]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[3]).ToString("D3");

                                                                                temprow[1] = tempstr;
                                                                                if (Convert.ToInt16(tempsubnet[2]) == 255)
                                                                                {
                                                                                    temprow[3] = 1;
                                                                                }
                                                                                else if (Convert.ToInt16(tempsubnet[1]) == 255)
                                                                                {
                                                                                    temprow[3] = 2;
                                                                                }
                                                                                else if (Convert.ToInt16(tempsubnet[0]) == 255)
                                                                                {
                                                                                    temprow[3] = 3;
                                                                                }
                                                                                // AcceptChanges moves the new row from Added to
                                                                                // Unchanged. The view below filters on CurrentRows,
                                                                                // which covers both states.
                                                                                temprow.AcceptChanges();
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else if (ni.Description.ToLower().Trim() == globalclass.networkadaptor.ToLower().Trim() && ni.OperationalStatus == OperationalStatus.Up)
                                                                {
                                                                    // Builds rows the same way as above, limited to the
                                                                    // chosen adapter.
                                                                    IPInterfaceProperties moreip = ni.GetIPProperties();
                                                                    string tempstr = "";
                                                                    foreach (UnicastIPAddressInformation ip in moreip.UnicastAddresses)
                                                                    {
                                                                        if (ip.IPv4Mask != null && ip.IPv4Mask.ToString() != "0.0.0.0")
                                                                        {
                                                                            DataRow temprow = temptable.Rows.Add();
                                                                            temprow[2] = ni.Description;

                                                                            String[] tempip = ip.Address.ToString().Split('.');
                                                                            tempstr = Convert.ToInt32(tempip[0]).ToString("D3") + "." + Convert.ToInt32(tempip[1]).ToString("D3") + "." + Convert.ToInt32(tempip[2]).ToString("D3") + "." + Convert.ToInt32(tempip[3]).ToString("D3");

                                                                            temprow[0] = tempstr;
                                                                            String[] tempsubnet = ip.IPv4Mask.ToString().Split('.');
                                                                            tempstr = Convert.ToInt32(tempsubnet[0]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[1]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[2]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[3]).ToString("D3");

                                                                            temprow[1] = tempstr;
                                                                            if (Convert.ToInt16(tempsubnet[2]) == 255)
                                                                            {
                                                                                temprow[3] = 1;
                                                                            }
                                                                            else if (Convert.ToInt16(tempsubnet[1]) == 255)
                                                                            {
                                                                                temprow[3] = 2;
                                                                            }
                                                                            else if (Convert.ToInt16(tempsubnet[0]) == 255)
                                                                            {
                                                                                temprow[3] = 3;
                                                                            }
                                                                            temprow.AcceptChanges();
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            bool reloop = false;
                                                            bool changedhost = false;
                                                            // Sorting by so in ascending order puts narrower
                                                            // masks first, so the first matching row below is
                                                            // the most specific local network.
                                                            DataView dvprio = new DataView(temptable);
                                                            dvprio.RowStateFilter = DataViewRowState.CurrentRows;
                                                            dvprio.Sort = "SO asc";
                                                            for (int i = 0; i < dvprio.Count; i++)
                                                            {
                                                                // The sorted rows are copied into three parallel
                                                                // lists, so index i refers to the same address in
                                                                // each. The view and table are disposed once copied.
                                                                hostips.Add(dvprio[i][0]);
                                                                hostmasks.Add(dvprio[i][1]);
                                                                adaptors.Add(dvprio[i][2]);
                                                            }
                                                            dvprio.Dispose();
                                                            temptable.Dispose();
                                                            // Takes the first host row whose masked octets agree
                                                            // with the sensor's. The fourth octet is never
                                                            // compared.
                                                            for (int i = 0; i < hostips.Count; i++)
                                                            {
                                                                String[] thehostip = hostips[i].ToString().Split('.');
                                                                // Returns false if either address has fewer than
                                                                // four dot parts. With no host rows, this check
                                                                // never runs and the test fails as not on the same
                                                                // router.
                                                                if (theintip.Length < 4 || thehostip.Length < 4)
                                                                {
                                                                    return false;
                                                                }
                                                                String[] thehostmask = hostmasks[i].ToString().Split('.');
                                                                bool gotit = true;
                                                                if (Convert.ToInt16(thehostmask[0]) == 255 && Convert.ToInt16(theintip[0]) != Convert.ToInt16(thehostip[0]))
                                                                {
                                                                    gotit = false;
                                                                }
                                                                if (Convert.ToInt16(thehostmask[1]) == 255 && Convert.ToInt16(theintip[1]) != Convert.ToInt16(thehostip[1]))
                                                                {
                                                                    gotit = false;
                                                                }
                                                                if (Convert.ToInt16(thehostmask[2]) == 255 && Convert.ToInt16(theintip[2]) != Convert.ToInt16(thehostip[2]))
                                                                {
                                                                    gotit = false;
                                                                }
                                                                // When set and kept true, reloop means a match was
                                                                // found and the current host address was already
                                                                // right.
                                                                if (gotit)
                                                                {
                                                                    reloop = true;
                                                                    // The match is on a host address other than the one
                                                                    // the settings line carried. The new host and subnet
                                                                    // are stored and the whole sequence restarts so #PS
                                                                    // sends them. If the interfaces are unchanged, the
                                                                    // same row matches on that next pass and equals
                                                                    // hostip, so the loop settles.
                                                                    if (hostips[i].ToString() != globalclass.hostip)
                                                                    {
                                                                        retval++;
                                                                        globalclass.hostip = hostips[i].ToString();
                                                                        globalclass.subnet = hostmasks[i].ToString();
                                                                        reloop = false;
                                                                        changedhost = true;
                                                                        break;
                                                                    }
                                                                    // Stores the adapter description, so later scans
                                                                    // look only at this adapter.
                                                                    globalclass.networkadaptor = adaptors[i].ToString();
                                                                    break;
                                                                }
                                                            }
                                                            // continue goes back to the top of the outer loop
                                                            // and rebuilds cmd with the new host.
                                                            if (changedhost)
                                                            {
                                                                continue;
                                                            }
                                                            // No host row matched. The message shows both
                                                            // addresses to the user, and the test fails.
                                                            if (!reloop)
                                                            {
                                                                globalclass.extranet = "\nThe " + Config.sensorname + " and PC are not connected to the same router, please check and try again " + ipval + " <> " + globalclass.hostip;
                                                                return false;
                                                            }
                                                        }
                                                        // Reached in cloud mode, or when a local network
                                                        // matched on the current host.
                                                        retvalue = true;
                                                    }
                                                    else
                                                    {
                                                        // An empty reply after parsing is taken to mean the
                                                        // sensor has no address.
                                                        globalclass.extranet = "\nThe " + Config.sensorname + " was not assigned an IP address, please enable DHCP on the router";
                                                        retvalue = false;
                                                    }
                                                    return retvalue;
                                                }
                                                // Reached when the #AN wait ends on a value other
                                                // than 13.
                                                return false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without security the secured steps are skipped. checkit
                                    // moves through 9 to 11, so the #AN wait starts from the same
                                    // base as in the secured path.
                                    checkit = 9;
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.DiscardOutBuffer();
                                    readingval.Text = null;
                                    retryval = 0;
                                    checkit = 11;
                                    if (checkit == 11)
                                    {
                                        //get IP address, should be assigned if not need to set DHCP
                                        serialPort1.DiscardInBuffer();
                                        serialPort1.DiscardOutBuffer();
                                        readingval.Text = null;
                                        retryval = 0;
                                        // This is the same #AN query as in the secured path; only
                                        // exactly 13 reaches the parsing below.
                                        serialPort1.WriteLine("#AN" + System.Environment.NewLine);
                                        checktimer.Enabled = true;
                                        while (checkit < 13)
                                        {
                                            Application.DoEvents();
                                        }
                                        checktimer.Enabled = false;
                                        if (checkit == 13)
                                        {
                                            // The parsing, local address scan, matching and host
                                            // switching below work the same way as in the secured
                                            // path, and they set the same messages on failure.
                                            string ipval = readingval.Text.Replace("#AN:1", "").Replace(":", "").Replace("\r\n", "");
                                            //make sure that the network address between PC and sensor match

                                            if (ipval != null && ipval != "")
                                            {
                                                if (!globalclass.doingCloud)
                                                {
                                                    String[] theintip = ipval.Split('.');

                                                    ArrayList hostips = new ArrayList();
                                                    ArrayList hostmasks = new ArrayList();
                                                    ArrayList adaptors = new ArrayList();
                                                    DataTable temptable = new DataTable();
                                                    DataColumn hostip2 = new DataColumn("hostip", System.Type.GetType("System.String"));
                                                    DataColumn subnet2 = new DataColumn("subnet", System.Type.GetType("System.String"));
                                                    DataColumn adapter2 = new DataColumn("adaptor", System.Type.GetType("System.String"));
                                                    DataColumn so2 = new DataColumn("so", System.Type.GetType("System.Int32"));
                                                    temptable.Columns.Add(hostip2);
                                                    temptable.Columns.Add(subnet2);
                                                    temptable.Columns.Add(adapter2);
                                                    temptable.Columns.Add(so2);

                                                    // The same adapter selection applies: all interfaces
                                                    // that are up while no adapter is stored, otherwise
                                                    // only the stored one.
                                                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                                                    {
                                                        if (globalclass.networkadaptor == "")
                                                        {
                                                            if (ni.OperationalStatus == OperationalStatus.Up)
                                                            {
                                                                IPInterfaceProperties moreip = ni.GetIPProperties();
                                                                string tempstr = "";
                                                                foreach (UnicastIPAddressInformation ip in moreip.UnicastAddresses)
                                                                {
                                                                    if (ip.IPv4Mask != null && ip.IPv4Mask.ToString() != "0.0.0.0")
                                                                    {
                                                                        DataRow temprow = temptable.Rows.Add();
                                                                        temprow[2] = ni.Description;

                                                                        String[] tempip = ip.Address.ToString().Split('.');
                                                                        tempstr = Convert.ToInt32(tempip[0]).ToString("D3") + "." + Convert.ToInt32(tempip[1]).ToString("D3") + "." + Convert.ToInt32(tempip[2]).ToString("D3") + "." + Convert.ToInt32(tempip[3]).ToString("D3");

                                                                        temprow[0] = tempstr;
                                                                        String[] tempsubnet = ip.IPv4Mask.ToString().Split('.');
                                                                        tempstr = Convert.ToInt32(tempsubnet[0]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[1]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[2]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[3]).ToString("D3");

                                                                        temprow[1] = tempstr;
                                                                        if (Convert.ToInt16(tempsubnet[2]) == 255)
                                                                        {
                                                                            temprow[3] = 1;
                                                                        }
                                                                        else if (Convert.ToInt16(tempsubnet[1]) == 255)
                                                                        {
                                                                            temprow[3] = 2;
                                                                        }
                                                                        else if (Convert.ToInt16(tempsubnet[0]) == 255)
                                                                        {
                                                                            temprow[3] = 3;
                                                                        }
                                                                        temprow.AcceptChanges();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (ni.Description.ToLower().Trim() == globalclass.networkadaptor.ToLower().Trim() && ni.OperationalStatus == OperationalStatus.Up)
                                                        {
                                                            IPInterfaceProperties moreip = ni.GetIPProperties();
                                                            string tempstr = "";
                                                            foreach (UnicastIPAddressInformation ip in moreip.UnicastAddresses)
                                                            {
                                                                if (ip.IPv4Mask != null && ip.IPv4Mask.ToString() != "0.0.0.0")
                                                                {
                                                                    DataRow temprow = temptable.Rows.Add();
                                                                    temprow[2] = ni.Description;

                                                                    String[] tempip = ip.Address.ToString().Split('.');
                                                                    tempstr = Convert.ToInt32(tempip[0]).ToString("D3") + "." + Convert.ToInt32(tempip[1]).ToString("D3") + "." + Convert.ToInt32(tempip[2]).ToString("D3") + "." + Convert.ToInt32(tempip[3]).ToString("D3");

                                                                    temprow[0] = tempstr;
                                                                    String[] tempsubnet = ip.IPv4Mask.ToString().Split('.');
                                                                    tempstr = Convert.ToInt32(tempsubnet[0]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[1]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[2]).ToString("D3") + "." + Convert.ToInt32(tempsubnet[3]).ToString("D3");

                                                                    temprow[1] = tempstr;
                                                                    if (Convert.ToInt16(tempsubnet[2]) == 255)
                                                                    {
                                                                        temprow[3] = 1;
                                                                    }
                                                                    else if (Convert.ToInt16(tempsubnet[1]) == 255)
                                                                    {
                                                                        temprow[3] = 2;
                                                                    }
                                                                    else if (Convert.ToInt16(tempsubnet[0]) == 255)
                                                                    {
                                                                        temprow[3] = 3;
                                                                    }
                                                                    temprow.AcceptChanges();
                                                                }
                                                            }
                                                        }
                                                    }

                                                    bool reloop = false;
                                                    bool changedhost = false;
                                                    DataView dvprio = new DataView(temptable);
                                                    dvprio.RowStateFilter = DataViewRowState.CurrentRows;
                                                    // Narrower masks sort first here too, so the first
                                                    // match is the most specific network.
                                                    dvprio.Sort = "SO asc";
                                                    for (int i = 0; i < dvprio.Count; i++)
                                                    {
                                                        hostips.Add(dvprio[i][0]);
                                                        hostmasks.Add(dvprio[i][1]);
                                                        adaptors.Add(dvprio[i][2]);
                                                    }
                                                    dvprio.Dispose();
                                                    temptable.Dispose();
                                                    for (int i = 0; i < hostips.Count; i++)
                                                    {
                                                        String[] thehostip = hostips[i].ToString().Split('.');
                                                        // Either address having fewer than four parts ends
                                                        // the test with false and no message.
                                                        if (theintip.Length < 4 || thehostip.Length < 4)
                                                        {
                                                            return false;
                                                        }
                                                        String[] thehostmask = hostmasks[i].ToString().Split('.');
                                                        bool gotit = true;
                                                        if (Convert.ToInt16(thehostmask[0]) == 255 && Convert.ToInt16(theintip[0]) != Convert.ToInt16(thehostip[0]))
                                                        {
                                                            gotit = false;
                                                        }
                                                        if (Convert.ToInt16(thehostmask[1]) == 255 && Convert.ToInt16(theintip[1]) != Convert.ToInt16(thehostip[1]))
                                                        {
                                                            gotit = false;
                                                        }
                                                        if (Convert.ToInt16(thehostmask[2]) == 255 && Convert.ToInt16(theintip[2]) != Convert.ToInt16(thehostip[2]))
                                                        {
                                                            gotit = false;
                                                        }
                                                        if (gotit)
                                                        {
                                                            reloop = true;
                                                            if (hostips[i].ToString() != globalclass.hostip)
                                                            {
                                                                retval++;
                                                                globalclass.hostip = hostips[i].ToString();
                                                                globalclass.subnet = hostmasks[i].ToString();
                                                                reloop = false;
                                                                changedhost = true;
                                                                break;
                                                            }
                                                            globalclass.networkadaptor = adaptors[i].ToString();
                                                            break;
                                                        }
                                                    }
                                                    // Here too, continue restarts from the settings line
                                                    // carrying the new host.
                                                    if (changedhost)
                                                    {
                                                        continue;
                                                    }
                                                    if (!reloop)
                                                    {
                                                        globalclass.extranet = "\nThe " + Config.sensorname + " and PC are not connected to the same router, please check and try again " + ipval + " <> " + globalclass.hostip;
                                                        return false;
                                                    }
                                                }
                                                retvalue = true;
                                            }
                                            else
                                            {
                                                globalclass.extranet = "\nThe " + Config.sensorname + " was not assigned an IP address, please enable DHCP on the router";
                                                retvalue = false;
                                            }
                                            // Returns from inside the try; the outer loop does not
                                            // repeat after this.
                                            return retvalue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reached when a wait ended on a value other than the one it needed. Only 100
                    // starts recovery; any other value returns false below.
                    if (checkit == 100) //restart after set command sent
                    {
                        // Each attempt sends #AK and waits for 101. counter1 goes 0, 1, 2, 3, and
                        // a failure at 3 returns false. counter1 is not reset on success, so
                        // failures from earlier restarts in the same call count toward that limit.
                        while (true)
                        {
                            // The port is reopened if it was closed before #AK is written.
                            if (!serialPort1.IsOpen)
                            {
                                serialPort1.Open();
                            }
                            serialPort1.WriteLine("#AK" + System.Environment.NewLine);
                            retryval = 0;
                            readingval.Text = "";
                            // The timer interval is set to 500 ms for this wait and keeps that
                            // value afterward.
                            checktimer.Interval = 500;
                            checktimer.Enabled = true;
                            while (checkit < 101)
                            {
                                Application.DoEvents();
                            }
                            checktimer.Enabled = false;
                            // Exactly 101 breaks out, and the continue below resends the full
                            // settings sequence.
                            if (checkit == 101)
                            {
                                break;
                            }
                            if (counter1 >= 3)
                            {
                                counter1 = 0;
                                return false;
                            }
                            counter1++;
                            // checkit goes back to 100, so the next attempt waits for 101 again.
                            checkit = 100;
                        }
                        // Restarts the outer loop from the #PS command.
                        continue;
                    }
                    // A failed step that didn't ask for recovery ends the test.
                    return false;
                }
            }
            catch
            {
                // Any exception makes the test fail, such as a non-numeric address octet, a bad
                // sensorfv or a write to a port that isn't open. extranet keeps whatever message
                // was set before the throw.
                retvalue = false;
            }
            // Only reached after the catch, since every other path returns inside the loop.
            return retvalue;
        }
    }
}
