namespace WiFi_TH
{
    partial class finalsave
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
            this.progress = new System.Windows.Forms.PictureBox();
            this.statuslab = new System.Windows.Forms.Label();
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.trysave = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.progress)).BeginInit();
            this.SuspendLayout();
            // 
            // progress
            // 
            this.progress.BackColor = System.Drawing.Color.Transparent;
            this.progress.Location = new System.Drawing.Point(191, 60);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(80, 80);
            this.progress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.progress.TabStop = false;
            // 
            // statuslab
            // 
            this.statuslab.BackColor = System.Drawing.Color.Transparent;
            this.statuslab.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab.ForeColor = System.Drawing.Color.White;
            this.statuslab.Location = new System.Drawing.Point(31, 160);
            this.statuslab.Name = "statuslab";
            this.statuslab.Size = new System.Drawing.Size(400, 31);
            this.statuslab.Text = "SAVING SETTINGS";
            this.statuslab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contimer
            // 
            this.contimer.Interval = 600;
            this.contimer.Tick += new System.EventHandler(this.contimer_Tick);
            // 
            // trysave
            // 
            this.trysave.Interval = 1000;
            this.trysave.Tick += new System.EventHandler(this.trysave_Tick);
            // 
            // closetimer
            // 
            this.closetimer.Interval = 2000;
            this.closetimer.Tick += new System.EventHandler(this.closetimer_Tick);
            // 
            // finalsave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(463, 281);
            this.ControlBox = false;
            this.Controls.Add(this.statuslab);
            this.Controls.Add(this.progress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "finalsave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "finalsave";
            this.Load += new System.EventHandler(this.finalsave_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox progress;
        private System.Windows.Forms.Label statuslab;
        private System.Windows.Forms.Timer contimer;
        private System.Windows.Forms.Timer trysave;
        private System.Windows.Forms.Timer closetimer;
    }
}
