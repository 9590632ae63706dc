namespace WiFi_TH
{
    partial class cloudconnect2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private BlueActivity.Controls.AlphaGradientPanel p1;
        private System.Windows.Forms.Timer contimer;
        private System.Windows.Forms.PictureBox progress;
        private System.Windows.Forms.Label statuslab;
        private BlueActivity.Controls.ColorWithAlpha colorWithAlpha1;
        private System.Windows.Forms.Timer tryconnect;
        private System.Windows.Forms.PictureBox canceloff;
        private System.Windows.Forms.Timer closetimer;
        private System.Windows.Forms.Timer findiptimer;
        private System.Windows.Forms.PictureBox retryoff;
       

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
            this.p1 = new BlueActivity.Controls.AlphaGradientPanel();
            this.colorWithAlpha1 = new BlueActivity.Controls.ColorWithAlpha();
            this.retryoff = new System.Windows.Forms.PictureBox();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.progress = new System.Windows.Forms.PictureBox();
            this.statuslab = new System.Windows.Forms.Label();
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.tryconnect = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.findiptimer = new System.Windows.Forms.Timer(this.components);
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.retryoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).BeginInit();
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
            this.p1.Controls.Add(this.retryoff);
            this.p1.Controls.Add(this.canceloff);
            this.p1.Controls.Add(this.progress);
            this.p1.Controls.Add(this.statuslab);
            this.p1.CornerRadius = 10;
            this.p1.Corners = ((BlueActivity.Controls.Corner)((((BlueActivity.Controls.Corner.TopLeft 
            | BlueActivity.Controls.Corner.TopRight)
            | BlueActivity.Controls.Corner.BottomRight)
            | BlueActivity.Controls.Corner.BottomLeft)));
            this.p1.Gradient = false;
            this.p1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.p1.GradientOffset = 1F;
            this.p1.GradientSize = new System.Drawing.Size(0, 0);
            this.p1.GradientWrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            this.p1.Grayscale = false;
            this.p1.Image = null;
            this.p1.ImageAlpha = 75;
            this.p1.ImagePadding = new System.Windows.Forms.Padding(5);
            this.p1.ImagePosition = BlueActivity.Controls.ImagePosition.TopLeft;
            this.p1.ImageSize = new System.Drawing.Size(48, 48);
            this.p1.Location = new System.Drawing.Point(0, 0);
            this.p1.Name = "p1";
            this.p1.Rounded = true;
            this.p1.Size = new System.Drawing.Size(463, 281);
            this.p1.TabIndex = 0;
            // 
            // colorWithAlpha1
            // 
            this.colorWithAlpha1.Alpha = 180;
            this.colorWithAlpha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.colorWithAlpha1.Parent = this.p1;
            // 
            // retryoff
            // 
            this.retryoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.retryoff.Image = global::WiFi_TH.Properties.Resources.tryagain;
            this.retryoff.Location = new System.Drawing.Point(250, 242);
            this.retryoff.Name = "retryoff";
            this.retryoff.Size = new System.Drawing.Size(91, 30);
            this.retryoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.retryoff.TabIndex = 4;
            this.retryoff.TabStop = false;
            this.retryoff.Visible = false;
            this.retryoff.Click += new System.EventHandler(this.retryoff_Click);
            // 
            // canceloff
            // 
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = global::WiFi_TH.Properties.Resources.canceloffr;
            this.canceloff.Location = new System.Drawing.Point(186, 242);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(91, 30);
            this.canceloff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.canceloff.TabIndex = 3;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(155, 28);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(162, 130);
            this.progress.TabIndex = 1;
            this.progress.TabStop = false;
            // 
            // statuslab
            // 
            this.statuslab.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab.ForeColor = System.Drawing.Color.Black;
            this.statuslab.Location = new System.Drawing.Point(69, 165);
            this.statuslab.Name = "statuslab";
            this.statuslab.Size = new System.Drawing.Size(325, 68);
            this.statuslab.TabIndex = 0;
            this.statuslab.Text = "SAVING DEVICE TO \r\nTHE CLOUD";
            this.statuslab.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // 
            // cloudconnect2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(463, 281);
            this.Controls.Add(this.p1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "cloudconnect2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "cloudconnect2";
            this.Load += new System.EventHandler(this.connecttest_Load);
            this.p1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.retryoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
