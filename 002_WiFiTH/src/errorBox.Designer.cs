namespace WiFi_TH
{
    partial class errorBox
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
            this.messagelab = new System.Windows.Forms.Label();
            this.buttonpanel = new System.Windows.Forms.FlowLayoutPanel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // messagelab
            // 
            this.messagelab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagelab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messagelab.Name = "messagelab";
            this.messagelab.Padding = new System.Windows.Forms.Padding(12);
            this.messagelab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonpanel
            // 
            this.buttonpanel.Controls.Add(this.button3);
            this.buttonpanel.Controls.Add(this.button2);
            this.buttonpanel.Controls.Add(this.button1);
            this.buttonpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonpanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonpanel.Name = "buttonpanel";
            this.buttonpanel.Padding = new System.Windows.Forms.Padding(6);
            this.buttonpanel.Size = new System.Drawing.Size(434, 42);
            // 
            // button3
            // 
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.UseVisualStyleBackColor = true;
            // 
            // errorBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 161);
            this.Controls.Add(this.messagelab);
            this.Controls.Add(this.buttonpanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "errorBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.buttonpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label messagelab;
        private System.Windows.Forms.FlowLayoutPanel buttonpanel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
    }
}
