namespace WiFi_TH
{
    partial class outerwin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                try
                {
                    components.Dispose();
                }
                catch { }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.fftimeout = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // closetimer
            // 
            this.closetimer.Interval = 200;
            this.closetimer.Tick += new System.EventHandler(this.closetimer_Tick);
            // 
            // fftimeout
            // 
            this.fftimeout.Interval = 2000;
            this.fftimeout.Tick += new System.EventHandler(this.fftimeout_Tick);
            // 
            // outerwin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.ClientSize = new System.Drawing.Size(814, 501);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 529);
            this.Name = "outerwin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.outerwin_FormClosing);
            this.Load += new System.EventHandler(this.outerwin_Load);
            this.SizeChanged += new System.EventHandler(this.outerwin_SizeChanged);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer closetimer;
        private System.Windows.Forms.Timer fftimeout;
    }
}
