using System;
using System.Windows.Forms;
using System.Drawing.Text;
using BlueActivity.Controls;
using System.Drawing;

namespace FieldUpdate
{
    partial class plugintest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(plugintest));
            this.p1 = new BlueActivity.Controls.AlphaGradientPanel();
            this.okbut = new System.Windows.Forms.PictureBox();
            this.colorWithAlpha1 = new BlueActivity.Controls.ColorWithAlpha();
            this.readingval = new System.Windows.Forms.TextBox();
            this.secure = new System.Windows.Forms.CheckBox();
            this.canceloff = new System.Windows.Forms.PictureBox();
            this.cancelon = new System.Windows.Forms.PictureBox();
            this.progress = new System.Windows.Forms.PictureBox();
            this.statuslab = new System.Windows.Forms.Label();
            this.contimer = new System.Windows.Forms.Timer(this.components);
            this.tryconnect = new System.Windows.Forms.Timer(this.components);
            this.closetimer = new System.Windows.Forms.Timer(this.components);
            this.findiptimer = new System.Windows.Forms.Timer(this.components);
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okbut)).BeginInit();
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
            this.p1.Controls.Add(this.okbut);
            this.p1.Controls.Add(this.readingval);
            this.p1.Controls.Add(this.secure);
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
            this.p1.ImagePosition = BlueActivity.Controls.ImagePosition.Centered;
            this.p1.ImageSize = new System.Drawing.Size(48, 48);
            this.p1.Location = new System.Drawing.Point(0, 0);
            this.p1.Name = "p1";
            this.p1.Rounded = true;
            this.p1.Size = new System.Drawing.Size(463, 281);
            this.p1.TabIndex = 0;
            // 
            // okbut
            // 
            this.okbut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okbut.Image = global::FieldUpdate.Properties.Resources.okbut;
            this.okbut.Location = new System.Drawing.Point(189, 221);
            this.okbut.Name = "okbut";
            this.okbut.Size = new System.Drawing.Size(86, 28);
            this.okbut.TabIndex = 7;
            this.okbut.TabStop = false;
            this.okbut.Visible = false;
            this.okbut.Click += new System.EventHandler(this.okbut_Click);
            // 
            // colorWithAlpha1
            // 
            this.colorWithAlpha1.Alpha = 180;
            this.colorWithAlpha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.colorWithAlpha1.Parent = this.p1;
            // 
            // readingval
            // 
            this.readingval.Location = new System.Drawing.Point(22, 12);
            this.readingval.Multiline = true;
            this.readingval.Name = "readingval";
            this.readingval.Size = new System.Drawing.Size(100, 257);
            this.readingval.TabIndex = 6;
            this.readingval.Visible = false;
            // 
            // secure
            // 
            this.secure.AutoSize = true;
            this.secure.Location = new System.Drawing.Point(371, 252);
            this.secure.Name = "secure";
            this.secure.Size = new System.Drawing.Size(60, 17);
            this.secure.TabIndex = 5;
            this.secure.Text = "Secure";
            this.secure.UseVisualStyleBackColor = true;
            this.secure.Visible = false;
            // 
            // canceloff
            // 
            this.canceloff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.canceloff.Image = ((System.Drawing.Image)(resources.GetObject("canceloff.Image")));
            this.canceloff.Location = new System.Drawing.Point(194, 223);
            this.canceloff.Name = "canceloff";
            this.canceloff.Size = new System.Drawing.Size(75, 25);
            this.canceloff.TabIndex = 3;
            this.canceloff.TabStop = false;
            this.canceloff.Click += new System.EventHandler(this.canceloff_Click);
            // 
            // cancelon
            // 
            this.cancelon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelon.Image = ((System.Drawing.Image)(resources.GetObject("cancelon.Image")));
            this.cancelon.Location = new System.Drawing.Point(194, 223);
            this.cancelon.Name = "cancelon";
            this.cancelon.Size = new System.Drawing.Size(75, 25);
            this.cancelon.TabIndex = 2;
            this.cancelon.TabStop = false;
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
            this.statuslab.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statuslab.ForeColor = System.Drawing.Color.Black;
            this.statuslab.Location = new System.Drawing.Point(12, 175);
            this.statuslab.Name = "statuslab";
            this.statuslab.Size = new System.Drawing.Size(439, 31);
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
            // 
            // plugintest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(463, 281);
            this.Controls.Add(this.p1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "plugintest";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "plugintest";
            this.Load += new System.EventHandler(this.connecttest_Load);
            this.p1.ResumeLayout(false);
            this.p1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okbut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canceloff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AlphaGradientPanel p1;
        private Label statuslab;
        private ColorWithAlpha colorWithAlpha1;
        private PictureBox progress;
        private Timer contimer;
        private Timer tryconnect;
        private PictureBox canceloff;
        private PictureBox cancelon;
        private CheckBox secure;
        private Timer closetimer;
        private TextBox readingval;
        private Timer findiptimer;
        private PictureBox okbut;


    }
}
