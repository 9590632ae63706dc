namespace FieldUpdate
{
    partial class FirmUpdate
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sensor = new System.Windows.Forms.PictureBox();
            this.infoon = new System.Windows.Forms.PictureBox();
            this.inputbox = new System.Windows.Forms.PictureBox();
            this.filepath = new System.Windows.Forms.TextBox();
            this.browseoff = new System.Windows.Forms.PictureBox();
            this.uploadoff = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.sensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadoff)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Medium", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(159, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(330, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose the firmware file for your sensor";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(203, 260);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(420, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "Keep the sensor connected until the update has finished and the sensor has restarted";
            // 
            // sensor
            // 
            this.sensor.BackColor = System.Drawing.Color.Transparent;
            this.sensor.Image = global::FieldUpdate.Properties.Resources.sensor;
            this.sensor.Location = new System.Drawing.Point(60, 150);
            this.sensor.Name = "sensor";
            this.sensor.Size = new System.Drawing.Size(120, 150);
            this.sensor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.sensor.TabIndex = 2;
            this.sensor.TabStop = false;
            // 
            // infoon
            // 
            this.infoon.BackColor = System.Drawing.Color.Transparent;
            this.infoon.Image = global::FieldUpdate.Properties.Resources.infoon;
            this.infoon.Location = new System.Drawing.Point(175, 262);
            this.infoon.Name = "infoon";
            this.infoon.Size = new System.Drawing.Size(22, 22);
            this.infoon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoon.TabIndex = 3;
            this.infoon.TabStop = false;
            // 
            // filepath
            // 
            this.filepath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.filepath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filepath.Location = new System.Drawing.Point(213, 186);
            this.filepath.Name = "filepath";
            this.filepath.ReadOnly = true;
            this.filepath.Size = new System.Drawing.Size(310, 15);
            this.filepath.TabIndex = 4;
            // 
            // inputbox
            // 
            this.inputbox.BackColor = System.Drawing.Color.Transparent;
            this.inputbox.Image = global::FieldUpdate.Properties.Resources.inputbox;
            this.inputbox.Location = new System.Drawing.Point(203, 178);
            this.inputbox.Name = "inputbox";
            this.inputbox.Size = new System.Drawing.Size(330, 30);
            this.inputbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.inputbox.TabIndex = 5;
            this.inputbox.TabStop = false;
            // 
            // browseoff
            // 
            this.browseoff.BackColor = System.Drawing.Color.Transparent;
            this.browseoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.browseoff.Image = global::FieldUpdate.Properties.Resources.browseoff;
            this.browseoff.Location = new System.Drawing.Point(543, 178);
            this.browseoff.Name = "browseoff";
            this.browseoff.Size = new System.Drawing.Size(92, 30);
            this.browseoff.TabIndex = 6;
            this.browseoff.TabStop = false;
            this.browseoff.Click += new System.EventHandler(this.browseoff_Click);
            this.browseoff.MouseEnter += new System.EventHandler(this.browseoff_MouseEnter);
            this.browseoff.MouseLeave += new System.EventHandler(this.browseoff_MouseLeave);
            // 
            // uploadoff
            // 
            this.uploadoff.BackColor = System.Drawing.Color.Transparent;
            this.uploadoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uploadoff.Image = global::FieldUpdate.Properties.Resources.uploadoff;
            this.uploadoff.Location = new System.Drawing.Point(692, 442);
            this.uploadoff.Name = "uploadoff";
            this.uploadoff.Size = new System.Drawing.Size(92, 30);
            this.uploadoff.TabIndex = 7;
            this.uploadoff.TabStop = false;
            this.uploadoff.Click += new System.EventHandler(this.uploadoff_Click);
            this.uploadoff.MouseEnter += new System.EventHandler(this.uploadoff_MouseEnter);
            this.uploadoff.MouseLeave += new System.EventHandler(this.uploadoff_MouseLeave);
            // 
            // FirmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.filepath);
            this.Controls.Add(this.inputbox);
            this.Controls.Add(this.browseoff);
            this.Controls.Add(this.uploadoff);
            this.Controls.Add(this.infoon);
            this.Controls.Add(this.sensor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FirmUpdate";
            this.ShowInTaskbar = false;
            this.Text = "FirmUpdate";
            this.Shown += new System.EventHandler(this.FirmUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.sensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadoff)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox sensor;
        private System.Windows.Forms.PictureBox infoon;
        private System.Windows.Forms.PictureBox inputbox;
        private System.Windows.Forms.TextBox filepath;
        private System.Windows.Forms.PictureBox browseoff;
        private System.Windows.Forms.PictureBox uploadoff;
    }
}
