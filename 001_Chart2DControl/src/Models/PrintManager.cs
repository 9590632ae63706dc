/*
 * Renders a log-file chart off screen and either prints it or shows it as a print preview, driven
 * through the explicit IPrintManager members. Print and PrintPreview each build a new chart
 * control inside a bordered grid sized from the shared print ticket, optionally add a statistics
 * column, load the log file through CreateChart, and then start a one-shot timer. The timer's tick
 * offsets the page by the margins and then either prints it or writes it to an in-memory XPS
 * document, which becomes a preview window or a preview image. ChangePreviewChart and its shorter
 * timer rebuild the chart when the dialog changed the page size or orientation, and swap the new
 * document into an open preview window. The flags, margins, file path and visuals are fields that
 * stay set between a setup call and its tick. Print is refused while m_isPrinting is set, and
 * PrintPreview while either flag is set, until a tick or a failure clears them.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Packaging;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using System.Printing;

using LineCharts.Models;

using Chart2DControl.Views;
using Chart2DControl.ViewModels;

using Lansano.Library.Component.ErrorLog;
using Lansano.Library.Component.LogFile;

namespace Chart2DControl.Models
{
    public class PrintManager : IPrintManager
    {
        //Constants
        private const Double inch = 96;
        /// <summary>
        /// Fallback page height and width in device-independent units. When the ticket has no media
        /// size at all, they are returned as they stand whatever the orientation. When the ticket
        /// has a size with only one side unset, that side falls back to its default before the
        /// orientation rule is applied.
        /// </summary>
        private const Double defaultHeight = 1122.51;
        private const Double defaultWidth = 793.7;

        //Variables
        private Window m_parentWindow = null;
        /// <summary>
        /// Receives failure messages from setup, preview and chart configuration, and is passed to
        /// each chart control and to the constructor's log file.
        /// </summary>
        private IErrorLog m_errorLog = null;
        /// <summary>
        /// Log file being charted. CreateChart replaces it on each build, and the configure and
        /// plot methods read this field instead of taking a parameter, so they are only meaningful
        /// after a successful Load.
        /// </summary>
        private ILogFile m_logFile = null;
        /// <summary>
        /// Legend of the live chart; SimulateCheckBoxes copies its checkbox states to each new
        /// chart, and a null legend skips that step.
        /// </summary>
        private Legend m_legend = null;
        /// <summary>
        /// Series palette indexed by series position: Y1 series use indices from 0 and Y2 series
        /// continue after the Y1 count.
        /// </summary>
        private Brush[] m_brushes = null;
        /// <summary>
        /// Both flags are copied into each new chart's DataCollection to show or hide symbols and
        /// events.
        /// </summary>
        private Boolean m_isSymbol = false;
        private Boolean m_isEvent = false;
        /// <summary>
        /// Set by Print from its start until the print tick, a cancelled dialog or a failure; it is
        /// the only flag exposed through IsPrinting.
        /// </summary>
        private Boolean m_isPrinting = false;
        /// <summary>
        /// Decides in the print tick between preview output and real printing; set by PrintPreview,
        /// cleared by Print, by both ticks and by a failed preview.
        /// </summary>
        private Boolean m_isPrintPreview = false;
        /// <summary>
        /// One dialog for the lifetime of this object, so its PrintTicket keeps the last printer,
        /// media size and orientation. Every size calculation and XPS write reads that ticket.
        /// </summary>
        private PrintDialog m_printDialog = null;
        /// <summary>
        /// Non-null only while the modal preview window is open; ChangePreviewWindow does nothing
        /// otherwise.
        /// </summary>
        private PrintPreviewWindow m_printPreviewWnd = null;
        /// <summary>
        /// Root of the page being printed or previewed: a border holding m_printGrid, rebuilt by
        /// Print and PrintPreview and set back to null by the print tick.
        /// </summary>
        private Border m_printVisual= null;
        /// <summary>
        /// Border holding the rebuilt preview chart; built by ChangePreviewChart and cleared by the
        /// preview tick.
        /// </summary>
        private Border m_previewVisual= null;
        private Double m_printReduction = 0;
        /// <summary>
        /// Off-screen chart for the current print or preview; the print tick closes it and sets it
        /// to null.
        /// </summary>
        private Chart2DControlLib PrintChartControl { get; set; }
        /// <summary>
        /// Off-screen chart used only to refresh an open preview after a page change; the preview
        /// tick closes and releases it.
        /// </summary>
        private Chart2DControlLib PreviewChartControl { get; set; }
        /// <summary>
        /// Page offsets used by ScaleVisual and subtracted on both sides of the page size. Each
        /// setup call recomputes them, and in portrait the vertical one becomes a quarter of the
        /// page height.
        /// </summary>
        private Double m_xMargin = 0;
        private Double m_yMargin = 0;
        /// <summary>
        /// Path given to LogFile.Load; kept from the last call when Print gets no path and the
        /// application has no current file name.
        /// </summary>
        private String m_filePath = "";
        private Boolean m_isXGrid = true;
        private Boolean m_isYGrid = true;
        private String m_printerName = "";
        private Double m_printWidth = 0;
        private Double m_printHeight = 0;
        /// <summary>
        /// Page size and orientation captured just before the dialog opens, so ChangePreviewChart
        /// can tell whether the dialog changed the page.
        /// </summary>
        private PageMediaSizeName m_pageSizeName = PageMediaSizeName.Unknown;
        private PageOrientation m_pageOrientation = PageOrientation.Unknown;
        /// <summary>
        /// When set, CreateChart applies m_zoom to each new chart before refreshing it.
        /// </summary>
        private Boolean m_isZoom = false;
        private ZoomRestoreEntry m_zoom = new ZoomRestoreEntry();
        /// <summary>
        /// Each setup call creates a new timer and each tick disables its own timer, so every timer
        /// fires once.
        /// </summary>
        private DispatcherTimer m_printTimer = null;
        private DispatcherTimer m_previewTimer = null;

        /// <summary>
        /// Layout grid inside m_printVisual: column 0 holds the chart and, when statistics are
        /// shown, column 1 holds the stats border.
        /// </summary>
        private Grid m_printGrid = null;

        //Constructor
        public PrintManager(IErrorLog errorLog)
        {            
            m_errorLog = errorLog;
            // Replaced by CreateChart before any configure or plot method reads m_logFile.
            m_logFile = new LogFile(errorLog);
            m_printDialog = new PrintDialog();

            // Eight entries, so palette indices 0 to 7 are defined.
            m_brushes = new Brush[] { 
                                        Brushes.Red, Brushes.Green, Brushes.Blue, Brushes.DarkRed,
                                        Brushes.DarkRed, Brushes.DarkGreen, Brushes.DarkBlue, Brushes.DarkGray, 
                                    };
        }
        /// <summary>
        /// Explicit interface members, reachable only through IPrintManager. The parent window gets
        /// the wait cursor during setup and owns the preview window; a null window skips both.
        /// </summary>
        System.Windows.Window IPrintManager.ParentWindow
        {
            set { m_parentWindow = value; }
            get { return m_parentWindow; }
        }
        Legend IPrintManager.Legend
        {
            set { m_legend = value; }
            get { return m_legend; }
        }
        /// <summary>
        /// Stays true through the timer delay after the dialog closes, not just while the dialog is
        /// shown.
        /// </summary>
        Boolean IPrintManager.IsPrinting
        {
            get { return m_isPrinting; }
        }
        Boolean IPrintManager.IsXGrid
        { set { m_isXGrid = value; } get { return m_isXGrid; } }
        Boolean IPrintManager.IsYGrid
        { set { m_isYGrid = value; } get { return m_isYGrid; } }
        Boolean IPrintManager.IsSymbol
        { set { m_isSymbol = value; } get { return m_isSymbol; } }
        Boolean IPrintManager.IsEvent
        { set { m_isEvent = value; } get { return m_isEvent; } }
        Double IPrintManager.PrintWidth
        { set { m_printWidth = value; } get { return m_printWidth; } }
        Double IPrintManager.PrintHeight
        { set { m_printHeight = value; } get { return m_printHeight; } }
        /// <summary>
        /// The current page visual; null before the first setup and again after each print tick.
        /// </summary>
        Border IPrintManager.PrintVisual
        { get { return m_printVisual; } }
        /// <summary>
        /// An empty string, not null, also makes Print run the preview rebuild check when it
        /// finishes.
        /// </summary>
        void IPrintManager.Print(String filePath)
        {
            Print(filePath);
        }
        void IPrintManager.PrintPreview(String filePath)
        {
            PrintPreview(filePath);
        }
        Boolean IPrintManager.IsZoom
        { set { m_isZoom = value; } get { return m_isZoom; } }
        ZoomRestoreEntry IPrintManager.Zoom
        { set { m_zoom = value; } get { return m_zoom; } }

        //Methods
        private void Print(String filePath)
        {
            //finishing printing
            if (m_isPrinting == true)
                return;

            // Marks the application as busy loading a log. The indexer is tried first, and Add is
            // the fallback if that assignment throws; the print tick sets the value back to false
            // once the chart is closed.
            try
            {
                Application.Current.Properties[AppArguments.app_isLoadingLog] = true;
            }
            catch
            {
                Application.Current.Properties.Add(AppArguments.app_isLoadingLog, true);
            }

            try
            {
                // Print mode: the tick will send the page to the printer rather than to a preview.
                this.m_isPrinting = true;
                this.m_isPrintPreview = false;

                //determine the file path
                if (filePath != null && filePath.Length > 0)
                    this.m_filePath = filePath;
                else
                {
                    // With no path given, the application's current file name is used. If that
                    // property is missing, the exception is swallowed and the previous m_filePath
                    // stays.
                    try
                    {
                        this.m_filePath = Application.Current.Properties[AppArguments.app_currLoadedFileName].ToString();
                    }
                    catch { }
                }

                //set the print orientation
                this.m_printDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;

                // Orientation was forced to landscape just before this, so the captured
                // orientation is landscape, and a portrait choice in the dialog counts as a page
                // change for ChangePreviewChart.
                if (m_printDialog != null && m_printDialog.PrintTicket != null && m_printDialog.PrintTicket.PageMediaSize != null && m_printDialog.PrintQueue != null)
                {
                    m_printerName = m_printDialog.PrintQueue.FullName;
                    m_pageSizeName = m_printDialog.PrintTicket.PageMediaSize.PageMediaSizeName ?? PageMediaSizeName.Unknown;
                    m_pageOrientation = m_printDialog.PrintTicket.PageOrientation ?? PageOrientation.Unknown;
                }
                // ShowDialog gives null or false when the dialog is cancelled; only true goes on
                // to build the page.
                Nullable<Boolean> showDialog = this.m_printDialog.ShowDialog();

                if (showDialog == true)
                {
                    //set the cursor to wait
                    if(m_parentWindow != null)
                        m_parentWindow.Cursor = Cursors.Wait;

                    //create a chart containing the log file
                    this.PrintChartControl = new Chart2DControlLib(m_errorLog);

                    //initialise the print visual and grid
                    m_printVisual = new Border();
                    m_printGrid = new Grid();
                    m_printVisual.Child = m_printGrid;

                    //get the margins and printable dimensions
                    m_xMargin = 48;
                    // Worked example with a 793.7 by 1122.51 media size in landscape: width max
                    // 1122.51 minus 96 gives 1026.51, height min 793.7 minus 115.2 gives 678.5. In
                    // portrait the vertical margin is a quarter of the page height, so half of it
                    // is left for the chart: 1122.51 leaves 561.255, with width 793.7 minus 96
                    // giving 697.7.
                    m_yMargin = 57.6;
                    Double printWidth = GetPrintableWidth();
                    Double printHeight = GetPrintableHeight();
                    if (m_printDialog.PrintTicket.PageOrientation == PageOrientation.Portrait)
                        m_yMargin = printHeight / 4;
                    printWidth = printWidth - (m_xMargin * 2);
                    printHeight = printHeight - (m_yMargin * 2);

                    //create grids for the chart and stats
                    ColumnDefinition col0 = null;
                    ColumnDefinition col1 = null;
                    // Statistics get a fixed 250-unit column only when they are shown and no stats
                    // group is selected; otherwise the chart takes the whole width. With 1026.51
                    // available, the chart column is 776.51. A missing property makes the cast or
                    // ToString throw, which the outer catch logs as a print failure.
                    if ((Boolean)Application.Current.Properties[AppArguments.app_showStats] == true && Application.Current.Properties[AppArguments.app_selectedStatsGroup].ToString() == "")
                    {
                        col0 = new ColumnDefinition();
                        col1 = new ColumnDefinition();
                        col0.Width = new System.Windows.GridLength(printWidth - 250);
                        col1.Width = new System.Windows.GridLength(250);
                        m_printGrid.ColumnDefinitions.Add(col0);
                        m_printGrid.ColumnDefinitions.Add(col1);
                    }
                    else
                    {
                        col0 = new ColumnDefinition();
                        col0.Width = new System.Windows.GridLength(printWidth);
                        m_printGrid.ColumnDefinitions.Add(col0);
                    }

                    //add the chart to the visual
                    Grid.SetRow(this.PrintChartControl, 0);
                    Grid.SetColumn(this.PrintChartControl, 0);
                    // The grid has no row definitions, so row 0 is its single implicit row.
                    m_printGrid.Children.Add(this.PrintChartControl);
                    
                    //arrange the print visual - required to force it to size correctly
                    Size printSize = new Size(printWidth, printHeight);
                    // Measure and Arrange are called by hand because the border is built without a
                    // window, so nothing here would lay it out otherwise. The chart therefore has
                    // its page size before CreateChart configures it.
                    m_printVisual.Measure(printSize);
                    m_printVisual.Arrange(new Rect(0, 0, printSize.Width, printSize.Height));

                    //add stats to the print visual if required
                    if ((Boolean)Application.Current.Properties[AppArguments.app_showStats] == true && Application.Current.Properties[AppArguments.app_selectedStatsGroup].ToString() == "")
                    {
                        // CreateStats places its panel in column 1, which is why it runs only
                        // under the same condition that created the second column.
                        this.CreateStats();
                    }

                    //create and configure the chart
                    this.CreateChart(this.PrintChartControl);

                    //initialise the print/preview timer
                    this.InitialisePrintTimer();
                }
                else
                {
                    // Cancelled dialog: nothing was built and the cursor was never changed, so
                    // only the flag is released.
                    this.m_isPrinting = false;
                }
            }
            catch(Exception ex)
            {
                // A failure releases the flag and restores the cursor. No timer was started, so
                // nothing else would clear them.
                m_isPrinting = false;

                //remove the wait cursor
                if (m_parentWindow != null)
                    m_parentWindow.Cursor = Cursors.Arrow;

                m_errorLog.Error("Print failed: " + ex.Message);
            }

            // Only an empty string reaches this, and it runs whether the dialog was accepted,
            // cancelled or failed. If the dialog changed the page, it rebuilds the preview.
            if (filePath == "")
            {
                this.ChangePreviewChart();
            }
        }
        //Method that gets the printable height of the printable area
        private Double GetPrintableHeight()
        {
            // Page height for the ticket's orientation: the longer media side in portrait and the
            // shorter one otherwise, so a media size stored either way round comes out oriented.
            // Any orientation other than Portrait, including an unset one, counts as landscape;
            // for example, 793.7 by 1122.51 in landscape gives 793.7.
            Double height = defaultHeight;
            Double width = defaultWidth;

            if (m_printDialog != null && m_printDialog.PrintTicket != null && m_printDialog.PrintTicket.PageMediaSize != null)
            {
                width = Convert.ToDouble(m_printDialog.PrintTicket.PageMediaSize.Width ?? defaultWidth);
                height = Convert.ToDouble(m_printDialog.PrintTicket.PageMediaSize.Height ?? defaultHeight);

                //calculate the printable height
                if (m_printDialog.PrintTicket.PageOrientation == PageOrientation.Portrait)
                {
                    height = Math.Max(width, height);
                }
                else
                {
                    height = Math.Min(width, height);
                }
            }

            return height;
        }
        //Method that gets the printable width of the printable area
        private Double GetPrintableWidth()
        {
            // Mirror of GetPrintableHeight: the shorter side in portrait and the longer one
            // otherwise, so the two describe one page. For example, 793.7 by 1122.51 in landscape
            // gives a width of 1122.51.
            Double width = defaultWidth;
            Double height = defaultHeight;

            if (m_printDialog != null && m_printDialog.PrintTicket != null && m_printDialog.PrintTicket.PageMediaSize != null)
            {
                width = Convert.ToDouble(m_printDialog.PrintTicket.PageMediaSize.Width ?? defaultWidth);
                height = Convert.ToDouble(m_printDialog.PrintTicket.PageMediaSize.Height ?? defaultHeight);

                //calculate the printable width
                if (m_printDialog.PrintTicket.PageOrientation == PageOrientation.Portrait)
                {
                    width = Math.Min(width, height);
                }
                else
                {
                    width = Math.Max(width, height);
                }
            }

            return width;
        }
        //Method that creates a print preview
        private void PrintPreview(String filePath)
        {
            //finishing printing
            if (m_isPrinting == true || m_isPrintPreview == true)
                return;

            // Unlike Print, this never sets m_isPrinting, so IsPrinting stays false during a
            // preview.
            try
            {
                Application.Current.Properties[AppArguments.app_isLoadingLog] = true;
            }
            catch
            {
                Application.Current.Properties.Add(AppArguments.app_isLoadingLog, true);
            }

            // No dialog is shown: the preview uses whatever printer and ticket the shared dialog
            // already holds, with orientation forced to landscape.
            try
            {
                //set the print orientation
                this.m_printDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;

                //set flags
                this.m_isPrintPreview = true;

                //set the cursor to wait
                if (m_parentWindow != null)
                    m_parentWindow.Cursor = Cursors.Wait;

                //set the file path
                this.m_filePath = filePath;

                //create a chart containing the log file
                this.PrintChartControl = new Chart2DControlLib(m_errorLog);

                //initialise the print visual and grid
                m_printVisual = new Border();
                m_printGrid = new Grid();
                m_printVisual.Child = m_printGrid;

                //set the media size for the print ticket
                PrintHelper.m_printManager = this;
                // PrintHelper's static field is pointed at this instance. The ticket's media size
                // is then rewritten with the oriented width and height, so the ticket the XPS
                // writer reads later carries the landscape or portrait shape instead of the
                // media's stored one.
                Double width = GetPrintableWidth();
                Double height = GetPrintableHeight();
                this.m_printDialog.PrintTicket.PageMediaSize = new PageMediaSize(width, height);

                //get the margins and printable dimensions
                m_xMargin = 48;
                // Same margins and portrait rule as Print, applied to the oriented size just
                // stored in the ticket.
                m_yMargin = 57.6;
                if (m_printDialog.PrintTicket.PageOrientation == PageOrientation.Portrait)
                    m_yMargin = height / 4;
                width = width - (m_xMargin * 2);
                height = height - (m_yMargin * 2);

                //create grids for the chart and stats
                ColumnDefinition col0 = null;
                ColumnDefinition col1 = null;
                // Same stats condition and column split as Print; it must match the condition that
                // guards CreateStats further down.
                if ((Boolean)Application.Current.Properties[AppArguments.app_showStats] == true && Application.Current.Properties[AppArguments.app_selectedStatsGroup].ToString() == "")
                {
                    col0 = new ColumnDefinition();
                    col1 = new ColumnDefinition();
                    col0.Width = new System.Windows.GridLength(width - 250);
                    col1.Width = new System.Windows.GridLength(250);
                    m_printGrid.ColumnDefinitions.Add(col0);
                    m_printGrid.ColumnDefinitions.Add(col1);
                }
                else
                {
                    col0 = new ColumnDefinition();
                    col0.Width = new System.Windows.GridLength(width);
                    m_printGrid.ColumnDefinitions.Add(col0);
                }

                //add the chart to the visual
                Grid.SetRow(this.PrintChartControl, 0);
                Grid.SetColumn(this.PrintChartControl, 0);
                m_printGrid.Children.Add(this.PrintChartControl);

                //arrange the print visual - required to force it to size correctly
                Size printSize = new Size(width, height);
                // Same explicit layout pass as in Print, done before the stats panel and the chart
                // data are added.
                m_printVisual.Measure(printSize);
                m_printVisual.Arrange(new Rect(0, 0, printSize.Width, printSize.Height));

                //add stats to the print visual if required
                if ((Boolean)Application.Current.Properties[AppArguments.app_showStats] == true && Application.Current.Properties[AppArguments.app_selectedStatsGroup].ToString() == "")
                {
                    this.CreateStats();
                }

                //create and configure the chart
                this.CreateChart(this.PrintChartControl);

                //initialise the print/preview timer
                this.InitialisePrintTimer();
            }
            catch(Exception ex)
            {
                // Only the preview flag is released on failure, so the next request gets through.
                m_isPrintPreview = false;

                //remove the wait cursor
                if (m_parentWindow != null)
                    m_parentWindow.Cursor = Cursors.Arrow;

                m_errorLog.Error("Print Preview failed: " + ex.Message);
            }
        }
        //Method that creates the Stats image
        private void CreateStats()
        {
            // Builds the statistics panel from a '|'-separated application property read in groups
            // of five: heading, max, min, average and standard deviation. Each group takes four
            // grid rows.
            Border statsBorder = new Border();
            statsBorder.BorderBrush = Brushes.LightGray;
            statsBorder.BorderThickness = new Thickness(1);

            //parse the stats
            String[] theStats = Application.Current.Properties[AppArguments.app_arrayOfStatsToShow].ToString().Split('|');
            // Four rows per complete group of five entries, using integer division, so a partial
            // group adds none. Example: 10 entries give 2 groups and 8 rows.
            Double totalRows = (theStats.Count() / 5 ) * 3 + theStats.Count() / 5; 

            //create the grid that will contain the stats
            Grid theGrid = new Grid();
            // 215 units wide, with 205-unit separator lines inside it, so the panel fits inside
            // the 250-unit stats column.
            theGrid.Width = 215;
            theGrid.HorizontalAlignment = HorizontalAlignment.Center;
            theGrid.VerticalAlignment = VerticalAlignment.Top;
            theGrid.ShowGridLines = false;
            theGrid.Background = new SolidColorBrush(Colors.White);

            //create the columns
            ColumnDefinition cd0 = new ColumnDefinition();
            ColumnDefinition cd1 = new ColumnDefinition();
            theGrid.ColumnDefinitions.Add(cd0);
            theGrid.ColumnDefinitions.Add(cd1);

            //create the rows
            Byte counter = 0;
            // Row heights repeat 20, 20, 20, 10. counter counts rows within a group and the
            // fourth, the separator row, is the short one: 8 rows give 20,20,20,10,20,20,20,10.
            for (int i = 0; i < Convert.ToInt32(totalRows); i++)
            {
                ++counter;

                RowDefinition rd = new RowDefinition();
                if (counter == 4)
                {
                    rd.Height = new GridLength(10);
                    counter = 0;
                }
                else
                {
                    rd.Height = new GridLength(20);
                }
                theGrid.RowDefinitions.Add(rd);
            }

            //fill in the stats grid
            Int32 row = 0;
            // The same two counters are reset here and reused to place the entries.
            counter = 0;
            Byte columnCounter = 1;
            // Each entry is placed by a small state machine. counter selects the row kind (0
            // heading, 1 max/min, 2 avg/std, 3 separator), and columnCounter selects the left or
            // right cell. The separator takes no entry: it is drawn before the next group's
            // heading, which then goes on the row below it.
            foreach (String s in theStats)
            { 
                //add a seperator line
                if (counter == 3)
                {
                    Line l = new Line();
                    l.X1 = 0;
                    l.X2 = 205;
                    l.Y1 = 10;
                    l.Y2 = 10;
                    l.StrokeThickness = 2;
                    l.Stroke = Brushes.Black;
                    Grid.SetRow(l, row);
                    Grid.SetColumnSpan(l, 2);
                    theGrid.Children.Add(l);

                    // Resetting to the heading state lets the current entry fall through to the
                    // heading branch below, which is why this block has no continue.
                    counter = 0;
                    columnCounter = 1;
                    row++;
                }

                //add the headings
                 if(columnCounter == 1 && counter == 0)
                {
                    // Headings span both columns and are centred; value cells are left-aligned in
                    // column columnCounter - 1.
                    TextBlock tb = new TextBlock();
                    tb.Text = s;
                    tb.HorizontalAlignment = HorizontalAlignment.Center;
                    Grid.SetRow(tb, row);
                    Grid.SetColumnSpan(tb, 2);
                    theGrid.Children.Add(tb);
                    
                    columnCounter = 1;
                    counter++;
                    row++; 
                    continue;
                }
                //add max and min
                else if (counter == 1)
                {
                    // Two entries fill one row: the first goes to column 0 and advances
                    // columnCounter, and the second goes to column 1 and moves on to the next row
                    // and row kind.
                    if (columnCounter == 1)
                    {
                        TextBlock tb = new TextBlock();
                        tb.Text = "  Max: " + s;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        Grid.SetRow(tb, row);
                        Grid.SetColumn(tb, columnCounter - 1); 
                        theGrid.Children.Add(tb);

                        columnCounter++;
                    }
                    else if (columnCounter == 2)
                    {
                        TextBlock tb = new TextBlock();
                        tb.Text = "Min: "  + s;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        Grid.SetRow(tb, row);
                        Grid.SetColumn(tb, columnCounter - 1); 
                        theGrid.Children.Add(tb);
                          
                        columnCounter = 1;
                        counter++;
                        row++; 
                    }
                    continue;
                }
                //add average and standard deviation
                 else if (counter == 2)
                {
                    // Trace for entries H,a,b,c,d: H on row 0, Max a at row 1 column 0, Min b at
                    // row 1 column 1, Avg c at row 2 column 0, Std d at row 2 column 1. counter
                    // then equals 3, so the next entry first draws a separator on row 3.
                    if (columnCounter == 1)
                    {
                        TextBlock tb = new TextBlock();
                        tb.Text = "  Avg: "  + s;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        Grid.SetRow(tb, row);
                        Grid.SetColumn(tb, columnCounter - 1);
                        theGrid.Children.Add(tb);

                        columnCounter++;
                    }
                    else if (columnCounter == 2)
                    {
                        TextBlock tb = new TextBlock();
                        tb.Text = "Std: " + s;
                        tb.HorizontalAlignment = HorizontalAlignment.Left;
                        Grid.SetRow(tb, row);
                        Grid.SetColumn(tb, columnCounter - 1);
                        theGrid.Children.Add(tb);

                        columnCounter = 1;
                        counter++;
                        row++;
                    }
                    continue;
                }
            }
            
            //add a bottom seperator line
            row++;
            // Closes the panel with a separator below the last group, after advancing row once
            // more.
            Line l2 = new Line();
            l2.X1 = 0;
            l2.X2 = 205;
            l2.Y1 = 10;
            l2.Y2 = 10;
            l2.StrokeThickness = 2;
            l2.Stroke = Brushes.Black;
            Grid.SetRow(l2, row);
            Grid.SetColumnSpan(l2, 2);
            theGrid.Children.Add(l2);

            // The panel goes into column 1 of m_printGrid, which exists only when the caller
            // created two columns.
            statsBorder.Child = theGrid;
            Grid.SetRow(statsBorder, 0);
            Grid.SetColumn(statsBorder, 1);
            m_printGrid.Children.Add(statsBorder);
        }
        //Method that changes the preview chart - redimensions as required
        private void ChangePreviewChart()
        {
            //no requested page size so no chart
            if(m_printDialog.PrintTicket.PageMediaSize == null)
                return;            

            //requested page size is different to the existing print page size
            if (m_pageSizeName != m_printDialog.PrintTicket.PageMediaSize.PageMediaSizeName || m_pageOrientation != m_printDialog.PrintTicket.PageOrientation)
            {
                 //create a chart containing the log file
                this.PreviewChartControl = new Chart2DControlLib(m_errorLog);

                //initialise the preview visual
                m_previewVisual = new Border();
                // Unlike Print, the rebuilt preview has no grid or stats column: the chart is the
                // border's only child.
                m_previewVisual.Child = this.PreviewChartControl;

                //set the media size for the print ticket
                PrintHelper.m_printManager = this;
                // Same static registration and ticket rewrite as PrintPreview, so the refreshed
                // page uses the oriented size left selected by the dialog.
                Double width = GetPrintableWidth();
                Double height = GetPrintableHeight();
                this.m_printDialog.PrintTicket.PageMediaSize = new PageMediaSize(width, height);

                //get the margins and printable dimensions
                m_xMargin = 48;
                // Same margins and portrait rule as the other setup paths; the preview tick reads
                // these fields.
                m_yMargin = 57.6;
                if (m_printDialog.PrintTicket.PageOrientation == PageOrientation.Portrait)
                    m_yMargin = height / 4;
                width = width - (m_xMargin * 2);
                height = height - (m_yMargin * 2);

                //arrange the preview visual - required to force it to size correctly
                Size previewSize = new Size(width, height);
                // Explicit layout as in Print, giving the chart its page size before CreateChart
                // fills it.
                m_previewVisual.Measure(previewSize);
                m_previewVisual.Arrange(new Rect(0, 0, previewSize.Width, previewSize.Height));

                //create and configure the chart
                this.CreateChart(this.PreviewChartControl);

                //initialise the print/preview timer
                this.InitialisePreviewTimer();
            }
        }        
        //Method that creates the print preview window
        private void CreatePreviewWindow(Visual printVisual)
        {
            // Writes the visual into an XPS document held in memory, then either saves its first
            // page as an image or shows it in a modal window, depending on app_previewType.
            try
            {
                //write xps stream
                using (MemoryStream ms = new MemoryStream())
                {
                    using (Package p = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite))
                    {
                        // XpsDocument finds the package through this URI, so the package is
                        // registered before the document is created. It is removed only after the
                        // modal window has closed; AddPackage fails if the URI is still
                        // registered.
                        String path = "memorystream://data.xps";
                        Uri u = new Uri(path);
                        PackageStore.AddPackage(u, p);

                        //write the xps document
                        XpsDocument x = new XpsDocument(p, CompressionOption.Maximum, path);
                        XpsDocumentWriter xw = XpsDocument.CreateXpsDocumentWriter(x);
                        // Written with the shared dialog's ticket, so the XPS page takes the media
                        // size stored during setup.
                        xw.Write(printVisual, m_printDialog.PrintTicket);

                        //read the fixed document sequence
                        FixedDocumentSequence dds = x.GetFixedDocumentSequence();

                        //create preview png
                        if (Convert.ToInt16(Application.Current.Properties[AppArguments.app_previewType]) == 1)
                        {
                            // Type 1: the first page is rendered at 96 dpi, so the bitmap has as
                            // many pixels as the page has units, truncated (1122 by 793 for a
                            // 1122.51 by 793.7 page). It is saved as JPEG to app_previewPath, and
                            // the closed flag is set because no window is shown.
                            DocumentPage d = dds.DocumentPaginator.GetPage(0);
                            BitmapImage bi = new BitmapImage();
                            RenderTargetBitmap rtb = new RenderTargetBitmap((Int32)d.Size.Width, (Int32)d.Size.Height, inch, inch, PixelFormats.Pbgra32);
                            rtb.Render(d.Visual);
                            BitmapEncoder pe = new JpegBitmapEncoder();
                            pe.Frames.Add(BitmapFrame.Create(rtb));
                            FileStream fs = new FileStream(Application.Current.Properties[AppArguments.app_previewPath].ToString(), FileMode.Create, FileAccess.Write);
                            pe.Save(fs);
                            fs.Close();

                            Application.Current.Properties[AppArguments.app_printPreviewIsClosed] = true;
                        }

                        x.Close();

                        //display print preview
                        if (Convert.ToInt16(Application.Current.Properties[AppArguments.app_previewType]) == 0)
                        {
                            // Type 0: ShowDialog blocks here until the window is closed. While it
                            // is open m_printPreviewWnd is non-null, which lets
                            // ChangePreviewWindow update it. Any other type shows nothing.
                            m_printPreviewWnd = new PrintPreviewWindow(dds);
                            m_printPreviewWnd.Owner = m_parentWindow;
                            m_printPreviewWnd.ShowDialog();
                            m_printPreviewWnd = null;
                        }

                        //remove
                        PackageStore.RemovePackage(u);
                    }
                }
            }
            catch (Exception ex)
            {
                //set print preview to closed
                Application.Current.Properties[AppArguments.app_printPreviewIsClosed] = true;

                // The package is released here too, so the next preview can register its URI.
                PackageStore.RemovePackage(new Uri("memorystream://data.xps"));
 
                m_errorLog.Error("Failed to create Print Preview window: " + ex.Message);
            }
        }
        //Method that changes the preview window
        private void ChangePreviewWindow(Visual previewVisual)
        {
            // Acts only while the modal preview window is open; a page change with no preview open
            // is built and then dropped.
            if (m_printPreviewWnd == null)
                return;

             try
            {
                //write xps stream
                using (MemoryStream ms = new MemoryStream())
                {
                    using (Package p = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite))
                    {
                        // A second URI is needed because data.xps stays registered while the modal
                        // preview is open, and PackageStore holds one package per URI.
                        String path = "memorystream://data2.xps";
                        Uri u = new Uri(path);
                        PackageStore.AddPackage(u, p);

                        //write the xps document
                        XpsDocument x = new XpsDocument(p, CompressionOption.Maximum, path);
                        XpsDocumentWriter xw = XpsDocument.CreateXpsDocumentWriter(x);
                        xw.Write(previewVisual, m_printDialog.PrintTicket);

                        //read the fixed document sequence
                        FixedDocumentSequence dds = x.GetFixedDocumentSequence();

                        // The new document sequence becomes the window's DataContext, and the
                        // package is then unregistered as in CreatePreviewWindow.
                        x.Close();

                        //update
                        m_printPreviewWnd.DataContext = dds;

                        //remove
                        PackageStore.RemovePackage(u);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unregistering in the catch too keeps this URI free for the next page change.
                PackageStore.RemovePackage(new Uri("memorystream://data2.xps"));
                m_errorLog.Error("Failed to create Print Preview window: " + ex.Message);
            }
        }
        //Method that initialises the print timer
        private void InitialisePrintTimer()
        {
            //configure the print timer
            m_printTimer = new DispatcherTimer();
            // Seven-second delay before output, for preview as well as printing. The flags stay
            // set meanwhile, so repeated requests are refused, and the dispatcher keeps running
            // queued work for the off-screen chart before the tick captures it.
            m_printTimer.Interval = new TimeSpan(0, 0, 0, 0, 7000); 
            m_printTimer.Tick += new EventHandler(m_printTimer_Tick); 
            m_printTimer.IsEnabled = true;
        }
        //Method that handles the print timer tick
        void m_printTimer_Tick(object sender, EventArgs e)
        {
            //disable the timer
            m_printTimer.IsEnabled = false;

            try
            {
                //create the container visual and perform the scaling
                ContainerVisual root = new ContainerVisual();
                // ScaleVisual only offsets the page by the margins, and the same root serves
                // preview and print.
                Visual theVisual = this.ScaleVisual(PrintChartControl, m_printVisual, root, m_xMargin, m_yMargin);

                //remove the wait cursor
                if (m_parentWindow != null)
                    m_parentWindow.Cursor = Cursors.Arrow;

                if (m_isPrintPreview)
                {
                    CreatePreviewWindow(theVisual);
                }
                else
                {
                    // Sends the visual straight to the printer chosen in the dialog; the string is
                    // the job description.
                    m_printDialog.PrintVisual(theVisual, "EasyLog USB");
                }

                //clear
                root.Children.Clear();

                // Clearing root above detaches the border, which a visual needs before it can take
                // another parent. The loading flag is cleared only once a chart existed to close.
                if (this.PrintChartControl != null)
                {
                    this.PrintChartControl.Close();
                    this.PrintChartControl = null;

                    Application.Current.Properties[AppArguments.app_isLoadingLog] = false;
                }
            }
            catch (Exception)
            {
            }

            // Reached whether or not output succeeded, since the catch swallows errors. Resetting
            // here frees Print and PrintPreview for the next request.
            m_printVisual = null;
            m_isPrinting = false;
            m_isPrintPreview = false;
        }
        //Method that initialises the preview timer
        private void InitialisePreviewTimer()
        {
            //configure the preview timer
            m_previewTimer = new DispatcherTimer();
            // Half-second delay before the rebuilt page is captured and swapped into the preview
            // window.
            m_previewTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            m_previewTimer.Tick += new EventHandler(m_previewTimer_Tick);
            m_previewTimer.IsEnabled = true;
        }
        //Method that handles the preview timer tick
        void m_previewTimer_Tick(object sender, EventArgs e)
        {
            //disable the timer
            m_previewTimer.IsEnabled = false;

            try
            {
                //create the container visual and perform the scaling
                ContainerVisual root2 = new ContainerVisual();
                // Uses the margins stored by ChangePreviewChart, which may have been recomputed
                // since the last print setup.
                Visual theVisual = this.ScaleVisual(PreviewChartControl, m_previewVisual, root2, m_xMargin, m_yMargin);

                //remove the wait cursor
                if (m_parentWindow != null)
                    m_parentWindow.Cursor = Cursors.Arrow;

                //update the print preview window
                this.ChangePreviewWindow(theVisual);

                //clear
                root2.Children.Clear();

                // The rebuilt chart is closed and released once its page has been handed to the
                // window.
                if (this.PreviewChartControl != null)
                {
                    this.PreviewChartControl.Close();
                    this.PreviewChartControl = null;
                }
            }
            catch (Exception)
            {
            }
            
            // Clears the preview state only: a print started from the preview keeps its visual and
            // flag for its own tick.
            m_previewVisual = null;
            m_isPrintPreview = false;
        }
        //Method that scales the visual
        private Visual ScaleVisual(Chart2DControlLib ChartControl, Visual visual, ContainerVisual root, Double xMargin, Double yMargin)
        {
            // The matrix is identity plus offsets, so the visual is moved, not resized. The
            // horizontal offset is the margin shifted 15 units left when the chart has a Y2 grid
            // and 15 right otherwise: with a margin of 48 that gives 33 or 63, and the vertical
            // offset is 57.6 in landscape.
            Double xMovement = 0;
            if (ChartControl.IsY2Grid == true)
                xMovement = -15;
            else
                xMovement = 15;
            
            //add the ui visual to container visual
            root.Children.Add(visual);
            root.Transform = new MatrixTransform(1, 0, 0, 1, xMargin + xMovement, yMargin);

            return root;
        }
        //Method that configure the chart using the log file
        private void CreateChart(Chart2DControlLib ChartControl)
        {
            // A null chart does nothing. The chart is closed first, a new LogFile loads
            // m_filePath, and every later step runs only if Load returns true, so an unreadable
            // file leaves the chart unconfigured.
            if (ChartControl != null)
            {
                //close the chart
                ChartControl.Close();

                //create a logfile object
                m_logFile = new LogFile();
                
                //open the log file if it exists
                if (m_logFile.Load(this.m_filePath) == true)
                {
                    //open the log file
                    ChartControl.Open(this.m_logFile);

                    //configure the chart
                    this.ConfigureChart(ChartControl, m_filePath);

                    //add data to the chart
                    this.AddChartData(ChartControl, m_filePath);

                    //hide/show data
                    ChartControl.DataCollection.IsSymbols = m_isSymbol;
                    // Symbol and event visibility are set before the first refresh so that it
                    // draws with them.
                    ChartControl.DataCollection.IsEvents = m_isEvent;

                    //zoom
                    if (m_isZoom == true)
                    {
                        //apply the zoom entry
                        ChartControl.ApplyZoom(m_zoom);
                    }

                    //refresh
                    ChartControl.Refresh(false);

                    //hide data using checkboxes
                    Boolean refreshData = false;
                    // The second refresh runs only when the live legend had a box unticked. Its
                    // argument is true only if an alarm box found its match, so that alarm
                    // visibility changes are drawn.
                    if (this.SimulateCheckBoxes(ChartControl, ref refreshData) == true)
                    {
                        ChartControl.Refresh(refreshData);
                    }
                }
            }
        }      
        //Method that configures the chart
        private void ConfigureChart(Chart2DControlLib ChartControl, String filePath)
        {
            // An error in either axis method, such as a log with no Y1 column, is logged and skips
            // the rest of the configuration, but CreateChart still goes on to add the data.
            try
            {
                //set the chart properties
                ChartControl.Title = m_logFile.Title;
                ChartControl.IsLegend = true;
                ChartControl.IsShowCheckBoxes = false;

                //configure the X axis
                ChartControl.XLabel = "";
                ChartControl.IsXMajorTickMarks = true;
                ChartControl.XAxisFormat = XAxisFormatEnum.Auto;
                ChartControl.IsXGrid = this.m_isXGrid;
                ChartControl.IsYGrid = this.m_isYGrid;

                //configure the Y1 and Y2 axis
                this.ConfigureY1Axis(ChartControl);
                this.ConfigureChart2Y(ChartControl);
            }
            catch (Exception ex)
            {
                m_errorLog.Error("Failed to configure log chart: " + ex.Message);
            }
        }
        //Method that configures the Y1 axis
        private void ConfigureY1Axis(Chart2DControlLib ChartControl)
        {
            //configure the Y axis
            ChartControl.YLabel = m_logFile.Columns[m_logFile.Y1Positions[0]];

            //strip out the units into a new string
            Int32 firstPosition = ChartControl.YLabel.IndexOf("(") + 1;
            // Keeps the text between the first '(' and the first ')'. Example: in 'Temp (C)' the
            // '(' is at 5, so firstPosition is 6, and ')' is at 7, giving 'C'. With no ')',
            // secondPosition is -1 and the full label stays.
            Int32 secondPosition = ChartControl.YLabel.IndexOf(")");
            if (firstPosition != -1 && secondPosition != 0 && secondPosition > firstPosition)
            {
                ChartControl.YLabel = ChartControl.YLabel.Substring(firstPosition, secondPosition - firstPosition);
            }

            // The axis range comes straight from the log's Y1 limits.
            ChartControl.SetY1Axis(m_logFile.Y1Min, m_logFile.Y1Max);
            ChartControl.IsYMajorTickMarks = true;
        }
        //Method that configures the Y2 axis
        private void ConfigureChart2Y(Chart2DControlLib ChartControl)
        {
            //Y2 data if detected
            if (m_logFile.IsY2Axis == false)
                return;

            // Same unit extraction as the Y1 label, applied to the first Y2 column; logs without a
            // Y2 axis returned above.
            ChartControl.Y2Label = m_logFile.Columns[m_logFile.Y2Positions[0]];

            //strip out the units into a new string
            Int32 firstPosition = ChartControl.Y2Label.IndexOf("(") + 1;
            Int32 secondPosition = ChartControl.Y2Label.IndexOf(")");
            if (firstPosition != -1 && secondPosition != 0 && secondPosition > firstPosition)
            {
                ChartControl.Y2Label = ChartControl.Y2Label.Substring(firstPosition, secondPosition - firstPosition);
            }

            ChartControl.SetY2Axis(m_logFile.Y2Min, m_logFile.Y2Max);
            ChartControl.IsY2MajorTickMarks = true;
        }
        //Method that adds data to the chart
        private void AddChartData(Chart2DControlLib ChartControl, String filePath)
        {
            try
            {
                // The chart gets the log's record count before the single-record patch below adds
                // a record.
                ChartControl.RecordCount = m_logFile.RecordCount;

                //patch if the log only contains 1 entry
                //force it into a low zoom state to display correctly
                if (m_logFile.RecordCount == 1)
                {
                    // A one-record log gets a copy one second later, so the start and end times
                    // differ and the time span is not zero. The copy takes the first record's
                    // validity, values and events.
                    LogRecord newRecord = new LogRecord();
                    newRecord.dt = m_logFile.Records[0].dt.AddSeconds(1);
                    newRecord.isvalid = m_logFile.Records[0].isvalid;
                    newRecord.y1List = m_logFile.Records[0].y1List;
                    newRecord.y2List = m_logFile.Records[0].y2List;
                    newRecord.y1Events = m_logFile.Records[0].y1Events;
                    newRecord.y2Events = m_logFile.Records[0].y2Events;

                    m_logFile.Records.Add(newRecord);
                }

                //copy the start and end time
                ChartControl.DataCollection.StartTime = m_logFile.Records[0].dt;
                ChartControl.DataCollection.EndTime = m_logFile.Records[m_logFile.RecordCount - 1].dt;

                //initialise the data so we can load it dynamically
                ChartControl.DataCollection.Initialise(m_logFile.Frequency, m_logFile.RecordCount);

                //add y1 plots
                this.AddY1Plots(ChartControl);

                //add y2 plots
                this.AddY2Plots(ChartControl);                
            }
            catch (Exception e)
            {
                // Failures here go to the console rather than the error log, and the chart keeps
                // any series added before the failure.
                Console.WriteLine("Failed to AddChartData: " + e.Message);
            }
        }
        //Method that adds the y1 plots
        private void AddY1Plots(Chart2DControlLib ChartControl)
        {
            //use first entry to run alarms - where appropriate
            if (m_logFile.IsEventLogger == true)
            {
                // Event loggers take their Y1 x values from time stamps instead of fixed
                // intervals.
                AddEventY1PLots(ChartControl);
                return;
            }

            //plot normal loggers
            Int32 y1Counter = 0;
            // Each Y1 column becomes one series. y1Counter indexes both the palette and each
            // record's value and event lists, so the Nth column reads the Nth value of every
            // record.
            foreach (Int32 position in m_logFile.Y1Positions)
            {
                DataSeries2Y ds = new DataSeries2Y();
                ds.Symbols.BorderColor = m_brushes[y1Counter];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[y1Counter];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];

                //create the data performance
                for (Int32 j = 0; j < m_logFile.RecordCount; j++)
                {
                    // Evenly spaced x: record index times the log frequency, so frequency 60 and
                    // record 3 give x = 180.
                    Double x = m_logFile.Frequency * (Double)j;
                    Double y = m_logFile.Records[j].y1List[y1Counter];

                    // One event entry is added per point, keeping the event list as long as the
                    // point list.
                    ds.LineSeries.Points.Add(new System.Windows.Point(x, y));

                    //add the event
                    ds.Events.Add(m_logFile.Records[j].y1Events[y1Counter]);
                }

                //add alarms if configured
                if (y1Counter++ == 0)
                {
                    // The post-increment compares the old value, so only the first series gets the
                    // alarm lines while the counter still advances for every series.
                    this.AddY1Alarms(ds);
                }

                ChartControl.AddDataSeries(ds);
            }
        }
        //Method that adds the y1 plots of event loggers
        private void AddEventY1PLots(Chart2DControlLib ChartControl)
        {
            //plot event loggers
            Int32 y1Counter = 0;
            foreach (Int32 position in m_logFile.Y1Positions)
            {
                EventDataSeries ds = new EventDataSeries();
                ds.Symbols.BorderColor = m_brushes[y1Counter];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[y1Counter];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];
                // The log's event type is passed to the series; only these Y1 event series get it.
                ds.EventType = m_logFile.EventType;

                //create the data performance
                for (Int32 j = 0; j < m_logFile.RecordCount; j++)
                {
                    // x is seconds since the log's start time, so uneven spacing is kept: a record
                    // 90 seconds after the start plots at x = 90.
                    TimeSpan ts = m_logFile.Records[j].dt - m_logFile.StartTime;
                    Double x = ts.TotalSeconds;
                    Double y = m_logFile.Records[j].y1List[y1Counter];

                    ds.LineSeries.Points.Add(new System.Windows.Point(x, y));

                    //add the event
                    ds.AddEventTime(m_logFile.Records[j].dt);
                }

                //add alarms if configured
                if (y1Counter++ == 0)
                {
                    // EventDataSeries is accepted where a DataSeries2Y is expected, so the same
                    // first-series alarm setup applies.
                    this.AddY1Alarms(ds);
                }

                ChartControl.AddDataSeries(ds);
            }
        }
        //Method that adds the y2 plots
        private void AddY2Plots(Chart2DControlLib ChartControl)
        {
            // y2Counter indexes each record's Y2 lists, while the palette index starts at the Y1
            // series count so colours continue: with two Y1 series, the first Y2 series uses
            // m_brushes[2]. Y2 series use fixed-interval x even for event loggers.
            Int32 y2Counter = 0;

            //keep count of the previous axis' number of data points
            Int32 additionalBrushes = m_logFile.Y1Positions.Count;

            //create the plots
            foreach (Int32 position in m_logFile.Y2Positions)
            {
                DataSeries2Y ds = new DataSeries2Y();
                ds.IsY2Data = true;
                ds.Symbols.BorderColor = m_brushes[additionalBrushes];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[additionalBrushes];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];
                
                 //create the data performance
                for (Int32 j = 0; j < m_logFile.RecordCount; j++)
                {
                    Double x = m_logFile.Frequency * (Double)j;
                    Double y = m_logFile.Records[j].y2List[y2Counter];

                    //add the event
                    ds.Events.Add(m_logFile.Records[j].y2Events[y2Counter]);

                    ds.LineSeries.Points.Add(new System.Windows.Point(x, y));
                }

               //add alarms if configured
                if (y2Counter++ == 0)
                {
                    // Only the first Y2 series gets the Y2 alarm lines.
                    this.AddY2Alarms(ds);
                }

                ChartControl.AddDataSeries(ds);
                additionalBrushes++;
            }
        }
        //Method that adds the Y1 alarm details
        private void AddY1Alarms(DataSeries2Y ds)
        {
            //add alarms falling within range if configured
            if (m_logFile.Y1LowAlarmName.Length > 0)
            {
                // Each alarm is set only when its name is non-empty. The first pair reuse the
                // series line colour, dashed for low and dash-dot for high; the second pair are
                // green with their own patterns.
                ds.IsLowAlarm = true;
                ds.LowAlarmName = m_logFile.Y1LowAlarmName;
                ds.LowAlarm = m_logFile.Y1LowAlarm;
                ds.LowAlarmColor = ds.LineColor;
                ds.LowAlarmPattern = LinePatternEnum.Dash;
            }

            //add alarms falling within range if configured
            if (m_logFile.Y1HighAlarmName.Length > 0)
            {
                ds.IsHighAlarm = true;
                ds.HighAlarmName = m_logFile.Y1HighAlarmName;
                ds.HighAlarm = m_logFile.Y1HighAlarm;
                ds.HighAlarmColor = ds.LineColor;
                ds.HighAlarmPattern = LinePatternEnum.DashDot;
            }

            //add alarms falling within range #2 if configured
            if (m_logFile.Y1LowAlarmName2.Length > 0)
            {
                ds.IsLowAlarm2 = true;
                ds.LowAlarmName2 = m_logFile.Y1LowAlarmName2;
                ds.LowAlarm2 = m_logFile.Y1LowAlarm2;
                ds.LowAlarmColor2 = Brushes.Green;
                ds.LowAlarmPattern2 = LinePatternEnum.Dash2;
            }

            //add alarms falling within range #2 if configured
            if (m_logFile.Y1HighAlarmName2.Length > 0)
            {
                ds.IsHighAlarm2 = true;
                ds.HighAlarmName2 = m_logFile.Y1HighAlarmName2;
                ds.HighAlarm2 = m_logFile.Y1HighAlarm2;
                ds.HighAlarmColor2 = Brushes.Green;
                ds.HighAlarmPattern2 = LinePatternEnum.DashDot2;
            }
        }
        //Method that adds the Y2 alarm details
        private void AddY2Alarms(DataSeries2Y ds)
        {
            //add alarms falling within range if configured
            if (m_logFile.Y2LowAlarmName.Length > 0)
            {
                // Same rules as AddY1Alarms on the Y2 properties, except that the second pair are
                // dark red instead of green.
                ds.IsY2LowAlarm = true;
                ds.Y2LowAlarmName = m_logFile.Y2LowAlarmName;
                ds.Y2LowAlarm = m_logFile.Y2LowAlarm;
                ds.Y2LowAlarmColor = ds.LineColor;
                ds.Y2LowAlarmPattern = LinePatternEnum.Dash;
            }

            //add alarms falling within range if configured
            if (m_logFile.Y2HighAlarmName.Length > 0)
            {
                ds.IsY2HighAlarm = true;
                ds.Y2HighAlarmName = m_logFile.Y2HighAlarmName;
                ds.Y2HighAlarm = m_logFile.Y2HighAlarm;
                ds.Y2HighAlarmColor = ds.LineColor;
                ds.Y2HighAlarmPattern = LinePatternEnum.DashDot;
            }

            //add alarms falling within range if configured
            if (m_logFile.Y2LowAlarmName2.Length > 0)
            {
                ds.IsY2LowAlarm2 = true;
                ds.Y2LowAlarmName2 = m_logFile.Y2LowAlarmName2;
                ds.Y2LowAlarm2 = m_logFile.Y2LowAlarm2;
                ds.Y2LowAlarmColor2 = Brushes.DarkRed;
                ds.Y2LowAlarmPattern2 = LinePatternEnum.Dash2;
            }

            //add alarms falling within range if configured
            if (m_logFile.Y2HighAlarmName2.Length > 0)
            {
                ds.IsY2HighAlarm2 = true;
                ds.Y2HighAlarmName2 = m_logFile.Y2HighAlarmName2;
                ds.Y2HighAlarm2 = m_logFile.Y2HighAlarm2;
                ds.Y2HighAlarmColor2 = Brushes.DarkRed;
                ds.Y2HighAlarmPattern2 = LinePatternEnum.DashDot2;
            }
        }
        //Method that simulates the hiding of legend checkboxes
        private Boolean SimulateCheckBoxes(Chart2DControlLib ChartControl, ref Boolean refreshState)
        {
            // Returns whether any live checkbox was unticked, and separately sets refreshState to
            // true when an alarm checkbox finds its match. States are read from m_legend and
            // written into the new chart's own legend.
            Boolean isHiddenData = false;

            //silently hide the correct data as they were hidden on the original control
            if (m_legend != null)
            {
                Legend legend = ChartControl.Legend;

                foreach (CheckBox cb in m_legend.CheckBoxes)
                {
                    // A box unticked on the live chart hides data here too, so the chart is
                    // refreshed again once the states are copied.
                    if (cb.IsChecked == false)
                        isHiddenData = true;

                    //data title
                    DataSeries2Y ds = cb.Tag as DataSeries2Y;
                    // Series are matched by SeriesName and the first match wins, so if two series
                    // share a name only the first new one gets the state.
                    if (ds != null)
                    {
                        //find the matching checkbox in the newly created legend
                        foreach (CheckBox newcb in legend.CheckBoxes)
                        {
                            CheckBox cb2 = newcb as CheckBox;
                            DataSeries2Y newDs = cb2.Tag as DataSeries2Y;
                            if (newDs != null)
                            {
                                //exit if we find it and update the state
                                if (newDs.SeriesName == ds.SeriesName)
                                {
                                    // Visibility is set on the new series itself; the new
                                    // checkbox's IsChecked is not changed.
                                    newDs.Visible = (Boolean)cb.IsChecked;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        //hidden alarm
                        AlarmTag at = cb.Tag as AlarmTag;
                        // Any tag that is not a series is treated as an alarm tag and matched by
                        // its AlarmVisibleEvent value, first match only.
                        foreach (CheckBox newcb in legend.CheckBoxes)
                        {
                            CheckBox cb2 = newcb as CheckBox;
                            AlarmTag newAt = cb2.Tag as AlarmTag;
                            if (newAt != null)
                            {
                                if (newAt.ae == at.ae)
                                {
                                    //refresh the data series
                                    refreshState = true;

                                    //note we are not triggering the event as we are not implicitly hiding the data series
                                    switch (newAt.ae)
                                    {
                                        // Each event kind maps to one visibility flag on the
                                        // tagged series; a kind not listed changes nothing but has
                                        // already set refreshState.
                                        case AlarmVisibleEvent.YLow:
                                            newAt.ds.IsLowAlarmVisible = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.YHigh:
                                            newAt.ds.IsHighAlarmVisible = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.Y2Low:
                                            newAt.ds.IsY2LowAlarmVisible = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.Y2HIgh:
                                            newAt.ds.IsY2HighAlarmVisible = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.YLow2:
                                            newAt.ds.IsLowAlarmVisible2 = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.YHigh2:
                                            newAt.ds.IsHighAlarmVisible2 = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.Y2Low2:
                                            newAt.ds.IsY2LowAlarmVisible2 = (Boolean)cb.IsChecked;
                                            break;
                                        case AlarmVisibleEvent.Y2High2:
                                            newAt.ds.IsY2HighAlarmVisible2 = (Boolean)cb.IsChecked;
                                            break;
                                    }
                                    break;
                                }

                            }
                        }
                    }
                }
            }

            return isHiddenData;
        }
    }
}
