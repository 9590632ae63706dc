/*
 * Keeps each sensor tile on the sensorlist form in step with hidden per-sensor state labels, and
 * handles the context-menu actions for deleting readings or sensors, resetting an alarm and
 * showing properties. Every tile control is found by name: a "sensor_N" panel inside innerPanel
 * holds children named "kind_N", and each handler recovers N from the text after the underscore in
 * the sender's or menu source's name. Preview images are resource names built from the view mode
 * (small or med), the tempunit label, the alarm or error state and the lowercased sensor type
 * label. batterytimer advances the shared batch and batfl labels that drive blinking. The delete
 * handlers store the archive choice in archiveDelPath and archiveDelData before database or
 * deletesensor work runs over globalclass.dbconn.
 */
namespace WiFi_TH
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.IO;
	using System.Media;
	using System.Drawing.Drawing2D;
	using CustomControls;
	using System.Drawing.Text;
	using System.Runtime.CompilerServices;
	using Microsoft.Win32;
	using System.Data.OleDb;
	using System.Data.SqlServerCe;
	using System.Management;

    public partial class sensorlist : Form
    {
        /// <summary>
        /// Redraws one tile when its alarm label text changes. The label text ("On", "Enabled",
        /// "Disabled") chooses the label colour, whether the alarmon picture replaces the label,
        /// and which preview image is shown. Each successful branch returns as soon as its image is
        /// set.
        /// </summary>
        private void alarm_TextChanged(object sender, EventArgs e)
        {
            // Nothing is redrawn when sections 10 and 11 are both hidden; if only one is hidden
            // the handler still runs.
            if ((Config.hideSection(10) && Config.hideSection(11)))
            {
                return;
            }
            var text = ((Label)sender);
            // Everything after the first underscore is the sensor number, so "alarm_7" gives "7".
            // That string is then used to build every sibling control name.
            string sensorno = text.Name.Substring((text.Name.IndexOf("_") + 1));
            // All five lookups need the tile to already contain these named children. The preview
            // panel owns tempunit, while the tile panel owns the others.
            Label control = ((Label)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["tempunit_" + sensorno]));
            Panel preview = ((Panel)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno]));
            Label sensortype = ((Label)(innerPanel.Controls["sensor_" + sensorno].Controls["sensortype_" + sensorno]));
            TextBox errorcode = ((TextBox)(innerPanel.Controls["sensor_" + sensorno].Controls["errorcode_" + sensorno]));
            CheckBox insync = ((CheckBox)(innerPanel.Controls["sensor_" + sensorno].Controls["insync_" + sensorno]));
            // Covers both non-grid layouts. In list view only the label and alarmon visibility
            // change, because each inner block is skipped when sensorview is "list".
            if (globalclass.sensorview != "grid")
            {
                // While the alarm is on, the text label is hidden and the alarmon picture takes
                // its place. The batterytimer tick later animates that picture.
                if ((text.Text == "On"))
                {
                    text.Visible = false;
                    innerPanel.Controls["sensor_" + sensorno].Controls["alarmon_" + sensorno].Visible = true;
                    if (globalclass.sensorview != "list")
                    {
                        // A syncing sensor always shows the sync image, whatever its alarm or
                        // error state.
                        if (insync.Checked)
                        {
                            preview.BackgroundImage = (global::WiFi_TH.Properties.Resources.sensor_small_sync);
                            return;
                        }
                        // A tempunit text of "1" picks the resource name without the "_f" infix.
                        // Any other value picks the "_f" variant.
                        if ((control.Text == "1"))
                        {
                            // Example: a type label whose remainder after the removed prefix is
                            // "th+" becomes "thplus", giving "sensor_small_alarm_thplus".
                            // ResourceManager.GetObject returns null for a name it lacks, so the
                            // background is then cleared.
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_alarm_" 
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        else
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_f_alarm_"
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        return;
                    }
                }
                else if ((text.Text == "Enabled"))
                {
                    // Enabled shows the label in the form's gr colour and hides the alarm picture.
                    text.ForeColor = gr;
                    text.Visible = true;
                    innerPanel.Controls["sensor_" + sensorno].Controls["alarmon_" + sensorno].Visible = false;
                    if (globalclass.sensorview != "list")
                    {
                        if (insync.Checked)
                        {
                            preview.BackgroundImage = (global::WiFi_TH.Properties.Resources.sensor_small_sync);
                            return;
                        }
                        // Error codes "0" and "4" use the normal image. Every other error code
                        // text uses the red variant of the same name.
                        if (((errorcode.Text == "0") 
                                    || (errorcode.Text == "4")))
                        {
                            if ((control.Text == "1"))
                            {
                                preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_"
                                            + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                            }
                            else
                            {
                                preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_f_"
                                            + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                            }
                        }
                        else if ((control.Text == "1"))
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_red_"
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        else
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_f_red_"
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        return;
                    }
                }
                else if ((text.Text == "Disabled"))
                {
                    // Disabled follows the same image rules as Enabled; only the label colour
                    // differs (white).
                    text.ForeColor = Color.White;
                    text.Visible = true;
                    innerPanel.Controls["sensor_" + sensorno].Controls["alarmon_" + sensorno].Visible = false;
                    if (globalclass.sensorview != "list")
                    {
                        if (insync.Checked)
                        {
                            preview.BackgroundImage = (global::WiFi_TH.Properties.Resources.sensor_small_sync);
                            return;
                        }
                        if (((errorcode.Text == "0")
                                    || (errorcode.Text == "4")))
                        {
                            if ((control.Text == "1"))
                            {
                                preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_"
                                            + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                            }
                            else
                            {
                                preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_f_"
                                            + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                            }
                        }
                        else if ((control.Text == "1"))
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_red_"
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        else
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_small_f_red_"
                                        + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus") + ""))));
                        }
                        return;
                    }
                }   
            }	
            else {
			    // "On" gets the med alarm images. The second Replace finds no '+' left, because
			    // the first Replace already removed them all.
			    if ((text.Text == "On")) {
				    if (insync.Checked) {
					    preview.BackgroundImage = (global::WiFi_TH.Properties.Resources.wifith_sync);
					    return;
				    }
				    if ((control.Text == "1")) {
					    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_alarm_" 
									    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
				    } else {
					    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_f_alarm_" 
									    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
				    }
				    return;
			    }
			    // Every other text, including "Enabled", "Disabled" or empty, falls through to the
			    // normal-or-red choice below.
			    if (insync.Checked) {
				    preview.BackgroundImage = (global::WiFi_TH.Properties.Resources.wifith_sync);
				    return;
			    }
			    // Same error-code split as the small view: "0" or "4" means normal, anything else
			    // means red.
			    if (((errorcode.Text == "0") 
							    || (errorcode.Text == "4"))) {
				    if ((control.Text == "1")) {
					    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_" 
									    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
				    } else {
					    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_f_" 
									    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
				    }
				    return;
			    }
			    // The red images are chosen by tempunit in the same way as the normal ones.
			    if ((control.Text == "1")) {
				    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_red_" 
								    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
			    } else {
				    preview.BackgroundImage = (Image) (global::WiFi_TH.Properties.Resources.ResourceManager.GetObject(("sensor_med_f_red_" 
								    + (sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus") + ""))));
			    }
		    }
        }

        /// <summary>
        /// Colours the next-read countdown label. The text must hold an integer before "sec" (for
        /// example "-12 sec"), or the Substring or Convert call throws. The colour only changes
        /// while the tile's connect label reads "Connected"; otherwise it stays as it was.
        /// </summary>
        private void nextread_TextChanged(object sender, EventArgs e) {
            var control = ((Label)(sender));
            int nextread = Convert.ToInt32(control.Text.Substring(0, control.Text.IndexOf("sec")).Trim());
            string sensorno = control.Name.Substring((control.Name.IndexOf("_") + 1));
            Label connectcheck = ((Label)(innerPanel.Controls["sensor_" + sensorno].Controls["connect_" + sensorno]));
            if ((connectcheck.Text == "Connected")) {
                // Values from -9 to -1 turn orange, so "-5 sec" is orange.
                if ((nextread < 0) 
                            && (nextread > -10)) {
                    control.ForeColor = Color.Orange;
                    return;
                }
                // Values below -10 turn red, so "-15 sec" is red. Exactly -10 and every value of 0
                // or more reach the default gr colour below.
                if ((nextread < -10)) {
                    control.ForeColor = Color.Red;
                    return;
                }
                if ((nextread < -20)) {
                    return;
                }
                control.ForeColor = gr;
            }
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit with 1.8·c + 32. The result is rounded to one decimal
        /// first, then to nodps places. Example: c = 25.1 gives 77.18, then 77.2, and with nodps =
        /// 0 gives 77. Math.Round's default rounds midpoints to even.
        /// </summary>
        public static double ctof(double c, int nodps)
        {
            var f = Math.Round((double) ((1.8 * c) + 32), 1);
            return Math.Round(f, nodps);
        }

        /// <summary>
        /// One-decimal form. The second Round leaves the value unchanged, so c = 37 returns 98.6.
        /// </summary>
        public static double ctof(double c)
        {
            var f = Math.Round((double)((1.8 * c) + 32), 1);
            return Math.Round(f, 1);
        }

        /// <summary>
        /// Deletes all stored readings for the sensor whose tile was right-clicked, after
        /// confirmation and an optional archive to a chosen folder.
        /// </summary>
        private void deleteReadingsaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menu1 = ((ToolStripMenuItem)sender);
            ContextMenuStrip cms = ((ContextMenuStrip)menu1.Owner);
            Control controlX = cms.SourceControl;
            int sensornoo = 0;
            // The menu's source control may be the tile panel, a label or a picture box. Each cast
            // is tried in turn, and the number is the second '_'-separated part of its name. If
            // every attempt fails (wrong type, no underscore, non-numeric part), the handler
            // returns without a message.
            try
            {
                var p1 = ((Panel)(controlX));
                string[] parts = p1.Name.Split('_');
                sensornoo = System.Convert.ToInt32(parts[1]);
            }
            catch { 
                try
                {
                    var p1 = ((Label)(controlX));
                    string[] parts = p1.Name.Split('_');
                    sensornoo = System.Convert.ToInt32(parts[1]);
                }
                catch { 
                    try
                    {
                        var p1 = ((PictureBox)(controlX));
                        string[] parts = p1.Name.Split('_');
                        sensornoo = System.Convert.ToInt32(parts[1]);
                    }
                    catch { 
                        return;
                    }
                }
            }
            // Sensors of the alert type keep no readings, so the user is told so and nothing is
            // deleted.
            if (innerPanel.Controls[("sensor_" + sensornoo)].Controls[("sensortype_" + sensornoo)].Text.ToLower() == "el-wifi-alert")
            {
                MessageBox.Show("The EL-WiFi-Alert does not store readings", ("No Readings"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult dr;
            dr = MessageBox.Show(("Are you sure you want to delete all readings for this " + (Config.sensorname + "?")), ("Are you sure?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }
            // The shared archive fields are reset before asking, so a choice made by an earlier
            // delete does not carry into this one.
            archiveDelPath = "";
            archiveDelData = false;
            dr = MessageBox.Show(("Would you like to archive " + (Config.sensorname + " data?")), ("Archive Data"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                FolderBrowserDialog archivefolder = new FolderBrowserDialog();
                // Cancelling the folder picker aborts the whole delete, so no readings are
                // removed.
                if (archivefolder.ShowDialog() == DialogResult.OK)
                {
                    archiveDelPath = archivefolder.SelectedPath;
                }
                else
                {
                    archiveDelPath = "";
                    return;
                }
                archiveDelData = true;
            }
            OleDbCommand ccomr = new OleDbCommand((("SELECT sensorid from sensors where sensorno = "
                            + (sensornoo + ""))), globalclass.dbconn);
            // The sensor number is mapped to its database sensorid; when the scalar is DBNull
            // nothing happens.
            if ((ccomr.ExecuteScalar() != DBNull.Value)) {
                int sensorid = System.Convert.ToInt32(ccomr.ExecuteScalar());
                string applft = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string appaft = Path.Combine(applft, Config.softwarename);
                // SQL-backed storage: replaceSQLdata must succeed first. After that the data is
                // either archived to the chosen folder or deleted outright, and the method returns
                // without reaching the CSV path.
                if ((globalclass.useSQL)) {
                    if ((sqlBits.replaceSQLdata(sensorid, true) == false)) {
                        MessageBox.Show(("Error deleting readings, please restart and try again"), ("Error Deleting"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if ((archiveDelData)) {
                        globalclass.archiveToFolder(appaft, archiveDelPath, sensorid);
                    }
                    else {
                        sqlBits.deleteAllData(sensorid);
                    }
                    return;
                }
                // Without SQL the archive, when requested, runs before createCSV, so archiving
                // happens before the readings are rewritten. Only a false result from createCSV
                // shows the error.
                if ((archiveDelData)) {
                    globalclass.archiveToFolder(appaft, archiveDelPath, sensorid);
                }
                if ((globalclass.createCSV(sensorid, false, true, true, false) == false)) {
                    MessageBox.Show(("Error deleting readings, please restart and try again"), ("Error Deleting"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        
        /// <summary>
        /// Drives battery and alarm animations for non-grid views. batch steps through 1→2→3→4→5
        /// and back to 1 (an empty label starts at 1). batfl alternates between 0 and 5 on every
        /// tick.
        /// </summary>
        private void batterytimer_Tick(object sender, EventArgs e)
        {
            if ((batch.Text == "")) {
                batch.Text = "1";
            }
            else { 
                // The wrap happens after the increment, so "5" becomes "6" and is reset to "1" on
                // the same tick.
                batch.Text = (Convert.ToInt32(batch.Text) + 1).ToString();
                if ((batch.Text == "6")) {
                    batch.Text = "1";
                }
            }
            if ((batfl.Text == "")) {
                batfl.Text = "0";
            } else { 
                if ((batfl.Text == "5")) {
                    batfl.Text = "0";
                }
                else {
                    batfl.Text = "5";
                }
            }
            // Grid tiles get no battery or alarm animation, although the two counters still
            // advance.
            if ((globalclass.sensorview != "grid"))
            {
                // Column 4 of each dataset row holds the sensor number that names that row's tile
                // controls.
                foreach (DataRow drow in ds.Tables[0].Rows)
                {
                    try
                    {
                        string batcheck = innerPanel.Controls["sensor_" + drow[4].ToString()].Controls["battery_" + drow[4].ToString()].Text;
                        PictureBox batlev = ((PictureBox)(innerPanel.Controls["sensor_" + drow[4].ToString()].Controls["batterylev_" + drow[4].ToString()]));

                        if ((batcheck != null) && (batcheck != ""))
                        {
                            // The '%' is stripped before comparing, so "110%" and "110" are
                            // treated alike. Values other than 130, 120 and 110 leave the battery
                            // image as it was.
                            batcheck = batcheck.Replace("%", "");
                            if ((batcheck == "130"))
                            {
                                batlev.Image = Config.getImg("batterr");
                            }
                            else if ((batcheck == "120"))
                            {
                                // 120 blinks between batt5 and batt0 as batfl flips on each tick.
                                if ((batfl.Text == "5"))
                                {
                                    batlev.Image = Config.getImg("batt5");
                                }
                                else
                                {
                                    batlev.Image = Config.getImg("batt0");
                                }
                            }
                            else if ((batcheck == "110"))
                            {
                                // 110 steps through batt1ch, batt2, batt3, batt4 and batt5, then
                                // starts again, following the five-tick batch cycle.
                                if ((batch.Text == "5"))
                                {
                                    batlev.Image = Config.getImg("batt5");
                                }
                                else if ((batch.Text == "4"))
                                {
                                    batlev.Image = Config.getImg("batt4");
                                }
                                else if ((batch.Text == "3"))
                                {
                                    batlev.Image = Config.getImg("batt3");
                                }
                                else if ((batch.Text == "2"))
                                {
                                    batlev.Image = Config.getImg("batt2");
                                }
                                else if ((batch.Text == "1"))
                                {
                                    batlev.Image = Config.getImg("batt1ch");

                                }
                            }
                        }
                        string alarmcheck = innerPanel.Controls["sensor_" + drow[4].ToString()].Controls["alarm_" + drow[4].ToString()].Text;
                        PictureBox alarmimg = ((PictureBox)(innerPanel.Controls["sensor_" + drow[4].ToString()].Controls["alarmon_" + drow[4].ToString()]));

                        // An alarm that is "On" flashes by swapping alarm and alarm2 with batfl.
                        // Any other alarm text hides the picture.
                        if ((alarmcheck == "On"))
                        {
                            {
                                if ((batfl.Text == "5"))
                                {
                                    alarmimg.Image = global::WiFi_TH.Properties.Resources.alarm;
                                }
                                else
                                {
                                    alarmimg.Image = global::WiFi_TH.Properties.Resources.alarm2;
                                }
                            }
                        }
                        else
                        {
                            alarmimg.Visible = false;
                        }
                    }
                    catch
                    {
                        // A row whose tile or child controls are missing makes a lookup throw, and
                        // that row is skipped for this tick.
                        continue;
                    }
                }
            }       
            
        }

        /// <summary>
        /// Marks the right-clicked sensor's alarm for reset in the sensors table, then clears the
        /// tile's alarmalready label.
        /// </summary>
        private void resetAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menu1 = ((ToolStripMenuItem)sender);
            ContextMenuStrip cms = ((ContextMenuStrip)menu1.Owner);
            Control controlX = cms.SourceControl;
            int sensornoo = 0;
            // Same source-control parsing as the delete-readings handler: Panel, then Label, then
            // PictureBox, and a silent return if all three fail.
            try
            {
                var p1 = ((Panel)(controlX));
                string[] parts = p1.Name.Split('_');
                sensornoo = System.Convert.ToInt32(parts[1]);
            }
            catch
            {
                try
                {
                    var p1 = ((Label)(controlX));
                    string[] parts = p1.Name.Split('_');
                    sensornoo = System.Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        var p1 = ((PictureBox)(controlX));
                        string[] parts = p1.Name.Split('_');
                        sensornoo = System.Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        return;
                    }
                }
            }
            try
            {
                // Database errors are swallowed, so the label below is cleared even if the update
                // failed.
                OleDbCommand ccomr = new OleDbCommand("UPDATE sensors set resetalarm = 1 where sensorno = " + sensornoo, globalclass.dbconn);
                ccomr.ExecuteNonQuery();
            }
            catch { 
            }
            innerPanel.Controls["sensor_" + sensornoo].Controls["alarmalready_" + sensornoo].Text = "";
        }

        private void sensorlist_KeyDown(object sender, KeyEventArgs e)
        {
            // ctrldown is set when any key is pressed while Control is held.
            if (((e.Modifiers & Keys.Control) == Keys.Control))
            {
                ctrldown = true;
            }
        }

        private void sensorlist_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 17 is Keys.ControlKey. Only releasing Control itself clears the flag;
            // releasing other keys leaves it set.
            if ((e.KeyValue == 17))
            {
                ctrldown = false;
            }
        }

        /// <summary>
        /// Deletes every selected sensor through deletesensor. The archive prompt appears only if
        /// at least one selected sensor is not of the alert type.
        /// </summary>
        private void deleteSensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((MessageBox.Show(("Are you sure you want to delete the selected " + (Config.sensorname + "s?")), ("Are you sure?"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                return;
            }
            bool delres = false;
            // selectsensor holds sensor numbers, and 0 marks an unused slot. The scan stops at the
            // first selected sensor that keeps readings.
            for (int i = 0; (i < selectsensor.Length); i++)
            {
                if ((selectsensor[i] != 0))
                {
                    if ((innerPanel.Controls["sensor_" + selectsensor[i]].Controls["sensortype_" + selectsensor[i]].Text.ToLower() != "el-wifi-alert"))
                    {
                        delres = true;
                        break;
                    }
                }
            }
            if(delres)
            {
                DialogResult dr;
                dr = MessageBox.Show(("Would you like to archive " + (Config.sensorname + " data?")), ("Archive Data"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    FolderBrowserDialog archivefolder = new FolderBrowserDialog();
                    if (archivefolder.ShowDialog() == DialogResult.OK)
                    {
                        archiveDelPath = archivefolder.SelectedPath;
                    }
                    else
                    {
                        archiveDelPath = "";
                        // Cancelling the folder picker aborts the whole deletion.
                        return;
                    }
                    archiveDelData = true;
                }
            }
            else {
                // When only alert-type sensors are selected (or none), archiving is turned off
                // without asking.
                archiveDelPath = "";
                archiveDelData = false;
            }
            // deletesensor reads the archive fields set above.
            deletesensor();
        }

        /// <summary>
        /// The icon, the label text and the tooltip all follow mute's checked state. Each one names
        /// the action a click would perform next.
        /// </summary>
        private void mute_CheckedChanged(object sender, EventArgs e)
        {
            if ((mute.Checked))
            {
                muteicon.Image = Config.getImg("muteon");
                mutelabel.Text = "Unmute Alarm";
                toolTip1.SetToolTip(muteicon, "Unmute Alarm");
            }
            else
            {
                muteicon.Image = Config.getImg("muteoff");
                mutelabel.Text = "Mute Alarm";
                toolTip1.SetToolTip(muteicon, "Mute Alarm");
            }
        }

        /// <summary>
        /// Flipping Checked raises mute_CheckedChanged, which updates the icon and label.
        /// </summary>
        private void muteicon_Click(object sender, EventArgs e)
        {
            if (mute.Checked)
            {
                mute.Checked = false;
            }
            else
            {
                mute.Checked = true;
            }
        }

        /// <summary>
        /// A right click toggles shownr. In grid view the click is ignored.
        /// </summary>
        private void label3_MouseDown(object sender, MouseEventArgs e)
        {
            if (globalclass.sensorview == "grid")
            {
                return;
            }
            if ((e.Button == System.Windows.Forms.MouseButtons.Right))
            {
                if ((shownr))
                {
                    shownr = false;
                }
                else
                {
                    shownr = true;
                }
            }
        }

        private void muteicon_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the properties dialog for the right-clicked sensor. It is refused only when two or
        /// more sensors are selected; with zero or one selected, the right-clicked tile's number is
        /// used.
        /// </summary>
        private void moreInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            short selectedcount = 0;
            for (int i = 0; (i < selectsensor.Length); i++)
            {
                if ((selectsensor[i] != 0))
                {
                    selectedcount++;
                }
            }
            if ((selectedcount <= 1))
            {
                var menu1 = ((ToolStripMenuItem)sender);
                ContextMenuStrip cms = ((ContextMenuStrip)menu1.Owner);
                Control controlX = cms.SourceControl;
                int sensornoo = 0;
                try
                {
                    var p1 = ((Panel)(controlX));
                    string[] parts = p1.Name.Split('_');
                    sensornoo = System.Convert.ToInt32(parts[1]);
                }
                catch
                {
                    try
                    {
                        var p1 = ((Label)(controlX));
                        string[] parts = p1.Name.Split('_');
                        sensornoo = System.Convert.ToInt32(parts[1]);
                    }
                    catch
                    {
                        try
                        {
                            var p1 = ((PictureBox)(controlX));
                            string[] parts = p1.Name.Split('_');
                            sensornoo = System.Convert.ToInt32(parts[1]);
                        }
                        catch
                        {
                            return;
                        }
                    }
                }
                // The sensor number is looked up to get its sensorid. When the scalar is DBNull,
                // no dialog opens.
                OleDbCommand ccomr = new OleDbCommand("SELECT sensorid from sensors where sensorno = " + sensornoo, globalclass.dbconn);
                if (ccomr.ExecuteScalar() != DBNull.Value)
                {
                    int sensorid = System.Convert.ToInt32(ccomr.ExecuteScalar());
                    ccomr.Dispose();
                    // The dialog is modal and is disposed as soon as it closes.
                    moreinfo otheredit = new moreinfo(sensorid);
                    otheredit.ShowDialog();
                    otheredit.Dispose();
                }
            }
            else
            {
                MessageBox.Show("To display " + Config.sensorname + " properties please select a single " + Config.sensorname, "Unable to show properties", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void noprobe_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides or restores a tile's readings and swaps its preview image when its sync checkbox
        /// changes. The sensor number comes from the second '_'-separated part of the checkbox
        /// name.
        /// </summary>
        private void insync_CheckedChanged(object sender, EventArgs e)
        {
            var cb = ((CheckBox)sender);
            string[] parts = cb.Name.Split('_');
            string sensorno = parts[1];
            if ((cb.Checked))
            {
                // Grid: the temperature, humidity and remaining-temperature readings are hidden,
                // and the medium sync image is shown. Refresh repaints the panel immediately.
                if (globalclass.sensorview == "grid")
                {
                    { 
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortempremain_" + sensorno].Visible = false;
                        Panel preview = ((Panel)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno]));
                        preview.BackgroundImage = global::WiFi_TH.Properties.Resources.wifith_sync;
                        preview.Refresh();
                    }   
                }
                else if (globalclass.sensorview == "list")
                {
                    { 
                        // List view hides only the temperature and humidity readings and leaves
                        // the image alone.
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = false;
                    }
                }
                else
                {
                    {
                        // Small-tile view also sets the connect label to "Data Arriving" in gr,
                        // alongside the small sync image.
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortempremain_" + sensorno].Visible = false;
                        innerPanel.Controls["sensor_" + sensorno].Controls["connect_" + sensorno].Text = "Data Arriving";
                        innerPanel.Controls["sensor_" + sensorno].Controls["connect_" + sensorno].ForeColor = gr;
                        Panel preview = ((Panel)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno]));
                        preview.BackgroundImage = global::WiFi_TH.Properties.Resources.sensor_small_sync;
                        preview.Refresh();
                    }    
                }
            }
            else
            {
                Label sensortype = ((Label)(innerPanel.Controls["sensor_" + sensorno].Controls["sensortype_" + sensorno]));
                if (globalclass.sensorview == "grid")
                {
                    {
                        // Temperature always returns. Humidity and remaining temperature return
                        // for the two th types, and humidity alone returns for the dtc type or any
                        // type containing "dtp".
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = true;
                        if ((sensortype.Text.ToString().ToLower() == "el-wifi-th") || (sensortype.Text.ToString().ToLower() == "el-wifi-th+"))
                        {
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = true;
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortempremain_" + sensorno].Visible = true;
                        }
                        else if (sensortype.Text.ToString().ToLower() == "el-wifi-dtc" || sensortype.Text.ToString().ToLower().Contains("dtp"))
                        {
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = true;
                        }
                        Panel preview = ((Panel)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno]));
                        // tempunit "1" restores the image without the "_f" infix; any other value
                        // restores the "_f" variant.
                        if (innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["tempunit_" + sensorno].Text == "1")
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")));
                        }
                        else
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_med_f_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus").Replace("+", "plus")));
                        }
                        preview.Refresh();
                    }     
                }
                else if(globalclass.sensorview == "list"){
                    // In list view only the readings are restored; the image and connect label are
                    // untouched. For other types the humidity reading stays hidden.
                    innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = true;
                    if ((sensortype.Text.ToString().ToLower() == "el-wifi-th") || (sensortype.Text.ToString().ToLower() == "el-wifi-th+") ||
                        sensortype.Text.ToString().ToLower() == "el-wifi-dtc" || sensortype.Text.ToString().ToLower().Contains("dtp"))
                    {
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = true;
                    }
                }
                else
                {
                    {
                        innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortemp_" + sensorno].Visible = true;
                        if ((sensortype.Text.ToString().ToLower() == "el-wifi-th") || (sensortype.Text.ToString().ToLower() == "el-wifi-th+"))
                        {
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = true;
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensortempremain_" + sensorno].Visible = true;
                        }
                        else if (sensortype.Text.ToString().ToLower() == "el-wifi-dtc" || sensortype.Text.ToString().ToLower().Contains("dtp"))
                        {
                            innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["sensorhumid_" + sensorno].Visible = true;
                        }
                        Panel preview = ((Panel)(innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno]));

                        // Small-tile view puts the connect label back to "Connected" before
                        // choosing the normal small image.
                        innerPanel.Controls["sensor_" + sensorno].Controls["connect_" + sensorno].Text = "Connected";
                        innerPanel.Controls["sensor_" + sensorno].Controls["connect_" + sensorno].ForeColor = gr;
                        if (innerPanel.Controls["sensor_" + sensorno].Controls["sensorprev_" + sensorno].Controls["tempunit_" + sensorno].Text == "1")
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus")));
                        }
                        else
                        {
                            preview.BackgroundImage = (Image)(global::WiFi_TH.Properties.Resources.ResourceManager.GetObject("sensor_small_f_" + sensortype.Text.ToString().ToLower().Replace("el-wifi-", "").Replace("+", "plus")));
                        }
                    }    
                }
            }
            // The error-code handler is run for this tile after every sync change, with null event
            // args, so the display is then reworked from the current error code.
            errorcode_TextChanged(((TextBox)(innerPanel.Controls["sensor_" + sensorno].Controls["errorcode_" + sensorno])), null);
        }

        /// <summary>
        /// One-shot handler: the timer disables itself first, so each enabling gives one pass.
        /// </summary>
        private void delreadtimer_Tick(object sender, EventArgs e)
        {
            delreadtimer.Enabled = false;
            if (globalclass.delsensorid > 0)
            {
                // createData runs only if deleteData succeeds, and archiving happens only when
                // both return true.
                if (globalclass.deleteData(globalclass.delsensorid) && globalclass.createData(globalclass.delsensorid))
                {
                    string applft = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string appaft = Path.Combine(applft, Config.softwarename);
                    globalclass.archiveIt(appaft, globalclass.delsensorid);
                }
               
            }
            // The pending id is cleared whatever the outcome, so the next tick will not repeat the
            // delete for this sensor.
            globalclass.delsensorid = 0;
        }
    }
}
