namespace WiFi_TH
{
    partial class serialportform
    {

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
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.checktimer = new System.Windows.Forms.Timer(this.components);
            this.readingval = new System.Windows.Forms.TextBox();
            this.cancelval = new System.Windows.Forms.TextBox();
            this.cancelit = new System.Windows.Forms.CheckBox();
            this.resetTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // checktimer
            // 
            this.checktimer.Interval = 500;
            this.checktimer.Tick += new System.EventHandler(this.checktimer_Tick);
            // 
            // readingval
            // 
            this.readingval.Location = new System.Drawing.Point(12, 12);
            this.readingval.Multiline = true;
            this.readingval.Name = "readingval";
            this.readingval.Size = new System.Drawing.Size(198, 167);
            this.readingval.TabIndex = 7;
            // 
            // cancelval
            // 
            this.cancelval.Location = new System.Drawing.Point(216, 12);
            this.cancelval.Name = "cancelval";
            this.cancelval.Size = new System.Drawing.Size(56, 20);
            this.cancelval.TabIndex = 8;
            // 
            // cancelit
            // 
            this.cancelit.AutoSize = true;
            this.cancelit.Location = new System.Drawing.Point(99, 199);
            this.cancelit.Name = "cancelit";
            this.cancelit.Size = new System.Drawing.Size(123, 17);
            this.cancelit.TabIndex = 9;
            this.cancelit.Text = "Cancel Current Task";
            this.cancelit.UseVisualStyleBackColor = true;
            this.cancelit.CheckedChanged += new System.EventHandler(this.cancelit_CheckedChanged);
            // 
            // resetTimer
            // 
            this.resetTimer.Interval = 2000;
            this.resetTimer.Tick += new System.EventHandler(this.resetTimer_Tick);
            // 
            // serialportform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 241);
            this.ControlBox = false;
            this.Controls.Add(this.cancelit);
            this.Controls.Add(this.cancelval);
            this.Controls.Add(this.readingval);
            this.Name = "serialportform";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "serialportform";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.serialportform_FormClosing);
            this.Load += new System.EventHandler(this.serialportform_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
