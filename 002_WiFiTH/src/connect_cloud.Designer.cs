namespace WiFi_TH
{
    partial class connect_cloud
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(connect_cloud));
            this.label1 = new System.Windows.Forms.Label();
            this.fftimer = new System.Windows.Forms.Timer(this.components);
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.readingval = new System.Windows.Forms.TextBox();
            this.checktimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tick = new System.Windows.Forms.PictureBox();
            this.comport = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.warnlab = new System.Windows.Forms.Label();
            this.backbut = new System.Windows.Forms.PictureBox();
            this.nextoff = new System.Windows.Forms.PictureBox();
            this.backoff = new System.Windows.Forms.PictureBox();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.nexton = new System.Windows.Forms.PictureBox();
            this.backon = new System.Windows.Forms.PictureBox();
            this.cancelon = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backbut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Medium", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(159, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(481, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "Please connect your device to the PC with the USB cable provided";
            // 
            // fftimer
            // 
            this.fftimer.Interval = 500;
            this.fftimer.Tick += new System.EventHandler(this.fftimer_Tick);
            // 
            // contimer
            // 
            this.contimer.Interval = 1000;
            this.contimer.Tick += new System.EventHandler(this.contimer_Tick);
            // 
            // readingval
            // 
            this.readingval.Location = new System.Drawing.Point(12, 12);
            this.readingval.Multiline = true;
            this.readingval.Name = "readingval";
            this.readingval.Size = new System.Drawing.Size(10, 13);
            this.readingval.TabIndex = 15;
            this.readingval.Visible = false;
            // 
            // checktimer
            // 
            this.checktimer.Interval = 1000;
            this.checktimer.Tick += new System.EventHandler(this.checktimer_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.tick);
            this.panel1.Location = new System.Drawing.Point(118, 155);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 178);
            this.panel1.TabIndex = 17;
            // 
            // tick
            // 
            this.tick.BackColor = System.Drawing.Color.Transparent;
            this.tick.Image = global::WiFi_TH.Properties.Resources.tick;
            this.tick.Location = new System.Drawing.Point(41, 46);
            this.tick.Name = "tick";
            this.tick.Size = new System.Drawing.Size(75, 72);
            this.tick.TabIndex = 16;
            this.tick.TabStop = false;
            this.tick.Visible = false;
            // 
            // comport
            // 
            this.comport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comport.FormattingEnabled = true;
            this.comport.Location = new System.Drawing.Point(196, 451);
            this.comport.Name = "comport";
            this.comport.Size = new System.Drawing.Size(89, 21);
            this.comport.TabIndex = 18;
            this.comport.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 454);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Unable to detect port, please select:";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(12, 426);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 20;
            // 
            // timer1
            // 
            this.timer1.Interval = 20000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // warnlab
            // 
            this.warnlab.AutoSize = true;
            this.warnlab.BackColor = System.Drawing.Color.Transparent;
            this.warnlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 12.75F);
            this.warnlab.ForeColor = System.Drawing.Color.Red;
            this.warnlab.Location = new System.Drawing.Point(200, 397);
            this.warnlab.Name = "warnlab";
            this.warnlab.Size = new System.Drawing.Size(399, 21);
            this.warnlab.TabIndex = 196;
            this.warnlab.Text = "No device detected, please check the USB connection ";
            this.warnlab.Visible = false;
            // 
            // backbut
            // 
            this.backbut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backbut.BackColor = System.Drawing.Color.Transparent;
            this.backbut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backbut.Image = global::WiFi_TH.Properties.Resources.backoff2;
            this.backbut.Location = new System.Drawing.Point(692, 442);
            this.backbut.Name = "backbut";
            this.backbut.Size = new System.Drawing.Size(92, 30);
            this.backbut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backbut.TabIndex = 195;
            this.backbut.TabStop = false;
            this.backbut.Click += new System.EventHandler(this.backbut_Click);
            // 
            // nextoff
            // 
            this.nextoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextoff.BackColor = System.Drawing.Color.Transparent;
            this.nextoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nextoff.Image = ((System.Drawing.Image)(resources.GetObject("nextoff.Image")));
            this.nextoff.Location = new System.Drawing.Point(692, 442);
            this.nextoff.Name = "nextoff";
            this.nextoff.Size = new System.Drawing.Size(91, 30);
            this.nextoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nextoff.TabIndex = 14;
            this.nextoff.TabStop = false;
            this.nextoff.Visible = false;
            this.nextoff.Click += new System.EventHandler(this.nextoff_Click);
            // 
            // backoff
            // 
            this.backoff.BackColor = System.Drawing.Color.Transparent;
            this.backoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backoff.Image = ((System.Drawing.Image)(resources.GetObject("backoff.Image")));
            this.backoff.Location = new System.Drawing.Point(601, 442);
            this.backoff.Name = "backoff";
            this.backoff.Size = new System.Drawing.Size(90, 30);
            this.backoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backoff.TabIndex = 13;
            this.backoff.TabStop = false;
            this.backoff.Visible = false;
            this.backoff.Click += new System.EventHandler(this.backoff_Click);
            // 
            // canceloff
            // 
            this.canceloff.BackColor = System.Drawing.Color.Transparent;
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = ((System.Drawing.Image)(resources.GetObject("canceloff.Image")));
            this.canceloff.Location = new System.Drawing.Point(509, 442);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(91, 30);
            this.canceloff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.canceloff.TabIndex = 12;
            this.canceloff.TabStop = false;
            this.canceloff.Visible = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // nexton
            // 
            this.nexton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nexton.BackColor = System.Drawing.Color.Transparent;
            this.nexton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nexton.Image = ((System.Drawing.Image)(resources.GetObject("nexton.Image")));
            this.nexton.Location = new System.Drawing.Point(692, 442);
            this.nexton.Name = "nexton";
            this.nexton.Size = new System.Drawing.Size(91, 30);
            this.nexton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nexton.TabIndex = 11;
            this.nexton.TabStop = false;
            this.nexton.Visible = false;
            // 
            // backon
            // 
            this.backon.BackColor = System.Drawing.Color.Transparent;
            this.backon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backon.Image = ((System.Drawing.Image)(resources.GetObject("backon.Image")));
            this.backon.Location = new System.Drawing.Point(601, 442);
            this.backon.Name = "backon";
            this.backon.Size = new System.Drawing.Size(90, 30);
            this.backon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.backon.TabIndex = 10;
            this.backon.TabStop = false;
            this.backon.Visible = false;
            // 
            // cancelon
            // 
            this.cancelon.BackColor = System.Drawing.Color.Transparent;
            this.cancelon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelon.Image = ((System.Drawing.Image)(resources.GetObject("cancelon.Image")));
            this.cancelon.Location = new System.Drawing.Point(509, 442);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new System.Drawing.Size(91, 30);
            this.cancelon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cancelon.TabIndex = 9;
            this.cancelon.TabStop = false;
            this.cancelon.Visible = false;
            // 
            // connect_cloud
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.warnlab);
            this.Controls.Add(this.backbut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comport);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.readingval);
            this.Controls.Add(this.nextoff);
            this.Controls.Add(this.backoff);
            this.Controls.Add(this.canceloff);
            this.Controls.Add(this.nexton);
            this.Controls.Add(this.backon);
            this.Controls.Add(this.cancelon);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "connect_cloud";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "connect_cloud";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.connect_FormClosing);
            this.Load += new System.EventHandler(this.connect_Load);
            this.Shown += new System.EventHandler(this.connect_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backbut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nexton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox cancelon;
        private System.Windows.Forms.PictureBox backon;
        private System.Windows.Forms.PictureBox nexton;
        private System.Windows.Forms.PictureBox nextoff;
        private System.Windows.Forms.PictureBox backoff;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.Timer fftimer;
        private System.Windows.Forms.Timer contimer;
        private System.Windows.Forms.TextBox readingval;
        private System.Windows.Forms.Timer checktimer;
        private System.Windows.Forms.PictureBox tick;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox backbut;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label warnlab;
    }
}
