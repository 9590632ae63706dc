/*
 * Shows a borderless sign-in dialog that animates an eight-frame spinner while it sends an email
 * and password to the cloud web service's LogIn call, then reports success or failure.
 * connecttest_Load fills the frames and starts two timers: contimer steps the spinner every 600
 * ms, and tryconnect fires after 1000 ms to run loginCloud on the UI thread. loginCloud reads the
 * credentials from named controls on the startpage form and, on a positive user id, copies the
 * returned account details into globalclass fields. Success arms closetimer, which closes with OK
 * after 2000 ms; failure stops the spinner and shows retry and cancel, and cancel always closes
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using System.Threading;

namespace WiFi_TH
{
    public partial class cloudconnect : System.Windows.Forms.Form
    {
        /// <summary>
        /// Index of the spinner frame on show, kept within 0..7 by contimer_Tick.
        /// </summary>
        private int poson;

        /// <summary>
        /// Outcome that closetimer_Tick turns into the dialog result; connecttest_Load resets it to
        /// false for each attempt.
        /// </summary>
        private bool result;

        private outerwin m_parent;

        /// <summary>
        /// Form whose nested controls supply the email and password that loginCloud reads.
        /// </summary>
        private startpage m_login;

        /// <summary>
        /// The eight spinner frames, rebuilt as new Bitmap objects each time connecttest_Load runs,
        /// including on retry.
        /// </summary>
        private Bitmap[] pics = new Bitmap[8];

        /// <summary>
        /// The success and failure screens are drawn only while this is false.
        /// </summary>
        private bool cancelit;

        private Random rnd = new Random();

        /// <summary>
        /// Stops contimer_Tick from arming tryconnect more than once per attempt; retryoff_Click
        /// clears it.
        /// </summary>
        private bool loggingin;

        public cloudconnect(outerwin form1, startpage form2)
        {
            this.InitializeComponent();
            // Double-buffered user painting limits flicker when Refresh redraws the spinner
            // several times a second.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            m_login = form2;
            // Replaces the designer's button images with those returned by Config.getImg.
            canceloff.Image = Config.getImg("canceloffr");
            retryoff.Image = Config.getImg("tryagain");
        }

        private void contimer_Tick(object sender, System.EventArgs e)
        {
            poson++;
            // On the second frame of an attempt, while loggingin is still false, tryconnect is
            // armed as well; setting the flag keeps later laps of the spinner from arming it
            // again.
            if (poson == 2 && loggingin == false)
            {
                loggingin = true;
                tryconnect.Enabled = true;
            }
            // Wraps after the last frame: poson goes from 7 to 8 above and is reset to 0 here, so
            // pics is never indexed past 7.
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
            // Both timers start together, so the first login attempt comes on tryconnect's tick
            // after 1000 ms.
            contimer.Enabled = true;
            tryconnect.Enabled = true;
        }

        private void tryconnect_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so that each arming gives exactly one login attempt instead of one
            // per second.
            tryconnect.Enabled = false;

            if(loginCloud())
            {
                if (cancelit == false)
                {
                    progress.Image = new Bitmap(Properties.Resources.progressyes);
                    statuslab.Text = "SUCCESSFULLY SIGNED IN";
                    statuslab.ForeColor = System.Drawing.Color.Green;

                    contimer.Enabled = false;
                    canceloff.Visible = true;
                    result = true;
                    // The success message stays up for closetimer's 2000 ms before the dialog
                    // closes with OK.
                    closetimer.Enabled = true;
                }
                return;
            }
            else
            {
                if (cancelit == false)
                {
                    progress.Image = new Bitmap(Properties.Resources.progressno);
                    statuslab.Text = "FAILED";
                    statuslab.ForeColor = System.Drawing.Color.Red;

                    contimer.Enabled = false;
                    // Places cancel and retry on either side of the centre: with width 463, 463/2
                    // = 231, so cancel goes to 231 - 91 - 20 = 120 and retry to 231 + 20 = 251.
                    canceloff.Left = this.Width / 2 - canceloff.Width - 20;
                    retryoff.Left = this.Width / 2 + 20;
                    retryoff.Visible = true;
                    canceloff.Visible = true;
                    result = false;
                }
                return;
            }
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            this.Refresh();
            // Repaints, then pauses the UI thread for 200 ms before closing.
            System.Threading.Thread.Sleep(200);

            // Cancel is returned whatever state the attempt is in.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            if (result)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
                DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Returns true only when the service returns a row whose first column is a positive user
        /// id; a null table, a non-positive id or any exception, such as a control name that is not
        /// found or an empty table at Rows[0], gives false.
        /// </summary>
        private bool loginCloud()
        {
            try
            {
                cloudservice.CloudService c = new cloudservice.CloudService();
                // The service address is built from globalclass.cloudUrl.
                c.Url = globalclass.cloudUrl + "/cloudservice.asmx";
                DataTable result = new DataTable();

                // Credentials come from walking m_login's control tree by name: modalPanel, then
                // loginPanel, then the email and password controls.
                result =  c.LogIn("YOUR_CLOUD_API_KEY", m_login.Controls["modalPanel"].Controls["loginPanel"].Controls["email"].Text,
                       m_login.Controls["modalPanel"].Controls["loginPanel"].Controls["password"].Text);

                if (result == null)
                {
                    c.Dispose();
                    return false;
                }


                    DataRow row = result.Rows[0];

                if (Convert.ToInt32(row[0]) > 0)
                {
                    //  login successful
                    globalclass.clouduserid = Convert.ToInt32(row[0]);
                    // Columns are read by position: 0 is the user id (stored in both user id
                    // fields), 1 the account id, 2 the account name, 3 the user's name and 4 the
                    // account type.
                    globalclass.localclouduserid = Convert.ToInt32(row[0]);
                    globalclass.cloudaccountid = Convert.ToInt32(row[1]);
                    globalclass.cloudaccountname = row[2].ToString();
                    globalclass.cloudusersname = row[3].ToString();

                    try
                    {
                        globalclass.cloudaccounttypeid = Convert.ToInt32(row[4]);
                    }
                    catch
                    {
                        // Falls back to type 1 when column 4 is missing or cannot be converted,
                        // for example a DBNull value.
                        globalclass.cloudaccounttypeid = 1;
                    }
                    c.Dispose();

                    return true;
                }  //  if(Convert.ToInt32(row[0]) > 0)
                else
                {
                    //  login failed
                    c.Dispose();
                    return false;
                }
            } // try 
            catch
            {
                return false;
            }
        } //  loginCloud()

        private void retryoff_Click(object sender, EventArgs e)
        {
            statuslab.Text = "SIGNING IN";
            statuslab.ForeColor = System.Drawing.Color.Black;
            retryoff.Visible = false;
            // Re-centres cancel on its own: 231 - 91/2 = 231 - 45 = 186, the position set in the
            // designer.
            canceloff.Left = this.Width / 2 - canceloff.Width / 2;
            // Clearing loggingin lets contimer_Tick arm tryconnect again, and connecttest_Load
            // then rebuilds the frames and restarts both timers.
            loggingin = false;
            connecttest_Load(null, null);
        }
    }
}
