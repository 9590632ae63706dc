namespace WiFi_TH
{
    partial class wifialertset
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
            this.mutelab = new System.Windows.Forms.Label();
            this.alertmute = new System.Windows.Forms.NumericUpDown();
            this.snoozelab = new System.Windows.Forms.Label();
            this.alertsnooze = new System.Windows.Forms.NumericUpDown();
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
            this.label1.Text = "ALERT TIMES";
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
            this.label2.Text = "Choose how long the sensor stays muted and how long a snooze lasts";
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
            // mutelab
            // 
            this.mutelab.BackColor = System.Drawing.Color.Transparent;
            this.mutelab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.mutelab.ForeColor = System.Drawing.Color.White;
            this.mutelab.Location = new System.Drawing.Point(200, 170);
            this.mutelab.Name = "mutelab";
            this.mutelab.Size = new System.Drawing.Size(200, 24);
            this.mutelab.Text = "Mute (minutes)";
            // 
            // alertmute
            // 
            this.alertmute.Location = new System.Drawing.Point(410, 170);
            this.alertmute.Name = "alertmute";
            this.alertmute.Size = new System.Drawing.Size(60, 21);
            this.alertmute.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.alertmute.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            // 
            // snoozelab
            // 
            this.snoozelab.BackColor = System.Drawing.Color.Transparent;
            this.snoozelab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            this.snoozelab.ForeColor = System.Drawing.Color.White;
            this.snoozelab.Location = new System.Drawing.Point(200, 210);
            this.snoozelab.Name = "snoozelab";
            this.snoozelab.Size = new System.Drawing.Size(200, 24);
            this.snoozelab.Text = "Snooze (minutes)";
            // 
            // alertsnooze
            // 
            this.alertsnooze.Location = new System.Drawing.Point(410, 210);
            this.alertsnooze.Name = "alertsnooze";
            this.alertsnooze.Size = new System.Drawing.Size(60, 21);
            this.alertsnooze.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.alertsnooze.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            // 
            // wifialertset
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
            this.Controls.Add(this.mutelab);
            this.Controls.Add(this.alertmute);
            this.Controls.Add(this.snoozelab);
            this.Controls.Add(this.alertsnooze);
            this.Load += new System.EventHandler(this.wifialertset_Load);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wifialertset";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "wifialertset";
            this.Shown += new System.EventHandler(this.wifialertset_Shown);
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
        private System.Windows.Forms.Label mutelab;
        private System.Windows.Forms.NumericUpDown alertmute;
        private System.Windows.Forms.Label snoozelab;
        private System.Windows.Forms.NumericUpDown alertsnooze;
    }
}
