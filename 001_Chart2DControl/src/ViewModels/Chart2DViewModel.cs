#region USE DIRECTIVES

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Lansano.Library.Component.ErrorLog;
using Lansano.Library.Component.LogFile;
using Chart2DControl.Models;

#endregion

namespace Chart2DControl.ViewModels
{
  /// <summary>
  /// The view model of Chart2DControlLib: holds the chart style, the data collection, the legend
  /// and the print manager of the open log, draws them on the control's canvases, and keeps the
  /// zoom history.
  /// </summary>
  public class Chart2DViewModel : ViewModelBase
  {
    #region FIELDS

    private IErrorLog m_errorLog = null;
    private ChartStyleGridlines2Y m_chartStyle = null;
    private DataCollection2Y m_dataCollection = null;
    private Legend m_legend = null;
    private PrintManager m_printManager = null;
    private ILogFile m_logFile = null;
    private Window m_parentWindow = null;
    private readonly List<ZoomRestoreEntry> m_zoomStack = new List<ZoomRestoreEntry>();

    private Canvas m_chartCanvas = null;
    private Canvas m_textCanvas = null;
    private DrawingCanvas m_drawingSurface = null;
    private ImageBrush m_chartCanvasBackground = null;
    private ImageBrush m_textCanvasBackground = null;

    // The selection square of the results tool and the start of a drag, in canvas points.
    private Rectangle m_selection = null;
    private Point m_dragStart;
    private bool m_dragging = false;

    #endregion

    #region CONSTRUCTORS

    public Chart2DViewModel(IErrorLog errorLog)
    {
      m_errorLog = errorLog;
      m_printManager = new PrintManager(errorLog);
      m_chartStyle = new ChartStyleGridlines2Y();
      m_dataCollection = new DataCollection2Y(this, m_chartStyle);
      m_legend = new Legend(this);
      ((IPrintManager)m_printManager).Legend = m_legend;
      ToolMode = ToolMode.Results;
    }

    #endregion

    #region PROPERTIES

    public Window ParentWindow
    {
      get { return m_parentWindow; }
      set { m_parentWindow = value; ((IPrintManager)m_printManager).ParentWindow = value; }
    }

    public DataCollection2Y DataCollection { get { return m_dataCollection; } }
    public Legend Legend { get { return m_legend; } }
    public IPrintManager PrintManager { get { return m_printManager; } }
    public ChartStyleGridlines2Y ChartStyle { get { return m_chartStyle; } }
    public bool IsModified { get; set; }
    public bool IsPrinting { get { return ((IPrintManager)m_printManager).IsPrinting; } }
    public bool IsOpen { get; private set; }
    public bool IsBitmap { get; private set; }
    public bool FreezeData { get; set; }
    public ToolMode ToolMode { get; set; }

    /// <summary>
    /// The number of zoom steps that ZoomRestore can go back.
    /// </summary>
    public int ZoomStack { get { return m_zoomStack.Count; } }

    public ZoomRestoreEntry CurrentZoom
    {
      get { return new ZoomRestoreEntry(m_chartStyle.Xmin, m_chartStyle.Xmax, m_chartStyle.Ymin, m_chartStyle.Ymax, m_chartStyle.Y2Min, m_chartStyle.Y2Max); }
    }

    /// <summary>
    /// The index in the chart canvas of the first series line; the children before it are the
    /// chart style (rectangle, ticks, alarms).
    /// </summary>
    public int DataStart { get; set; }

    /// <summary>
    /// The on-time of a state event logger in the view, in percent.
    /// </summary>
    public double StatePercentage { get; private set; }

    public Grid ChartGrid { get; set; }
    public Border ChartBorder { get; set; }
    public WrapPanel LegendPanel { get; set; }
    public StackPanel ResultsPanel { get; set; }
    public TextBlock TitleBlock { get; set; }
    public TextBlock XLabelBlock { get; set; }
    public TextBlock YLabelBlock { get; set; }
    public TextBlock Y2LabelBlock { get; set; }

    public Canvas TextCanvas
    {
      get { return m_textCanvas; }
      set { m_textCanvas = value; m_chartStyle.TextCanvas = value; }
    }

    public Canvas ChartCanvas
    {
      get { return m_chartCanvas; }
      set { m_chartCanvas = value; m_chartStyle.ChartCanvas = value; }
    }

    public DrawingCanvas DrawingSurface
    {
      get { return m_drawingSurface; }
      set { m_drawingSurface = value; m_chartStyle.DrawingSurface = value; }
    }

    public ImageBrush ChartCanvasBackground
    {
      get { return m_chartCanvasBackground; }
      set { m_chartCanvasBackground = value; m_chartStyle.ChartCanvasBackground = value; }
    }

    public ImageBrush TextCanvasBackground
    {
      get { return m_textCanvasBackground; }
      set { m_textCanvasBackground = value; m_chartStyle.TextCanvasBackground = value; }
    }

    #endregion

    #region OPEN / CLOSE

    /// <summary>
    /// Event loggers get the event collection and the high/low chart style; the others the two
    /// axis line chart. The canvases are handed over by the control after this.
    /// </summary>
    public void Open(ILogFile logFile)
    {
      m_logFile = logFile;
      ChartStyleGridlines2Y old = m_chartStyle;
      if (logFile.IsEventLogger)
      {
        m_chartStyle = new EventChartStyleGridlines();
        m_dataCollection = new EventDataCollection(this, m_chartStyle);
      }
      else
      {
        m_chartStyle = new ChartStyleGridlines2Y();
        m_dataCollection = new DataCollection2Y(this, m_chartStyle);
      }
      // The settings made on the control before Open carry over to the new style.
      m_chartStyle.IsXGrid = old.IsXGrid;
      m_chartStyle.IsYGrid = old.IsYGrid;
      m_chartStyle.GridlineColor = old.GridlineColor;
      m_chartStyle.GridlinePattern = old.GridlinePattern;
      m_chartStyle.LogEventType = logFile.EventType;
      m_dataCollection.IsEventLogger = logFile.IsEventLogger;
      m_dataCollection.LogEventType = logFile.EventType;
      m_dataCollection.StartTime = logFile.StartTime;
      m_zoomStack.Clear();
      // Read by the program from the start, before statistics are first shown: the statistics
      // timer's flag, and the statistics group of print and export (none selected: all series).
      Application.Current.Properties["StatisticsChange"] = "";
      Application.Current.Properties[AppArguments.app_selectedStatsGroup] = "";
      IsModified = false;
      IsOpen = true;
      OnPropertyChanged("DataCollection");
    }

    public void Close()
    {
      if (m_drawingSurface != null)
      {
        try
        {
          m_dataCollection.Clear();
        }
        catch
        {
        }
      }
      m_dataCollection.DataList.Clear();
      ClearCanvases();
      if (LegendPanel != null) LegendPanel.Children.Clear();
      if (ResultsPanel != null) ResultsPanel.Children.Clear();
      m_zoomStack.Clear();
      m_logFile = null;
      IsOpen = false;
    }

    public void AddDataSeries(DataSeries2Y ds)
    {
      m_dataCollection.DataList.Add(ds);
    }

    public DataSeries2Y GetDataSeries(int index)
    {
      return (DataSeries2Y)m_dataCollection.DataList[index];
    }

    #endregion

    #region DRAWING

    private void ClearCanvases()
    {
      if (m_chartCanvas != null)
      {
        for (int i = m_chartCanvas.Children.Count - 1; i >= 0; i--)
        {
          if (m_chartCanvas.Children[i] != m_drawingSurface)
            m_chartCanvas.Children.RemoveAt(i);
        }
      }
      if (m_textCanvas != null)
      {
        for (int i = m_textCanvas.Children.Count - 1; i >= 0; i--)
        {
          if (m_textCanvas.Children[i] != m_chartCanvas)
            m_textCanvas.Children.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// Redraws the chart at the grid's size: style (rectangle, ticks, labels, alarms), the lines
    /// (drawing visuals, with their symbols when on), legend and results.
    /// </summary>
    public void Refresh(bool bitMapState)
    {
      if (!IsOpen || m_chartCanvas == null || ChartGrid == null)
        return;
      IsBitmap = bitMapState;
      // The canvases are cleared on every redraw and no background bitmap keeps the grid, so the
      // chart style always draws its gridlines and ticks.
      m_chartStyle.IsBitmap = true;
      try
      {
        ClearCanvases();
        m_textCanvas.Width = ChartGrid.ActualWidth;
        m_textCanvas.Height = ChartGrid.ActualHeight;
        m_chartStyle.AddChartStyle(TitleBlock, XLabelBlock, YLabelBlock, Y2LabelBlock);
        m_chartStyle.DrawChartStyle(TitleBlock, XLabelBlock, YLabelBlock, Y2LabelBlock);
        m_drawingSurface.Width = m_chartCanvas.Width;
        m_drawingSurface.Height = m_chartCanvas.Height;
        // AddVisualLines draws the symbols itself when they are on, and publishes the view range.
        m_dataCollection.AddVisualLines();
        if (LegendPanel != null)
          m_legend.AddLegend(LegendPanel, m_dataCollection);
        if (ResultsPanel != null)
        {
          m_legend.AddResults(ResultsPanel, m_dataCollection, m_chartStyle.Xmin, m_chartStyle.Xmax);
          m_legend.InitialiseResultLabels(ResultsPanel, m_dataCollection);
        }
      }
      catch (Exception ex)
      {
        if (m_errorLog != null)
          m_errorLog.Error("Failed to draw chart: " + ex.Message);
      }
    }

    /// <summary>
    /// The axis is padded around the data by the chart style's rules.
    /// </summary>
    public void SetY1Axis(double ymin, double ymax)
    {
      m_chartStyle.Ymin = m_chartStyle.CalculateMinAxis(ymin, ymax);
      m_chartStyle.Ymax = m_chartStyle.CalculateMaxAxis(ymin, ymax);
    }

    public void SetY2Axis(double ymin, double ymax)
    {
      m_chartStyle.Y2Min = m_chartStyle.CalculateMinAxis(ymin, ymax);
      m_chartStyle.Y2Max = m_chartStyle.CalculateMaxAxis(ymin, ymax);
      m_chartStyle.IsY2Grid = true;
    }

    public void SetPercentage(double span, double percentage, bool fromStart)
    {
      StatePercentage = percentage;
      OnPropertyChanged("StatePercentage");
    }

    #endregion

    #region ZOOM

    private void SetView(ZoomRestoreEntry zr)
    {
      m_chartStyle.Xmin = zr.xMin;
      m_chartStyle.Xmax = zr.xMax;
      m_chartStyle.Ymin = zr.yMin;
      m_chartStyle.Ymax = zr.yMax;
      m_chartStyle.Y2Min = zr.y2Min;
      m_chartStyle.Y2Max = zr.y2Max;
      m_dataCollection.CalculateZoomCount();
    }

    /// <summary>
    /// Shows zr and keeps the view before it, so that ZoomRestore can go back.
    /// </summary>
    public void ApplyZoom(ZoomRestoreEntry zr)
    {
      m_zoomStack.Add(CurrentZoom);
      SetView(zr);
      Refresh(false);
    }

    /// <summary>
    /// One step back in the zoom history.
    /// </summary>
    public void ZoomRestore()
    {
      if (m_zoomStack.Count == 0)
        return;
      ZoomRestoreEntry zr = m_zoomStack[m_zoomStack.Count - 1];
      m_zoomStack.RemoveAt(m_zoomStack.Count - 1);
      SetView(zr);
      Refresh(false);
    }

    /// <summary>
    /// Back to the whole session.
    /// </summary>
    public void ZoomRestoreChart()
    {
      if (m_zoomStack.Count == 0)
        return;
      ZoomRestoreEntry zr = m_zoomStack[0];
      m_zoomStack.Clear();
      SetView(zr);
      Refresh(false);
    }

    /// <summary>
    /// Zooms to the range the date range dialog wrote, in seconds from the start of the session
    /// (keys 330 and 331).
    /// </summary>
    public void ZoomInDateRange()
    {
      object from = Application.Current.Properties[330];
      object to = Application.Current.Properties[331];
      if (from == null || to == null)
        return;
      double xMin = Convert.ToDouble(from, CultureInfo.InvariantCulture);
      double xMax = Convert.ToDouble(to, CultureInfo.InvariantCulture);
      if (xMax <= xMin)
        return;
      ZoomRestoreEntry zr = CurrentZoom;
      zr.xMin = xMin;
      zr.xMax = xMax;
      ApplyZoom(zr);
    }

    public void ResultsToolCommand() { ToolMode = ToolMode.Results; }
    public void HandToolCommand() { ToolMode = ToolMode.Hand; }
    public void NoToolsCommand() { ToolMode = ToolMode.None; RemoveSelectionSquare(); }
    public void ClearZoomCommand() { ZoomRestoreChart(); }

    public void RemoveSelectionSquare()
    {
      if (m_selection != null && m_chartCanvas != null)
        m_chartCanvas.Children.Remove(m_selection);
      m_selection = null;
      m_dragging = false;
    }

    /// <summary>
    /// The results tool starts a selection square; the hand tool starts moving the view.
    /// </summary>
    public void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      if (!IsOpen || m_chartCanvas == null || ToolMode == ToolMode.None)
        return;
      m_dragStart = e.GetPosition(m_chartCanvas);
      m_dragging = true;
      if (ToolMode == ToolMode.Results)
      {
        RemoveSelectionSquare();
        m_dragging = true;
        m_selection = new Rectangle { Stroke = Brushes.Gray, StrokeDashArray = new DoubleCollection { 2, 2 }, Fill = new SolidColorBrush(Color.FromArgb(40, 0, 0, 255)) };
        Canvas.SetLeft(m_selection, m_dragStart.X);
        Canvas.SetTop(m_selection, 0);
        m_selection.Height = m_chartCanvas.ActualHeight;
        m_chartCanvas.Children.Add(m_selection);
      }
      m_chartCanvas.CaptureMouse();
    }

    public void OnMouseMove(MouseEventArgs e)
    {
      if (!m_dragging || m_chartCanvas == null)
        return;
      Point p = e.GetPosition(m_chartCanvas);
      if (ToolMode == ToolMode.Results && m_selection != null)
      {
        Canvas.SetLeft(m_selection, Math.Min(p.X, m_dragStart.X));
        m_selection.Width = Math.Abs(p.X - m_dragStart.X);
      }
    }

    /// <summary>
    /// The results tool zooms to the selected range; the hand tool moves the view by the drag.
    /// </summary>
    public void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
      if (!m_dragging || m_chartCanvas == null)
        return;
      m_chartCanvas.ReleaseMouseCapture();
      Point p = e.GetPosition(m_chartCanvas);
      m_dragging = false;
      Point a = m_chartStyle.UnNormalizePoint(m_dragStart);
      Point b = m_chartStyle.UnNormalizePoint(p);
      ZoomRestoreEntry zr = CurrentZoom;
      if (ToolMode == ToolMode.Results)
      {
        RemoveSelectionSquare();
        if (Math.Abs(p.X - m_dragStart.X) < 4)
          return;
        zr.xMin = Math.Max(0, Math.Min(a.X, b.X));
        zr.xMax = Math.Max(a.X, b.X);
      }
      else if (ToolMode == ToolMode.Hand)
      {
        double dx = a.X - b.X;
        zr.xMin += dx;
        zr.xMax += dx;
      }
      ApplyZoom(zr);
    }

    public void OnMouseEnter(MouseEventArgs e)
    {
      if (m_chartCanvas != null)
        m_chartCanvas.Cursor = ToolMode == ToolMode.Hand ? Cursors.Hand : (ToolMode == ToolMode.Results ? Cursors.Cross : Cursors.Arrow);
    }

    public void OnMouseLeave(MouseEventArgs e)
    {
      if (m_chartCanvas != null)
        m_chartCanvas.Cursor = Cursors.Arrow;
    }

    #endregion

    #region PRINT / EXPORT / STATISTICS

    private IPrintManager ReadyPrint()
    {
      IPrintManager pm = m_printManager;
      pm.IsXGrid = m_chartStyle.IsXGrid;
      pm.IsYGrid = m_chartStyle.IsYGrid;
      pm.IsSymbol = m_dataCollection.IsSymbols;
      pm.IsEvent = m_dataCollection.IsEvents;
      pm.IsZoom = ZoomStack > 0;
      pm.Zoom = CurrentZoom;
      return pm;
    }

    public void Print(string filePath)
    {
      ReadyPrint().Print(filePath);
    }

    public void PrintPreview(string filePath)
    {
      ReadyPrint().PrintPreview(filePath);
    }

    /// <summary>
    /// Asks where to save the readings of the view and writes them as CSV: time, each series and
    /// its alarm levels.
    /// </summary>
    public void getSaveLocation(DateTime startTime, string title)
    {
      List<OutputSeries> set = m_dataCollection.getDataSet();
      if (set == null)
        return;
      Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
      dlg.Filter = "CSV Files (*.csv)|*.csv";
      dlg.FileName = title;
      if (dlg.ShowDialog() != true)
        return;
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(title + ",Time,Series 1,Series 2,Series 3,Series 4,Series 5,Series 6");
        int n = 1;
        foreach (OutputSeries s in set)
        {
          sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0},{1:yyyy-MM-dd HH:mm:ss},{2},{3},{4},{5},{6},{7}", n++,
            startTime.AddSeconds(s.timeoffset), s.series1, s.series2, s.series3, s.series4, s.series5, s.series6));
        }
        File.WriteAllText(dlg.FileName, sb.ToString(), Encoding.Default);
      }
      catch (Exception ex)
      {
        if (m_errorLog != null)
          m_errorLog.Error("Failed to save chart data: " + ex.Message);
      }
    }

    /// <summary>
    /// The statistics of the view ("name|max|min|avg|std" per series), also published for the
    /// program showing the chart: the current view, and the whole session (the view before the
    /// first zoom).
    /// </summary>
    public string getStats(DateTime startTime, string title)
    {
      string stats = m_dataCollection.getStatsSet();
      Application.Current.Properties["StatisticsSection"] = stats;
      string complete = stats;
      if (ZoomStack > 0)
      {
        ZoomRestoreEntry view = CurrentZoom;
        m_chartStyle.Xmin = m_zoomStack[0].xMin;
        m_chartStyle.Xmax = m_zoomStack[0].xMax;
        complete = m_dataCollection.getStatsSet();
        m_chartStyle.Xmin = view.xMin;
        m_chartStyle.Xmax = view.xMax;
      }
      Application.Current.Properties[AppArguments.app_arrayOfStatsToShow] = complete;
      Application.Current.Properties["StatisticsChange"] = "refresh";
      return stats;
    }

    #endregion
  }
}
