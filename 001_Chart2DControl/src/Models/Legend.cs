/*
 * Builds a chart legend and a result readout in WPF panels from a data collection, and sends
 * legend check-box changes back to the series. AddLegend lists Y1 series first, then Y2 series,
 * and places each axis's alarm lines after the first series of that axis. Every check box it
 * creates is kept in a shared list, so ShowCheckBoxes can show or collapse them together. Each
 * box's Tag holds either the series or an AlarmTag; CheckBox_Click uses it to set the matching
 * visibility flag and then asks the view model to refresh. InitialiseResultLabels builds the
 * readout text blocks, and ShowResults later places them into a panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Chart2DControl.ViewModels;


namespace Chart2DControl.Models
{
	/// <summary>
	/// Tag for an alarm-line check box: it pairs the series that owns the alarm with the alarm line
	/// the box toggles. CheckBox_Click reads both back.
	/// </summary>
	public class AlarmTag
	{
		public DataSeries2Y ds;
		public AlarmVisibleEvent ae;

		public AlarmTag(DataSeries2Y ds, AlarmVisibleEvent ae)
		{
			this.ds = ds;
			this.ae = ae;
		}

	}


	/// <summary>
	/// Keeps the check boxes and result text blocks it creates, so later calls can toggle, re-add
	/// or detach them without rebuilding.
	/// </summary>
	public class Legend
	{
		public bool IsLegend { get; set; }

		public bool IsResults { get; set; }

		/// <summary>
		/// Shares its backing field with ShowCheckBoxes. Setting it alone does not change existing
		/// boxes until ShowCheckBoxes or AddLegend runs.
		/// </summary>
		public bool IsShowCheckBoxes
		{
			get { return m_showCheckBoxes; }
			set { m_showCheckBoxes = value; }
		}

		/// <summary>
		/// Holds every check box AddLegend has built, series rows and alarm rows alike.
		/// </summary>
		public List<CheckBox> CheckBoxes
		{
			get
			{
				return m_checkBoxes;
			}
		}

		public List<TextBlock> LabelResults
		{
			get
			{
				return m_labelResults;
			}
		}

		/// <summary>
		/// Vertical offset of the sample line inside each legend row, and the line's length, both
		/// in device-independent pixels.
		/// </summary>
		private const double linePosition = 12.0;
		private const double lineLength = 30.0;

		List<TextBlock> m_labelResults = null;
		List<CheckBox> m_checkBoxes = null;
		Chart2DViewModel vm;
		/// <summary>
		/// Time-range text block, rebuilt by each AddResults call.
		/// </summary>
		TextBlock m_timeDisplay = null;
		bool m_showCheckBoxes = false;

		/// <summary>
		/// Starts with legend and results off and both lists empty, so AddLegend does nothing until
		/// IsLegend is set.
		/// </summary>
		public Legend(Chart2DViewModel vm)
		{
			this.vm = vm;
			IsLegend = false;
			IsResults = false;

			m_labelResults = new List<TextBlock>();
			m_checkBoxes = new List<CheckBox>();
		}

		public void AddLegend(WrapPanel panel, DataCollection dc)
		{
			// When the collection is empty or the legend is off, the method returns at once and
			// the panel keeps its old content.
			if (dc.DataList.Count < 1 || !IsLegend)
				return;

			panel.Children.Clear();
			int i = 0; ;
			//check if there is more than one y axis
			DataSeries2Y ds2y;
			// Two passes order the entries by axis. For series A (Y1), B (Y2) and C (Y1), the
			// panel reads A, A's Y1 alarms, C, B, then B's Y2 alarms. Each series must be a
			// DataSeries2Y, or the cast throws.
			foreach (DataSeries ds in dc.DataList)
			{
				ds2y = (DataSeries2Y)ds;
				if (!ds2y.IsY2Data)
				{
					AddPlotLegend(ds2y, panel);
					// The post-increment yields zero only on the first match, so alarm rows are
					// built from the first series of that axis alone.
					if (i++ == 0)
					{
						AddY1Alarms(panel, ds2y);
					}
				}
			}
			// Reset so the Y2 pass also picks out its first series for the Y2 alarms.
			i = 0;
			foreach (DataSeries ds in dc.DataList)
			{
				ds2y = (DataSeries2Y)ds;
				if (ds2y.IsY2Data)
				{
					AddPlotLegend(ds2y, panel);
					if (i++ == 0)
					{
						AddY2Alarms(panel, ds2y);
					}
				}
			}

			// Applies the current visibility flag to the boxes just created.
			ShowCheckBoxes(IsShowCheckBoxes);
 		}

		private void AddPlotLegend(DataSeries2Y ds, WrapPanel panel)
		{
			StackPanel stackPanel = new StackPanel();
			stackPanel.Orientation = Orientation.Horizontal;

			//check box
			CheckBox cb = new CheckBox();
			// The box starts out matching the series' visibility. Checked and Unchecked both go to
			// one handler, which reads IsChecked to tell them apart.
			cb.IsChecked = ds.Visible;
			cb.Margin = new Thickness(0, 5, 5, 0);			
			// The series itself is the tag, which is how CheckBox_Click tells series boxes from
			// alarm boxes.
			cb.Tag = ds;
			cb.Checked += new RoutedEventHandler(CheckBox_Click);
			cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
			stackPanel.Children.Add(cb);
			m_checkBoxes.Add(cb);	

			Line line = new Line();
			AddLinePattern(line, ds.LineColor, ds.LineThickness, ds.LinePattern);			
			line.X1 = 0;
			line.Y1 = linePosition;
			line.X2 = lineLength;
			line.Y2 = linePosition;
			stackPanel.Children.Add(line);

			TextBlock label = new TextBlock();
			// Case-sensitive replacements: a name such as "dew point °c" becomes "Dew Point °C",
			// and other spellings pass through unchanged.
			label.Text = ds.SeriesName.Replace("dew point", "Dew Point");
			label.Text = label.Text.Replace("°c", "°C");
			label.Margin = new Thickness(5, 5, 20, 0);
			stackPanel.Children.Add(label);

			panel.Children.Add(stackPanel);
		}

		/// <summary>
		/// Adds one legend row for each enabled Y1 alarm line (low, high, second low, second high).
		/// Each row has its own check box, tagged with the alarm kind.
		/// </summary>
		private void AddY1Alarms(WrapPanel panel, DataSeries2Y ds)
		{
			StackPanel stackPanel;
			CheckBox cb; ;
			Line line;
			TextBlock label;

			if (ds.IsLowAlarm)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsLowAlarmVisible;
				cb.Margin = new Thickness(0, 5, 5, 0);
				// The AlarmTag lets the handler set IsLowAlarmVisible on this series when the box
				// changes.
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.YLow);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);

				line = new Line();
				AddLinePattern(line, ds.LowAlarmColor, ds.LowAlarmThickness,  ds.LowAlarmPattern);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				// These assignments run after AddLinePattern, so they decide the final stroke and
				// thickness; only its dash array is kept.
				line.Stroke = ds.LowAlarmColor;
				line.StrokeThickness = ds.LowAlarmThickness;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.LowAlarmName;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsHighAlarm)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsHighAlarmVisible;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.YHigh);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);	

				line = new Line();
				AddLinePattern(line, ds.HighAlarmColor, ds.HighAlarm, ds.HighAlarmPattern);				
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				// As in the low-alarm row, the stroke and thickness set here replace those passed
				// to AddLinePattern.
				line.Stroke = ds.HighAlarmColor;
				line.StrokeThickness = ds.HighAlarmThickness;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.HighAlarmName;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsLowAlarm2)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsLowAlarmVisible2;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.YLow2);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);	

				line = new Line();
				AddLinePattern(line, ds.LowAlarmColor2, ds.LowAlarmThickness2, ds.LowAlarmPattern2);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = Brushes.Green;
				line.StrokeThickness = ds.LowAlarmThickness2;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.LowAlarmName2;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsHighAlarm2)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsHighAlarmVisible2;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.YHigh2);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);	

				line = new Line();
                AddLinePattern(line, ds.HighAlarmColor2, ds.HighAlarm2, ds.HighAlarmPattern2);			
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = Brushes.Green;
				line.StrokeThickness = ds.HighAlarmThickness2;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.HighAlarmName2;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

		}

		/// <summary>
		/// Same row layout as AddY1Alarms, but built from the Y2 alarm properties and
		/// AlarmVisibleEvent values, and called only for the first Y2 series.
		/// </summary>
		private void AddY2Alarms(WrapPanel panel, DataSeries2Y ds)
		{
			StackPanel stackPanel;
			CheckBox cb; ;
			Line line;
			TextBlock label;
	
			if (ds.IsY2LowAlarm)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsY2LowAlarmVisible;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.Y2Low);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);

				line = new Line();
				AddLinePattern(line, ds.Y2LowAlarmColor, ds.Y2LowAlarmThickness, ds.Y2LowAlarmPattern);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = ds.Y2LowAlarmColor;
				line.StrokeThickness = ds.Y2LowAlarmThickness;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.Y2LowAlarmName;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsY2HighAlarm)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsY2HighAlarmVisible;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.Y2HIgh);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);

				line = new Line();
				AddLinePattern(line, ds.Y2HighAlarmColor, ds.Y2HighAlarm, ds.Y2HighAlarmPattern);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = ds.Y2HighAlarmColor;
				line.StrokeThickness = ds.Y2HighAlarmThickness;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.Y2HighAlarmName;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsY2LowAlarm2)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsY2LowAlarmVisible2;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.Y2Low2);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);

				line = new Line();
				AddLinePattern(line, ds.Y2LowAlarmColor2, ds.Y2LowAlarmThickness2, ds.Y2LowAlarmPattern2);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = ds.Y2LowAlarmColor2;
				line.StrokeThickness = ds.Y2LowAlarmThickness2;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.Y2LowAlarmName2;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

			if (ds.IsY2HighAlarm2)
			{
				stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;

				//check box
				cb = new CheckBox();
				cb.IsChecked = ds.IsY2HighAlarmVisible2;
				cb.Margin = new Thickness(0, 5, 5, 0);
				cb.Tag = new AlarmTag(ds, AlarmVisibleEvent.Y2High2);
				cb.Checked += new RoutedEventHandler(CheckBox_Click);
				cb.Unchecked += new RoutedEventHandler(CheckBox_Click);
				stackPanel.Children.Add(cb);
				m_checkBoxes.Add(cb);

				line = new Line();
				AddLinePattern(line, ds.Y2HighAlarmColor2, ds.Y2HighAlarm2, ds.Y2HighAlarmPattern2);
				line.X1 = 0;
				line.Y1 = linePosition;
				line.X2 = lineLength;
				line.Y2 = linePosition;
				line.Stroke = ds.Y2HighAlarmColor2;
				line.StrokeThickness = ds.Y2HighAlarmThickness2;
				stackPanel.Children.Add(line);

				label = new TextBlock();
				label.Text = ds.Y2HighAlarmName2;
				label.Margin = new Thickness(5, 5, 20, 0);
				stackPanel.Children.Add(label);

				panel.Children.Add(stackPanel);
			}

		}


		//check box clicked on legend
		void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			//find plot
			try
			{
				// Stays false for series boxes and is set true for alarm boxes; the value is
				// passed to the view model refresh.
				bool reset = false;
				CheckBox cb = sender as CheckBox;
				// A failed as-cast gives null, which sends the click into the alarm branch.
				DataSeries2Y ds = cb.Tag as DataSeries2Y;
				if (ds != null)
				{
					// IsChecked.Value throws for the indeterminate (null) state. That exception,
					// like any other here, lands in the empty catch, so no flag changes and no
					// refresh runs.
					ds.Visible = cb.IsChecked.Value;
				}
				else //check for alarm lines
				{
					reset = true;
					AlarmTag at = cb.Tag as AlarmTag;
					// A tag that is neither a series nor an AlarmTag changes no flag but still
					// triggers the refresh below with reset true.
					if (at != null)
					{
						switch (at.ae)
						{
							case AlarmVisibleEvent.YLow:
								at.ds.IsLowAlarmVisible  = cb.IsChecked.Value;	
								break;
							case AlarmVisibleEvent.YHigh:
								at.ds.IsHighAlarmVisible = cb.IsChecked.Value;	
								break;
							case AlarmVisibleEvent.Y2Low:
								at.ds.IsY2LowAlarmVisible = cb.IsChecked.Value;
								break;
							case AlarmVisibleEvent.Y2HIgh:
								at.ds.IsY2HighAlarmVisible = cb.IsChecked.Value;
								break;
							case AlarmVisibleEvent.YLow2:
								at.ds.IsLowAlarmVisible2 = cb.IsChecked.Value;		
								break;
							case AlarmVisibleEvent.YHigh2:
								at.ds.IsHighAlarmVisible2 = cb.IsChecked.Value;		
								break;
							case AlarmVisibleEvent.Y2Low2:
								at.ds.IsY2LowAlarmVisible2 = cb.IsChecked.Value;	
								break;
							case AlarmVisibleEvent.Y2High2:
								at.ds.IsY2HighAlarmVisible2 = cb.IsChecked.Value; 
								break;
						}
					}
				}	

				// Marks the routed event handled so it does not bubble further up the element
				// tree.
				e.Handled = true;

				// Redraws the chart with the changed visibility; this runs for both kinds of box.
				vm.Refresh(reset);
			}
			catch(Exception)
			{}
		}


		/// <summary>
		/// Called after the chart has been created from the Reset or Refresh
		/// Creates some label boxes that are use to update the results when the 
		/// mouse cursor moves along the x axis
		/// </summary>
		/// <param name="resultsPanel"></param>
		/// <param name="dc"></param>
		public void InitialiseResultLabels(Panel resultsPanel, DataCollection2Y dc)
		{
			// With no results panel, the existing labels are left untouched.
			if (resultsPanel == null)
				return;

			// Labels are rebuilt from scratch in the order time, "[", one value block per series,
			// then "]". With three series that makes six blocks, and series i sits at index i + 2.
			m_labelResults.Clear();

			// the first box is time
			TextBlock tb = new TextBlock();
			tb.Margin = new Thickness(0, 0, 5, 0);
			tb.Text = "0:0";
			m_labelResults.Add(tb);

			tb = new TextBlock();
			tb.Text = "[";
			tb.FontSize = 14.0;
			tb.Foreground = Brushes.Black ;
			tb.Margin = new Thickness(6, 0, 0, 0);
			m_labelResults.Add(tb);;

			// Every item in the list must be a DataSeries2Y, or the loop's cast throws.
			foreach (DataSeries2Y ds in dc.DataList)
			{
				tb = new TextBlock();
				tb.Text = "0.0";
				tb.FontSize = 14.0 ;
				// Each value block takes its series' line color, so a reading matches its plotted
				// line.
				tb.Foreground = ds.LineColor;
				tb.Margin = new Thickness(6, 0, 0, 0);
				m_labelResults.Add(tb);
			}

			tb = new TextBlock();
			tb.Text = "]";
			tb.FontSize = 14.0;
			tb.Foreground = Brushes.Black ;
 			tb.Margin = new Thickness(6, 0, 0, 0);
			m_labelResults.Add(tb);;
 		}

		public void AddResults(StackPanel panel, DataCollection dc, double xMin, double xMax)
		{

			// Builds the time-range header only when there is data, the legend is on and IsResults
			// is false.
			if (dc.DataList.Count < 1 || !IsLegend || IsResults)
				return;

			panel.Children.Clear();
			panel.Margin = new Thickness(0, 20, 0, 10);
		
			m_timeDisplay = new TextBlock();
			m_timeDisplay.Margin = new Thickness(5, 0, 0, 0);
			
			// X values are offsets in seconds from the collection's StartTime; for example, xMin
			// 90 with a start of 10:00:00 gives 10:01:30.
			DateTime dt1 = dc.StartTime.AddSeconds(xMin);
			DateTime dt2 = dc.StartTime.AddSeconds(xMax);


			m_timeDisplay.Text = "From: " + dt1.ToLongDateString() + " " + dt1.ToLongTimeString();
            m_timeDisplay.Text += "  -  To: " + dt2.ToLongDateString() + " " + dt2.ToLongTimeString();
            try
            {
                // Add throws when a key already exists, so on later calls the catch writes all
                // three values through the indexer. A throw on the second or third Add is covered
                // too, because the catch rewrites every key.
                Application.Current.Properties.Add(FixedResource.HeaderTimeRange, m_timeDisplay.Text);
                Application.Current.Properties.Add(FixedResource.StartTime, dt1);
                Application.Current.Properties.Add(FixedResource.EndTime, dt2);
            }
            catch
            {
                Application.Current.Properties[FixedResource.HeaderTimeRange] = m_timeDisplay.Text;
                Application.Current.Properties[FixedResource.StartTime] = dt1;
                Application.Current.Properties[FixedResource.EndTime] = dt2;
            }
            // Convert.ToBoolean of a missing entry (null) is false, so the range text is blanked
            // unless the flag is stored and true. The empty block is still added to the panel.
            if (!Convert.ToBoolean(Application.Current.Properties[FixedResource.ShowHeaderTimeRange]))
            {
                m_timeDisplay.Text = "";
            }
            panel.Children.Add(m_timeDisplay);

 
			// Appends the event count after the time range, for event-logger collections only.
			AddEvents(panel, dc);
		}

		public void ShowResults(StackPanel panel)
		{
			// Clears the panel, then adds each result label once in list order. Contains skips a
			// block the list holds twice.
			panel.Children.Clear();
			foreach (TextBlock tb in m_labelResults)
			{
				if (!(panel.Children.Contains(tb)))
				{
					panel.Children.Add(tb);
				}
			}
		}

		public void RemoveResults(Canvas chartCanvas)
		{
			// Detaches every result label from the given canvas.
			foreach (TextBlock tb in m_labelResults)
			{
				chartCanvas.Children.Remove(tb);
			}
		}

		public void ShowCheckBoxes(bool show)
		{
			m_showCheckBoxes = show;
			foreach (CheckBox cb in m_checkBoxes)
			{
				// Collapsed removes the box from layout, so rows close up instead of leaving a
				// gap.
				cb.Visibility = m_showCheckBoxes ? Visibility.Visible : Visibility.Collapsed;
			}

		}

		/// <summary>
		/// Sets stroke and thickness, then a dash array for the dashed patterns. Any other pattern
		/// leaves StrokeDashArray unset, which draws a solid line.
		/// </summary>
		private void AddLinePattern(Line line, Brush color, double thickness, LinePatternEnum pattern)
		{
			line.Stroke = color;
			line.StrokeThickness = thickness;
			
			switch (pattern)
			{
				case LinePatternEnum.Dash:
					// Dash arrays are in multiples of the stroke thickness, so {7, 3} at thickness
					// 2 draws 14-unit dashes with 6-unit gaps.
					line.StrokeDashArray = new DoubleCollection(new double[] { 7, 3 });
					break;
				case LinePatternEnum.Dash2:
					line.StrokeDashArray = new DoubleCollection(new double[] { 5, 3 });
					break;
				case LinePatternEnum.Dot:
					line.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
					break;
				case LinePatternEnum.DashDot:
					line.StrokeDashArray = new DoubleCollection(new double[] { 7, 4, 2, 4 });
					break;
				case LinePatternEnum.DashDot2:
					line.StrokeDashArray = new DoubleCollection(new double[] { 5, 4, 3, 4 });
					break;
			}

		}

		public void AddEvents(StackPanel panel, DataCollection dc)
		{
			// The count appears only when the collection is flagged as an event logger and is an
			// EventDataCollection; otherwise nothing is added.
			if (dc.IsEventLogger)
			{
				EventDataCollection edc = dc as EventDataCollection;
				if (edc != null)
				{
					int eventCount = edc.EventCount;
					TextBlock tb = new TextBlock();
					tb.Text = "No of events: " + eventCount;
					tb.Margin = new Thickness(15, 0, 0, 0);
					panel.Children.Add(tb);
				}
			}
		}


	}
}
