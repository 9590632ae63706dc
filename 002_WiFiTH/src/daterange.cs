/*
 * Lets the user pick a date range for one sensor on a twelve-month bar, lists the logged data
 * files that overlap that range, and opens a graph tool for a clicked file. On load, getReadings
 * scans the software's folder in the user's documents for this sensor's .sdf or .txt files. It
 * fills the fileSets table from dates parsed out of each file name and records the overall data
 * span. Load then lays out the bar so the data end falls in its sixth month, and places the two
 * arrows. The arrows move over 48 quarter-month steps (days 1, 8, 16 and 24), and showRange turns
 * their values into dates through datepanelval, yearval1 and yearval2, which the month buttons
 * shift. startdateval and enddateval are shared state: they first hold the data span, and
 * showRange then overwrites them with the selected range, which showresults uses to rebuild the
 * clickable list.
 */
using MB.Controls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WiFi_TH
{
	public class daterange : Form
	{
		/// <summary>
		/// Owning window: Shown unfreezes its ff, and Back calls its hidedaterange.
		/// </summary>
		private outerwin m_parent;

		private int startval = -1;

		private int endval = -1;

		/// <summary>
		/// Arrow values that showRange last handled, so it can skip calls where neither arrow
		/// moved.
		/// </summary>
		private int oldstartval = -1;

		private int oldendval = -1;

		private DataSet results = new DataSet();

		/// <summary>
		/// getReadings sets this to the earliest file start; showRange later overwrites it with the
		/// selected start, a date at midnight.
		/// </summary>
		private DateTime startdateval = default(DateTime);

		/// <summary>
		/// getReadings sets this to the latest file end; showRange later overwrites it with the
		/// selected end.
		/// </summary>
		private DateTime enddateval = default(DateTime);

		/// <summary>
		/// Ratio of datepanel's width to the 720 px design width; every design pixel value in this
		/// form is multiplied by it.
		/// </summary>
		private double scaleval = 1.0;

		private ArrayList gaps = new ArrayList();

		/// <summary>
		/// One table of data files, whose columns Load creates before getReadings fills it.
		/// </summary>
		private DataSet fileSets = new DataSet();

		private Panel s_arrowover;

		private Panel e_arrowover;

		/// <summary>
		/// In database mode this is a key for the address lookup; in text mode it is matched inside
		/// file names.
		/// </summary>
		private long sensorid;

		/// <summary>
		/// Calendar month (1-12) at the bar's left edge; Load sets it and the month buttons step it
		/// with wrap-around.
		/// </summary>
		private int datepanelval;

		/// <summary>
		/// Year shown for the bar's months up to December.
		/// </summary>
		private int yearval1;

		/// <summary>
		/// Year used for bar months that wrap past December.
		/// </summary>
		private int yearval2;

		/// <summary>
		/// While true, the arrows' ValueChanged handler does nothing.
		/// </summary>
		private bool ignoreit;

		/// <summary>
		/// True between an arrow's MouseDown and MouseUp, so showRange runs in its light mode
		/// during a drag.
		/// </summary>
		private bool mouseDownVal;

		private DateTime startDateVal;

		private DateTime endDateVal;

		private IContainer components;

		private Label label2;

		private Panel datepanel;

		private PictureBox selectionbar;

		private Label startdatelab;

		private Label yearlab;

		private Label yearlab2;

		private PictureBox monthup;

		private PictureBox monthdown;

		private Label dayslab;

		private PictureBox pictureBox5;

		private CheckBox tempon;

		private CheckBox humidon;

		private CheckBox dewon;

		private Label enddatelab;

		private ColorSlider endarrow;

		private ColorSlider startarrow;

		private PictureBox backbut;

		private Panel panel1;

		private Label noreadings;

		private Label label1;

		/// <summary>
		/// Hidden marker of the data span; only its Left and Width are read, by Load.
		/// </summary>
		private Label dataline;

		private CustomControls.CustomScrollbar customScrollbar1;

		private Panel panel2;

		/// <summary>
		/// Overlay asking the user to close the graph tool; it is shown while the tool runs in
		/// database mode.
		/// </summary>
		private BlueActivity.Controls.AlphaGradientPanel diffpanel;

		private BlueActivity.Controls.ColorWithAlpha colorWithAlpha1;

		private Label label3;

		/// <summary>
		/// Takes the parent window and the sensor id that getReadings uses to find files.
		/// InitializeComponent must run first, because the Config colours and images then replace
		/// the designer defaults on the year label, the arrow thumbs, the month buttons, the
		/// scrollbar and the selection bar.
		/// </summary>
		public daterange(outerwin outr, long senid)
		{
			this.InitializeComponent();
			// Turns on user painting with optimized double buffering, so the form is drawn
			// off-screen and copied to the screen in one step.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.m_parent = outr;
			this.sensorid = senid;
			base.BackgroundImage = new Bitmap(WiFi_TH.Properties.Resources.backgroundbig);
			base.BackgroundImageLayout = ImageLayout.Stretch;
			this.yearlab.BackColor = Config.getColour();
			this.endarrow.ThumbInnerColor = Config.getColour();
			this.endarrow.ThumbOuterColor = Config.getColour();
			this.endarrow.ThumbPenColor = Config.getColour();
			this.startarrow.ThumbInnerColor = Config.getColour();
			this.startarrow.ThumbOuterColor = Config.getColour();
			this.startarrow.ThumbPenColor = Config.getColour();
			this.monthdown.Image = Config.getImg("leftarrow");
			this.monthup.Image = Config.getImg("rightarrow");
			this.customScrollbar1.DownArrowImage = Config.getImg("scdownarrow");
			this.customScrollbar1.UpArrowImage = Config.getImg("scuparrow");
			this.customScrollbar1.ThumbBottomImage = Config.getImg("scThumbBottom");
			this.customScrollbar1.ThumbTopImage = Config.getImg("scThumbTop");
			this.customScrollbar1.ThumbBottomSpanImage = Config.getImg("scThumbSpanBottom");
			this.customScrollbar1.ThumbTopSpanImage = Config.getImg("scThumbSpanTop");
			this.customScrollbar1.ThumbMiddleImage = Config.getImg("scThumbMiddle");
			this.selectionbar.Image = Config.getImg("greenblob");
		}

		/// <summary>
		/// Maps the custom scrollbar's value onto panel1. AutoScrollPosition is set with a positive
		/// Y, although reading it returns zero or a negative Y. DoEvents lets the panel repaint
		/// while the thumb is dragged.
		/// </summary>
		private void customScrollbar1_Scroll(object sender, EventArgs e)
		{
			this.panel1.AutoScrollPosition = new Point(0, this.customScrollbar1.Value);
			this.customScrollbar1.Invalidate();
			Application.DoEvents();
		}

		/// <summary>
		/// Syncs customScrollbar1 with panel1 after the list changes. The bar is shown only when
		/// the content height (DisplayRectangle) is larger than the visible panel. Maximum is the
		/// content height less 100, and Value is the absolute scroll offset, because
		/// AutoScrollPosition.Y reads as zero or negative.
		/// </summary>
		public void refreshScroll()
		{
			if (this.panel1.Height >= this.panel1.DisplayRectangle.Height)
			{
				this.customScrollbar1.Visible = false;
			}
			else
			{
				this.customScrollbar1.Visible = true;
				this.customScrollbar1.BringToFront();
			}
			Point position = this.panel1.AutoScrollPosition;
			position.X = this.panel1.AutoScrollPosition.X;
			position.Y = this.panel1.AutoScrollPosition.Y;
			this.customScrollbar1.Minimum = 0;
			this.customScrollbar1.Maximum = this.panel1.DisplayRectangle.Height - 100;
			this.customScrollbar1.Value = Math.Abs(this.panel1.AutoScrollPosition.Y);
		}

		/// <summary>
		/// Builds the fileSets schema before getReadings runs, because getReadings writes into
		/// Tables[0]. Only when at least one file was added does it shape the arrows, choose the
		/// bar, set the year labels and place the arrows. With no data the form keeps its designer
		/// layout and the list stays empty.
		/// </summary>
		private void daterange_Load(object sender, EventArgs e)
		{
			// For example, a 1080 px panel gives 1.5, so a 60 px month becomes 90 px.
			this.scaleval = (double)this.datepanel.Width / 720.0;
			// Column indexes are 0 start, 1 end, 2 reading count, 3 full path, 4 id and 5 latest
			// flag. Other methods read them by index, so their order matters.
			this.fileSets.Tables.Add();
			DataColumn column = new DataColumn("startdate", Type.GetType("System.DateTime"));
			DataColumn column2 = new DataColumn("enddate", Type.GetType("System.DateTime"));
			DataColumn column3 = new DataColumn("noreads", Type.GetType("System.Int32"));
			DataColumn column4 = new DataColumn("filename", Type.GetType("System.String"));
			DataColumn column5 = new DataColumn("id", Type.GetType("System.Int32"));
			DataColumn column6 = new DataColumn("latest", Type.GetType("System.Int32"));
			this.fileSets.Tables[0].Columns.Add(column);
			this.fileSets.Tables[0].Columns.Add(column2);
			this.fileSets.Tables[0].Columns.Add(column3);
			this.fileSets.Tables[0].Columns.Add(column4);
			this.fileSets.Tables[0].Columns.Add(column5);
			this.fileSets.Tables[0].Columns.Add(column6);
			if (this.getReadings())
			{
				// Sorting on latest first puts the newest current file after every closed file in
				// the list that showresults builds.
				this.fileSets.Tables[0].DefaultView.Sort = "latest ASC, startdate ASC, enddate ASC";
				this.fileSets.Tables[0].DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
				this.ignoreit = true;
				GraphicsPath graphicsPath = new GraphicsPath();
				// The end thumb is a down-pointing triangle nine tenths of the slider height (15
				// of 17 px at design size); endarrow sits directly above the bar.
				Size size = new Size(this.endarrow.ThumbSize, this.endarrow.Height * 9 / 10);
				Point[] points = new Point[]
				{
					new Point(0, 0),
					new Point(size.Width, 0),
					new Point(size.Width / 2, size.Height)
				};
				graphicsPath.AddPolygon(points);
				this.endarrow.ThumbCustomShape = graphicsPath;
				// The start thumb is the same triangle turned upward, for startarrow, which sits
				// under the bar.
				graphicsPath = new GraphicsPath();
				size = new Size(this.endarrow.ThumbSize, this.endarrow.Height * 9 / 10);
				Point[] points2 = new Point[]
				{
					new Point(0, size.Height),
					new Point(size.Width, size.Height),
					new Point(size.Width / 2, 0)
				};
				graphicsPath.AddPolygon(points2);
				this.startarrow.ThumbCustomShape = graphicsPath;
				DateTime value = this.startdateval;
				DateTime value2 = this.enddateval;
				DateTime value3 = default(DateTime);
				TimeSpan timeSpan = value2.Subtract(value);
				value3 = value2;
				// Picks the bar so that the month of the data end is the sixth month shown;
				// datepanelval is the calendar month at the bar's left edge. For an end in January
				// it is 8, so the bar runs August to July. yearlab then covers the five months of
				// the first year, 5 × 60 = 300 design px, and yearlab2 covers the rest less a 1 px
				// gap (419).
				switch (value3.Month)
				{
				case 1:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar8;
					this.datepanelval = 8;
					this.yearlab.Width = Convert.ToInt32(300.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(419.0 * this.scaleval);
					break;
				case 2:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar9;
					this.datepanelval = 9;
					this.yearlab.Width = Convert.ToInt32(240.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(479.0 * this.scaleval);
					break;
				case 3:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar10;
					this.datepanelval = 10;
					this.yearlab.Width = Convert.ToInt32(180.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(539.0 * this.scaleval);
					break;
				case 4:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar11;
					this.datepanelval = 11;
					this.yearlab.Width = Convert.ToInt32(120.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(599.0 * this.scaleval);
					break;
				case 5:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar12;
					this.datepanelval = 12;
					this.yearlab.Width = Convert.ToInt32(60.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(659.0 * this.scaleval);
					break;
				case 6:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar;
					this.datepanelval = 1;
					this.yearlab.Width = Convert.ToInt32(720.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = 0;
					break;
				case 7:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar2;
					this.datepanelval = 2;
					this.yearlab.Width = Convert.ToInt32(660.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(60.0 * this.scaleval);
					break;
				case 8:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar3;
					this.datepanelval = 3;
					this.yearlab.Width = Convert.ToInt32(600.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(120.0 * this.scaleval);
					break;
				case 9:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar4;
					this.datepanelval = 4;
					this.yearlab.Width = Convert.ToInt32(540.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(180.0 * this.scaleval);
					break;
				case 10:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar5;
					this.datepanelval = 5;
					this.yearlab.Width = Convert.ToInt32(480.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(240.0 * this.scaleval);
					break;
				case 11:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar6;
					this.datepanelval = 6;
					this.yearlab.Width = Convert.ToInt32(420.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(300.0 * this.scaleval);
					break;
				case 12:
					this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar7;
					this.datepanelval = 7;
					this.yearlab.Width = Convert.ToInt32(360.0 * this.scaleval);
					this.yearlab2.Left = this.yearlab.Right + 1;
					this.yearlab2.Width = Convert.ToInt32(360.0 * this.scaleval);
					break;
				}
				// Going back 150 days from the data end gives the first year, and 360 days after
				// that gives the second. For an end on 15 Jan 2012 these dates are 18 Aug 2011 and
				// 12 Aug 2012, so the labels read 2011 and 2012.
				value3 = value3.AddDays(-150.0);
				this.yearval1 = value3.Year;
				this.yearlab.Text = this.yearval1.ToString();
				value3 = value3.AddDays(360.0);
				this.yearval2 = value3.Year;
				this.yearlab2.Text = this.yearval2.ToString();
				this.ignoreit = false;
				// getdatagaps depends on datepanelval and yearval1 set just above, and it
				// positions dataline, which the end-arrow placement below reads.
				this.getdatagaps();
				if (timeSpan.TotalDays > 7.0)
				{
					// For spans over a week, the end arrow is placed just right of the data end
					// derived by getdatagaps in the bar's 720 design px, 15 to each of the 48 steps
					// at any scale. For example, a right edge of 300 gives 307 / 15 = 20 by integer
					// division, so end = 21 and start = 20.
					int num = this.dataline.Left + this.dataline.Width + 7;
					int num2 = 720 / 48;
					this.endarrow.Value = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(num / num2, CultureInfo.InvariantCulture))) + 1;
					this.startarrow.Value = this.endarrow.Value - 1;
				}
				else
				{
					// For a span of a week or less, step 21 is day 1 of the sixth bar month, which
					// holds the data end, and step 25 is day 1 of the month after it.
					this.startarrow.Value = 21;
					this.endarrow.Value = 25;
				}
				// true forces a full refresh even if the arrow values equal the last handled ones.
				this.showRange(true);
			}
		}

		/// <summary>
		/// Fills fileSets from the sensor's files and returns true when at least one row was added,
		/// with startdateval set to the earliest start and enddateval to the latest end. Tables[0]
		/// must already exist with Load's six columns. Files whose name contains current are only
		/// collected during the scan; afterwards the most recently written one is parsed like the
		/// others, so at most one current file is listed.
		/// </summary>
		public bool getReadings()
		{
			bool result = false;
			// Holds the path and last write time of each current file, so the newest one can be
			// picked after the scan.
			DataTable dataTable = new DataTable();
			DataColumn column = new DataColumn("flname", Type.GetType("System.String"));
			DataColumn column2 = new DataColumn("datemod", Type.GetType("System.DateTime"));
			dataTable.Columns.Add(column);
			dataTable.Columns.Add(column2);
			// Database mode finds .sdf files by the sensor's address; text mode finds .txt files
			// by the sensor id.
			if (globalclass.useSQL)
			{
				this.fileSets.Tables[0].Rows.Clear();
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				string path = Path.Combine(folderPath, Config.softwarename);
				string[] files = Directory.GetFiles(path, "*.sdf", SearchOption.TopDirectoryOnly);
				string a = "";
				int num = 0;
				string text = "";
				// If the query throws or returns null, the exception is swallowed and a stays
				// empty. The name filter below then reduces to containing sensor and not
				// oldsensor. Dots in the address become dashes before matching.
				OleDbCommand oleDbCommand = new OleDbCommand("SELECT macaddress from sensors where sensorid = @sensorid", globalclass.dbconn);
				oleDbCommand.Parameters.AddWithValue("@sensorid", this.sensorid);
				try
				{
					a = oleDbCommand.ExecuteScalar().ToString().Replace('.', '-');
				}
				catch
				{
				}
				oleDbCommand.Dispose();
				foreach (string text2 in files)
				{
					// Names are compared in lower case. A name holding oldsensor plus the address
					// is skipped, even though it also contains sensor plus the address.
					if (text2.ToLower().Contains("sensor" + a.ToLower()) && !text2.ToLower().Contains("oldsensor" + a.ToLower()))
					{
						if (text2.ToLower().Contains("current"))
						{
							DataRow dataRow = dataTable.Rows.Add();
							dataRow[0] = text2;
							dataRow[1] = File.GetLastWriteTime(text2);
							dataRow.AcceptChanges();
						}
						else
						{
							text = Path.GetFileName(text2);
							string[] array2 = text.Split(new char[]
							{
								'_'
							});
							// A usable name splits on '_' into at least 13 fields. Fields 1-3 are
							// the start day, month and year, 4-6 the start hour, minute and
							// second, and 7-12 the same for the end. For example, fields 05, 03,
							// 2011, 14, 30, 00 give 5 Mar 2011 14:30:00. Names with fewer fields
							// are skipped.
							if (array2.Length >= 13)
							{
								// The extension is stripped from the last field, so field 12
								// parses as a number when there are exactly 13 fields.
								array2[array2.Length - 1] = array2[array2.Length - 1].ToLower().Replace(".sdf", "");
								// Files with no readings are left out. num, and therefore the id
								// column, counts only added files, so ids run 1, 2, 3 and so on.
								int num2 = sqlBits.countReadings(text2);
								if (num2 > 0)
								{
									num++;
									DataRow dataRow2 = this.fileSets.Tables[0].NewRow();
									dataRow2[0] = new DateTime(Convert.ToInt32(array2[3]), Convert.ToInt32(array2[2]), Convert.ToInt32(array2[1]), Convert.ToInt32(array2[4]), Convert.ToInt32(array2[5]), Convert.ToInt32(array2[6]));
									dataRow2[1] = new DateTime(Convert.ToInt32(array2[9]), Convert.ToInt32(array2[8]), Convert.ToInt32(array2[7]), Convert.ToInt32(array2[10]), Convert.ToInt32(array2[11]), Convert.ToInt32(array2[12]));
									dataRow2[2] = num2;
									dataRow2[3] = text2;
									dataRow2[4] = num;
									// In this branch the path does not contain current, so neither
									// does the file name, and latest is always 0 here.
									if (text.ToLower().Contains("current"))
									{
										dataRow2[5] = 1;
									}
									else
									{
										dataRow2[5] = 0;
									}
									this.fileSets.Tables[0].Rows.Add(dataRow2);
									// The first added row sets both bounds; later rows only widen
									// them, towards an earlier start or a later end.
									if (!result)
									{
										result = true;
										this.startdateval = (DateTime)dataRow2[0];
										this.enddateval = (DateTime)dataRow2[1];
									}
									else
									{
										if (DateTime.Compare((DateTime)dataRow2[0], this.startdateval) < 0)
										{
											this.startdateval = (DateTime)dataRow2[0];
										}
										if (DateTime.Compare((DateTime)dataRow2[1], this.enddateval) > 0)
										{
											this.enddateval = (DateTime)dataRow2[1];
										}
									}
								}
							}
						}
					}
				}
				// Sorting the helper table by datemod descending puts the newest current file at
				// index 0. Only that file is parsed, and its id is one past the closed files.
				if (dataTable.Rows.Count > 0)
				{
					dataTable.DefaultView.Sort = "datemod DESC";
					DataView defaultView = dataTable.DefaultView;
					defaultView.Sort = "datemod DESC";
					DataRowView dataRowView = defaultView[0];
					DataRow row = dataRowView.Row;
					string text3 = row[0].ToString();
					text = Path.GetFileName(text3);
					string[] array2 = text.Split(new char[]
					{
						'_'
					});
					if (array2.Length >= 13)
					{
						array2[array2.Length - 1] = array2[array2.Length - 1].ToLower().Replace(".sdf", "");
						int num2 = sqlBits.countReadings(text3);
						if (num2 > 0)
						{
							num++;
							DataRow dataRow3 = this.fileSets.Tables[0].NewRow();
							dataRow3[0] = new DateTime(Convert.ToInt32(array2[3]), Convert.ToInt32(array2[2]), Convert.ToInt32(array2[1]), Convert.ToInt32(array2[4]), Convert.ToInt32(array2[5]), Convert.ToInt32(array2[6]));
							dataRow3[1] = new DateTime(Convert.ToInt32(array2[9]), Convert.ToInt32(array2[8]), Convert.ToInt32(array2[7]), Convert.ToInt32(array2[10]), Convert.ToInt32(array2[11]), Convert.ToInt32(array2[12]));
							dataRow3[2] = num2;
							dataRow3[3] = text3;
							dataRow3[4] = num;
							// Here the name does contain current, so this row gets latest 1 and
							// showresults lists it last.
							if (text.ToLower().Contains("current"))
							{
								dataRow3[5] = 1;
							}
							else
							{
								dataRow3[5] = 0;
							}
							this.fileSets.Tables[0].Rows.Add(dataRow3);
							if (!result)
							{
								result = true;
								this.startdateval = (DateTime)dataRow3[0];
								this.enddateval = (DateTime)dataRow3[1];
							}
							else
							{
								if (DateTime.Compare((DateTime)dataRow3[0], this.startdateval) < 0)
								{
									this.startdateval = (DateTime)dataRow3[0];
								}
								if (DateTime.Compare((DateTime)dataRow3[1], this.enddateval) > 0)
								{
									this.enddateval = (DateTime)dataRow3[1];
								}
							}
						}
					}
				}
			}
			else
			{
				this.fileSets.Tables[0].Rows.Clear();
				string folderPath2 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				string path2 = Path.Combine(folderPath2, Config.softwarename);
				string[] files2 = Directory.GetFiles(path2, "*.txt", SearchOption.TopDirectoryOnly);
				int num = 0;
				string text = "";
				foreach (string text2 in files2)
				{
					// The id must be followed by '_', so sensor 1 does not match the files of
					// sensor 12.
					if (text2.ToLower().Contains("sensor" + this.sensorid.ToString() + "_") && !text2.ToLower().Contains("oldsensor" + this.sensorid.ToString()))
					{
						// A failure on one file, such as a field that is not a number or an
						// invalid date, shows a message. It also writes a
						// datedebug_day_month_year_hour_minute.txt file next to the executable
						// with the error and both names, and the scan goes on with the next file.
						try
						{
							if (text2.ToLower().Contains("current"))
							{
								DataRow dataRow4 = dataTable.Rows.Add();
								dataRow4[0] = text2;
								dataRow4[1] = File.GetLastWriteTime(text2);
								dataRow4.AcceptChanges();
							}
							else
							{
								text = Path.GetFileName(text2);
								string[] array2 = text.Split(new char[]
								{
									'_'
								});
								if (array2.Length >= 13)
								{
									array2[array2.Length - 1] = array2[array2.Length - 1].ToLower().Replace(".txt", "");
									// TotalLines returns the line count less one, so a file with a
									// single line counts as no readings and is skipped.
									int num2 = this.TotalLines(text2);
									if (num2 > 0)
									{
										num++;
										DataRow dataRow5 = this.fileSets.Tables[0].NewRow();
										dataRow5[0] = new DateTime(Convert.ToInt32(array2[3]), Convert.ToInt32(array2[2]), Convert.ToInt32(array2[1]), Convert.ToInt32(array2[4]), Convert.ToInt32(array2[5]), Convert.ToInt32(array2[6]));
										dataRow5[1] = new DateTime(Convert.ToInt32(array2[9]), Convert.ToInt32(array2[8]), Convert.ToInt32(array2[7]), Convert.ToInt32(array2[10]), Convert.ToInt32(array2[11]), Convert.ToInt32(array2[12]));
										dataRow5[2] = num2;
										dataRow5[3] = text2;
										dataRow5[4] = num;
										if (text.ToLower().Contains("current"))
										{
											dataRow5[5] = 1;
										}
										else
										{
											dataRow5[5] = 0;
										}
										this.fileSets.Tables[0].Rows.Add(dataRow5);
										if (!result)
										{
											result = true;
											this.startdateval = (DateTime)dataRow5[0];
											this.enddateval = (DateTime)dataRow5[1];
										}
										else
										{
											if (DateTime.Compare((DateTime)dataRow5[0], this.startdateval) < 0)
											{
												this.startdateval = (DateTime)dataRow5[0];
											}
											if (DateTime.Compare((DateTime)dataRow5[1], this.enddateval) > 0)
											{
												this.enddateval = (DateTime)dataRow5[1];
											}
										}
									}
								}
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error reading files, please check the installation folder for a debug file (filename: datedebug...)", "Error Reading Files", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							DateTime now = DateTime.Now;
							StreamWriter streamWriter = new StreamWriter(string.Concat(new string[]
							{
								Application.StartupPath,
								"\\datedebug_",
								now.Day.ToString(),
								"_",
								now.Month.ToString(),
								"_",
								now.Year.ToString(),
								"_",
								now.Hour.ToString(),
								"_",
								now.Minute.ToString(),
								".txt"
							}), false, Encoding.Default);
							streamWriter.WriteLine("DATE ERROR:");
							streamWriter.WriteLine(ex.Message);
							streamWriter.WriteLine("Full fileName: " + text2.ToString());
							streamWriter.WriteLine("Just fileName: " + text.ToString());
							streamWriter.Close();
							streamWriter.Dispose();
						}
					}
				}
				if (dataTable.Rows.Count > 0)
				{
					dataTable.DefaultView.Sort = "datemod DESC";
					DataView defaultView = dataTable.DefaultView;
					defaultView.Sort = "datemod DESC";
					DataRowView dataRowView = defaultView[0];
					DataRow row = dataRowView.Row;
					string text3 = row[0].ToString();
					text = Path.GetFileName(text3);
					string[] array2 = text.Split(new char[]
					{
						'_'
					});
					if (array2.Length >= 13)
					{
						array2[array2.Length - 1] = array2[array2.Length - 1].ToLower().Replace(".txt", "");
						int num2 = this.TotalLines(text3);
						if (num2 > 0)
						{
							num++;
							DataRow dataRow6 = this.fileSets.Tables[0].NewRow();
							dataRow6[0] = new DateTime(Convert.ToInt32(array2[3]), Convert.ToInt32(array2[2]), Convert.ToInt32(array2[1]), Convert.ToInt32(array2[4]), Convert.ToInt32(array2[5]), Convert.ToInt32(array2[6]));
							dataRow6[1] = new DateTime(Convert.ToInt32(array2[9]), Convert.ToInt32(array2[8]), Convert.ToInt32(array2[7]), Convert.ToInt32(array2[10]), Convert.ToInt32(array2[11]), Convert.ToInt32(array2[12]));
							dataRow6[2] = num2;
							dataRow6[3] = text3;
							dataRow6[4] = num;
							if (text.ToLower().Contains("current"))
							{
								dataRow6[5] = 1;
							}
							else
							{
								dataRow6[5] = 0;
							}
							this.fileSets.Tables[0].Rows.Add(dataRow6);
							if (!result)
							{
								result = true;
								this.startdateval = (DateTime)dataRow6[0];
								this.enddateval = (DateTime)dataRow6[1];
							}
							else
							{
								if (DateTime.Compare((DateTime)dataRow6[0], this.startdateval) < 0)
								{
									this.startdateval = (DateTime)dataRow6[0];
								}
								if (DateTime.Compare((DateTime)dataRow6[1], this.enddateval) > 0)
								{
									this.enddateval = (DateTime)dataRow6[1];
								}
							}
						}
					}
				}
			}
			// Reduces files that share a start time to the one with the latest end. After sorting
			// by start and then end, a row whose start equals the previous row's and whose end is
			// later marks the previous row's id for removal. Three files starting 5 Mar 10:00 and
			// ending 6, 7 and 8 Mar leave only the one ending 8 Mar.
			this.fileSets.Tables[0].DefaultView.Sort = "startdate ASC, enddate ASC";
			DataView defaultView2 = this.fileSets.Tables[0].DefaultView;
			defaultView2.Sort = "startdate ASC, enddate ASC";
			int num3 = -1;
			// These 1970 values serve as the previous start and end before the first row is
			// compared.
			DateTime t = new DateTime(1970, 1, 1, 0, 0, 0);
			DateTime t2 = new DateTime(1970, 1, 1, 0, 0, 0);
			ArrayList arrayList = new ArrayList();
			for (int j = 0; j < defaultView2.Count; j++)
			{
				if (Convert.ToDateTime(defaultView2[j][0]) == t && Convert.ToDateTime(defaultView2[j][1]) > t2)
				{
					arrayList.Add(num3);
				}
				t = Convert.ToDateTime(defaultView2[j][0]);
				t2 = Convert.ToDateTime(defaultView2[j][1]);
				num3 = Convert.ToInt32(defaultView2[j][4]);
			}
			if (arrayList.Count > 0)
			{
				for (int k = 0; k < arrayList.Count; k++)
				{
					int num4 = -1;
					// Finds the row with the marked id by its position in Rows, deletes it and
					// stops at the first match; deleted rows drop out of the view, which shows
					// current rows.
					foreach (DataRow dataRow7 in this.fileSets.Tables[0].Rows)
					{
						num4++;
						if (Convert.ToInt32(dataRow7["id"]) == Convert.ToInt32(arrayList[k]))
						{
							this.fileSets.Tables[0].Rows[num4].Delete();
							break;
						}
					}
				}
			}
			// This returns false when no file matched. startdateval and enddateval then keep
			// default(DateTime).
			return result;
		}

		/// <summary>
		/// Counts the lines with ReadLine and subtracts one, so 121 lines give 120 and an empty
		/// file gives -1.
		/// </summary>
		private int TotalLines(string filePath)
		{
			int result;
			using (StreamReader streamReader = new StreamReader(filePath))
			{
				int num = 0;
				while (streamReader.ReadLine() != null)
				{
					num++;
				}
				result = num - 1;
			}
			return result;
		}

		/// <summary>
		/// Places the hidden dataline on the bar at 2 px per day, counted from the bar's first day.
		/// Left is the number of days from the bar start to startdateval, and Width is the number
		/// of days from startdateval to enddateval. For a bar starting 1 Aug 2011, data from 1 Oct
		/// to 31 Oct gives Left 122 and Width 60. The line always stays invisible; Load reads its
		/// Left and Width to place the end arrow.
		/// </summary>
		public void getdatagaps()
		{
			DateTime dateTime = default(DateTime);
			DateTime dateTime2 = default(DateTime);
			// The bar's first day is the 1st of month datepanelval in yearval1.
			switch (this.datepanelval)
			{
			case 1:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 1, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 12, 31);
				break;
			case 2:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 2, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 1, 31);
				break;
			case 3:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 3, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 2, 28);
				dateTime2 = dateTime2.AddDays(-1.0);
				break;
			case 4:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 4, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 3, 31);
				break;
			case 5:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 5, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 4, 30);
				break;
			case 6:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 6, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 5, 31);
				break;
			case 7:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 7, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 6, 30);
				break;
			case 8:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 8, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 7, 31);
				break;
			case 9:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 9, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 8, 31);
				break;
			case 10:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 10, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 9, 30);
				break;
			case 11:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 11, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 10, 31);
				break;
			case 12:
				dateTime = new DateTime(Convert.ToInt32(this.yearval1), 12, 1);
				dateTime2 = new DateTime(Convert.ToInt32(this.yearval2), 11, 30);
				break;
			}
			// When the month buttons call this after showRange has run, these fields hold the
			// selected range, not the data span.
			TimeSpan timeSpan = this.startdateval - dateTime;
			TimeSpan timeSpan2 = this.enddateval - this.startdateval;
			// If the data starts on or before the bar start, Left keeps its previous value; a zero
			// or negative span likewise leaves Width unchanged.
			if (timeSpan.TotalDays > 0.0)
			{
				this.dataline.Left = Convert.ToInt32(timeSpan.TotalDays * 2.0);
				this.dataline.Visible = false;
			}
			else
			{
				this.dataline.Visible = false;
			}
			if (timeSpan2.TotalDays > 0.0)
			{
				this.dataline.Width = Convert.ToInt32(timeSpan2.TotalDays * 2.0);
				this.dataline.Visible = false;
				return;
			}
			this.dataline.Visible = false;
		}

		/// <summary>
		/// Turns the two arrow values into dates and labels. It does any work only when an arrow
		/// moved since the last call or dodates is true. With dodates false, as during a drag, it
		/// updates the date labels and both date fields. With dodates true it also redraws the
		/// green selection bar, the day count and the file list.
		/// </summary>
		private void showRange(bool dodates)
		{
			if (this.oldstartval != this.startarrow.Value || this.oldendval != this.endarrow.Value || dodates)
			{
				this.oldstartval = this.startarrow.Value;
				this.oldendval = this.endarrow.Value;
				int num = -1;
				int num2 = -1;
				if (this.startarrow.Value > -1 && this.endarrow.Value > -1)
				{
					ColorSlider lowerSlider;
					ColorSlider upperSlider;
					Label label;
					Label label2;
					// Whichever arrow is further left supplies the start date. When the arrows
					// meet or cross, the end arrow and its label take the start role.
					if (this.startarrow.Value < this.endarrow.Value)
					{
						num = this.startarrow.Value;
						num2 = this.endarrow.Value;
						label = this.startdatelab;
						label2 = this.enddatelab;
						lowerSlider = this.startarrow;
						upperSlider = this.endarrow;
					}
					else
					{
						num = this.endarrow.Value;
						num2 = this.startarrow.Value;
						label = this.enddatelab;
						label2 = this.startdatelab;
						lowerSlider = this.endarrow;
						upperSlider = this.startarrow;
					}
					int num3 = -1;
					int num4 = -1;
					// Each bar month has four steps: 1-4 are bar month 1, 5-8 bar month 2, and so
					// on up to 45-48 for bar month 12.
					switch (num)
					{
					case 1:
					case 2:
					case 3:
					case 4:
						num3 = 1;
						break;
					case 5:
					case 6:
					case 7:
					case 8:
						num3 = 2;
						break;
					case 9:
					case 10:
					case 11:
					case 12:
						num3 = 3;
						break;
					case 13:
					case 14:
					case 15:
					case 16:
						num3 = 4;
						break;
					case 17:
					case 18:
					case 19:
					case 20:
						num3 = 5;
						break;
					case 21:
					case 22:
					case 23:
					case 24:
						num3 = 6;
						break;
					case 25:
					case 26:
					case 27:
					case 28:
						num3 = 7;
						break;
					case 29:
					case 30:
					case 31:
					case 32:
						num3 = 8;
						break;
					case 33:
					case 34:
					case 35:
					case 36:
						num3 = 9;
						break;
					case 37:
					case 38:
					case 39:
					case 40:
						num3 = 10;
						break;
					case 41:
					case 42:
					case 43:
					case 44:
						num3 = 11;
						break;
					case 45:
					case 46:
					case 47:
					case 48:
						num3 = 12;
						break;
					}
					// The step's place within its month picks the day: offsets 0-3 give days 1, 8,
					// 16 and 24. For step 22 the bar month is 6 and the offset is 22 - 21 = 1, so
					// the day is 8.
					int num5 = num - (num3 * 4 - 3);
					switch (num5)
					{
					case 0:
						num4 = 1;
						break;
					case 1:
						num4 = 8;
						break;
					case 2:
						num4 = 16;
						break;
					case 3:
						num4 = 24;
						break;
					}
					// Converts the bar month to a calendar month by adding datepanelval - 1,
					// wrapping past 12 into yearval2. With datepanelval 8, bar month 6 becomes 13,
					// which is January of yearval2, so step 22 reads 08-01 with that year.
					num3 += this.datepanelval - 1;
					int num6 = this.yearval1;
					if (num3 > 12)
					{
						num3 -= 12;
						num6 = this.yearval2;
					}
					// The label shows day-month-year, with the day and month padded to two digits.
					label.Text = num4.ToString().PadLeft(2, '0') + "-" + num3.ToString().PadLeft(2, '0') + "-" + num6.ToString();
					this.startdateval = new DateTime(num6, num3, num4);
					int num7 = -1;
					int num8 = -1;
					// The upper step uses the same table plus step 49, the right end of the bar;
					// endarrow's designer range is 2-49 and startarrow's is 1-48.
					switch (num2)
					{
					case 1:
					case 2:
					case 3:
					case 4:
						num7 = 1;
						break;
					case 5:
					case 6:
					case 7:
					case 8:
						num7 = 2;
						break;
					case 9:
					case 10:
					case 11:
					case 12:
						num7 = 3;
						break;
					case 13:
					case 14:
					case 15:
					case 16:
						num7 = 4;
						break;
					case 17:
					case 18:
					case 19:
					case 20:
						num7 = 5;
						break;
					case 21:
					case 22:
					case 23:
					case 24:
						num7 = 6;
						break;
					case 25:
					case 26:
					case 27:
					case 28:
						num7 = 7;
						break;
					case 29:
					case 30:
					case 31:
					case 32:
						num7 = 8;
						break;
					case 33:
					case 34:
					case 35:
					case 36:
						num7 = 9;
						break;
					case 37:
					case 38:
					case 39:
					case 40:
						num7 = 10;
						break;
					case 41:
					case 42:
					case 43:
					case 44:
						num7 = 11;
						break;
					case 45:
					case 46:
					case 47:
					case 48:
						num7 = 12;
						break;
					case 49:
						num7 = 1;
						break;
					}
					int num9 = num2 - (num7 * 4 - 3);
					int num10;
					switch (num9)
					{
					case 0:
						num8 = 1;
						break;
					case 1:
						num8 = 8;
						break;
					case 2:
						num8 = 16;
						break;
					case 3:
						num8 = 24;
						break;
					// Step 49 gives bar month 1 with offset 48, which maps to day 1.
					case 48:
						num8 = 1;
						break;
					}
					num7 += this.datepanelval - 1;
					num10 = this.yearval1;
					// Offset 48 keeps the month at datepanelval and moves to the next year, so
					// step 49 is day 1 of the bar's first month one year on. With datepanelval 8
					// and yearval1 2011 that is 01-08-2012. Other ends that wrap past 12 also use
					// yearval1 + 1.
					if (num7 > 12 || num9 == 48)
					{
						if (num9 != 48)
						{
							num7 -= 12;
						}
						num10++;
					}
					label2.Text = num8.ToString().PadLeft(2, '0') + "-" + num7.ToString().PadLeft(2, '0') + "-" + num10.ToString();
					// Each label is centred on its own arrow's thumb, whatever role that arrow
					// has. A step is 15 design px passed through Convert.ToInt32, which rounds
					// halves to even, so at scale 1.5 a step is 22 px.
					this.startdatelab.Left = this.startarrow.Left + this.startarrow.Value * Convert.ToInt32(15.0 * this.scaleval) - this.startdatelab.Width / 2;
					this.enddatelab.Left = this.endarrow.Left + (this.endarrow.Value - 1) * Convert.ToInt32(15.0 * this.scaleval) - this.enddatelab.Width / 2;
					this.enddateval = new DateTime(num10, num7, num8);
					// Only the full mode below redraws the bar and the list; a drag stops after
					// the labels.
					if (dodates)
					{
						if (this.startarrow.Value < this.endarrow.Value)
						{
							// The bar starts at the lower arrow's step, made relative to
							// datepanel, and spans the steps between the two arrows. The fixed
							// shift is 8 design px when startarrow is lower and 23 when endarrow
							// is.
							this.selectionbar.Left = lowerSlider.Left + lowerSlider.Value * Convert.ToInt32(15.0 * this.scaleval) - this.datepanel.Left - Convert.ToInt32(8.0 * this.scaleval);
							this.selectionbar.Width = (upperSlider.Value - lowerSlider.Value) * Convert.ToInt32(15.0 * this.scaleval);
						}
						else
						{
							this.selectionbar.Left = lowerSlider.Left + lowerSlider.Value * Convert.ToInt32(15.0 * this.scaleval) - this.datepanel.Left - Convert.ToInt32(23.0 * this.scaleval);
							this.selectionbar.Width = (upperSlider.Value - lowerSlider.Value) * Convert.ToInt32(15.0 * this.scaleval);
						}
						if (!this.selectionbar.Visible)
						{
							this.selectionbar.Visible = true;
						}
						this.startdatelab.Visible = true;
						this.enddatelab.Visible = true;
						// TimeSpan.Days counts whole days, so 01-08 to 16-08 shows 15 DAYS.
						TimeSpan timeSpan = this.enddateval.Subtract(this.startdateval);
						this.dayslab.Text = timeSpan.Days.ToString() + " DAYS";
						this.showresults(this.startdateval, this.enddateval);
						return;
					}
				}
				else
				{
					// This reset runs only when an arrow value is -1 or less.
					this.dayslab.Text = "0 DAYS";
					this.selectionbar.Visible = false;
					this.startdatelab.Visible = false;
					this.enddatelab.Visible = false;
				}
			}
		}

		/// <summary>
		/// Rebuilds panel1 from the fileSets view, sorted so that the current file comes last. Each
		/// listed file gets one row of two clickable labels, the dates and the reading count. Their
		/// names end in the file's id, so readings_click can find the row. The parameters shadow
		/// the fields of the same name and carry the selected range from showRange.
		/// </summary>
		private void showresults(DateTime startdateval, DateTime enddateval)
		{
			this.panel1.Controls.Clear();
			new OleDbCommand();
			Label label = new Label();
			int num = 0;
			DateTime d = default(DateTime);
			DateTime d2 = default(DateTime);
			int num2 = 0;
			DataView defaultView = this.fileSets.Tables[0].DefaultView;
			defaultView.Sort = "latest ASC, startdate ASC, enddate ASC";
			for (int i = 0; i < defaultView.Count; i++)
			{
				DataRowView dataRowView = defaultView[i];
				DataRow row = dataRowView.Row;
				// Scrolling to the top before each add makes the Top values count from the start
				// of the content, since child positions in an auto-scrolled panel are relative to
				// the current scroll offset.
				this.panel1.VerticalScroll.Value = this.panel1.VerticalScroll.Minimum;
				DateTime t = Convert.ToDateTime(row[0]);
				// Times are dropped from both file dates, so a file ending 16 Mar 23:00 counts as
				// ending 16 Mar and matches a range that ends that day.
				DateTime t2 = new DateTime(t.Year, Convert.ToDateTime(row[0]).Month, Convert.ToDateTime(row[0]).Day, 0, 0, 0);
				DateTime t3 = Convert.ToDateTime(row[1]);
				DateTime t4 = new DateTime(t3.Year, Convert.ToDateTime(row[1]).Month, Convert.ToDateTime(row[1]).Day, 0, 0, 0);
				int num3 = DateTime.Compare(t2, startdateval);
				int num4 = DateTime.Compare(t2, enddateval);
				int num5 = DateTime.Compare(t4, startdateval);
				int num6 = DateTime.Compare(t4, enddateval);
				// A file is listed when its start day or its end day, with the time dropped, falls
				// inside the range, inclusive at both ends, or when it spans the whole range.
				if ((num3 >= 0 && num4 <= 0) || (num5 >= 0 && num6 <= 0) || (num3 <= 0 && num6 >= 0))
				{
					d = (DateTime)row[0];
					d2 = (DateTime)row[1];
					num2++;
					label = new Label();
					// Both labels carry the id after '_' (rdates_ and readings_), which
					// readings_click splits out.
					label.Name = "rdates_" + row[4];
					label.Top = num;
					label.Left = 0;
					label.Width = Convert.ToInt32(310.0 * this.scaleval);
					label.Height = Convert.ToInt32(12.0 * this.scaleval);
					label.AutoSize = false;
					label.TextAlign = ContentAlignment.TopLeft;
					label.ForeColor = Config.getColour();
					label.Text = string.Concat(new string[]
					{
						d.ToShortDateString(),
						" ",
						d.ToLongTimeString(),
						" - ",
						d2.ToShortDateString(),
						" ",
						d2.ToLongTimeString()
					});
					label.Click += new EventHandler(this.readings_click);
					label.Cursor = Cursors.Hand;
					this.panel1.Controls.Add(label);
					label = new Label();
					label.Name = "readings_" + row[4];
					label.Top = num;
					label.Left = Convert.ToInt32(310.0 * this.scaleval);
					label.Width = Convert.ToInt32(120.0 * this.scaleval);
					label.Height = Convert.ToInt32(12.0 * this.scaleval);
					label.AutoSize = false;
					label.ForeColor = Config.getColour();
					label.TextAlign = ContentAlignment.TopRight;
					label.Text = row[2].ToString() + " READINGS";
					label.Click += new EventHandler(this.readings_click);
					label.Cursor = Cursors.Hand;
					this.panel1.Controls.Add(label);
					Convert.ToString(row[2]);
					// Rows are 14 design px apart, for labels 12 px high.
					num += Convert.ToInt32(14.0 * this.scaleval);
				}
			}
			this.panel1.Visible = true;
			// Scrolls to the end of the list, and refreshScroll then aligns the custom scrollbar
			// with it.
			this.panel1.VerticalScroll.Value = this.panel1.VerticalScroll.Maximum;
			this.refreshScroll();
			// Hides pictureBox5, moves the Back button into its place, clears the no-readings
			// label and shows the click hint.
			this.pictureBox5.Visible = false;
			this.backbut.Left = this.pictureBox5.Left;
			this.noreadings.Visible = false;
			this.noreadings.Text = "";
			this.label1.Visible = true;
		}

		/// <summary>
		/// Opens the graph tool for the file behind a clicked list label. The id after '_' in the
		/// label name selects the row in fileSets, whose column 3 holds the path.
		/// globalclass.net35() must return true; otherwise a message is shown and nothing is
		/// launched.
		/// </summary>
		private void readings_click(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			int num = 0;
			string[] array = label.Name.Split(new char[]
			{
				'_'
			});
			num = Convert.ToInt32(array[1]);
			foreach (DataRow dataRow in this.fileSets.Tables[0].Rows)
			{
				if (num == (int)dataRow[4])
				{
					if (globalclass.net35())
					{
						if (globalclass.useSQL)
						{
							// In database mode the .sdf file is first exported with
							// sqlBits.createCSV; an empty string leads to an error message instead
							// of a launch.
							string text = sqlBits.createCSV(dataRow[3].ToString());
							if (text != "")
							{
								Process process = new Process();
								process.StartInfo.FileName = Application.StartupPath + "\\Graph\\EasyLogGraph.exe";
								process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
								// The first argument is the quoted path. For one configured
								// software name nothing follows it, for another a fixed tag
								// follows, and otherwise Config.softwarename itself follows.
								if (Config.softwarename != "Wifi Sensor Software")
								{
									if (Config.softwarename == "Wireless Setup")
									{
										process.StartInfo.Arguments = "\"" + text + "\" SensorWATCH";
									}
									else
									{
										process.StartInfo.Arguments = "\"" + text + "\" " + Config.softwarename;
									}
								}
								else
								{
									process.StartInfo.Arguments = "\"" + text + "\"";
								}
								// The overlay is shown and painted before the tool starts.
								// WaitForExit then blocks this form's thread until the tool
								// closes, after which the exported file is deleted, ignoring any
								// error, and the overlay is hidden.
								this.diffpanel.Visible = true;
								base.Refresh();
								process.Start();
								process.WaitForExit();
								try
								{
									File.Delete(text);
								}
								catch
								{
								}
								this.diffpanel.Visible = false;
							}
							else
							{
								MessageBox.Show("Error loading data, please restart and try again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
						else
						{
							// Text files are passed in place, so the tool is started without
							// waiting and no file is deleted afterwards.
							if (Config.softwarename != "Wifi Sensor Software")
							{
								if (Config.softwarename == "Wireless Setup")
								{
									Process.Start(Application.StartupPath + "\\Graph\\EasyLogGraph.exe", "\"" + dataRow[3].ToString() + "\" SensorWATCH");
								}
								else
								{
									Process.Start(Application.StartupPath + "\\Graph\\EasyLogGraph.exe", "\"" + dataRow[3].ToString() + "\" " + Config.softwarename);
								}
							}
							else
							{
								Process.Start(Application.StartupPath + "\\Graph\\EasyLogGraph.exe", "\"" + dataRow[3].ToString() + "\"");
							}
						}
					}
					else
					{
						MessageBox.Show("You do not have .net Framework 3.5 installed, please install this to view the graph", "Missing Framework", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					break;
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The first time the form is shown, calls Unfreeze(true) on the parent's ff if it is set,
		/// then clears it.
		/// </summary>
		private void daterange_Shown(object sender, EventArgs e)
		{
			if (this.m_parent.ff != null)
			{
				this.m_parent.ff.Unfreeze(true);
				this.m_parent.ff = null;
			}
		}

		/// <summary>
		/// Moves the bar one month later. datepanelval goes up by one, wrapping from 12 to 1 with
		/// both years increased, and the bar image and label widths follow the same 60-px-per-month
		/// layout as Load. The arrows then move four steps left so they stay on roughly the same
		/// dates, clamped at endarrow 2 and startarrow 1; for example, start 21 becomes 17 and
		/// start 3 becomes 1. getdatagaps and showRange(true) then refresh the display.
		/// </summary>
		private void monthup_Click(object sender, EventArgs e)
		{
			this.datepanelval++;
			if (this.datepanelval == 13)
			{
				this.datepanelval = 1;
				this.yearval1++;
				this.yearval2++;
			}
			switch (this.datepanelval)
			{
			case 1:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar;
				this.yearlab.Width = Convert.ToInt32(720.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = 0;
				break;
			case 2:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar2;
				this.yearlab.Width = Convert.ToInt32(660.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(59.0 * this.scaleval);
				break;
			case 3:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar3;
				this.yearlab.Width = Convert.ToInt32(600.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(119.0 * this.scaleval);
				break;
			case 4:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar4;
				this.yearlab.Width = Convert.ToInt32(540.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(179.0 * this.scaleval);
				break;
			case 5:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar5;
				this.yearlab.Width = Convert.ToInt32(480.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(239.0 * this.scaleval);
				break;
			case 6:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar6;
				this.yearlab.Width = Convert.ToInt32(420.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(299.0 * this.scaleval);
				break;
			case 7:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar7;
				this.yearlab.Width = Convert.ToInt32(360.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(359.0 * this.scaleval);
				break;
			case 8:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar8;
				this.yearlab.Width = Convert.ToInt32(300.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(419.0 * this.scaleval);
				break;
			case 9:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar9;
				this.yearlab.Width = Convert.ToInt32(240.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(479.0 * this.scaleval);
				break;
			case 10:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar10;
				this.yearlab.Width = Convert.ToInt32(180.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(539.0 * this.scaleval);
				break;
			case 11:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar11;
				this.yearlab.Width = Convert.ToInt32(120.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(599.0 * this.scaleval);
				break;
			case 12:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar12;
				this.yearlab.Width = Convert.ToInt32(60.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(659.0 * this.scaleval);
				break;
			}
			this.yearlab.Text = this.yearval1.ToString();
			this.yearlab2.Text = this.yearval2.ToString();
			if (this.endarrow.Value <= 6)
			{
				this.endarrow.Value = 2;
			}
			else
			{
				this.endarrow.Value -= 4;
			}
			if (this.startarrow.Value <= 4)
			{
				this.startarrow.Value = 1;
			}
			else
			{
				this.startarrow.Value -= 4;
			}
			this.getdatagaps();
			this.showRange(true);
		}

		/// <summary>
		/// Moves the bar one month earlier, wrapping from 1 to 12 with both years decreased. Arrows
		/// move four steps right, and any at step 45 or above are set to 48, so step 44 and step 45
		/// both become 48. The refresh then runs as for monthup.
		/// </summary>
		private void monthdown_Click(object sender, EventArgs e)
		{
			this.datepanelval--;
			if (this.datepanelval == 0)
			{
				this.datepanelval = 12;
				this.yearval1--;
				this.yearval2--;
			}
			switch (this.datepanelval)
			{
			case 1:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar;
				this.yearlab.Width = Convert.ToInt32(720.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = 0;
				break;
			case 2:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar2;
				this.yearlab.Width = Convert.ToInt32(660.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(59.0 * this.scaleval);
				break;
			case 3:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar3;
				this.yearlab.Width = Convert.ToInt32(600.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(119.0 * this.scaleval);
				break;
			case 4:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar4;
				this.yearlab.Width = Convert.ToInt32(540.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(179.0 * this.scaleval);
				break;
			case 5:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar5;
				this.yearlab.Width = Convert.ToInt32(480.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(239.0 * this.scaleval);
				break;
			case 6:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar6;
				this.yearlab.Width = Convert.ToInt32(420.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(299.0 * this.scaleval);
				break;
			case 7:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar7;
				this.yearlab.Width = Convert.ToInt32(360.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(359.0 * this.scaleval);
				break;
			case 8:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar8;
				this.yearlab.Width = Convert.ToInt32(300.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(419.0 * this.scaleval);
				break;
			case 9:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar9;
				this.yearlab.Width = Convert.ToInt32(240.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(479.0 * this.scaleval);
				break;
			case 10:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar10;
				this.yearlab.Width = Convert.ToInt32(180.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(539.0 * this.scaleval);
				break;
			case 11:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar11;
				this.yearlab.Width = Convert.ToInt32(120.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(599.0 * this.scaleval);
				break;
			case 12:
				this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar12;
				this.yearlab.Width = Convert.ToInt32(60.0 * this.scaleval);
				this.yearlab2.Left = this.yearlab.Right + 1;
				this.yearlab2.Width = Convert.ToInt32(659.0 * this.scaleval);
				break;
			}
			this.yearlab.Text = this.yearval1.ToString();
			this.yearlab2.Text = this.yearval2.ToString();
			if (this.endarrow.Value >= 45)
			{
				this.endarrow.Value = 48;
			}
			else
			{
				this.endarrow.Value += 4;
			}
			if (this.startarrow.Value >= 45)
			{
				this.startarrow.Value = 48;
			}
			else
			{
				this.startarrow.Value += 4;
			}
			this.getdatagaps();
			this.showRange(true);
		}

		private void pictureBox5_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Converts Celsius to Fahrenheit, rounded to one decimal: 21.3 gives 70.34, returned as
		/// 70.3. The second rounding leaves the value unchanged.
		/// </summary>
		public static double ctof(double c)
		{
			double num = Math.Round((9.0 / 5.0 * c + 32.0), 1);
			return Math.Round(num, 1);
		}

		/// <summary>
		/// Both arrows share this handler. While ignoreit is set it does nothing. During a mouse
		/// drag only the labels update. For changes made without the mouse held, the selection bar
		/// is hidden and showRange(true) redraws it together with the list.
		/// </summary>
		private void endarrow_ValueChanged(object sender, EventArgs e)
		{
			if (!this.ignoreit)
			{
				if (!this.mouseDownVal)
				{
					this.selectionbar.Visible = false;
					this.showRange(true);
				}
				else
				{ 
					this.showRange(false);
				}
			}
		}

		/// <summary>
		/// Both arrows call this on release: it clears the drag flag and runs a full refresh, which
		/// shows the selection bar again after MouseDown hid it.
		/// </summary>
		private void startarrow_MouseUp(object sender, MouseEventArgs e)
		{
			this.mouseDownVal = false;
			this.showRange(true);
		}

		/// <summary>
		/// Both arrows call this on press: it marks a drag in progress and hides the selection bar
		/// until release.
		/// </summary>
		private void endarrow_MouseDown(object sender, MouseEventArgs e)
		{
			this.mouseDownVal = true;
			this.selectionbar.Visible = false;
		}

		/// <summary>
		/// Shows the pressed image and paints it at once with Refresh, then waits 200 ms on the UI
		/// thread before asking the parent to hide this form.
		/// </summary>
		private void backbut_Click(object sender, EventArgs e)
		{
			this.backbut.Image = WiFi_TH.Properties.Resources.backon2;
			base.Refresh();
			Thread.Sleep(200);
			this.m_parent.hidedaterange();
		}

		private void noreadings_Click(object sender, EventArgs e)
		{
			this.pictureBox5_Click(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the code relies on these values. endarrow spans steps 2-49 and
		/// startarrow 1-48; both are 720 px wide and share the ValueChanged, MouseDown and MouseUp
		/// handlers. datepanel is 720 × 50 and holds dataline and selectionbar. panel1, 450 wide
		/// and auto-scrolling, sits inside the 430-wide panel2, which clips its right 20 px, and
		/// customScrollbar1 scrolls it. diffpanel is a hidden overlay.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(daterange));
			this.label2 = new Label();
			this.startdatelab = new Label();
			this.yearlab = new Label();
			this.yearlab2 = new Label();
			this.dayslab = new Label();
			this.tempon = new CheckBox();
			this.humidon = new CheckBox();
			this.dewon = new CheckBox();
			this.enddatelab = new Label();
			this.endarrow = new ColorSlider();
			this.startarrow = new ColorSlider();
			this.backbut = new PictureBox();
			this.pictureBox5 = new PictureBox();
			this.monthdown = new PictureBox();
			this.monthup = new PictureBox();
			this.datepanel = new Panel();
			this.dataline = new Label();
			this.selectionbar = new PictureBox();
			this.panel1 = new Panel();
			this.noreadings = new Label();
			this.label1 = new Label();
			this.customScrollbar1 = new CustomControls.CustomScrollbar();
			this.panel2 = new Panel();
			this.diffpanel = new BlueActivity.Controls.AlphaGradientPanel();
			this.colorWithAlpha1 = new BlueActivity.Controls.ColorWithAlpha();
			this.label3 = new Label();
			((ISupportInitialize)this.backbut).BeginInit();
			((ISupportInitialize)this.pictureBox5).BeginInit();
			((ISupportInitialize)this.monthdown).BeginInit();
			((ISupportInitialize)this.monthup).BeginInit();
			this.datepanel.SuspendLayout();
			((ISupportInitialize)this.selectionbar).BeginInit();
			this.panel2.SuspendLayout();
			this.diffpanel.SuspendLayout();
			base.SuspendLayout();
			this.label2.BackColor = Color.Transparent;
			this.label2.Font = new Font("Franklin Gothic Medium", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(37, 85);
			this.label2.Name = "label2";
			this.label2.Size = new Size(514, 21);
			this.label2.TabIndex = 79;
			this.label2.Text = "Select the period to be displayed on the graph(s):";
			this.startdatelab.AutoSize = true;
			this.startdatelab.BackColor = Color.Transparent;
			this.startdatelab.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.startdatelab.ForeColor = Color.White;
			this.startdatelab.Location = new Point(291, 285);
			this.startdatelab.Name = "startdatelab";
			this.startdatelab.Size = new Size(70, 16);
			this.startdatelab.TabIndex = 178;
			this.startdatelab.Text = "21-03-2011";
			this.yearlab.BackColor = Color.FromArgb(142, 198, 63);
			this.yearlab.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.yearlab.Location = new Point(40, 148);
			this.yearlab.Name = "yearlab";
			this.yearlab.Size = new Size(358, 16);
			this.yearlab.TabIndex = 180;
			this.yearlab.Text = "2010";
			this.yearlab.TextAlign = ContentAlignment.MiddleCenter;
			this.yearlab2.BackColor = Color.FromArgb(195, 181, 155);
			this.yearlab2.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.yearlab2.Location = new Point(399, 148);
			this.yearlab2.Name = "yearlab2";
			this.yearlab2.Size = new Size(361, 16);
			this.yearlab2.TabIndex = 181;
			this.yearlab2.Text = "2011";
			this.yearlab2.TextAlign = ContentAlignment.MiddleCenter;
			this.dayslab.BackColor = Color.Transparent;
			this.dayslab.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dayslab.ForeColor = Color.White;
			this.dayslab.Location = new Point(630, 304);
			this.dayslab.Name = "dayslab";
			this.dayslab.Size = new Size(130, 16);
			this.dayslab.TabIndex = 184;
			this.dayslab.Text = "21-03-2011";
			this.dayslab.TextAlign = ContentAlignment.MiddleRight;
			this.tempon.AutoSize = true;
			this.tempon.Checked = true;
			this.tempon.CheckState = CheckState.Checked;
			this.tempon.Location = new Point(735, 67);
			this.tempon.Name = "tempon";
			this.tempon.Size = new Size(15, 14);
			this.tempon.TabIndex = 188;
			this.tempon.UseVisualStyleBackColor = true;
			this.tempon.Visible = false;
			this.humidon.AutoSize = true;
			this.humidon.Checked = true;
			this.humidon.CheckState = CheckState.Checked;
			this.humidon.Location = new Point(735, 47);
			this.humidon.Name = "humidon";
			this.humidon.Size = new Size(15, 14);
			this.humidon.TabIndex = 189;
			this.humidon.UseVisualStyleBackColor = true;
			this.humidon.Visible = false;
			this.dewon.AutoSize = true;
			this.dewon.Checked = true;
			this.dewon.CheckState = CheckState.Checked;
			this.dewon.Location = new Point(735, 27);
			this.dewon.Name = "dewon";
			this.dewon.Size = new Size(15, 14);
			this.dewon.TabIndex = 190;
			this.dewon.UseVisualStyleBackColor = true;
			this.dewon.Visible = false;
			this.enddatelab.AutoSize = true;
			this.enddatelab.BackColor = Color.Transparent;
			this.enddatelab.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.enddatelab.ForeColor = Color.White;
			this.enddatelab.Location = new Point(291, 179);
			this.enddatelab.Name = "enddatelab";
			this.enddatelab.Size = new Size(70, 16);
			this.enddatelab.TabIndex = 191;
			this.enddatelab.Text = "21-03-2011";
			this.endarrow.BackColor = Color.Transparent;
			this.endarrow.BarInnerColor = Color.Transparent;
			this.endarrow.BarOuterColor = Color.Transparent;
			this.endarrow.BarPenColor = Color.Transparent;
			this.endarrow.BorderRoundRectSize = new Size(8, 8);
			this.endarrow.DrawFocusRectangle = false;
			this.endarrow.ElapsedInnerColor = Color.Transparent;
			this.endarrow.ElapsedOuterColor = Color.Transparent;
			this.endarrow.LargeChange = 5u;
			this.endarrow.Location = new Point(47, 198);
			this.endarrow.Maximum = 49;
			this.endarrow.Minimum = 2;
			this.endarrow.MouseEffects = false;
			this.endarrow.Name = "endarrow";
			this.endarrow.Size = new Size(720, 17);
			this.endarrow.SmallChange = 1u;
			this.endarrow.TabIndex = 192;
			this.endarrow.ThumbInnerColor = Color.FromArgb(142, 198, 63);
			this.endarrow.ThumbOuterColor = Color.FromArgb(142, 198, 63);
			this.endarrow.ThumbPenColor = Color.FromArgb(142, 198, 63);
			this.endarrow.ThumbRoundRectSize = new Size(1, 1);
			this.endarrow.Value = 20;
			this.endarrow.ValueChanged += new EventHandler(this.endarrow_ValueChanged);
			this.endarrow.MouseDown += new MouseEventHandler(this.endarrow_MouseDown);
			this.endarrow.MouseUp += new MouseEventHandler(this.startarrow_MouseUp);
			this.startarrow.BackColor = Color.Transparent;
			this.startarrow.BarInnerColor = Color.Transparent;
			this.startarrow.BarOuterColor = Color.Transparent;
			this.startarrow.BarPenColor = Color.Transparent;
			this.startarrow.BorderRoundRectSize = new Size(8, 8);
			this.startarrow.DrawFocusRectangle = false;
			this.startarrow.ElapsedInnerColor = Color.Transparent;
			this.startarrow.ElapsedOuterColor = Color.Transparent;
			this.startarrow.LargeChange = 5u;
			this.startarrow.Location = new Point(34, 265);
			this.startarrow.Maximum = 48;
			this.startarrow.Minimum = 1;
			this.startarrow.MouseEffects = false;
			this.startarrow.Name = "startarrow";
			this.startarrow.Size = new Size(720, 17);
			this.startarrow.SmallChange = 1u;
			this.startarrow.TabIndex = 193;
			this.startarrow.ThumbInnerColor = Color.FromArgb(142, 198, 63);
			this.startarrow.ThumbOuterColor = Color.FromArgb(142, 198, 63);
			this.startarrow.ThumbPenColor = Color.FromArgb(142, 198, 63);
			this.startarrow.ThumbRoundRectSize = new Size(1, 1);
			this.startarrow.Value = 20;
			this.startarrow.ValueChanged += new EventHandler(this.endarrow_ValueChanged);
			this.startarrow.MouseDown += new MouseEventHandler(this.endarrow_MouseDown);
			this.startarrow.MouseUp += new MouseEventHandler(this.startarrow_MouseUp);
			this.backbut.BackColor = Color.Transparent;
			this.backbut.Cursor = Cursors.Hand;
			this.backbut.Image = WiFi_TH.Properties.Resources.backoff2;
			this.backbut.Location = new Point(41, 441);
			this.backbut.Name = "backbut";
			this.backbut.Size = new Size(92, 30);
			this.backbut.SizeMode = PictureBoxSizeMode.StretchImage;
			this.backbut.TabIndex = 194;
			this.backbut.TabStop = false;
			this.backbut.Click += new EventHandler(this.backbut_Click);
			this.pictureBox5.BackColor = Color.Transparent;
			this.pictureBox5.Cursor = Cursors.Hand;
			this.pictureBox5.Image = WiFi_TH.Properties.Resources.viewgroff;
			this.pictureBox5.Location = new Point(686, 441);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new Size(92, 30);
			this.pictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox5.TabIndex = 187;
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Click += new EventHandler(this.pictureBox5_Click);
			this.monthdown.BackColor = Color.Transparent;
			this.monthdown.Cursor = Cursors.Hand;
			this.monthdown.Image = WiFi_TH.Properties.Resources.leftarrow;
			this.monthdown.Location = new Point(24, 225);
			this.monthdown.Name = "monthdown";
			this.monthdown.Size = new Size(14, 30);
			this.monthdown.SizeMode = PictureBoxSizeMode.StretchImage;
			this.monthdown.TabIndex = 183;
			this.monthdown.TabStop = false;
			this.monthdown.Click += new EventHandler(this.monthdown_Click);
			this.monthup.BackColor = Color.Transparent;
			this.monthup.Cursor = Cursors.Hand;
			this.monthup.Image = WiFi_TH.Properties.Resources.rightarrow;
			this.monthup.Location = new Point(762, 225);
			this.monthup.Name = "monthup";
			this.monthup.Size = new Size(14, 30);
			this.monthup.SizeMode = PictureBoxSizeMode.StretchImage;
			this.monthup.TabIndex = 182;
			this.monthup.TabStop = false;
			this.monthup.Click += new EventHandler(this.monthup_Click);
			this.datepanel.BackgroundImage = WiFi_TH.Properties.Resources.datebar;
			this.datepanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.datepanel.Controls.Add(this.dataline);
			this.datepanel.Controls.Add(this.selectionbar);
			this.datepanel.Location = new Point(40, 215);
			this.datepanel.Name = "datepanel";
			this.datepanel.Size = new Size(720, 50);
			this.datepanel.TabIndex = 81;
			this.dataline.BackColor = Color.Transparent;
			this.dataline.ForeColor = Color.Red;
			this.dataline.Location = new Point(0, 25);
			this.dataline.Name = "dataline";
			this.dataline.Size = new Size(100, 1);
			this.dataline.TabIndex = 1;
			this.dataline.Visible = false;
			this.selectionbar.BackColor = Color.Transparent;
			this.selectionbar.Image = WiFi_TH.Properties.Resources.greenblob;
			this.selectionbar.Location = new Point(1, 1);
			this.selectionbar.Name = "selectionbar";
			this.selectionbar.Size = new Size(12, 48);
			this.selectionbar.SizeMode = PictureBoxSizeMode.StretchImage;
			this.selectionbar.TabIndex = 0;
			this.selectionbar.TabStop = false;
			this.selectionbar.Visible = false;
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = Color.Transparent;
			this.panel1.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(450, 111);
			this.panel1.TabIndex = 195;
			this.noreadings.BackColor = Color.Transparent;
			this.noreadings.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.noreadings.ForeColor = Color.FromArgb(142, 198, 63);
			this.noreadings.Location = new Point(630, 327);
			this.noreadings.Name = "noreadings";
			this.noreadings.Size = new Size(130, 16);
			this.noreadings.TabIndex = 196;
			this.noreadings.Text = "21-03-2011";
			this.noreadings.TextAlign = ContentAlignment.MiddleRight;
			this.noreadings.Visible = false;
			this.noreadings.Click += new EventHandler(this.noreadings_Click);
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Franklin Gothic Medium", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label1.ForeColor = Color.White;
			this.label1.Location = new Point(328, 304);
			this.label1.Name = "label1";
			this.label1.Size = new Size(174, 16);
			this.label1.TabIndex = 197;
			this.label1.Text = "Click on row to view graph";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			this.label1.Visible = false;
			this.customScrollbar1.ChannelColor = Color.FromArgb(43, 43, 43);
			this.customScrollbar1.DownArrowImage = (Image)resources.GetObject("customScrollbar1.DownArrowImage");
			this.customScrollbar1.LargeChange = 10;
			this.customScrollbar1.Location = new Point(758, 323);
			this.customScrollbar1.Maximum = 100;
			this.customScrollbar1.Minimum = 0;
			this.customScrollbar1.MinimumSize = new Size(19, 92);
			this.customScrollbar1.Name = "customScrollbar1";
			this.customScrollbar1.Size = new Size(19, 111);
			this.customScrollbar1.SmallChange = 1;
			this.customScrollbar1.TabIndex = 198;
			this.customScrollbar1.ThumbBottomImage = (Image)resources.GetObject("customScrollbar1.ThumbBottomImage");
			this.customScrollbar1.ThumbBottomSpanImage = (Image)resources.GetObject("customScrollbar1.ThumbBottomSpanImage");
			this.customScrollbar1.ThumbMiddleImage = (Image)resources.GetObject("customScrollbar1.ThumbMiddleImage");
			this.customScrollbar1.ThumbTopImage = (Image)resources.GetObject("customScrollbar1.ThumbTopImage");
			this.customScrollbar1.ThumbTopSpanImage = (Image)resources.GetObject("customScrollbar1.ThumbTopSpanImage");
			this.customScrollbar1.UpArrowImage = (Image)resources.GetObject("customScrollbar1.UpArrowImage");
			this.customScrollbar1.Value = 0;
			this.customScrollbar1.Scroll += new EventHandler(this.customScrollbar1_Scroll);
			this.panel2.BackColor = Color.Transparent;
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Location = new Point(326, 323);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(430, 111);
			this.panel2.TabIndex = 199;
			this.diffpanel.BackColor = Color.Transparent;
			this.diffpanel.Border = true;
			this.diffpanel.BorderColor = Color.Black;
			this.diffpanel.Colors.Add(this.colorWithAlpha1);
			this.diffpanel.ContentPadding = new Padding(0);
			this.diffpanel.Controls.Add(this.label3);
			this.diffpanel.CornerRadius = 10;
			this.diffpanel.Corners = BlueActivity.Controls.Corner.All;
			this.diffpanel.Gradient = false;
			this.diffpanel.GradientMode = LinearGradientMode.Vertical;
			this.diffpanel.GradientOffset = 1f;
			this.diffpanel.GradientSize = new Size(0, 0);
			this.diffpanel.GradientWrapMode = WrapMode.Tile;
			this.diffpanel.Grayscale = false;
			this.diffpanel.Image = null;
			this.diffpanel.ImageAlpha = 50;
			this.diffpanel.ImagePadding = new Padding(5);
			this.diffpanel.ImagePosition = BlueActivity.Controls.ImagePosition.MiddleCenter;
			this.diffpanel.ImageSize = new Size(48, 48);
			this.diffpanel.Location = new Point(101, 109);
			this.diffpanel.Name = "diffpanel";
			this.diffpanel.Rounded = true;
			this.diffpanel.Size = new Size(599, 86);
			this.diffpanel.TabIndex = 200;
			this.diffpanel.Visible = false;
			this.colorWithAlpha1.Alpha = 200;
			this.colorWithAlpha1.Color = Color.White;
			this.colorWithAlpha1.Parent = this.diffpanel;
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Franklin Gothic Medium", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label3.Location = new Point(140, 21);
			this.label3.Name = "label3";
			this.label3.Size = new Size(318, 48);
			this.label3.TabIndex = 0;
			this.label3.Text = "To continue using the software please\r\nclose the graph tool";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(65, 65, 65);
			base.BackgroundImageLayout = ImageLayout.Stretch;
			base.ClientSize = new Size(800, 489);
			this.ControlBox = false;
			base.Controls.Add(this.diffpanel);
			base.Controls.Add(this.customScrollbar1);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.noreadings);
			base.Controls.Add(this.backbut);
			base.Controls.Add(this.startarrow);
			base.Controls.Add(this.endarrow);
			base.Controls.Add(this.enddatelab);
			base.Controls.Add(this.dewon);
			base.Controls.Add(this.humidon);
			base.Controls.Add(this.tempon);
			base.Controls.Add(this.pictureBox5);
			base.Controls.Add(this.dayslab);
			base.Controls.Add(this.monthdown);
			base.Controls.Add(this.monthup);
			base.Controls.Add(this.yearlab2);
			base.Controls.Add(this.yearlab);
			base.Controls.Add(this.startdatelab);
			base.Controls.Add(this.datepanel);
			base.Controls.Add(this.label2);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "daterange";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Form1";
			base.Load += new EventHandler(this.daterange_Load);
			base.Shown += new EventHandler(this.daterange_Shown);
			((ISupportInitialize)this.backbut).EndInit();
			((ISupportInitialize)this.pictureBox5).EndInit();
			((ISupportInitialize)this.monthdown).EndInit();
			((ISupportInitialize)this.monthup).EndInit();
			this.datepanel.ResumeLayout(false);
			((ISupportInitialize)this.selectionbar).EndInit();
			this.panel2.ResumeLayout(false);
			this.diffpanel.ResumeLayout(false);
			this.diffpanel.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
