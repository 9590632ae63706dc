/*
 * Tests a connection on one port through the serial port form, animating a spinner while it waits,
 * then shows the outcome and closes. Load prepares eight frames and starts the animation timer and
 * a one-shot tryconnect timer. tryconnect_Tick calls runPluginTest and then runNetworkScan,
 * updates the label, and either starts closetimer or, in final mode, shows the OK button.
 * closetimer_Tick turns the stored outcome into a DialogResult or, after a finished final check,
 * ends the process. It shares state through globalclass: doingfinal selects the mode, and commport
 * receives the tested port on success or null on failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BlueActivity.Controls;

namespace FieldUpdate
{
    public partial class plugintest : Form
    {
        /// <summary>
        /// Spinner frames that contimer cycles through; they are created in Load.
        /// </summary>
        Bitmap[] pics = new Bitmap[8];
        /// <summary>
        /// Index of the frame on show, kept in 0..7 by contimer_Tick.
        /// </summary>
        int poson = 0;
        Random rnd = new Random();
        String lookfor = "";
        String comin = "";
        /// <summary>
        /// Set by the cancel click; tryconnect_Tick checks it after each test call and shows no
        /// result once it is set.
        /// </summary>
        bool cancelit = false;
        /// <summary>
        /// Set only in final mode after both calls succeed; closetimer_Tick uses it to choose
        /// ending the program over returning Cancel.
        /// </summary>
        bool finishedit = false;
        /// <summary>
        /// Outcome read by closetimer_Tick in normal mode to pick OK or Cancel.
        /// </summary>
        bool result;

        outerwin m_parent;

        serialportform sportfrm;

        /// <summary>
        /// comport is the port under test; it is passed to runPluginTest and, on a normal success,
        /// stored in globalclass.commport.
        /// </summary>
        public plugintest(outerwin form1, String comport, serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            m_parent = form1;
            comin = comport;
            sportfrm = sport;
        }

        private void contimer_Tick(object sender, EventArgs e)
        {
            // Advances and wraps the frame index, so frames run 0 to 7 and repeat; at the 600 ms
            // interval one cycle takes 4.8 s.
            poson++;
            if (poson > 7)
            {
                poson = 0;
            }
            progress.Image = pics[poson];
            this.Refresh();
        }

        private void connecttest_Load(object sender, EventArgs e)
        {
            // In final mode both cancel images are hidden, so the firmware check can't be
            // cancelled from this dialog.
            if (globalclass.doingfinal)
            {
                statuslab.Text = "CHECKING FIRMWARE";
                canceloff.Visible = false;
                cancelon.Visible = false;
            }

            pics[0] = new Bitmap(Properties.Resources.progress1);
            pics[1] = new Bitmap(Properties.Resources.progress2);
            pics[2] = new Bitmap(Properties.Resources.progress3);
            pics[3] = new Bitmap(Properties.Resources.progress4);
            pics[4] = new Bitmap(Properties.Resources.progress5);
            pics[5] = new Bitmap(Properties.Resources.progress6);
            pics[6] = new Bitmap(Properties.Resources.progress7);
            pics[7] = new Bitmap(Properties.Resources.progress8);
            progress.Image = pics[0];
            this.Refresh();
            // The test itself starts on the first tryconnect tick, 1000 ms later, so the dialog is
            // drawn before the blocking calls run.
            contimer.Enabled = true;
            tryconnect.Enabled = true;
        }
        private void tryconnect_Tick(object sender, EventArgs e)
        {
            // Disabled first so the test runs only once per dialog; while the calls run on the UI
            // thread the spinner does not advance.
            tryconnect.Enabled = false;
            if(sportfrm.runPluginTest(comin) == true)
            {
                if(!cancelit)
                {
                    if(sportfrm.runNetworkScan())
                    {
                        if(!cancelit)
                        {
                            // Final mode reports success when globalclass.sensorfv equals
                            // oldsensorfv, then waits for the OK button instead of starting
                            // closetimer.
                            if (globalclass.doingfinal)
                            {
                                finishedit = true;
                                if (globalclass.sensorfv == globalclass.oldsensorfv)
                                {
                                    progress.Image = new Bitmap(Properties.Resources.progressyes);
                                    statuslab.Text = "FIRMWARE UPDATED";
                                    statuslab.ForeColor = Color.Green;
                                    contimer.Enabled = false;
                                    canceloff.Visible = false;
                                    cancelon.Visible = false;
                                    result = true;
                                    okbut.Visible = true;
                                }
                                else
                                {
                                    progress.Image = new Bitmap(Properties.Resources.progressno);
                                    statuslab.Text = "FIRMWARE UPDATE FAILED";
                                    statuslab.ForeColor = Color.Red;
                                    contimer.Enabled = false;
                                    canceloff.Visible = false;
                                    cancelon.Visible = false;
                                    globalclass.commport = null;
                                    result = false;
                                    okbut.Visible = true;
                                }
                            }
                            else
                            {
                                // Normal success stores the port and lets closetimer close with OK
                                // after its 2000 ms interval.
                                progress.Image = new Bitmap(Properties.Resources.progressyes);
                                statuslab.Text = "CONNECTED";
                                statuslab.ForeColor = Color.Green;
                                contimer.Enabled = false;
                                canceloff.Visible = false;
                                cancelon.Visible = false;
                                globalclass.commport = comin;
                                result = true;
                                closetimer.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (!cancelit)
                        {
                            progress.Image = new Bitmap(Properties.Resources.progressno);
                            statuslab.Text = "NOT CONNECTED";
                            statuslab.ForeColor = Color.Red;
                            contimer.Enabled = false;
                            canceloff.Visible = false;
                            cancelon.Visible = false;
                            globalclass.commport = null;
                            result = false;
                            // A failure closes sooner, after 500 ms, with Cancel.
                            closetimer.Interval = 500;
                            closetimer.Enabled = true;
                        }
                    }

                }
            }
            else
            {
                // runPluginTest failed; shows the same failure state as a failed network scan.
                if (!cancelit)
                {
                    progress.Image = new Bitmap(Properties.Resources.progressno);
                    statuslab.Text = "NOT CONNECTED";
                    statuslab.ForeColor = Color.Red;
                    contimer.Enabled = false;
                    canceloff.Visible = false;
                    cancelon.Visible = false;
                    globalclass.commport = null;
                    result = false;
                    closetimer.Interval = 500;
                    closetimer.Enabled = true;
                }
            }
        }

        private void canceloff_Click(object sender, EventArgs e)
        {
            canceloff.Visible = false;
            this.Refresh();
            // Hiding the button and pausing 200 ms gives visible feedback before closing; the
            // pause blocks the UI thread.
            System.Threading.Thread.Sleep(200);
            // Signals the cancel to the serial port form by checking its child control named
            // cancelit.
            CheckBox boxit = (CheckBox)sportfrm.Controls["cancelit"];
            boxit.Checked = true;
            cancelit = true;
            this.Close();
        }

        /// <summary>
        /// Maps the outcome: in normal mode, result true gives OK and false gives Cancel; in final
        /// mode, finishedit ends the program and otherwise Cancel is returned.
        /// </summary>
        private void closetimer_Tick(object sender, EventArgs e)
        {
            closetimer.Enabled = false;
            if(globalclass.doingfinal)
            {
                if(finishedit)
                {
                    // Disposes the owning window instead of setting a DialogResult, which ends the
                    // program. Mono's message loop outlives a main window disposed from within this
                    // dialog, so the process is ended here.
                    m_parent.Dispose();
                    Environment.Exit(0);
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
            else
            {
                if(result)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                
            }
            // Reached on every path except the exit path.
            this.Close();
        }

        /// <summary>
        /// okbut is shown only after a finished final check, so this call always takes the
        /// finishedit branch and ends the program.
        /// </summary>
        private void okbut_Click(object sender, EventArgs e)
        {
            this.closetimer_Tick(null, null);
        }

    }
}
