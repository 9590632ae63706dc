namespace WiFi_TH
{
    partial class networkadvanced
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
            this.iplabel = new System.Windows.Forms.Label();
            this.staticip = new System.Windows.Forms.TextBox();
            this.subnetlabel = new System.Windows.Forms.Label();
            this.subnet = new System.Windows.Forms.TextBox();
            this.gatewaylabel = new System.Windows.Forms.Label();
            this.gateway = new System.Windows.Forms.TextBox();
            this.aplabel = new System.Windows.Forms.Label();
            this.apmac = new System.Windows.Forms.TextBox();
            this.authlabel = new System.Windows.Forms.Label();
            this.entauth = new System.Windows.Forms.TextBox();
            this.userlabel = new System.Windows.Forms.Label();
            this.entuser = new System.Windows.Forms.TextBox();
            this.serverlabel = new System.Windows.Forms.Label();
            this.tcpserver = new System.Windows.Forms.TextBox();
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
            this.label1.Text = "ADVANCED NETWORK SETTINGS";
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
            this.label2.Text = "Fixed address, access point lock, enterprise login and TCP data server";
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
            // iplabel
            // 
            this.iplabel.BackColor = System.Drawing.Color.Transparent;
            this.iplabel.ForeColor = System.Drawing.Color.White;
            this.iplabel.Location = new System.Drawing.Point(150, 133);
            this.iplabel.Name = "iplabel";
            this.iplabel.Size = new System.Drawing.Size(200, 20);
            this.iplabel.Text = "Fixed IP address";
            // 
            // staticip
            // 
            this.staticip.Location = new System.Drawing.Point(360, 130);
            this.staticip.Name = "staticip";
            this.staticip.Size = new System.Drawing.Size(200, 20);
            // 
            // subnetlabel
            // 
            this.subnetlabel.BackColor = System.Drawing.Color.Transparent;
            this.subnetlabel.ForeColor = System.Drawing.Color.White;
            this.subnetlabel.Location = new System.Drawing.Point(150, 167);
            this.subnetlabel.Name = "subnetlabel";
            this.subnetlabel.Size = new System.Drawing.Size(200, 20);
            this.subnetlabel.Text = "Subnet mask";
            // 
            // subnet
            // 
            this.subnet.Location = new System.Drawing.Point(360, 164);
            this.subnet.Name = "subnet";
            this.subnet.Size = new System.Drawing.Size(200, 20);
            // 
            // gatewaylabel
            // 
            this.gatewaylabel.BackColor = System.Drawing.Color.Transparent;
            this.gatewaylabel.ForeColor = System.Drawing.Color.White;
            this.gatewaylabel.Location = new System.Drawing.Point(150, 201);
            this.gatewaylabel.Name = "gatewaylabel";
            this.gatewaylabel.Size = new System.Drawing.Size(200, 20);
            this.gatewaylabel.Text = "Gateway";
            // 
            // gateway
            // 
            this.gateway.Location = new System.Drawing.Point(360, 198);
            this.gateway.Name = "gateway";
            this.gateway.Size = new System.Drawing.Size(200, 20);
            // 
            // aplabel
            // 
            this.aplabel.BackColor = System.Drawing.Color.Transparent;
            this.aplabel.ForeColor = System.Drawing.Color.White;
            this.aplabel.Location = new System.Drawing.Point(150, 235);
            this.aplabel.Name = "aplabel";
            this.aplabel.Size = new System.Drawing.Size(200, 20);
            this.aplabel.Text = "Access point MAC";
            // 
            // apmac
            // 
            this.apmac.Location = new System.Drawing.Point(360, 232);
            this.apmac.Name = "apmac";
            this.apmac.Size = new System.Drawing.Size(200, 20);
            // 
            // authlabel
            // 
            this.authlabel.BackColor = System.Drawing.Color.Transparent;
            this.authlabel.ForeColor = System.Drawing.Color.White;
            this.authlabel.Location = new System.Drawing.Point(150, 269);
            this.authlabel.Name = "authlabel";
            this.authlabel.Size = new System.Drawing.Size(200, 20);
            this.authlabel.Text = "Enterprise authentication";
            // 
            // entauth
            // 
            this.entauth.Location = new System.Drawing.Point(360, 266);
            this.entauth.Name = "entauth";
            this.entauth.Size = new System.Drawing.Size(200, 20);
            // 
            // userlabel
            // 
            this.userlabel.BackColor = System.Drawing.Color.Transparent;
            this.userlabel.ForeColor = System.Drawing.Color.White;
            this.userlabel.Location = new System.Drawing.Point(150, 303);
            this.userlabel.Name = "userlabel";
            this.userlabel.Size = new System.Drawing.Size(200, 20);
            this.userlabel.Text = "Enterprise user name";
            // 
            // entuser
            // 
            this.entuser.Location = new System.Drawing.Point(360, 300);
            this.entuser.Name = "entuser";
            this.entuser.Size = new System.Drawing.Size(200, 20);
            // 
            // serverlabel
            // 
            this.serverlabel.BackColor = System.Drawing.Color.Transparent;
            this.serverlabel.ForeColor = System.Drawing.Color.White;
            this.serverlabel.Location = new System.Drawing.Point(150, 337);
            this.serverlabel.Name = "serverlabel";
            this.serverlabel.Size = new System.Drawing.Size(200, 20);
            this.serverlabel.Text = "TCP data server";
            // 
            // tcpserver
            // 
            this.tcpserver.Location = new System.Drawing.Point(360, 334);
            this.tcpserver.Name = "tcpserver";
            this.tcpserver.Size = new System.Drawing.Size(200, 20);
            // 
            // networkadvanced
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
            this.Controls.Add(this.iplabel);
            this.Controls.Add(this.staticip);
            this.Controls.Add(this.subnetlabel);
            this.Controls.Add(this.subnet);
            this.Controls.Add(this.gatewaylabel);
            this.Controls.Add(this.gateway);
            this.Controls.Add(this.aplabel);
            this.Controls.Add(this.apmac);
            this.Controls.Add(this.authlabel);
            this.Controls.Add(this.entauth);
            this.Controls.Add(this.userlabel);
            this.Controls.Add(this.entuser);
            this.Controls.Add(this.serverlabel);
            this.Controls.Add(this.tcpserver);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "networkadvanced";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "networkadvanced";
            this.Shown += new System.EventHandler(this.networkadvanced_Shown);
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
        private System.Windows.Forms.Label iplabel;
        private System.Windows.Forms.TextBox staticip;
        private System.Windows.Forms.Label subnetlabel;
        private System.Windows.Forms.TextBox subnet;
        private System.Windows.Forms.Label gatewaylabel;
        private System.Windows.Forms.TextBox gateway;
        private System.Windows.Forms.Label aplabel;
        private System.Windows.Forms.TextBox apmac;
        private System.Windows.Forms.Label authlabel;
        private System.Windows.Forms.TextBox entauth;
        private System.Windows.Forms.Label userlabel;
        private System.Windows.Forms.TextBox entuser;
        private System.Windows.Forms.Label serverlabel;
        private System.Windows.Forms.TextBox tcpserver;
    }
}
