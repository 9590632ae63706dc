/*
 * Hosts a TCP listener on port 10080 for any address inside a tiny borderless form, handing each
 * accepted connection's stream to a new thread running dataProcess.processData and counting it in
 * globalclass.threadcount. A one-second timer polls the closing table, and a request_close of 1 or
 * a failed query shuts down without restart. Accept errors set restartListener and marshal
 * shutdown to the UI thread. closeit stops the listener, waits for threadcount to reach zero
 * (forced after ten seconds), updates the database and then calls the parent's hideTCPlistener.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Data.OleDb;

namespace WiFi_TH
{
    public class newTCPlistener : System.Windows.Forms.Form
    {
        /// <summary>
        /// Told through hideTCPlistener, with restartListener, once shutdown finishes.
        /// </summary>
        private outerwin m_parent;
        /// <summary>
        /// Set true by listener errors and false by a database-requested close.
        /// </summary>
        private bool restartListener;
        /// <summary>
        /// Set first in closeit, so the accept failure caused by Stop, or a later FormClosing, does
        /// not run closeit again.
        /// </summary>
        private bool closing;
        private IContainer components;
        private Timer checkCloseTimer;
        private Timer timeOutTimer;

        private TcpListener tcpListener;

        private System.Diagnostics.EventLog eventLog1 = new System.Diagnostics.EventLog();


        public newTCPlistener(outerwin outr)
        {
            m_parent = outr;
            InitializeComponent();
        }

        private void newTCPlistener_Load(object sender, EventArgs e)
        {
            try
            {
                eventLog1.Source = "ListenerSource";
                eventLog1.Log = "ListenerLog";
            }
            catch
            {
            }
            try
            {
                tcpListener = new TcpListener(IPAddress.Any, 10080);
                tcpListener.Start();

                // The callback runs on a pool thread and re-arms the accept itself, so one accept
                // is pending at a time.
                tcpListener.BeginAcceptTcpClient(new AsyncCallback(this.HandleClientComm), null);
            }
            catch (Exception f)
            {
                if (!closing)
                {
                    restartListener = true;
                    try
                    {
                        eventLog1.WriteEntry("TCP Listener Error (starting): " + f.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    catch { }
                    // Load runs on the UI thread, so closeit can be called directly here.
                    closeit();
                }
            }
        }

        private void HandleClientComm(IAsyncResult ar)
        {
            try
            {
                // Throws once the listener is stopped, and closing then keeps the catch from
                // acting.
                TcpClient tcpClient = tcpListener.EndAcceptTcpClient(ar);
                NetworkStream dataStream = tcpClient.GetStream();
                dataProcess dp = new dataProcess();

                Console.WriteLine("Got Message, starting thread...");
                System.Threading.Thread thread = new System.Threading.Thread(dp.processData);
                thread.Start(dataStream);

                // Incremented without locking; closeit waits for this to reach zero.
                globalclass.threadcount++;

                // Skipped if anything above throws, so no more clients are accepted after an
                // error.
                tcpListener.BeginAcceptTcpClient(new AsyncCallback(this.HandleClientComm), null);
            }
            catch (Exception f)
            {
                if (!closing)
                {
                    restartListener = true;
                    try
                    {
                        eventLog1.WriteEntry("TCP Listener Error (receive): " + f.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    catch { }
                    // BeginInvoke runs closeit on the UI thread, since it uses the timers and the
                    // parent form.
                    this.BeginInvoke(new MethodInvoker(closeit));
                }
            }
        }

        private void newTCPlistener_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!closing)
            {
                closeit();
            }
        }

        private void closeit()
        {
            closing = true;
            try
            {
                tcpListener.Stop();
            }
            catch { }
            // DoEvents keeps messages flowing so timeOutTimer can tick and zero the count after 10
            // seconds, ending the loop.
            if (globalclass.threadcount > 0)
            {
                timeOutTimer.Enabled = true;
                do
                {
                    Application.DoEvents();
                } while (globalclass.threadcount > 0);
                timeOutTimer.Enabled = false;
            }

            // Both updates run whether or not the other steps succeed, and their errors are
            // swallowed.
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand("UPDATE closing set safe_to_close = 1", globalclass.dbconn);
            try
            {
                comm.ExecuteNonQuery();
            }
            catch { }
            comm.Dispose();

            try
            {
                eventLog1.WriteEntry("TCP Listener Closed", System.Diagnostics.EventLogEntryType.Error);
            }
            catch { }

            comm = new System.Data.OleDb.OleDbCommand("UPDATE sensors set listenerbusy = 0", globalclass.dbconn);
            try
            {
                comm.ExecuteNonQuery();
            }
            catch { }
            comm.Dispose();

            m_parent.hideTCPlistener(restartListener);
        }

        private void checkCloseTimer_Tick(object sender, EventArgs e)
        {
            // Disabled during the query so ticks cannot overlap, and re-enabled only when no close
            // is requested.
            checkCloseTimer.Enabled = false;
            try
            {
                System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand("SELECT request_close from closing", globalclass.dbconn);
                // A value that cannot be converted, or a failed query, lands in the catch and also
                // closes.
                Byte tmp = Convert.ToByte(comm.ExecuteScalar());
                comm.Dispose();
                if (tmp == 1)
                {
                    restartListener = false;
                    closeit();
                    return;
                }
            }
            catch
            {
                restartListener = false;
                closeit();
                return;
            }
            checkCloseTimer.Enabled = true;
        }

        private void timeOutTimer_Tick(object sender, EventArgs e)
        {
            timeOutTimer.Enabled = false;
            // Ends the wait loop in closeit even if worker threads are still running.
            globalclass.threadcount = 0;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkCloseTimer = new System.Windows.Forms.Timer(this.components);
            this.timeOutTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // checkCloseTimer
            // 
            this.checkCloseTimer.Enabled = true;
            this.checkCloseTimer.Interval = 1000;
            this.checkCloseTimer.Tick += new System.EventHandler(this.checkCloseTimer_Tick);
            // 
            // timeOutTimer
            // 
            this.timeOutTimer.Interval = 10000;
            this.timeOutTimer.Tick += new System.EventHandler(this.timeOutTimer_Tick);
            // 
            // newTCPlistener
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(10, 10);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "newTCPlistener";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "newTCPlistener";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.newTCPlistener_FormClosing);
            this.Load += new System.EventHandler(this.newTCPlistener_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
