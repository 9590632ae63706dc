namespace WiFi_TH
{
    partial class connecttest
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
            this.p1 = new BlueActivity.Controls.AlphaGradientPanel();
            this.colorWithAlpha1 = new BlueActivity.Controls.ColorWithAlpha();
            this.connectoff = new System.Windows.Forms.PictureBox();
            this.connecton = new System.Windows.Forms.PictureBox();
            this.secure = new System.Windows.Forms.CheckBox();
            this.statuslab2 = new System.Windows.Forms.Label();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.cancelon = new System.Windows.Forms.PictureBox();
            this.progress = new System.Windows.Forms.PictureBox();
            this.statuslab = new System.Windows.Forms.Label();
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.tryconnect = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.findiptimer = new System.Windows.Forms.Timer(this.components);
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connecton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).BeginInit();
            this.SuspendLayout();
            // 
            // p1
            // 
            this.p1.BackColor = System.Drawing.Color.Transparent;
            this.p1.Border = true;
            this.p1.BorderColor = System.Drawing.Color.Black;
            this.p1.Colors.Add(this.colorWithAlpha1);
            this.p1.ContentPadding = new System.Windows.Forms.Padding(0);
            this.p1.Controls.Add(this.connectoff);
            this.p1.Controls.Add(this.connecton);
            this.p1.Controls.Add(this.secure);
            this.p1.Controls.Add(this.statuslab2);
            this.p1.Controls.Add(this.canceloff);
            this.p1.Controls.Add(this.cancelon);
            this.p1.Controls.Add(this.progress);
            this.p1.Controls.Add(this.statuslab);
            this.p1.CornerRadius = 10;
            this.p1.Corners = BlueActivity.Controls.Corner.All;
            this.p1.Gradient = false;
            this.p1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.p1.GradientOffset = 1F;
            this.p1.GradientSize = new System.Drawing.Size(0, 0);
            this.p1.GradientWrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            this.p1.Grayscale = false;
            this.p1.Image = null;
            this.p1.ImageAlpha = 75;
            this.p1.ImagePadding = new System.Windows.Forms.Padding(5);
            this.p1.ImagePosition = BlueActivity.Controls.ImagePosition.BottomRight;
            this.p1.ImageSize = new System.Drawing.Size(48, 48);
            this.p1.Location = new System.Drawing.Point(0, 0);
            this.p1.Name = "p1";
            this.p1.Rounded = true;
            this.p1.Size = new System.Drawing.Size(463, 368);
            this.p1.TabIndex = 0;
            // 
            // colorWithAlpha1
            // 
            this.colorWithAlpha1.Alpha = 180;
            this.colorWithAlpha1.Color = System.Drawing.Color.FromArgb(244, 244, 244);
            this.colorWithAlpha1.Parent = this.p1;
            // 
            // connectoff
            // 
            this.connectoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectoff.Image = global::WiFi_TH.Properties.Resources.connectoff;
            this.connectoff.Location = new System.Drawing.Point(242, 331);
            this.connectoff.Name = "connectoff";
            this.connectoff.Size = new System.Drawing.Size(75, 25);
            this.connectoff.TabIndex = 7;
            this.connectoff.TabStop = false;
            this.connectoff.Visible = false;
            this.connectoff.Click += new System.EventHandler(this.connectoff_Click);
            // 
            // connecton
            // 
            this.connecton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connecton.Image = global::WiFi_TH.Properties.Resources.connecton;
            this.connecton.Location = new System.Drawing.Point(242, 331);
            this.connecton.Name = "connecton";
            this.connecton.Size = new System.Drawing.Size(75, 25);
            this.connecton.TabIndex = 6;
            this.connecton.TabStop = false;
            this.connecton.Visible = false;
            // 
            // secure
            // 
            this.secure.AutoSize = true;
            this.secure.Location = new System.Drawing.Point(371, 336);
            this.secure.Name = "secure";
            this.secure.Size = new System.Drawing.Size(60, 17);
            this.secure.TabIndex = 5;
            this.secure.Text = "Secure";
            this.secure.UseVisualStyleBackColor = true;
            this.secure.Visible = false;
            // 
            // statuslab2
            // 
            this.statuslab2.Font = new System.Drawing.Font("Franklin Gothic Medium", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab2.Location = new System.Drawing.Point(12, 189);
            this.statuslab2.Name = "statuslab2";
            this.statuslab2.Size = new System.Drawing.Size(439, 137);
            this.statuslab2.TabIndex = 4;
            this.statuslab2.Text = "Password could be incorrect";
            this.statuslab2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.statuslab2.Visible = false;
            // 
            // canceloff
            // 
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = global::WiFi_TH.Properties.Resources.canceloffg;
            this.canceloff.Location = new System.Drawing.Point(194, 331);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(75, 25);
            this.canceloff.TabIndex = 3;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // cancelon
            // 
            this.cancelon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelon.Image = global::WiFi_TH.Properties.Resources.cancelong;
            this.cancelon.Location = new System.Drawing.Point(194, 331);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new System.Drawing.Size(75, 25);
            this.cancelon.TabIndex = 2;
            this.cancelon.TabStop = false;
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(155, 20);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(162, 130);
            this.progress.TabIndex = 1;
            this.progress.TabStop = false;
            // 
            // statuslab
            // 
            this.statuslab.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab.ForeColor = System.Drawing.Color.Black;
            this.statuslab.Location = new System.Drawing.Point(12, 153);
            this.statuslab.Name = "statuslab";
            this.statuslab.Size = new System.Drawing.Size(439, 36);
            this.statuslab.TabIndex = 0;
            this.statuslab.Text = "CONNECTING";
            this.statuslab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contimer
            // 
            this.contimer.Interval = 600;
            this.contimer.Tick += new System.EventHandler(this.contimer_Tick);
            // 
            // tryconnect
            // 
            this.tryconnect.Interval = 1000;
            this.tryconnect.Tick += new System.EventHandler(this.tryconnect_Tick);
            // 
            // closetimer
            // 
            this.closetimer.Interval = 2000;
            this.closetimer.Tick += new System.EventHandler(this.closetimer_Tick);
            // 
            // findiptimer
            // 
            this.findiptimer.Interval = 1000;
            this.findiptimer.Tick += new System.EventHandler(this.findiptimer_Tick);
            // 
            // connecttest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(43, 43, 43);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(463, 368);
            this.Controls.Add(this.p1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "connecttest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "connecttest";
            this.Load += new System.EventHandler(this.connecttest_Load);
            this.p1.ResumeLayout(false);
            this.p1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connecton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            this.ResumeLayout(false);
        }

        private BlueActivity.Controls.AlphaGradientPanel p1;
        private BlueActivity.Controls.ColorWithAlpha colorWithAlpha1;
        private System.Windows.Forms.Label statuslab;
        private System.Windows.Forms.PictureBox progress;
        private System.Windows.Forms.Timer contimer;
        private System.Windows.Forms.Timer tryconnect;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.PictureBox cancelon;
        private System.Windows.Forms.Label statuslab2;
        private System.Windows.Forms.CheckBox secure;
        private System.Windows.Forms.Timer closetimer;
        private System.Windows.Forms.Timer findiptimer;
        private System.Windows.Forms.PictureBox connectoff;
        private System.Windows.Forms.PictureBox connecton;
    }
}
