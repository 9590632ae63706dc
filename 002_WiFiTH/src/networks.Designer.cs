namespace WiFi_TH
{
    partial class networks
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.backoff = new System.Windows.Forms.PictureBox();
            this.nextoff = new System.Windows.Forms.PictureBox();
            this.networklist = new System.Windows.Forms.ListBox();
            this.securitypanel = new System.Windows.Forms.Panel();
            this.password = new System.Windows.Forms.TextBox();
            this.keyno = new System.Windows.Forms.TextBox();
            this.passlabel = new System.Windows.Forms.Label();
            this.keylabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sensorip = new System.Windows.Forms.TextBox();
            this.testpass = new System.Windows.Forms.CheckBox();
            this.refresh = new System.Windows.Forms.Button();
            this.advanced = new System.Windows.Forms.LinkLabel();
            this.scantimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(100, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 31);
            this.label1.Text = "SELECT YOUR NETWORK";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(100, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(600, 44);
            this.label2.Text = "Choose the WiFi network the sensor should join";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // canceloff
            // 
            this.canceloff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.canceloff.BackColor = System.Drawing.Color.Transparent;
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Location = new System.Drawing.Point(487, 442);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(92, 30);
            this.canceloff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // backoff
            // 
            this.backoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backoff.BackColor = System.Drawing.Color.Transparent;
            this.backoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backoff.Location = new System.Drawing.Point(589, 442);
            this.backoff.Name = "backoff";
            this.backoff.Size = new System.Drawing.Size(92, 30);
            this.backoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backoff.TabStop = false;
            this.backoff.Click += new System.EventHandler(this.backoff_Click);
            // 
            // nextoff
            // 
            this.nextoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextoff.BackColor = System.Drawing.Color.Transparent;
            this.nextoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextoff.Location = new System.Drawing.Point(691, 442);
            this.nextoff.Name = "nextoff";
            this.nextoff.Size = new System.Drawing.Size(92, 30);
            this.nextoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nextoff.TabStop = false;
            this.nextoff.Click += new System.EventHandler(this.nextoff_Click);
            // 
            // networklist
            // 
            this.networklist.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.networklist.Location = new System.Drawing.Point(150, 125);
            this.networklist.Name = "networklist";
            this.networklist.Size = new System.Drawing.Size(500, 160);
            this.networklist.SelectedIndexChanged += new System.EventHandler(this.networklist_SelectedIndexChanged);
            // 
            // securitypanel
            // 
            this.securitypanel.BackColor = System.Drawing.Color.Transparent;
            this.securitypanel.Controls.Add(this.passlabel);
            this.securitypanel.Controls.Add(this.password);
            this.securitypanel.Controls.Add(this.keylabel);
            this.securitypanel.Controls.Add(this.keyno);
            this.securitypanel.Location = new System.Drawing.Point(150, 295);
            this.securitypanel.Name = "securitypanel";
            this.securitypanel.Size = new System.Drawing.Size(500, 60);
            this.securitypanel.Visible = false;
            // 
            // passlabel
            // 
            this.passlabel.ForeColor = System.Drawing.Color.White;
            this.passlabel.Location = new System.Drawing.Point(0, 6);
            this.passlabel.Name = "passlabel";
            this.passlabel.Size = new System.Drawing.Size(120, 20);
            this.passlabel.Text = "Password";
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(125, 3);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(250, 20);
            // 
            // keylabel
            // 
            this.keylabel.ForeColor = System.Drawing.Color.White;
            this.keylabel.Location = new System.Drawing.Point(0, 34);
            this.keylabel.Name = "keylabel";
            this.keylabel.Size = new System.Drawing.Size(120, 20);
            this.keylabel.Text = "Key number";
            // 
            // keyno
            // 
            this.keyno.Location = new System.Drawing.Point(125, 31);
            this.keyno.Name = "keyno";
            this.keyno.Size = new System.Drawing.Size(40, 20);
            this.keyno.Text = "1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.sensorip);
            this.panel1.Location = new System.Drawing.Point(150, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 26);
            // 
            // sensorip
            // 
            this.sensorip.Location = new System.Drawing.Point(0, 3);
            this.sensorip.Name = "sensorip";
            this.sensorip.ReadOnly = true;
            this.sensorip.Size = new System.Drawing.Size(150, 20);
            // 
            // testpass
            // 
            this.testpass.Location = new System.Drawing.Point(20, 460);
            this.testpass.Name = "testpass";
            this.testpass.Size = new System.Drawing.Size(15, 15);
            this.testpass.Visible = false;
            // 
            // refresh
            // 
            this.refresh.Location = new System.Drawing.Point(660, 125);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(75, 25);
            this.refresh.Text = "Refresh";
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // advanced
            // 
            this.advanced.BackColor = System.Drawing.Color.Transparent;
            this.advanced.LinkColor = System.Drawing.Color.White;
            this.advanced.Location = new System.Drawing.Point(660, 160);
            this.advanced.Name = "advanced";
            this.advanced.Size = new System.Drawing.Size(90, 20);
            this.advanced.Text = "Advanced";
            this.advanced.Click += new System.EventHandler(this.advanced_Click);
            // 
            // scantimer
            // 
            this.scantimer.Enabled = true;
            this.scantimer.Interval = 500;
            this.scantimer.Tick += new System.EventHandler(this.scantimer_Tick);
            // 
            // networks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.canceloff);
            this.Controls.Add(this.backoff);
            this.Controls.Add(this.nextoff);
            this.Controls.Add(this.networklist);
            this.Controls.Add(this.securitypanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.testpass);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.advanced);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "networks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "networks";
            this.Shown += new System.EventHandler(this.networks_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.PictureBox backoff;
        private System.Windows.Forms.PictureBox nextoff;
        private System.Windows.Forms.ListBox networklist;
        private System.Windows.Forms.Panel securitypanel;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.TextBox keyno;
        private System.Windows.Forms.Label passlabel;
        private System.Windows.Forms.Label keylabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox sensorip;
        private System.Windows.Forms.CheckBox testpass;
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.LinkLabel advanced;
        private System.Windows.Forms.Timer scantimer;
    }
}
