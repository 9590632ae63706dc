using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FieldUpdate
{
    public partial class FirmUpdate : Form
    {
        outerwin m_parent;
        serialportform sportfrm;
        updateFirmware upfrm;
        /// <summary>
        /// The image in the package is a 16-byte header followed by the body. The header is
        /// written at flash address 0 by sendHeader and holds the version of the image as ASCII,
        /// padded with 00 or FF.
        /// </summary>
        byte[] header;
        byte[] body;

        public FirmUpdate(outerwin form1, serialportform sport)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_parent = form1;
            sportfrm = sport;
            this.BackgroundImage = new Bitmap(Properties.Resources.backgroundbig);
            label1.Text = label1.Text.Replace("sensor", Config.sensorname);
            label2.Text = label2.Text.Replace("sensor", Config.sensorname);
        }

        private void FirmUpdate_Shown(object sender, EventArgs e)
        {
            m_parent.Cursor = Cursors.Default;
        }

        private void browseoff_MouseEnter(object sender, EventArgs e)
        {
            browseoff.Image = Properties.Resources.browseon;
        }

        private void browseoff_MouseLeave(object sender, EventArgs e)
        {
            browseoff.Image = Properties.Resources.browseoff;
        }

        private void uploadoff_MouseEnter(object sender, EventArgs e)
        {
            uploadoff.Image = Properties.Resources.uploadon;
        }

        private void uploadoff_MouseLeave(object sender, EventArgs e)
        {
            uploadoff.Image = Properties.Resources.uploadoff;
        }

        /// <summary>
        /// Starts in the folder of the last package, and remembers the new folder in
        /// updatepath.txt, which outerwin reads into savepath at start.
        /// </summary>
        private void browseoff_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Locate Firmware File";
            openFileDialog.Filter = "Firmware Files (*.zip)|*.zip";
            openFileDialog.FilterIndex = 1;
            if (globalclass.savepath != null && globalclass.savepath != "" && Directory.Exists(globalclass.savepath))
            {
                openFileDialog.InitialDirectory = globalclass.savepath;
            }
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                filepath.Text = openFileDialog.FileName;
                globalclass.savepath = Path.GetDirectoryName(openFileDialog.FileName);
                try
                {
                    TextWriter tw = new StreamWriter(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Config.softwarename + "\\updatepath.txt");
                    tw.WriteLine(globalclass.savepath);
                    tw.Close();
                }
                catch
                {
                }
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Unpacks the package into its own folder under temppath and splits its image into
        /// header and body. False when the package cannot be opened or holds no image.
        /// </summary>
        public bool readPackage(string package)
        {
            string unzipped = globalclass.temppath + "\\firmware";
            try
            {
                if (Directory.Exists(unzipped))
                {
                    Directory.Delete(unzipped, true);
                }
                Directory.CreateDirectory(unzipped);
            }
            catch
            {
                return false;
            }
            if (!ZipHelp.UnZip(package, unzipped, 0))
            {
                return false;
            }
            string[] files = Directory.GetFiles(unzipped);
            if (files.Length == 0)
            {
                return false;
            }
            byte[] image = File.ReadAllBytes(files[0]);
            if (image.Length <= 16)
            {
                return false;
            }
            header = new byte[16];
            body = new byte[image.Length - 16];
            Array.Copy(image, 0, header, 0, 16);
            Array.Copy(image, 16, body, 0, body.Length);
            return true;
        }

        /// <summary>
        /// The version in the header, in the digits-and-dots form runNetworkScan gives in final
        /// mode, so that plugintest can compare it with what the sensor reports.
        /// </summary>
        public string headerVersion()
        {
            string val1 = "";
            for (int i = 0; i < header.Length; i++)
            {
                char c = (char)header[i];
                if (c == '.' || char.IsDigit(c))
                {
                    val1 += c;
                }
            }
            return val1;
        }

        private void uploadoff_Click(object sender, EventArgs e)
        {
            if (filepath.Text == "" || !File.Exists(filepath.Text))
            {
                MessageBox.Show("Please choose a firmware file", "No firmware file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!readPackage(filepath.Text))
            {
                MessageBox.Show("Unable to open the firmware file", "Firmware file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            uploadoff.Visible = false;
            int packets = (body.Length + 31) / 32;
            upfrm = new updateFirmware(m_parent, sportfrm, this, packets);
            upfrm.Left = m_parent.Left + globalclass.bwidth + (this.Width - upfrm.Width) / 2;
            upfrm.Top = m_parent.Top + globalclass.tbar + (this.Height - upfrm.Height) / 2;
            if (upfrm.ShowDialog() == DialogResult.OK)
            {
                // The sensor restarted with the new image: plugintest in final mode connects
                // again and checks that it reports the version of the header.
                globalclass.oldsensorfv = headerVersion();
                globalclass.doingfinal = true;
                plugintest plugin = new plugintest(m_parent, globalclass.commport, sportfrm);
                plugin.Left = upfrm.Left;
                plugin.Top = upfrm.Top;
                upfrm.Dispose();
                plugin.ShowDialog();
                plugin.Dispose();
            }
            else
            {
                upfrm.Dispose();
            }
            uploadoff.Visible = true;
        }

        /// <summary>
        /// Called by the updateFirmware dialog. The port is still open from the connect step.
        /// </summary>
        public bool uploadfirmware()
        {
            if (!sportfrm.eraseFlash())
            {
                return false;
            }
            if (!sportfrm.sendHeader(header))
            {
                return false;
            }
            if (!sportfrm.sendData(body, body.Length, this))
            {
                return false;
            }
            return sportfrm.restartSensor();
        }

        /// <summary>
        /// One step of the dialog's bar for each block the sensor acknowledged.
        /// </summary>
        public void updateProgress()
        {
            ProgressBar bar = (ProgressBar)upfrm.Controls["p1"].Controls["progressBar1"];
            if (bar.Value < bar.Maximum)
            {
                bar.Value++;
            }
            bar.Refresh();
        }
    }
}
