/*
 * Runs the main MDI window that hosts the updater's child forms. On load it asks databits for
 * data. If that succeeds, it fills Config, prepares an empty temp folder, reads the saved update
 * path, records frame sizes in globalclass, sets the title and icon, and opens the serial-port and
 * connect children; if it fails, a timer exits the application. The show methods size children to
 * the client area and record their tags in globalclass.openforms, and cancelit walks those tags
 * backward to close them after the user confirms. showconnect must run before showFirm, because
 * both children share the serial form it creates.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace FieldUpdate
{
    public partial class outerwin : Form
    {
        connect con;
        serialportform sport;
        FirmUpdate frmup;
        /// <summary>
        /// Appended to the window title after the software name on load.
        /// </summary>
        string gverno = "0.26";

        public outerwin()
        {
            InitializeComponent();
        }

        public void showconnect()
        {
            // The serial form is created first, because connect here, and FirmUpdate in showFirm,
            // receive it in their constructors.
            sport = new serialportform(this);
            sport.MdiParent = this;
            sport.Left = 0;
            sport.Top = 0;
            sport.Show();
            con = new connect(this, sport);
            con.MdiParent = this;
            // The child is made 4 pixels smaller than the client area in each direction so that it
            // fits inside the MDI container.
            con.Width = this.ClientSize.Width - 4;
            con.Height = this.ClientSize.Height - 4;
            // The tag is how cancelit later finds and closes this form.
            globalclass.openforms.Add("con");
            con.Show();
        }

        public void hideconnect()
        {
            // Closing the connect form also closes the shared serial form.
            hideserial();
            con.Close();
            con.Dispose();
        }

        public void showFirm()
        {
            frmup = new FirmUpdate(this, sport);
            frmup.MdiParent = this;
            frmup.Width = this.ClientSize.Width - 4;
            frmup.Height = this.ClientSize.Height - 4;
            globalclass.openforms.Add("frmup");
            frmup.Show();
        }

        public void hideFirm()
        {
            frmup.Close();
            frmup.Dispose();
        }

        public void hideserial()
        {
            // Exceptions from Close or Dispose are swallowed. That lets cancelit call this and
            // then hideconnect, which calls it a second time, and a null sport also ends in a
            // caught exception.
            try
            {
                sport.Close();
                sport.Dispose();
            }
            catch
            {
            }
        }

        public bool cancelit()
        {
            // Returns true when nothing is tracked or the user answers Yes, and false only for No;
            // the dialog's default button is No.
            if (globalclass.openforms.Count > 0)
            {
                if(MessageBox.Show("Are you sure you want to cancel the current configuration?", "Ok To Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    hideserial();
                    // Walks the list from the end so that later-opened forms are closed first.
                    for (int count = globalclass.openforms.Count - 1; count >= 0; count--)
                    {
                        if (globalclass.openforms[count] == "con")
                        {
                            hideconnect();
                        }
                        else if (globalclass.openforms[count] == "frmup")
                        {
                            hideFirm();
                        }
                    }
                }
                else
                {
                    return (false);
                }
            }
            return (true);
        }

        private void outerwin_Load(object sender, EventArgs e)
        {
            string temppath;
            databits db = new databits();
            if (db.getdata())
            {
                db.populateConfig();
                Config.getSensorNames(Application.StartupPath);
                temppath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\temp";
                globalclass.temppath = temppath;
                try
                {
                    // An existing temp folder is deleted with its contents; otherwise the parent
                    // folder is created. temppath still names the temp folder afterwards, so the
                    // CreateDirectory below recreates it, and it is a no-op if the deletion
                    // failed.
                    if (System.IO.Directory.Exists(temppath))
                    {
                        System.IO.Directory.Delete(temppath, true);
                    }
                    else
                    {
                        try
                        {
                            temppath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + Config.softwarename;
                            if (!System.IO.Directory.Exists(temppath))
                            {
                                System.IO.Directory.CreateDirectory(temppath);
                            }
                            temppath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\temp";
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    System.IO.Directory.CreateDirectory(temppath);
                }
                catch
                {
                }
                // Only the first line of the file is read.
                if (File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\updatepath.txt"))
                {
                    TextReader tr = new StreamReader(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\updatepath.txt");
                    globalclass.savepath = tr.ReadLine();
                }
                else
                {
                    globalclass.savepath = "";
                }
                // bwidth is set before tbar, because the tbar formula subtracts it.
                globalclass.bwidth = (this.Width - this.ClientSize.Width) / 2;
                globalclass.tbar = this.Height - this.ClientSize.Height - globalclass.bwidth;
                this.Text = Config.softwarename + " Firmware Updater " + gverno;
                this.Icon = Config.getIcon();
                showconnect();
            }
            else
            {
                // Instead of exiting inside Load, this defers Application.Exit to closeTimer's
                // first tick.
                closeTimer.Enabled = true;
            }
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first so that the exit runs only once.
            closeTimer.Enabled = false;
            Application.Exit();
        }
    }
}
