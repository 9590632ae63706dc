/*
 * Refreshes the per-sensor status shown on the sensor list form on every tick of a timer. It first
 * reloads the sample period and sample count of every sensor from the sensorsup table, then walks
 * the rows of the form's ds table. For qualifying rows it copies those two values into the row
 * before using their product as the reading interval. For each sensor it measures how many seconds
 * are left until the next reading, taking the last reading time from that sensor's lastread label.
 * All controls are found by name, as a prefix joined to the row's dr[4] value inside innerPanel.
 * In card view, shownr picks one of two variants that size green, orange and red fills inside the
 * nextreadbar control and write the connect label. In grid view only the connect label text and
 * colour are updated.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;
using CustomControls;


namespace WiFi_TH
{
	public partial class sensorlist : Form
	{
		/// <summary>
		/// Runs once per timer tick and rebuilds every sensor's countdown and status from scratch.
		/// It reads no earlier state of its own, only the labels it and other code left on the
		/// panel.
		/// </summary>
		private void nextreadtimer_Tick(System.Object sender, System.EventArgs e)
		{
			DataSet ds2 = new DataSet();
			// Set again for each row, from the lastread label or, in grid view, from dr[7]. Rows
			// in card view with an empty label never read it.
			System.DateTime Lastread = default(System.DateTime);
			int SamplePeriod = 0;
			string lastr = "";
			// Starts at 15 minutes for each tick. Card view sets it again per row before use; grid
			// view only raises it to 30.
			int lastr_Alarm = 15;
			DataSet ds3 = new DataSet();
			// Fresh copy of sensorsup on each tick, so a period changed in the database reaches
			// the display on the next tick. The query selects exactly sensorid, sampleperiod,
			// nosamples, which the copy loops read by position as dr2[0], dr2[1] and dr2[2].
			OleDbDataAdapter adapt2sup = new OleDbDataAdapter("SELECT sensorsup.sensorid, sensorsup.sampleperiod, sensorsup.nosamples from sensorsup", globalclass.dbconn);
			
			// Fill opens globalclass.dbconn if it is closed and restores that state afterwards.
			// ds3 keeps its rows after the adapter is disposed.
			adapt2sup.Fill(ds3);
			adapt2sup.Dispose();
			
			// Any view other than "grid" takes the card path with progress bars. Grid view only
			// sets connect text and has no try around it.
			if (globalclass.sensorview != "grid")
			{
				
				// An exception in any row, such as a missing control found by name (Controls[name]
				// yields null) or an unparseable date, ends the pass over the remaining rows on
				// this tick. The empty catch below then discards it.
				try
				{
					
					// shownr chooses between two card variants. This one escalates the bar green,
					// then orange, then red as a reading becomes overdue. The other stays green
					// until the offline limit is passed.
					if (shownr)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							// Only one message is kept, checked in this order: errorcode 3, then
							// 2, then 4, then resetalarm. A row with errorcode 3 and resetalarm 1
							// shows only "Connect Probe".
							string eText = "";
							if (Convert.ToByte(dr["errorcode"]) == 3)
							{
								eText = "Connect Probe";
							}
							else if (Convert.ToByte(dr["errorcode"]) == 2)
							{
								eText = "Reading Error";
							}
							else if (Convert.ToByte(dr["errorcode"]) == 4)
							{
								eText = "Waiting";
							}
							else if (Convert.ToByte(dr["resetalarm"]) == 1)
							{
								// dr[26] containing "alert" in any case decides between the mute
								// and reset wording. The same test later forces alert rows into
								// the most-overdue branch.
								if (dr[26].ToString().ToLower().Contains("alert"))
								{
									eText = "Alarm Mute Pending";
								}
								else
								{
									eText = "Alarm Reset Pending";
								}
							}
							
							// Only rows whose dr[18] reads "2" or "3" take fresh values from
							// sensorsup here. The first sensorsup row with the same id wins, and
							// the break stops the search.
							if ((dr[18].ToString()=="2") |(dr[18].ToString()=="3"))
							{
								foreach (DataRow dr2 in ds3.Tables[0].Rows)
								{
									if (Convert.ToInt32(dr2[0]) == Convert.ToInt32(dr[0]))
									{
										// Both columns change inside one edit, so the row is
										// updated as a pair and not one column at a time.
										dr.BeginEdit();
										// (int)dr[6] further down unboxes these values, so the
										// column must hold an Int32 or the cast throws.
										dr[6] = dr2[1];
										dr[17] = dr2[2];
										dr.EndEdit();
										break;
									}
								}
							}
							
							// An empty lastread label means no reading time is known yet for this
							// sensor. The bar is then left untouched and only the waiting text is
							// shown.
							lastr = innerPanel.Controls["sensor_" + dr[4]].Controls["lastread_" + dr[4]].Text;
							if (lastr != "")
							{
								Lastread = Convert.ToDateTime(lastr);
							}
							else
							{
								// "Waiting For Device" in white. When dr[18] is "1" the whole text
								// is replaced, not appended, by "Waiting / Setup Pending". eText
								// is not shown on this path.
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting For" + "\r\n" + "Device";
								if ((dr[18] != DBNull.Value)&&(dr[18].ToString()=="1"))
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting" + "\r\n" + "Setup Pending";
								}
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = System.Drawing.Color.White;
								
								// Skips the countdown and bar for this sensor. The next row is
								// handled normally.
								continue;
							}
							// Interval in seconds between expected readings, the product of the
							// two columns. For example, 30 × 4 = 120 seconds.
							SamplePeriod = (int)dr[6] * (int)dr[17];
							
							DateTime dt = DateTime.Now;
							TimeSpan ts = dt.Subtract(Lastread);
							// Seconds left until the next reading is due, negative once it is
							// overdue. With a period of 120 and 45 seconds since the last reading,
							// timespend = 75. With 130 seconds since, timespend = -10.
							int timespend = SamplePeriod - Convert.ToInt32(ts.TotalSeconds);
							int drawwidth = Convert.ToInt32(SamplePeriod);
							
							// The floor of 10 keeps drawwidth / 10 at least 1, so the blockwidth
							// division below never divides by zero, even for a period of 0.
							if ((drawwidth < 10))
							{
								drawwidth = 10;
							}
							int samplecount = 0;
							// samplecount is 0 here, so the label always reads like "75 sec (0)".
							// It can show a negative count once overdue.
							innerPanel.Controls["sensor_" + dr[4]].Controls["nextread_" + dr[4]].Text = (timespend).ToString() + " sec (" + samplecount + ")";
							int blockwidth = 0;
							// While the connect label reads "Data Arriving", set by other code,
							// the bar and status are left as they are for this tick.
							if (innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text != "Data Arriving")
							{
								if ((timespend > 0))
								{
									// Integer division gives the elapsed share in tenths of the
									// period. With drawwidth 120 and timespend 75: (120 − 75) / 12
									// = 3. It is clamped to 1..10, so the green fill is between 5
									// and 50 pixels wide.
									blockwidth = Convert.ToInt32((((drawwidth - timespend) / (drawwidth / 10))));
									if ((blockwidth < 1))
									{
										blockwidth = 1;
									}
									else if ((blockwidth > 10))
									{
										blockwidth = 10;
									}
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
									// Green frame while a reading is still due in the future.
									// Refresh repaints the frame with it before the fill widths
									// change.
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = WiFi_TH.Properties.Resources.greenprogressframe;
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
									// Five pixels per tenth, so a full period fills the 50-pixel
									// bar. Orange and red fills are hidden so only green shows.
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
									// Despite the variable's name, this is the green fill.
									// Bringing it to the front keeps it above the hidden siblings.
									System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
									// Status text is built in layers: "Connected", then eText on a
									// new line if any, then "Setup Pending" on a further line when
									// dr[18] is "1".
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
									if (eText != "")
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
									}
									if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
									}
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
									rdColPB.BringToFront();
								}
								else if ((timespend == 0))
								{
									// The reading is due exactly now, so the green bar is drawn
									// full at 50 pixels with the same status as above.
									blockwidth = 10;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = WiFi_TH.Properties.Resources.greenprogressframe;
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
									System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
									if (eText != "")
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
									}
									if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
									}
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
									rdColPB.BringToFront();
								}
								else if ((timespend < 0))
								{
									// Alert rows are treated as 40 seconds overdue whatever the
									// real delay, which after the sign flip sends them to the
									// most-overdue branch. There their one-minute limit applies to
									// the real time past due.
									if (dr[26].ToString().ToLower().Contains("alert"))
									{
										timespend = -40;
									}
									// Flips the sign, so timespend now holds seconds overdue. For
									// example, -13 becomes 13.
									timespend = timespend-(2*timespend);
									
									if ((timespend <= 20))
									{
										// Both sides are the same integer quotient, so the body
										// runs for every overdue value from 1 to 20.
										if ((timespend / 2== Convert.ToInt32( (timespend / 2))))
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = true;
											
											// Green stays full underneath. The orange fill then
											// grows over it by 5 pixels per 2 seconds overdue.
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 50;
											
											// 13 seconds overdue gives 5 × (13 / 2) = 30 pixels.
											// 20 seconds gives the full 50. One second gives 0.
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Width = Convert.ToInt32(5 * (timespend / 2));
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
											System.Windows.Forms.PictureBox orColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]];
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
											
											// Raising the orange fill puts it on top of the full
											// green one, so the bar reads orange up to its width.
											orColPB.BringToFront();
										}
									}
									else if ((timespend <= 30))
									{
										// Maps 21..30 seconds overdue onto 1..10 by subtracting
										// tens. For example, 25 goes to 15 and then to 5.
										int adjTimespend = timespend;
										
										do
										{
											adjTimespend = adjTimespend - 10;
										} while (!(adjTimespend <= 10));
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = true;
										// Orange frame for 21–30 seconds overdue. Orange is now
										// full and red grows over it.
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = WiFi_TH.Properties.Resources.orangeprogressframe;
										
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Width = 50;
										// 5 pixels per step, so 25 seconds overdue gives 5 × 5 =
										// 25 pixels of red.
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Width = Convert.ToInt32(5 * adjTimespend);
										System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]];
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
										if (eText != "")
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
										}
										if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
										}
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
										
										rdColPB.BringToFront();
									}
									else
									{
										// More than 30 seconds overdue, which includes every alert
										// row. All fills show and red covers the whole bar.
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = WiFi_TH.Properties.Resources.redprogressframe;
										
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Width = 50;
										System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]];
										rdColPB.BringToFront();
										
										System.TimeSpan TS1 = new System.TimeSpan();
										// Time past the moment the reading was due. With a last
										// read at 10:00:00 and a period of 300 seconds, the
										// reading was due at 10:05:00. At 10:21:00 TS1 is 16
										// minutes.
										TS1 = System.DateTime.Now.Subtract(Lastread.AddSeconds(SamplePeriod));
										
										// Minutes allowed past due before Not Connected: 1 for
										// alert rows, 30 when the period exceeds an hour,
										// otherwise 15. lastr_Alarm is set afresh for each row
										// that reaches this point.
										if (dr[26].ToString().ToLower().Contains("alert"))
										{
											lastr_Alarm = 1;
										}
										else if (SamplePeriod>3600)
										{
											lastr_Alarm = 30;
										}
										else
										{
											lastr_Alarm = 15;
										}
										// Past the limit the sensor is reported "Not Connected" in
										// red. Below it the bar stays red but the text falls back
										// to waiting.
										if (TS1.TotalMinutes > lastr_Alarm)
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Not Connected";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString()=="1"))
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = System.Drawing.Color.Red;
										}
										else
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting For" + "\r\n" + "Device";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
											{
												// When dr[18] is "1" the waiting text is replaced
												// outright, so eText added above is dropped.
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting" + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = System.Drawing.Color.White;
										}
									}
								}
							}
							
							// Overwritten at the top of the next row before it is read again, so
							// it carries nothing between rows.
							Lastread = System.DateTime.Now;
						}
					}
					else
					{
						// Second card variant. The bar stays full green while a reading is late up
						// to the offline limit, and turns red only once that limit is passed.
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							string eText = "";
							if (Convert.ToByte(dr["errorcode"]) == 3)
							{
								eText = "Connect Probe";
							}
							else if (Convert.ToByte(dr["errorcode"]) == 2)
							{
								eText = "Reading Error";
							}
							else if (Convert.ToByte(dr["errorcode"]) == 4)
							{
								eText = "Waiting";
							}
							else if (Convert.ToByte(dr["resetalarm"]) == 1)
							{
								if (dr[26].ToString().ToLower().Contains("alert"))
								{
									eText = "Alarm Mute Pending";
								}
								else
								{
									eText = "Alarm Reset Pending";
								}
							}
							
							// Here every row whose dr[18] is not "1" takes fresh period and sample
							// count values, which is wider than the "2"/"3" test in the other
							// variant. A null dr[18] also qualifies, since its text is empty.
							if ((dr[18].ToString()!="1"))
							{
								foreach (DataRow dr2 in ds3.Tables[0].Rows)
								{
									if (Convert.ToInt32(dr2[0]) == Convert.ToInt32(dr[0]))
									{
										dr.BeginEdit();
										dr[6] = dr2[1];
										dr[17] = dr2[2];
										dr.EndEdit();
										break;
									}
								}
							}
							
							
							lastr = innerPanel.Controls["sensor_" + dr[4]].Controls["lastread_" + dr[4]].Text;
							if (lastr != "")
							{
								Lastread = Convert.ToDateTime(lastr);
							}
							else
							{
								// Unlike the other variant, eText is added under "Waiting For
								// Device". A "1" in dr[18] still replaces the whole text.
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting For" + "\r\n" + "Device";
								if (eText != "")
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
								}
								if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting" + "\r\n" + "Setup Pending";
								}
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = System.Drawing.Color.White;
								
								continue;
							}
							SamplePeriod = (int)dr[6] * (int)dr[17];
							
							DateTime dt = DateTime.Now;
							TimeSpan ts = dt.Subtract(Lastread);
							int timespend = SamplePeriod - Convert.ToInt32(ts.TotalSeconds);
							int drawwidth = Convert.ToInt32(SamplePeriod);
							
							if ((drawwidth < 10))
							{
								drawwidth = 10;
							}
							int samplecount = 0;
							int blockwidth = 0;
							// Same countdown label as the other variant, written before the "Data
							// Arriving" check, so it updates even while data is arriving.
							innerPanel.Controls["sensor_" + dr[4]].Controls["nextread_" + dr[4]].Text = (timespend).ToString() + " sec (" + samplecount + ")";
							if (innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text != "Data Arriving")
							{
								if ((timespend > 0))
								{
									blockwidth = Convert.ToInt32((((drawwidth - timespend) / (drawwidth / 10))));
									if ((blockwidth < 1))
									{
										blockwidth = 1;
									}
									else if ((blockwidth > 10))
									{
										blockwidth = 10;
									}
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
									// Frame images come from Config.getImg by name in this
									// variant, not from the compiled resources.
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("greenprogressframe");
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
									System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
									if (eText != "")
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
									}
									if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
									}
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
									rdColPB.BringToFront();
								}
								else if ((timespend == 0))
								{
									blockwidth = 10;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("greenprogressframe");
									
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
									innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
									System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
									if (eText != "")
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
									}
									if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
									{
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
									}
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
									rdColPB.BringToFront();
								}
								else if ((timespend < 0))
								{
									if (dr[26].ToString().ToLower().Contains("alert"))
									{
										timespend = -40;
									}
									timespend = timespend-(2*timespend);
									
									// Overdue by up to 20 seconds still draws a full green bar
									// with "Connected". orColPB is the green fill here.
									if ((timespend <= 20))
									{
										if ((timespend / 2== Convert.ToInt32( (timespend / 2))))
										{
											blockwidth = 10;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("greenprogressframe");
											
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
											System.Windows.Forms.PictureBox orColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
											
											orColPB.BringToFront();
										}
									}
									else if ((timespend <= 30))
									{
										// 21–30 seconds overdue is also drawn as a full green bar.
										// adjTimespend is not used for any width in this variant.
										int adjTimespend = timespend;
										
										do
										{
											adjTimespend = adjTimespend - 10;
										} while (!(adjTimespend <= 10));
										blockwidth = 10;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("greenprogressframe");
										
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
										innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
										System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]];
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
										if (eText != "")
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
										}
										if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
										}
										innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
										
										rdColPB.BringToFront();
									}
									else
									{
										System.TimeSpan TS1 = new System.TimeSpan();
										// Same past-due measure and per-row limit rule as in the
										// first variant.
										TS1 = System.DateTime.Now.Subtract(Lastread.AddSeconds(SamplePeriod));
										
										if (dr[26].ToString().ToLower().Contains("alert"))
										{
											lastr_Alarm = 1;
										}
										else if (SamplePeriod>3600)
										{
											lastr_Alarm = 30;
										}
										else
										{
											lastr_Alarm = 15;
										}
										// Past the limit, the bar turns fully red and the text
										// reads "Not Connected" in red.
										if (TS1.TotalMinutes > lastr_Alarm)
										{
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("redprogressframe");
											
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Width = 50;
											System.Windows.Forms.PictureBox rdColPB = (PictureBox)innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]];
											rdColPB.BringToFront();
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Not Connected";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = System.Drawing.Color.Red;
										}
										else
										{
											// Within the limit, the sensor is still shown as
											// connected with a full green bar.
											blockwidth = 10;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Visible = true;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].BackgroundImage = Config.getImg("greenprogressframe");
											
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Refresh();
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalgr_" + dr[4]].Width = 5 * blockwidth;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalor_" + dr[4]].Visible = false;
											innerPanel.Controls["sensor_" + dr[4]].Controls["nextreadbar_" + dr[4]].Controls["nextreadvalrd_" + dr[4]].Visible = false;
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
											if (eText != "")
											{
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
											}
											if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
											{
												// Replaces the text outright, so any eText line is
												// dropped when dr[18] is "1".
												innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected" + "\r\n" + "Setup Pending";
											}
											innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
										}
									}
								}
							}
							
							// Reassigned from the label on the next row before any use.
							Lastread = System.DateTime.Now;
						}
					}
				}
				catch (Exception exc)
				{
					
				}
			}
			else
			{
				// Grid view draws no bars. It only sets the connect label for each row, and
				// nothing here catches a failure.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Grid view has no resetalarm messages. Only errorcode 3, 2 or 4 add a line.
					string eText = "";
					if (Convert.ToByte(dr["errorcode"]) == 3)
					{
						eText = "Connect Probe";
					}
					else if (Convert.ToByte(dr["errorcode"]) == 2)
					{
						eText = "Reading Error";
					}
					else if (Convert.ToByte(dr["errorcode"]) == 4)
					{
						eText = "Waiting";
					}
					
					// Same copy rule as the second card variant: every dr[18] other than "1".
					if (dr[18].ToString()!="1")
					{
						foreach (DataRow dr2 in ds3.Tables[0].Rows)
						{
							if (Convert.ToInt32(dr2[0]) == Convert.ToInt32(dr[0]))
							{
								dr.BeginEdit();
								dr[6] = dr2[1];
								dr[17] = dr2[2];
								dr.EndEdit();
								break;
							}
						}
					}
					
					lastr = innerPanel.Controls["sensor_" + dr[4]].Controls["lastread_" + dr[4]].Text;
					if (lastr != "")
					{
						// Parsed with the current culture. A label text that does not parse throws
						// out of the handler, since there is no try on this path.
						Lastread = Convert.ToDateTime(lastr);
					}
					else
					{
						// Without a label time, the row's own dr[7] stands in. This must be a
						// DateTime, or the cast throws.
						Lastread = (DateTime)dr[7];
					}
					SamplePeriod = (int)dr[6] * (int)dr[17];
					
					DateTime dt = DateTime.Now;
					TimeSpan ts = dt.Subtract(Lastread);
					// Same remaining-seconds measure as in card view. drawwidth is computed but
					// only timespend decides the outcome below.
					int timespend = SamplePeriod - Convert.ToInt32(ts.TotalSeconds);
					int drawwidth = Convert.ToInt32(SamplePeriod);
					if ((drawwidth < 10))
					{
						drawwidth = 10;
					}
					
					// Due now or in the future: "Connected" in green plus any eText and "Setup
					// Pending" lines.
					if ((timespend >= 0))
					{
						innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
						if (eText != "")
						{
							innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
						}
						if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
						{
							innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
						}
						innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].ForeColor = gr;
					}
					else if ((timespend < 0))
					{
						
						// Seconds overdue. Unlike card view, alert rows are not forced to 40 here.
						timespend = timespend-(2*timespend);
						
						if ((timespend <= 20))
						{
							if ((timespend / 2== Convert.ToInt32( (timespend / 2))))
							{
								// 1–20 seconds overdue keeps "Connected" text but sets no colour,
								// so the label keeps its previous colour.
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
								if (eText != "")
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
								}
								if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
								}
							}
						}
						else if ((timespend <= 30))
						{
							int adjTimespend = timespend;
							
							do
							{
								adjTimespend = adjTimespend - 10;
							} while (!(adjTimespend <= 10));
							// 21–30 seconds overdue is handled like 1–20: connected text, colour
							// unchanged.
							innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Connected";
							if (eText != "")
							{
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
							}
							if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
							{
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
							}
						}
						else
						{
							
							System.TimeSpan TS1 = new System.TimeSpan();
							TS1 = System.DateTime.Now.Subtract(Lastread.AddSeconds(SamplePeriod));
							
							// Alert rows get no one-minute limit in grid view. The limit starts at
							// 15 minutes for the tick and becomes 30 for periods over an hour.
							if (SamplePeriod>3600)
							{
								lastr_Alarm = 30;
							}
							if (TS1.TotalMinutes > lastr_Alarm)
							{
								// Past the limit the text becomes "Not Connected". No colour is
								// set in grid view.
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Not Connected";
								if (eText != "")
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
								}
								if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + "Setup Pending";
								}
							}
							else
							{
								// Overdue but within the limit: waiting text. When dr[18] is "1"
								// it is replaced by "Waiting / Setup Pending".
								innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting For" + "\r\n" + "Device";
								if (eText != "")
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text + "\r\n" + eText;
								}
								if ((dr[18] != DBNull.Value)&&(dr[18].ToString() == "1"))
								{
									innerPanel.Controls["sensor_" + dr[4]].Controls["connect_" + dr[4]].Text = "Waiting" + "\r\n" + "Setup Pending";
								}
							}
						}
					}
				}
			}
		}
	}
	
}
