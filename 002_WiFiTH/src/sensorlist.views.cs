/*
 * Handles selection and view switching on the sensor list form. Select-all keeps three things in
 * step for every row of ds.Tables[0]: each sensor's radio image, its panel colour and the
 * selectsensor id array, all keyed by the id in column 4. The three view buttons share one
 * sequence: record each sensor's id and connect text in cons, switch header and button visibility,
 * store the mode in globalclass.sensorview and save it through databits, then call
 * populatesensors(0). Only if that returns true is the scrollbar sized, gotdata cleared, norows
 * set and readtimer started; otherwise the scrollbar is hidden.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Management;
using WiFi_TH;

namespace WiFi_TH
{
    public partial class sensorlist : Form
    {
        /// <summary>
        /// Set to false after every view switch where populatesensors succeeds, just before
        /// readtimer is enabled.
        /// </summary>
        public static bool gotdata;
        /// <summary>
        /// Toggles between all sensors selected and none, using all.Checked as the current state.
        /// </summary>
        private void selall_Click(object sender, EventArgs e)
        {
            int f;
            PictureBox nextradio;
            Panel nextpanel;
            if (all.Checked == true)
            {
                selall.Image = (Image)Config.getImg("radio_off");
                all.Checked = false;
                // Clearing writes 0 into every slot, not just the slots of the current rows.
                for (f = 0; f < selectsensor.Length; f++)
                {
                    selectsensor[f] = 0;
                }
                foreach (DataRow mydatarow in ds.Tables[0].Rows)
                {
                    // Each row's controls are found by name, so a panel named sensor_<id> with a
                    // child selected_<id> must exist for every row.
                    nextradio = (PictureBox)innerPanel.Controls["sensor_" + mydatarow[4].ToString()].Controls["selected_" + mydatarow[4].ToString()];
                    nextpanel = (Panel)innerPanel.Controls["sensor_" + mydatarow[4].ToString()];
                    nextradio.Image = (Image)Config.getImg("radio_off");
                    // Unselected panels use the lighter grey 61,59,60; selected panels use the
                    // darker 45,45,45.
                    nextpanel.BackColor = Color.FromArgb(61, 59, 60);

                }
            }
            else
            {
                selall.Image = (Image)Config.getImg("radio_on");                
                all.Checked = true;
                // Starts at -1 so the first row lands at index 0. With three rows holding ids 7, 9
                // and 12, selectsensor becomes [7, 9, 12, ...]. The array must have at least as
                // many slots as there are rows.
                int m = -1;
                foreach (DataRow mydatarow in ds.Tables[0].Rows)
                {                 
                    m++;
                    selectsensor[m] = Convert.ToInt32(mydatarow[4]);                    
                    nextradio = (PictureBox)innerPanel.Controls["sensor_" + mydatarow[4].ToString()].Controls["selected_" + mydatarow[4].ToString()];
                    nextpanel = (Panel)innerPanel.Controls["sensor_" + mydatarow[4].ToString()];
                    nextradio.Image = (Image)Config.getImg("radio_on"); 
                    nextpanel.BackColor = Color.FromArgb(45, 45, 45);
                }
            }
        }
        /// <summary>
        /// Switches to list view; it shows label13 and label14 and hides label9.
        /// </summary>
        private void listviewoff_Click(object sender, EventArgs e)
        {      
            // Each entry is "id,connect text", read from the current panels before populatesensors
            // is called.
            cons.Clear();
            foreach (DataRow mydatarow in ds.Tables[0].Rows)
            {
                cons.Add(mydatarow[4]+","+innerPanel.Controls["sensor_" + mydatarow[4].ToString()].Controls["connect_" + mydatarow[4].ToString()].Text);
            }
            gridviewoff.Visible = true;
            normalviewoff.Visible = true;
            listviewoff.Visible = false;
            normalheadings.Visible = true;
            listhead.Visible = true;
            buttonpanel.Visible = true;
            // The mode string is saved through databits.saveconfig.
            globalclass.sensorview = "list";            
            databits val1 = new WiFi_TH.databits();
            val1.saveconfig();
            if (populatesensors(0))
            {
                Point apos = innerPanel.AutoScrollPosition;
                Point newloc = new Point(apos.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                // The scroll range is the full scrollable height of innerPanel.
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                // Integer division happens first. With Maximum 1200, scrollbar height 300 and
                // panel height 400, LargeChange is 1200/300 + 400 = 404.
                customScrollbar1.LargeChange = customScrollbar1.Maximum / customScrollbar1.Height + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                // AutoScrollPosition.Y is zero or negative when scrolled, so its absolute value
                // gives the scrollbar position.
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);
                gotdata = false;               
                // The row count is taken before the timer starts.
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled=true;
            }
            else
            {
                // If populatesensors returns false, the scrollbar is hidden and the timer is left
                // as it was.
                customScrollbar1.Visible = false;
            }
            label9.Visible = false;
            label14.Visible = true;
            label13.Visible = true;
           
        }

        /// <summary>
        /// Switches to grid view. Unlike the other two views, it leaves buttonpanel and the
        /// label9/13/14 visibility unchanged.
        /// </summary>
        private void gridviewoff_Click(object sender, EventArgs e)
        {      
            cons.Clear();
            foreach (DataRow mydatarow in ds.Tables[0].Rows)
            {
                cons.Add(mydatarow[4] + "," + innerPanel.Controls["sensor_" + mydatarow[4].ToString()].Controls["connect_" + mydatarow[4].ToString()].Text);
            }
            gridviewoff.Visible = false;
            normalviewoff.Visible = true;
            listviewoff.Visible = true;
            normalheadings.Visible = false;
            listhead.Visible = false;
            globalclass.sensorview = "grid";            
            databits val1 = new WiFi_TH.databits();
            val1.saveconfig();
            if (populatesensors(0))
            {
                Point apos = innerPanel.AutoScrollPosition;
                Point newloc = new Point(apos.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = customScrollbar1.Maximum / customScrollbar1.Height+innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);
                gotdata = false;
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;
            }
            else
            {
                customScrollbar1.Visible = false;
            }
            
        }

        /// <summary>
        /// Switches to normal view, which reverses the list view's labels: label9 shown, label13
        /// and label14 hidden.
        /// </summary>
        private void normalviewoff_Click(object sender, EventArgs e)
        {      
            cons.Clear();
            foreach (DataRow mydatarow in ds.Tables[0].Rows)
            {
                cons.Add(mydatarow[4] + "," + innerPanel.Controls["sensor_" + mydatarow[4].ToString()].Controls["connect_" + mydatarow[4].ToString()].Text);
            }
            gridviewoff.Visible = true;
            normalviewoff.Visible = false;
            listviewoff.Visible = true;
            normalheadings.Visible = true;
            listhead.Visible = true;
            buttonpanel.Visible = true;
            globalclass.sensorview = "normal";           
            databits val1 = new WiFi_TH.databits();
            val1.saveconfig();
            if (populatesensors(0))
            {
                Point apos = innerPanel.AutoScrollPosition;
                Point newloc = new Point(apos.X, innerPanel.AutoScrollPosition.Y);
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
                customScrollbar1.LargeChange = customScrollbar1.Maximum / customScrollbar1.Height + innerPanel.Height;
                customScrollbar1.SmallChange = 15;
                customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);
                gotdata = false;
               
                norows = ds.Tables[0].Rows.Count;
                readtimer.Enabled = true;
            }
            else
            {
                customScrollbar1.Visible = false;
            }
            label9.Visible = true;
            label14.Visible = false;
            label13.Visible = false;
        }
    }
}
