namespace WiFi_TH
{
    partial class startpage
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
            this.title = new System.Windows.Forms.Label();
            this.pcsetup = new System.Windows.Forms.PictureBox();
            this.pcsetuplab = new System.Windows.Forms.Label();
            this.existing = new System.Windows.Forms.PictureBox();
            this.existinglab = new System.Windows.Forms.Label();
            this.cloudsetup = new System.Windows.Forms.PictureBox();
            this.cloudsetuplab = new System.Windows.Forms.Label();
            this.update = new System.Windows.Forms.PictureBox();
            this.updatelab = new System.Windows.Forms.Label();
            this.loginlab = new System.Windows.Forms.Label();
            this.signin = new System.Windows.Forms.PictureBox();
            this.signout = new System.Windows.Forms.PictureBox();
            this.emaillab = new System.Windows.Forms.Label();
            this.passlab = new System.Windows.Forms.Label();
            this.email = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.loginbut = new System.Windows.Forms.Button();
            this.logincancel = new System.Windows.Forms.Button();
            this.modalPanel = new System.Windows.Forms.Panel();
            this.loginPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pcsetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.existing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloudsetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.update)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signout)).BeginInit();
            this.modalPanel.SuspendLayout();
            this.loginPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("Franklin Gothic Medium", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.White;
            this.title.Location = new System.Drawing.Point(100, 40);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(600, 40);
            this.title.Text = "WELCOME";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pcsetup
            // 
            this.pcsetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pcsetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcsetup.Location = new System.Drawing.Point(120, 150);
            this.pcsetup.Name = "pcsetup";
            this.pcsetup.Size = new System.Drawing.Size(120, 120);
            this.pcsetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pcsetup.TabStop = false;
            this.pcsetup.Click += new System.EventHandler(this.pcsetup_Click);
            // 
            // pcsetuplab
            // 
            this.pcsetuplab.BackColor = System.Drawing.Color.Transparent;
            this.pcsetuplab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pcsetuplab.ForeColor = System.Drawing.Color.White;
            this.pcsetuplab.Location = new System.Drawing.Point(110, 275);
            this.pcsetuplab.Name = "pcsetuplab";
            this.pcsetuplab.Size = new System.Drawing.Size(140, 40);
            this.pcsetuplab.Text = "Set up a new sensor";
            this.pcsetuplab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // existing
            // 
            this.existing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.existing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.existing.Location = new System.Drawing.Point(260, 150);
            this.existing.Name = "existing";
            this.existing.Size = new System.Drawing.Size(120, 120);
            this.existing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.existing.TabStop = false;
            this.existing.Click += new System.EventHandler(this.existing_Click);
            // 
            // existinglab
            // 
            this.existinglab.BackColor = System.Drawing.Color.Transparent;
            this.existinglab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.existinglab.ForeColor = System.Drawing.Color.White;
            this.existinglab.Location = new System.Drawing.Point(250, 275);
            this.existinglab.Name = "existinglab";
            this.existinglab.Size = new System.Drawing.Size(140, 40);
            this.existinglab.Text = "Existing sensors";
            this.existinglab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cloudsetup
            // 
            this.cloudsetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.cloudsetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cloudsetup.Location = new System.Drawing.Point(400, 150);
            this.cloudsetup.Name = "cloudsetup";
            this.cloudsetup.Size = new System.Drawing.Size(120, 120);
            this.cloudsetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cloudsetup.TabStop = false;
            this.cloudsetup.Click += new System.EventHandler(this.cloudsetup_Click);
            // 
            // cloudsetuplab
            // 
            this.cloudsetuplab.BackColor = System.Drawing.Color.Transparent;
            this.cloudsetuplab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloudsetuplab.ForeColor = System.Drawing.Color.White;
            this.cloudsetuplab.Location = new System.Drawing.Point(390, 275);
            this.cloudsetuplab.Name = "cloudsetuplab";
            this.cloudsetuplab.Size = new System.Drawing.Size(140, 40);
            this.cloudsetuplab.Text = "Set up for the Cloud";
            this.cloudsetuplab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // update
            // 
            this.update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.update.Location = new System.Drawing.Point(540, 150);
            this.update.Name = "update";
            this.update.Size = new System.Drawing.Size(120, 120);
            this.update.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.update.TabStop = false;
            this.update.Click += new System.EventHandler(this.update_Click);
            // 
            // updatelab
            // 
            this.updatelab.BackColor = System.Drawing.Color.Transparent;
            this.updatelab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updatelab.ForeColor = System.Drawing.Color.White;
            this.updatelab.Location = new System.Drawing.Point(530, 275);
            this.updatelab.Name = "updatelab";
            this.updatelab.Size = new System.Drawing.Size(140, 40);
            this.updatelab.Text = "Update firmware";
            this.updatelab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // loginlab
            // 
            this.loginlab.BackColor = System.Drawing.Color.Transparent;
            this.loginlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loginlab.ForeColor = System.Drawing.Color.White;
            this.loginlab.Location = new System.Drawing.Point(100, 360);
            this.loginlab.Name = "loginlab";
            this.loginlab.Size = new System.Drawing.Size(600, 24);
            this.loginlab.Text = "Not signed in to the Cloud";
            this.loginlab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // signin
            // 
            this.signin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.signin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.signin.Location = new System.Drawing.Point(350, 390);
            this.signin.Name = "signin";
            this.signin.Size = new System.Drawing.Size(100, 30);
            this.signin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.signin.TabStop = false;
            this.signin.Click += new System.EventHandler(this.signin_Click);
            // 
            // signout
            // 
            this.signout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.signout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.signout.Location = new System.Drawing.Point(350, 390);
            this.signout.Name = "signout";
            this.signout.Size = new System.Drawing.Size(100, 30);
            this.signout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.signout.TabStop = false;
            this.signout.Visible = false;
            this.signout.Click += new System.EventHandler(this.signout_Click);
            // 
            // emaillab
            // 
            this.emaillab.BackColor = System.Drawing.Color.Transparent;
            this.emaillab.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.emaillab.ForeColor = System.Drawing.Color.White;
            this.emaillab.Location = new System.Drawing.Point(15, 15);
            this.emaillab.Name = "emaillab";
            this.emaillab.Size = new System.Drawing.Size(90, 20);
            this.emaillab.Text = "Email";
            this.emaillab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // passlab
            // 
            this.passlab.BackColor = System.Drawing.Color.Transparent;
            this.passlab.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passlab.ForeColor = System.Drawing.Color.White;
            this.passlab.Location = new System.Drawing.Point(15, 45);
            this.passlab.Name = "passlab";
            this.passlab.Size = new System.Drawing.Size(90, 20);
            this.passlab.Text = "Password";
            this.passlab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // email
            // 
            this.email.Location = new System.Drawing.Point(110, 15);
            this.email.Name = "email";
            this.email.Size = new System.Drawing.Size(220, 20);
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(110, 45);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(220, 20);
            // 
            // loginbut
            // 
            this.loginbut.Location = new System.Drawing.Point(110, 80);
            this.loginbut.Name = "loginbut";
            this.loginbut.Size = new System.Drawing.Size(95, 26);
            this.loginbut.Text = "Sign In";
            this.loginbut.UseVisualStyleBackColor = true;
            this.loginbut.Click += new System.EventHandler(this.loginbut_Click);
            // 
            // logincancel
            // 
            this.logincancel.Location = new System.Drawing.Point(235, 80);
            this.logincancel.Name = "logincancel";
            this.logincancel.Size = new System.Drawing.Size(95, 26);
            this.logincancel.Text = "Cancel";
            this.logincancel.UseVisualStyleBackColor = true;
            this.logincancel.Click += new System.EventHandler(this.logincancel_Click);
            // 
            // loginPanel
            // 
            this.loginPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.loginPanel.Controls.Add(this.emaillab);
            this.loginPanel.Controls.Add(this.passlab);
            this.loginPanel.Controls.Add(this.email);
            this.loginPanel.Controls.Add(this.password);
            this.loginPanel.Controls.Add(this.loginbut);
            this.loginPanel.Controls.Add(this.logincancel);
            this.loginPanel.Location = new System.Drawing.Point(205, 120);
            this.loginPanel.Name = "loginPanel";
            this.loginPanel.Size = new System.Drawing.Size(350, 120);
            // 
            // modalPanel
            // 
            this.modalPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.modalPanel.Controls.Add(this.loginPanel);
            this.modalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modalPanel.Name = "modalPanel";
            this.modalPanel.Visible = false;
            // 
            // startpage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.modalPanel);
            this.Controls.Add(this.title);
            this.Controls.Add(this.pcsetup);
            this.Controls.Add(this.pcsetuplab);
            this.Controls.Add(this.existing);
            this.Controls.Add(this.existinglab);
            this.Controls.Add(this.cloudsetup);
            this.Controls.Add(this.cloudsetuplab);
            this.Controls.Add(this.update);
            this.Controls.Add(this.updatelab);
            this.Controls.Add(this.loginlab);
            this.Controls.Add(this.signin);
            this.Controls.Add(this.signout);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "startpage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "startpage";
            this.Shown += new System.EventHandler(this.startpage_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pcsetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.existing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloudsetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.update)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signout)).EndInit();
            this.loginPanel.ResumeLayout(false);
            this.loginPanel.PerformLayout();
            this.modalPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.PictureBox pcsetup;
        private System.Windows.Forms.Label pcsetuplab;
        private System.Windows.Forms.PictureBox existing;
        private System.Windows.Forms.Label existinglab;
        private System.Windows.Forms.PictureBox cloudsetup;
        private System.Windows.Forms.Label cloudsetuplab;
        private System.Windows.Forms.PictureBox update;
        private System.Windows.Forms.Label updatelab;
        private System.Windows.Forms.Label loginlab;
        private System.Windows.Forms.PictureBox signin;
        private System.Windows.Forms.PictureBox signout;
        private System.Windows.Forms.Label emaillab;
        private System.Windows.Forms.Label passlab;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Button loginbut;
        private System.Windows.Forms.Button logincancel;
        private System.Windows.Forms.Panel modalPanel;
        private System.Windows.Forms.Panel loginPanel;
    }
}
