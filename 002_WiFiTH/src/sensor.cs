/*
 * Shows one sensor's readings in a large, borderless, always-on-top window by mirroring controls
 * on a sensorlist form. On load it reads the sensor type, error code and alarm state from the
 * list's outerPanel/innerPanel/sensor_N controls, where N is sensorno, and sizes the value labels
 * to suit the type. A timer then copies temperature, decimal part, humidity, probe, alarm and
 * error values every 800 ms into hidden text boxes and check boxes, and updateIt moves them into
 * the visible labels. The panel1 background image is picked from resources by a name built from
 * state, unit and type. The alarmchk and errorchk check boxes act as flags, so images change only
 * on transitions and an error display is not overwritten.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    public class sensor : System.Windows.Forms.Form
    {
        /// <summary>
        /// List form read by name lookup; every read walks outerPanel, innerPanel and sensor_N on
        /// it, so those controls must exist or the chain fails on a null.
        /// </summary>
        private sensorlist sl;
        /// <summary>
        /// Suffix N that picks this sensor's controls on the list, e.g. 3 gives sensor_3, alarm_3
        /// and sensorprev_3.
        /// </summary>
        private int sensorno;
        /// <summary>
        /// Owner form; only its ff member is used, in sensor_Shown.
        /// </summary>
        private outerwin m_parent;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// temp and humid are hidden text boxes holding raw values copied by timer1_Tick; updateIt
        /// moves them into the visible labels.
        /// </summary>
        private System.Windows.Forms.TextBox temp;
        private System.Windows.Forms.TextBox humid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox humid1;
        private System.Windows.Forms.PictureBox humid2;
        private System.Windows.Forms.PictureBox temp1;
        private System.Windows.Forms.PictureBox temp2;
        private System.Windows.Forms.PictureBox temp3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox tempdec;
        /// <summary>
        /// Hidden; holds the decimal part of the temperature as integer text, which updateIt
        /// parses.
        /// </summary>
        private System.Windows.Forms.TextBox tempremain;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label tempvalue;
        private System.Windows.Forms.Label humidvalue;
        private System.Windows.Forms.Label tempdecvalue;
        /// <summary>
        /// Hidden; the text "1" selects images without "_f_" in their name, and any other text
        /// selects the "_f_" set.
        /// </summary>
        private System.Windows.Forms.TextBox tempunit;
        private System.Windows.Forms.TextBox sensorname;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox alarm;
        private System.Windows.Forms.PictureBox alarmicon;
        private System.Windows.Forms.TextBox sensortype;
        private System.Windows.Forms.CheckBox noprobe;
        /// <summary>
        /// Hidden flag recording that the alarm image is up, so the background is swapped only when
        /// the alarm turns on or off.
        /// </summary>
        private System.Windows.Forms.CheckBox alarmchk;
        private System.Windows.Forms.TextBox errorcode;
        /// <summary>
        /// Hidden flag set by errorcode_TextChanged on an error code; while it is checked, updateIt
        /// leaves the display alone.
        /// </summary>
        private System.Windows.Forms.CheckBox errorchk;

        public sensor(sensorlist slin, int sensor, outerwin frm1)
        {
            InitializeComponent();
            // Painting in WM_PAINT through a double buffer limits flicker when the background and
            // labels change on each tick.
            this.SetStyle(
                      ControlStyles.UserPaint |
                      ControlStyles.AllPaintingInWmPaint |
                      ControlStyles.OptimizedDoubleBuffer,
                      true);
            sl = slin;
            m_parent = frm1;
            sensorno = sensor;
            
         }

        private void sensor_Shown(object sender, EventArgs e)
        {
            // Runs once the form is first displayed; the parent's ff is unfrozen only when it has
            // been set.
            if (m_parent.ff != null)
            {
                m_parent.ff.Unfreeze(true);
            }
            // updateIt returns false while an error is flagged, and in that case the timer is not
            // started here.
            if (updateIt() == true)
            {
             timer1.Enabled = true;
            }
        }
        /// <summary>
        /// Copies the hidden raw values into the visible labels and swaps panel1's background when
        /// the alarm state changes. Returns false without touching anything while errorchk is set,
        /// otherwise true. timer1_Tick calls it after refreshing the hidden fields and errorcode,
        /// so an error raised on that tick already blocks it.
        /// </summary>
        public bool updateIt()
        {
            if (errorchk.Checked == true)
            {
             return false;
            }
            // The digit picture boxes are kept hidden; the labels show the values in the LCD font.
            temp1.Visible = false;
            temp2.Visible = false;
            temp3.Visible = false;
            tempdec.Visible = false;
            humid1.Visible = false;
            humid2.Visible = false;
            // Cleared first so a decimal from a previous tick does not remain when the new value
            // has none.
            tempdecvalue.Text = "";
            if (tempremain.Text != null && tempremain.Text != "")
            {
                // These types show whole degrees only; sensor_Load hides the decimal label for
                // them.
                if (sensortype.Text.ToLower() == "el-wifi-tp" || sensortype.Text.ToLower() == "el-wifi-t" || sensortype.Text.ToLower() == "el-wifi-tp+" || sensortype.Text.ToLower() == "el-wifi-t+" || sensortype.Text.ToLower() == "el-wifi-tc" || sensortype.Text.ToLower() == "el-wifi-dtc" || sensortype.Text.ToLower().Contains("dtp"))
                {
                 tempvalue.Text = temp.Text;
                }
                else if (Convert.ToInt32(tempremain.Text) > 0)
                {
                 // Other types with a positive decimal part show it in the smaller tempdecvalue
                 // label, e.g. temp "23" and tempremain "5" give "23." and "5", while tempremain
                 // "0" gives just "23". tempremain must parse as an integer here, or
                 // Convert.ToInt32 throws.
                 tempvalue.Text = temp.Text + ".";
                 tempdecvalue.Text = tempremain.Text;
                }
                else
                {
                 tempvalue.Text = temp.Text;
                }
            }
            else
            {
            tempvalue.Text = temp.Text;
            }
            humidvalue.Text = humid.Text;

           
            // Compared case-insensitively; any text other than "on" counts as off.
            if (alarm.Text.ToLower() == "on")
            {
                if (alarmchk.Checked == false)
                {
                 alarmchk.Checked = true;
                    if (tempunit.Text == "1")
                    {
                     // The resource name drops "el-wifi-" and turns "+" into "plus", e.g.
                     // EL-WIFI-TP+ with unit "1" gives sensor_lrg_alarm_tpplus; a name with no
                     // matching resource yields a null image.
                     this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_alarm_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                    }
                    else
                    {
                     this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_alarm_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                    }
                }
            }
            else
            {
               if (alarmchk.Checked == true)
               {
                // Clearing the flag restores the plain image for the current unit.
                alarmchk.Checked = false;
                    if (tempunit.Text == "1")
                    {
                     this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                    }
                    else
                    {
                     this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                    }
               }
            }
            return true;
        }

        /// <summary>
        /// Handles both the Close and X labels; the form is closed and then disposed.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.Close();
            Dispose();
        }

        /// <summary>
        /// Runs before the form is shown. It reads type, error code and alarm from the list, then
        /// sets the label sizes and fonts for the type and starts the timer.
        /// </summary>
        private void sensor_Load(object sender, EventArgs e)
        {
          sensortype.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["sensortype_" + sensorno.ToString()].Text;

          Font fnt =new Font("WIFI-TH-LCD", 40);

            // Temperature-only types hide the humidity and decimal labels and widen the
            // temperature label by 30 pixels; tc, tp+ and t+ also drop to the 40 pt font.
            if (sensortype.Text.ToLower() == "el-wifi-tp" || sensortype.Text.ToLower() == "el-wifi-t" || sensortype.Text.ToLower() == "el-wifi-tp+" || sensortype.Text.ToLower() == "el-wifi-t+" || sensortype.Text.ToLower() == "el-wifi-tc")
            {
             tempdecvalue.Visible = false;
             humidvalue.Visible = false;
             tempvalue.Width = tempvalue.Width + 30;
             if (sensortype.Text.ToLower() == "el-wifi-tc" || sensortype.Text.ToLower() == "el-wifi-tp+" || sensortype.Text.ToLower() == "el-wifi-t+")
             {
              tempvalue.Font = fnt;
             }
            }
            else if (sensortype.Text.ToLower() == "el-wifi-dtc" || sensortype.Text.ToLower().Contains("dtp") == true)
            {
             // dtc and dtp types show two whole-number readings, so both labels get the wider
             // width and the 40 pt font.
             tempdecvalue.Visible = false;
             tempvalue.Width = tempvalue.Width + 30;
             humidvalue.Width = tempvalue.Width;
             tempvalue.Font = fnt;
             humidvalue.Font = fnt;
            }
           // errorcode starts empty, so this assignment raises errorcode_TextChanged whenever the
           // list holds a code, which sets the first background image and the flags before the
           // alarm check below.
           errorcode.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["errorcode_" + sensorno.ToString()].Text;
           alarm.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["alarm_" + sensorno.ToString()].Text;
            // An alarm already on at load replaces that image with the alarm one; when it is off,
            // the image set by the error handler stays.
            if (alarm.Text.ToLower() == "on")
            {
              if (alarmchk.Checked == false)
              {
               alarmchk.Checked = true;
                if (tempunit.Text == "1")
                {
                 this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_alarm_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                }
                else
                {
                 this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_alarm_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                }
              }
            }
            errorcode.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["errorcode_" + sensorno.ToString()].Text;
            // label3 shows the text held in the hidden sensorname box.
            label3.Text = sensorname.Text;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Every 800 ms this copies the current readings from the list's sensor_N and sensorprev_N
        /// controls into the hidden fields, then calls updateIt.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            temp.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["sensorprev_" + sensorno.ToString()].Controls["sensortemp_" + sensorno.ToString()].Text;
            tempremain.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["sensorprev_" + sensorno.ToString()].Controls["sensortempremain_" + sensorno.ToString()].Text;
            // Setting noprobe.Checked raises noprobe_CheckedChanged only when the value actually
            // changes; the cast requires noprobe_N to be a CheckBox.
            CheckBox c = (CheckBox)sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["noprobe_" + sensorno.ToString()];
            noprobe.Checked = c.Checked;
            humid.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["sensorprev_" + sensorno.ToString()].Controls["sensorhumid_" + sensorno.ToString()].Text;
            
            alarm.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["alarm_" + sensorno.ToString()].Text;
            // errorcode is set before updateIt so that errorcode_TextChanged, which fires only on
            // a changed code, has updated errorchk first; on a return to code "0" the same
            // updateIt call replaces the "----" in tempvalue.
            errorcode.Text = sl.Controls["outerPanel"].Controls["innerPanel"].Controls["sensor_" + sensorno.ToString()].Controls["errorcode_" + sensorno.ToString()].Text;
            updateIt();
        }

        /// <summary>
        /// Only tp, tp+ and tc types react. With no probe the temperature label is hidden and the
        /// np image shown. When the probe returns, the label is shown, the alarm flag is cleared
        /// and the plain image restored, so the next updateIt puts the alarm image back if the
        /// alarm is still on.
        /// </summary>
        private void noprobe_CheckedChanged(object sender, EventArgs e)
        {
            if (sensortype.Text.ToLower() == "el-wifi-tp" || sensortype.Text.ToLower() == "el-wifi-tp+" || sensortype.Text.ToLower() == "el-wifi-tc")
            {
             if (noprobe.Checked == true)
             {
              tempvalue.Visible = false;
                 if (tempunit.Text == "1")
                 {
                   this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_np_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
                 else
                 {
                    this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_np_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
             }
             else
             {
              tempvalue.Visible = true;
              alarmchk.Checked = false;
                 if (tempunit.Text == "1")
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
                 else
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
             }
            }
        }

        private void errorcode_TextChanged(object sender, EventArgs e)
        {
            // Codes "0" and "4" count as no error: the value is shown again and both flags are
            // cleared, letting updateIt resume and re-apply the alarm image on its next call.
            if (errorcode.Text == "0" || errorcode.Text == "4")
            {
             tempvalue.Visible = true;
             tempvalue.Visible = true;
                 if (tempunit.Text == "1")
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
                 else
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
             alarmchk.Checked = false;
             errorchk.Checked = false;
            }
            else if (errorcode.Text == "3")
            {
             // Code "3" shows dashes with the np image; errorchk keeps updateIt from overwriting
             // the dashes.
             tempvalue.Text = "----";
              errorchk.Checked = true;
                  if (tempunit.Text == "1")
                  {
                   this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_np_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                  }
                  else
                  {
                   this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_np_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                  }
            }
            else
            {
             // Any other code, e.g. "2", shows dashes on the red image.
             tempvalue.Text = "----";
             errorchk.Checked = true;
                 if (tempunit.Text == "1")
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_red_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
                 else
                 {
                  this.panel1.BackgroundImage = global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_lrg_f_red_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")) as Image;
                 }
            }
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which owns timer1, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Builds the controls. The hidden text boxes and check boxes hold copied state, panel1
        /// carries the background image and panel2 the value labels. timer1 ticks every 800 ms, and
        /// both the Close and X labels route to label1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sensor));
            this.temp = new System.Windows.Forms.TextBox();
            this.humid = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.alarmicon = new System.Windows.Forms.PictureBox();
            this.tempdecvalue = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.humidvalue = new System.Windows.Forms.Label();
            this.tempvalue = new System.Windows.Forms.Label();
            this.tempdec = new System.Windows.Forms.PictureBox();
            this.humid1 = new System.Windows.Forms.PictureBox();
            this.humid2 = new System.Windows.Forms.PictureBox();
            this.temp1 = new System.Windows.Forms.PictureBox();
            this.temp2 = new System.Windows.Forms.PictureBox();
            this.temp3 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tempremain = new System.Windows.Forms.TextBox();
            this.tempunit = new System.Windows.Forms.TextBox();
            this.sensorname = new System.Windows.Forms.TextBox();
            this.alarm = new System.Windows.Forms.TextBox();
            this.sensortype = new System.Windows.Forms.TextBox();
            this.noprobe = new System.Windows.Forms.CheckBox();
            this.alarmchk = new System.Windows.Forms.CheckBox();
            this.errorcode = new System.Windows.Forms.TextBox();
            this.errorchk = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmicon)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempdec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.humid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp3)).BeginInit();
            this.SuspendLayout();
            // 
            // temp
            // 
            this.temp.Location = new System.Drawing.Point(250, 286);
            this.temp.Name = "temp";
            this.temp.Size = new System.Drawing.Size(100, 20);
            this.temp.TabIndex = 1;
            this.temp.Visible = false;
            // 
            // humid
            // 
            this.humid.Location = new System.Drawing.Point(250, 312);
            this.humid.Name = "humid";
            this.humid.Size = new System.Drawing.Size(100, 20);
            this.humid.TabIndex = 2;
            this.humid.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.alarmicon);
            this.panel1.Controls.Add(this.tempdecvalue);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(221, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 390);
            this.panel1.TabIndex = 3;
            // 
            // alarmicon
            // 
            this.alarmicon.Image = ((System.Drawing.Image)(resources.GetObject("alarmicon.Image")));
            this.alarmicon.Location = new System.Drawing.Point(89, 52);
            this.alarmicon.Name = "alarmicon";
            this.alarmicon.Size = new System.Drawing.Size(78, 50);
            this.alarmicon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.alarmicon.TabIndex = 11;
            this.alarmicon.TabStop = false;
            this.alarmicon.Visible = false;
            // 
            // tempdecvalue
            // 
            this.tempdecvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.tempdecvalue.Location = new System.Drawing.Point(209, 149);
            this.tempdecvalue.Name = "tempdecvalue";
            this.tempdecvalue.Size = new System.Drawing.Size(32, 48);
            this.tempdecvalue.TabIndex = 9;
            this.tempdecvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.humidvalue);
            this.panel2.Controls.Add(this.tempvalue);
            this.panel2.Controls.Add(this.tempdec);
            this.panel2.Controls.Add(this.humid1);
            this.panel2.Controls.Add(this.humid2);
            this.panel2.Controls.Add(this.temp1);
            this.panel2.Controls.Add(this.temp2);
            this.panel2.Controls.Add(this.temp3);
            this.panel2.Location = new System.Drawing.Point(44, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(224, 202);
            this.panel2.TabIndex = 7;
            // 
            // humidvalue
            // 
            this.humidvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 50.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.humidvalue.Location = new System.Drawing.Point(3, 104);
            this.humidvalue.Name = "humidvalue";
            this.humidvalue.Size = new System.Drawing.Size(169, 77);
            this.humidvalue.TabIndex = 8;
            this.humidvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tempvalue
            // 
            this.tempvalue.BackColor = System.Drawing.Color.Transparent;
            this.tempvalue.Font = new System.Drawing.Font("WIFI-TH-LCD", 50.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.tempvalue.Location = new System.Drawing.Point(3, 15);
            this.tempvalue.Name = "tempvalue";
            this.tempvalue.Size = new System.Drawing.Size(179, 77);
            this.tempvalue.TabIndex = 7;
            this.tempvalue.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // tempdec
            // 
            this.tempdec.Location = new System.Drawing.Point(155, 54);
            this.tempdec.Name = "tempdec";
            this.tempdec.Size = new System.Drawing.Size(35, 47);
            this.tempdec.TabIndex = 6;
            this.tempdec.TabStop = false;
            this.tempdec.Visible = false;
            // 
            // humid1
            // 
            this.humid1.Location = new System.Drawing.Point(53, 108);
            this.humid1.Name = "humid1";
            this.humid1.Size = new System.Drawing.Size(48, 93);
            this.humid1.TabIndex = 4;
            this.humid1.TabStop = false;
            this.humid1.Visible = false;
            // 
            // humid2
            // 
            this.humid2.Location = new System.Drawing.Point(104, 108);
            this.humid2.Name = "humid2";
            this.humid2.Size = new System.Drawing.Size(48, 93);
            this.humid2.TabIndex = 3;
            this.humid2.TabStop = false;
            this.humid2.Visible = false;
            // 
            // temp1
            // 
            this.temp1.Location = new System.Drawing.Point(2, 8);
            this.temp1.Name = "temp1";
            this.temp1.Size = new System.Drawing.Size(48, 93);
            this.temp1.TabIndex = 2;
            this.temp1.TabStop = false;
            this.temp1.Visible = false;
            // 
            // temp2
            // 
            this.temp2.Location = new System.Drawing.Point(53, 8);
            this.temp2.Name = "temp2";
            this.temp2.Size = new System.Drawing.Size(48, 93);
            this.temp2.TabIndex = 1;
            this.temp2.TabStop = false;
            this.temp2.Visible = false;
            // 
            // temp3
            // 
            this.temp3.Location = new System.Drawing.Point(104, 8);
            this.temp3.Name = "temp3";
            this.temp3.Size = new System.Drawing.Size(48, 93);
            this.temp3.TabIndex = 0;
            this.temp3.TabStop = false;
            this.temp3.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Medium", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(38, 361);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 23);
            this.label3.TabIndex = 10;
            this.label3.Text = "label3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label3.UseMnemonic = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(57, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Close";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(41, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "X";
            this.label2.Click += new System.EventHandler(this.label1_Click);
            // 
            // tempremain
            // 
            this.tempremain.Location = new System.Drawing.Point(234, 0);
            this.tempremain.Name = "tempremain";
            this.tempremain.Size = new System.Drawing.Size(100, 20);
            this.tempremain.TabIndex = 4;
            this.tempremain.Visible = false;
            // 
            // tempunit
            // 
            this.tempunit.Location = new System.Drawing.Point(677, 195);
            this.tempunit.Name = "tempunit";
            this.tempunit.Size = new System.Drawing.Size(100, 20);
            this.tempunit.TabIndex = 5;
            this.tempunit.Visible = false;
            // 
            // sensorname
            // 
            this.sensorname.Location = new System.Drawing.Point(645, 0);
            this.sensorname.Name = "sensorname";
            this.sensorname.Size = new System.Drawing.Size(100, 20);
            this.sensorname.TabIndex = 6;
            this.sensorname.Visible = false;
            // 
            // alarm
            // 
            this.alarm.Location = new System.Drawing.Point(664, 85);
            this.alarm.Name = "alarm";
            this.alarm.Size = new System.Drawing.Size(100, 20);
            this.alarm.TabIndex = 7;
            this.alarm.Visible = false;
            // 
            // sensortype
            // 
            this.sensortype.Location = new System.Drawing.Point(677, 234);
            this.sensortype.Name = "sensortype";
            this.sensortype.Size = new System.Drawing.Size(100, 20);
            this.sensortype.TabIndex = 8;
            this.sensortype.Visible = false;
            // 
            // noprobe
            // 
            this.noprobe.AutoSize = true;
            this.noprobe.Location = new System.Drawing.Point(694, 130);
            this.noprobe.Name = "noprobe";
            this.noprobe.Size = new System.Drawing.Size(80, 17);
            this.noprobe.TabIndex = 9;
            this.noprobe.Text = "checkBox1";
            this.noprobe.UseVisualStyleBackColor = true;
            this.noprobe.Visible = false;
            this.noprobe.CheckedChanged += new System.EventHandler(this.noprobe_CheckedChanged);
            // 
            // alarmchk
            // 
            this.alarmchk.AutoSize = true;
            this.alarmchk.Location = new System.Drawing.Point(694, 159);
            this.alarmchk.Name = "alarmchk";
            this.alarmchk.Size = new System.Drawing.Size(80, 17);
            this.alarmchk.TabIndex = 10;
            this.alarmchk.Text = "checkBox1";
            this.alarmchk.UseVisualStyleBackColor = true;
            this.alarmchk.Visible = false;
            // 
            // errorcode
            // 
            this.errorcode.Location = new System.Drawing.Point(677, 263);
            this.errorcode.Name = "errorcode";
            this.errorcode.Size = new System.Drawing.Size(100, 20);
            this.errorcode.TabIndex = 11;
            this.errorcode.Visible = false;
            this.errorcode.TextChanged += new System.EventHandler(this.errorcode_TextChanged);
            // 
            // errorchk
            // 
            this.errorchk.AutoSize = true;
            this.errorchk.Location = new System.Drawing.Point(694, 182);
            this.errorchk.Name = "errorchk";
            this.errorchk.Size = new System.Drawing.Size(80, 17);
            this.errorchk.TabIndex = 12;
            this.errorchk.Text = "checkBox1";
            this.errorchk.UseVisualStyleBackColor = true;
            this.errorchk.Visible = false;
            // 
            // sensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.errorchk);
            this.Controls.Add(this.errorcode);
            this.Controls.Add(this.alarmchk);
            this.Controls.Add(this.noprobe);
            this.Controls.Add(this.sensortype);
            this.Controls.Add(this.alarm);
            this.Controls.Add(this.sensorname);
            this.Controls.Add(this.tempunit);
            this.Controls.Add(this.tempremain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.humid);
            this.Controls.Add(this.temp);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sensor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "sensor";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.sensor_Load);
            this.Shown += new System.EventHandler(this.sensor_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmicon)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tempdec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.humid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temp3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
