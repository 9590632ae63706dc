namespace WiFi_TH
{
    partial class cloudsettings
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
            this.namelab = new System.Windows.Forms.Label();
            this.sensorname = new System.Windows.Forms.TextBox();
            this.periodlab = new System.Windows.Forms.Label();
            this.sampleperiod = new System.Windows.Forms.ComboBox();
            this.txlab = new System.Windows.Forms.Label();
            this.nosamples = new System.Windows.Forms.NumericUpDown();
            this.unitlab = new System.Windows.Forms.Label();
            this.tempc = new System.Windows.Forms.RadioButton();
            this.tempf = new System.Windows.Forms.RadioButton();
            this.readtimer = new System.Windows.Forms.Timer(this.components);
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
            this.label1.Text = "SENSOR SETTINGS";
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
            this.label2.Text = "Name your sensor and choose how often it samples and transmits";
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
            // namelab
            // 
            this.namelab.BackColor = System.Drawing.Color.Transparent;
            this.namelab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.namelab.ForeColor = System.Drawing.Color.White;
            this.namelab.Location = new System.Drawing.Point(200, 150);
            this.namelab.Name = "namelab";
            this.namelab.Size = new System.Drawing.Size(200, 24);
            this.namelab.Text = "Name";
            // 
            // sensorname
            // 
            this.sensorname.Location = new System.Drawing.Point(410, 150);
            this.sensorname.Name = "sensorname";
            this.sensorname.Size = new System.Drawing.Size(200, 21);
            this.sensorname.MaxLength = 12;
            // 
            // periodlab
            // 
            this.periodlab.BackColor = System.Drawing.Color.Transparent;
            this.periodlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.periodlab.ForeColor = System.Drawing.Color.White;
            this.periodlab.Location = new System.Drawing.Point(200, 190);
            this.periodlab.Name = "periodlab";
            this.periodlab.Size = new System.Drawing.Size(200, 24);
            this.periodlab.Text = "Sample every";
            // 
            // sampleperiod
            // 
            this.sampleperiod.Location = new System.Drawing.Point(410, 190);
            this.sampleperiod.Name = "sampleperiod";
            this.sampleperiod.Size = new System.Drawing.Size(150, 21);
            this.sampleperiod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleperiod.Items.AddRange(new object[] { "10 Seconds", "30 Seconds", "1 Minute", "5 Minutes", "10 Minutes", "30 Minutes", "1 Hour" });
            // 
            // txlab
            // 
            this.txlab.BackColor = System.Drawing.Color.Transparent;
            this.txlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.txlab.ForeColor = System.Drawing.Color.White;
            this.txlab.Location = new System.Drawing.Point(200, 230);
            this.txlab.Name = "txlab";
            this.txlab.Size = new System.Drawing.Size(200, 24);
            this.txlab.Text = "Readings per transmission";
            // 
            // nosamples
            // 
            this.nosamples.Location = new System.Drawing.Point(410, 230);
            this.nosamples.Name = "nosamples";
            this.nosamples.Size = new System.Drawing.Size(60, 21);
            this.nosamples.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nosamples.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // unitlab
            // 
            this.unitlab.BackColor = System.Drawing.Color.Transparent;
            this.unitlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.unitlab.ForeColor = System.Drawing.Color.White;
            this.unitlab.Location = new System.Drawing.Point(200, 270);
            this.unitlab.Name = "unitlab";
            this.unitlab.Size = new System.Drawing.Size(200, 24);
            this.unitlab.Text = "Unit";
            // 
            // tempc
            // 
            this.tempc.Location = new System.Drawing.Point(410, 270);
            this.tempc.Name = "tempc";
            this.tempc.Size = new System.Drawing.Size(60, 21);
            this.tempc.BackColor = System.Drawing.Color.Transparent;
            this.tempc.ForeColor = System.Drawing.Color.White;
            this.tempc.Text = "°C";
            // 
            // tempf
            // 
            this.tempf.Location = new System.Drawing.Point(480, 270);
            this.tempf.Name = "tempf";
            this.tempf.Size = new System.Drawing.Size(60, 21);
            this.tempf.BackColor = System.Drawing.Color.Transparent;
            this.tempf.ForeColor = System.Drawing.Color.White;
            this.tempf.Text = "°F";
            // 
            // readtimer
            // 
            this.readtimer.Enabled = true;
            this.readtimer.Interval = 500;
            this.readtimer.Tick += new System.EventHandler(this.readtimer_Tick);
            // 
            // settings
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
            this.Controls.Add(this.namelab);
            this.Controls.Add(this.sensorname);
            this.Controls.Add(this.periodlab);
            this.Controls.Add(this.sampleperiod);
            this.Controls.Add(this.txlab);
            this.Controls.Add(this.nosamples);
            this.Controls.Add(this.unitlab);
            this.Controls.Add(this.tempc);
            this.Controls.Add(this.tempf);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cloudsettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "cloudsettings";
            this.Shown += new System.EventHandler(this.cloudsettings_Shown);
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
        private System.Windows.Forms.Label namelab;
        private System.Windows.Forms.TextBox sensorname;
        private System.Windows.Forms.Label periodlab;
        private System.Windows.Forms.ComboBox sampleperiod;
        private System.Windows.Forms.Label txlab;
        private System.Windows.Forms.NumericUpDown nosamples;
        private System.Windows.Forms.Label unitlab;
        private System.Windows.Forms.RadioButton tempc;
        private System.Windows.Forms.RadioButton tempf;
        private System.Windows.Forms.Timer readtimer;
    }
}
