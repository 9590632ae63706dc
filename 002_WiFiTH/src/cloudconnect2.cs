/*
 * Shows a borderless progress dialog that adds the sensor described in globalclass to the cloud
 * web service and then passes a settings string to sportfrm.sendToCloud. connecttest_Load starts
 * only the 600 ms spinner timer; on the spinner's second frame contimer_Tick arms tryconnect.
 * tryconnect's tick builds a comma-separated string from globalclass, calls AddSensorNew and, on a
 * positive id, hands the string to sendToCloud. If that send fails, the new record is deleted with
 * RemoveSensor and retry is offered. Negative ids are mapped to messages; some close the dialog
 * through closetimer and others wait for a click, and the result is OK only after both steps
 * succeed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Threading;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Web.Services;

namespace WiFi_TH
{
    public partial class cloudconnect2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Spinner frame index, kept within 0..7.
        /// </summary>
        private int poson;
        /// <summary>
        /// Set true only on the full success path; closetimer_Tick maps it to OK and anything else
        /// to Cancel.
        /// </summary>
        private bool result;
        private outerwin m_parent;
        /// <summary>
        /// Form whose sendToCloud receives the settings string once the cloud record exists.
        /// </summary>
        private serialportform sportfrm;
        private cloudlogin m_login;
        private Bitmap[] pics = new Bitmap[8];
        /// <summary>
        /// The result screens are drawn only while this is false.
        /// </summary>
        private bool cancelit;
        private Random rnd = new Random();
        /// <summary>
        /// Once-per-attempt guard; here it is the only route by which tryconnect gets armed,
        /// because connecttest_Load does not enable it.
        /// </summary>
        private bool loggingin;

        public cloudconnect2(outerwin form1, cloudlogin form2, serialportform sport)
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            m_login = form2;
            sportfrm = sport;
            // Replaces the designer's button images with those returned by Config.getImg.
            canceloff.Image = Config.getImg("canceloffr");
            retryoff.Image = Config.getImg("tryagain");
        }

        private void contimer_Tick(object sender, System.EventArgs e)
        {
            poson++;
            // On the second frame, about 1200 ms into an attempt, tryconnect is armed and fires
            // 1000 ms later; the flag keeps later laps from arming it again.
            if (poson == 2 && loggingin == false)
            {
                loggingin = true;
                tryconnect.Enabled = true;
            }
            // Wraps from 8 back to 0 so pics is never indexed past 7.
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = pics[poson];
            this.Refresh();
        }

        private void connecttest_Load(object sender, System.EventArgs e)
        {
            pics[0] = new Bitmap(Config.getImg("progress1"));
            pics[1] = new Bitmap(Config.getImg("progress2"));
            pics[2] = new Bitmap(Config.getImg("progress3"));
            pics[3] = new Bitmap(Config.getImg("progress4"));
            pics[4] = new Bitmap(Config.getImg("progress5"));
            pics[5] = new Bitmap(Config.getImg("progress6"));
            pics[6] = new Bitmap(Config.getImg("progress7"));
            pics[7] = new Bitmap(Config.getImg("progress8"));
            poson = 0;
            result = false;
            progress.Image = pics[0];
            this.Refresh();
            // Only the spinner starts here; the attempt waits for contimer_Tick to arm tryconnect.
            contimer.Enabled = true;
        }

        private void tryconnect_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so that each arming gives one registration attempt.
            tryconnect.Enabled = false;
            string ss = "";
            // Alert sensors, matched ignoring case, send name, sound number, volume, visual flag,
            // a fixed 0 and the mute setting. For example, name Lab, alertsound "Audio 3", volume
            // 5 and visual on give "Lab,3,5,1," then "0," and alertmute's text.
            if (globalclass.sensortype.ToLower() == "el-wifi-alert")
            {
                ss = globalclass.sensorname + ",";
                ss += globalclass.alertsound.Replace("Audio", "").Trim() + ",";
                if (!globalclass.audioalert)
                {
                    // Turning audio off zeroes the shared volume, so AddSensorNew below also
                    // receives 0.
                    globalclass.alertvol = 0;
                }
                ss += globalclass.alertvol.ToString() + ",";
                if (globalclass.visualalert)
                {
                    ss += "1" + ",";
                }
                else
                {
                    ss += "0" + ",";
                }
                ss += "0" + ",";
                ss += globalclass.alertmute.ToString();
            }
            else
            {
                // Other sensor types have sound and volume set to 0 in globalclass before
                // AddSensorNew uses them; "0" parses cleanly with Convert.ToInt16.
                globalclass.alertsound = "0";
                globalclass.alertvol = 0;
                ss = globalclass.sensorname + ",";
                ss = ss + globalclass.sampleperiod.ToString() + ",";
                ss = ss + globalclass.nosamples.ToString() + ",";
                // Temperatures are rounded to 2 decimals when the sensor type contains "+",
                // otherwise to 1.
                int dp = 1;

                if (globalclass.sensortype.Contains("+") == true)
                {
                    dp = 2;
                }

                String u;

                // Values of -300 or below count as unset and are written as "00" for the maximum
                // and "0" for the minimum.
                if (globalclass.tempmax > -300)
                {
                    double q = Math.Round(globalclass.tempmax, dp);
                    // Commas become dots so the text does not depend on the culture's decimal
                    // separator: 25.46 formatted as "25,46" becomes "25.46".
                    u = q.ToString().Replace(",", ".");
                    // A one-character value gets a leading zero, so 5 becomes "05".
                    if (u.Length < 2)
                    {
                        u = "0" + u;
                    }
                    ss = ss + u + ",";
                }
                else
                {
                    ss = ss + "00" + ",";
                }

                if (globalclass.tempmin > -300)
                {
                    double q = Math.Round(globalclass.tempmin, dp);
                    String s = q.ToString().Replace(",", ".");
                    if (s.Length < 2)
                    {
                        s = "0" + s;
                    }
                    ss = ss + s + ",";
                }
                else
                {
                    ss = ss + "0" + ",";
                }


                // Humidity of -1 or below counts as unset and is written as "0"; otherwise it is
                // rounded to one decimal.
                if (globalclass.humidmax > -1)
                {
                    ss = ss + Math.Round(globalclass.humidmax, 1).ToString().Replace(",", ".") + ",";
                }
                else
                {
                    ss = ss + "0" + ",";

                }

                if (globalclass.humidmin > -1)
                {
                    // No trailing comma after this field; each field below adds its own leading
                    // comma.
                    ss = ss + Math.Round(globalclass.humidmin, 1).ToString().Replace(",", ".");
                }
                else
                {
                    ss = ss + "0";

                }   //  if (globalclass.humidmin > -1)

                // Alarm flags, unit and hold values follow in a fixed order, so every field is
                // placed by position.
                ss = ss + "," + globalclass.tempmaxalarm.ToString();
                ss = ss + "," + globalclass.tempminalarm.ToString();
                ss = ss + "," + globalclass.humidmaxalarm.ToString();
                ss = ss + "," + globalclass.humidminalarm.ToString();
                ss = ss + "," + globalclass.tempunit.ToString();
                ss = ss + "," + globalclass.tempalarmhold.ToString();
                ss = ss + "," + globalclass.humidalarmhold.ToString();
            }
            if (globalclass.sensorip == "")
            {
                // An empty sensor IP is replaced with an all-zero dotted address.
                globalclass.sensorip = "000.000.000.000";
            }
            // Alarm delay and audit are reset to 0 for every type except el-wifi-tc.
            if (globalclass.sensortype.ToLower() != "el-wifi-tc")
            {
                globalclass.alarmdelay = 0;
                globalclass.audit = 0;
            }          
            
            // Starts at -6 so that if the call throws, the message box shows the error and the
            // outcome is reported as "Error Connecting To Cloud".
            int returnid = -6;
            
            cloudservice.CloudService c = new cloudservice.CloudService();
            c.Url = globalclass.cloudUrl + "/cloudservice.asmx";

            try
            {
                // MAC dots become colons, and the sound text is lowercased, stripped of "audio"
                // and parsed as a 16-bit number; non-numeric text throws FormatException into the
                // catch and leaves -6.
                returnid = c.AddSensorNew("YOUR_CLOUD_API_KEY",globalclass.sensorname
                      , globalclass.sensormac.Replace(".", ":"), globalclass.sensortype, globalclass.ssid
                      , globalclass.fullsensorfv, globalclass.cloudaccountid, globalclass.clouduserid, globalclass.probetype
                       ,globalclass.noprobes,  globalclass.probetype2,globalclass.noprobes2, Convert.ToInt16(globalclass.alertvol)
                       ,Convert.ToInt16(globalclass.alertsound.ToLower().Replace("audio","").Trim()));
            }
            catch (System.Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
            // A positive id means the cloud record was created; only then is the settings string
            // sent.
            if (returnid > 0)
            {
                if(sportfrm.sendToCloud(ss))
                {
                    if (cancelit == false)
                    {
                        progress.Image = new Bitmap(Properties.Resources.progressyes);
                        statuslab.Text = "SUCCESS";
                        statuslab.ForeColor = System.Drawing.Color.Green;

                        contimer.Enabled = false;
                        canceloff.Visible = true;
                        result = true;
                        closetimer.Enabled = true;
                    }
                    return;
                }
                else if (cancelit == false)
                {
                    try
                    {
                        // When sendToCloud fails, the record just created is deleted by its id so
                        // a retry starts clean; any error from this call is ignored.
                        c.RemoveSensor("YOUR_CLOUD_API_KEY", returnid);
                    }
                    catch
                    {
                    }
                    progress.Image = new Bitmap(Properties.Resources.progressno);
                    statuslab.Text = "FAILED";
                    statuslab.ForeColor = System.Drawing.Color.Red;

                    contimer.Enabled = false;
                    // Places cancel and retry either side of the centre: 231 - 91 - 20 = 120 and
                    // 231 + 20 = 251 for width 463.
                    canceloff.Left = this.Width/2 - canceloff.Width - 20;
                    retryoff.Left = this.Width/2 + 20;
                    retryoff.Visible = true;
                    result = false;
                }
            }
            else if (cancelit == false)
            {
                progress.Image = new Bitmap(Properties.Resources.progressno);
                // Codes -1 to -7 each have a fixed message; 0 and any other value fall through to
                // "FAILED".
                if (returnid == -1)
                {
                    statuslab.Text = "Reached Account Limit";
                }
                else if (returnid == -2)
                {
                    statuslab.Text = "New Devices Location Not Found";
                }
                else if (returnid == -3)
                {
                    statuslab.Text = "Sensor Not Supported";
                }
                else if (returnid == -4)
                {
                    statuslab.Text = "Error With Information Sent";
                }
                else if (returnid == -5)
                {
                    statuslab.Text = "Error Saving Default Settings";
                }
                else if (returnid == -6)
                {
                    statuslab.Text = "Error Connecting To Cloud";
                }
                else if (returnid == -7)
                {
                    statuslab.Text = "Cloud Account Not Active";
                }
                else
                {
                    statuslab.Text = "FAILED";
                }

                statuslab.ForeColor = System.Drawing.Color.Red;

                contimer.Enabled = false;
                canceloff.Visible = false;
                result = false;
                // Codes -5, -6, -7 and lower close after closetimer's 2000 ms with Cancel; -4 to 0
                // keep the dialog open and turn cancel into an OK button. For example, -6 closes
                // itself, while -1 waits for a click.
                if (returnid < -4)
                {
                    closetimer.Enabled = true;
                }
                else
                {
                    canceloff.Image = Properties.Resources.okbutcloud;
                    canceloff.Visible = true;
                }
            }

        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            this.Refresh();
            System.Threading.Thread.Sleep(200);

            // Returns Cancel in every case, including when the button shows the OK image.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            // result is true only after AddSensorNew returned a positive id and sendToCloud
            // succeeded.
            if (result)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.Close();
        }

        private void retryoff_Click(object sender, EventArgs e)
        {
            // The label is reset as one line, without the line break the designer text has.
            statuslab.Text = "SAVING DEVICE TO THE CLOUD";
            statuslab.ForeColor = System.Drawing.Color.Black;
            retryoff.Visible = false;
            canceloff.Left = this.Width / 2 - canceloff.Width / 2;
            // Clearing loggingin is required here: connecttest_Load does not arm tryconnect, so
            // the retry only runs when contimer_Tick reaches frame 2 again.
            loggingin = false;
            connecttest_Load(null, null);
        }
    }
}
