#region USE DIRECTIVES

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;


using Lansano.Library.Component.ErrorLog;
using Lansano.Library.Component.LogFile;
using Chart2DControl.Models;
using Chart2DControl.ViewModels;

#endregion

namespace Chart2DControl.Views
{
  /// <summary>
  /// Interaction logic for Chart2DControlLib.xaml
  /// </summary>
  public partial class Chart2DControlLib : UserControl
  {
    #region FIELDS

    private Chart2DViewModel m_vm = null;
    private DispatcherTimer m_printTimer = null;
    private ILogFile m_logFile = null;

    #endregion

    #region CONSTRUCTORS

    /// <summary>
    /// The error log is passed only to the view model. The control itself does not report errors.
    /// </summary>
    public Chart2DControlLib(IErrorLog errorLog)
    {
      // InitializeComponent must run first so the named elements used later exist. The XAML
      // bindings use ElementName and do not depend on DataContext.
      InitializeComponent();

      m_vm = new Chart2DViewModel(errorLog);
      m_printTimer = new DispatcherTimer();

      // DataContext is set to the view model because several properties and every change callback
      // cast DataContext back to Chart2DViewModel.
      this.DataContext = m_vm;
    }

    #endregion

    #region PROPERTIES
    /// <summary>
    /// Gets or sets the parent window.
    /// </summary>
    /// <value>
    /// The parent window.
    /// </value>
    public Window ParentWindow
    {
      get { return m_vm.ParentWindow; }
      set { m_vm.ParentWindow = value; }
    }

    /// <summary>
    /// Gets or sets the data collection.
    /// </summary>
    /// <value>
    /// The data collection.
    /// </value>
    /// <returns>
    /// The current data collection.
    /// </returns>
    public Models.DataCollection DataCollection
    {
      // This casts DataContext rather than using m_vm. It returns the same object only while
      // DataContext has not been replaced; any other DataContext makes the cast throw.
      get { return ((Chart2DViewModel)this.DataContext).DataCollection; }
    }

    /// <summary>
    /// Gets the legend.
    /// </summary>
    /// <value>
    /// The legend.
    /// </value>
    /// <returns>
    /// The current legend.
    /// </returns>
    public Models.Legend Legend { get { return m_vm.Legend; } }

    /// <summary>
    /// Gets the print manager.
    /// </summary>
    /// <value>
    /// The print manager.
    /// </value>
    /// <returns>
    /// The print manager.
    /// </returns>
    public IPrintManager PrintManager { get { return m_vm.PrintManager; } }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is modified.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is modified; otherwise, <c>false</c>.
    /// </value>
    /// <returns>
    /// True if modified.
    /// </returns>
    public bool IsModified
    {
      // Like DataCollection, this goes through DataContext and relies on it still being the view
      // model.
      get { return ((Chart2DViewModel)this.DataContext).IsModified; }
      set { ((Chart2DViewModel)this.DataContext).IsModified = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is printing.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is printing; otherwise, <c>false</c>.
    /// </value>
    /// <returns>
    /// True if printing.
    /// </returns>
    public bool IsPrinting { get { return m_vm.IsPrinting; } }

    /// <summary>
    /// Gets a value indicating whether this instance is zoom.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is zoom; otherwise, <c>false</c>.
    /// </value>
    /// <returns>
    /// True if zooming.
    /// </returns>
    public bool IsZoom { get { return m_vm.ZoomStack > 0 ? true : false; } }

    #endregion
    
    #region INTERFACE COMMANDS

    /// <summary>
    /// Opens the specified log file.
    /// </summary>
    /// <param name="logFile">The log file.</param>
    public void Open(ILogFile logFile)
    {
      // The statePercentage strip's visibility is decided before the view model opens the file.
      // When the "state" sub-test type is configured, a configuration flag decides it. Otherwise
      // it is shown only for shared data files.
      if (m_vm != null)
      {
        // This reads the configuration entries from Application.Current.Properties. They must be
        // present before Open is called, since ToString and Convert are applied to whatever is
        // stored.
        if (Application.Current.Properties[EnumConfigKeys.SubTestType].ToString() == "state")
        {
          if (Convert.ToBoolean(Application.Current.Properties[EnumConfigKeys.StatePercentage]))
          {
            statePercentage.Visibility = Visibility.Visible;
          }
          else
          {
            statePercentage.Visibility = Visibility.Collapsed;
          }
        }
        else
        {
          statePercentage.Visibility = (logFile.EventType == LogEventType.SharedDataFile) ? Visibility.Visible : Visibility.Collapsed;
        }

        // The chart canvas background image is cleared first, so a bitmap from the previously
        // opened log does not show while the new one loads.
        ChartCanvasBackground.ImageSource = null;

        // The file is kept here because Print and PrintPreview take its path. Calling either
        // before Open has stored a file fails.
        m_logFile = logFile;

        // The view model is opened before the visual elements are handed to it. Each Open passes
        // the same named elements again.
        m_vm.Open(logFile);

        // The view model draws into these XAML elements. The control owns them; the view model
        // only holds references for drawing and measuring.
        m_vm.ChartGrid = this.chartGrid;
        m_vm.ChartBorder = this.chartBorder;
        m_vm.TextCanvas = this.textCanvas;
        m_vm.TextCanvasBackground = this.TextCanvasBackground;
        m_vm.ChartCanvasBackground = this.ChartCanvasBackground;
        m_vm.ChartCanvas = this.chartCanvas;
        m_vm.DrawingSurface = this.drawingSurface;
        m_vm.LegendPanel = this.legendPanel;
        m_vm.ResultsPanel = this.resultsPanel;
        m_vm.TitleBlock = this.tbTitle;
        m_vm.XLabelBlock = this.tbXLabel;
        m_vm.YLabelBlock = this.tbYLabel;
        m_vm.Y2LabelBlock = this.tbY2Label;
      }
    }

    /// <summary>
    /// Closes this instance.
    /// </summary>
    public void Close()
    {
      // Clearing each property restores its registered default. When that default differs from the
      // current value, the matching change callback runs and pushes the default into the view
      // model's ChartStyle or DataCollection. This happens before m_vm.Close, while the view model
      // is still available to receive it.
      ClearValue(TitleProperty);
      ClearValue(XLabelProperty);
      ClearValue(YLabelProperty);
      ClearValue(Y2LabelProperty);
      ClearValue(YMinProperty);
      ClearValue(YMaxProperty);
      ClearValue(YMajorTickProperty);
      ClearValue(YMinorTickProperty);
      ClearValue(XMinProperty);
      ClearValue(XMaxProperty);
      ClearValue(XAxisFormatProperty);
      ClearValue(XMajorTickProperty);
      ClearValue(XMinorTickProperty);
      ClearValue(Y2MinProperty);
      ClearValue(Y2MaxProperty);
      ClearValue(Y2MajorTickProperty);
      ClearValue(IsYGridProperty);
      ClearValue(IsXGridProperty);
      ClearValue(IsXMajorTickMarksProperty);
      ClearValue(IsXMinorTickMarksProperty);
      ClearValue(IsYMajorTickMarksProperty);
      ClearValue(IsYMinorTickMarksProperty);
      ClearValue(IsLegendProperty);
      ClearValue(IsShowCheckBoxesProperty);
      ClearValue(ToolModeProperty);
      // The state strip is hidden on close and is shown again only by the checks in Open.
      statePercentage.Visibility = Visibility.Collapsed;

      // The view model is closed last, after the property defaults above have been sent to it.
      m_vm.Close();
    }

    /// <summary>
    /// Adds the data series.
    /// </summary>
    /// <param name="ds">The ds.</param>
    public void AddDataSeries(DataSeries2Y ds)
    {
      // Series are kept by the view model. GetDataSeries reads them back by the index they were
      // added at.
      m_vm.AddDataSeries(ds);
    }

    /// <summary>
    /// Gets the data series.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns>The DataSeries2Y at index if it exists.</returns>
    public DataSeries2Y GetDataSeries(int index)
    {
      return m_vm.GetDataSeries(index);
    }

    /// <summary>
    /// Refreshes the chart.
    /// </summary>
    /// <param name="bitMapState">if set to <c>true</c> [bit map state].</param>
    public void Refresh(bool bitMapState)
    {
      // The flag is passed unchanged. The resize handler passes the view model's current IsBitmap
      // value here.
      m_vm.Refresh(bitMapState);
    }

    /// <summary>
    /// Does the events.
    /// </summary>
    public static void DoEvents()
    {
      // Invoke at Background priority blocks until the dispatcher has run all queued work above
      // that priority, including pending layout and render passes. A caller can use it to let the
      // chart redraw before continuing. It runs on the calling thread's dispatcher, so it must be
      // called from the UI thread that owns this control.
      Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new EmptyDelegate(delegate { }));
    }

    /// <summary>
    /// Any parameterless delegate serves here. Invoke only needs something to queue at Background
    /// priority.
    /// </summary>
    private delegate void EmptyDelegate();

    /// <summary>
    /// Sets the Y1 axis.
    /// </summary>
    /// <param name="ymin">The ymin.</param>
    /// <param name="ymax">The ymax.</param>
    public void SetY1Axis(double ymin, double ymax)
    {
      // This sets the axis range on the view model directly. The YMin and YMax dependency
      // properties keep their earlier values and are not updated.
      m_vm.SetY1Axis(ymin, ymax);
    }

    /// <summary>
    /// Sets the Y2 axis.
    /// </summary>
    /// <param name="ymin">The ymin.</param>
    /// <param name="ymax">The ymax.</param>
    public void SetY2Axis(double ymin, double ymax)
    {
      // As with SetY1Axis, Y2Min and Y2Max are not updated by this call.
      m_vm.SetY2Axis(ymin, ymax);
    }

    private BitmapSource CaptureScreenBitmap(Canvas panel)
    {
      // ActualWidth and ActualHeight are truncated to whole pixels, so 300.7 by 200.2 captures 300
      // by 200. A canvas that has not been laid out has zero size, and RenderTargetBitmap rejects
      // a zero dimension.
      return CaptureScreenBitmap(panel, (int)panel.ActualWidth, (int)panel.ActualHeight);
    }

    /// <summary>
    /// The target is drawn through a VisualBrush into a separate DrawingVisual instead of being
    /// rendered directly. This keeps the target's own offset within its parent out of the picture,
    /// so the image starts at the target's top-left corner.
    /// </summary>
    private BitmapSource CaptureScreenBitmap(Visual target, int width, int height)
    {
      var bounds = VisualTreeHelper.GetDescendantBounds(target);

      // At 96 dpi one bitmap pixel equals one device-independent unit, so width and height are
      // both pixel counts and layout sizes. Pbgra32 keeps transparency in the captured image.
      var rtb = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
      var dv = new DrawingVisual();
      using (var ctx = dv.RenderOpen())
      {
        var vb = new VisualBrush(target);
        // The rectangle takes its size from the descendant bounds, not from width and height.
        // Content that extends past the requested size is clipped by the bitmap edge. Content
        // smaller than the bitmap leaves the remaining pixels transparent.
        ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds.Size));
      }
      rtb.Render(dv);
      return rtb;
    }

    /// <summary>
    /// Gets the zoom.
    /// </summary>
    public ZoomRestoreEntry GetZoom()
    {
      // The returned entry can be passed back to ApplyZoom, for example to restore the same view
      // after the chart is reopened.
      return m_vm.CurrentZoom;
    }

    /// <summary>
    /// Applies the zoom.
    /// </summary>
    /// <param name="zr">The zr.</param>
    public void ApplyZoom(ZoomRestoreEntry zr)
    {
      m_vm.ApplyZoom(zr);
    }

    /// <summary>
    /// Prints this instance.
    /// </summary>
    public void Print()
    {
      // This needs m_logFile, which is set only by Open. The file path is passed to the view
      // model, which handles the printing.
      m_vm.Print(m_logFile.FilePath);
    }

    /// <summary>
    /// Prints the preview.
    /// </summary>
    public void PrintPreview()
    {
      // The same precondition as Print applies: Open must have been called first.
      m_vm.PrintPreview(m_logFile.FilePath);
    }

    /// <summary>
    /// Zooms the out.
    /// </summary>
    public void ZoomOut()
    {
      // ZoomOut steps back through the view model's zoom history, while ClearZoom returns the
      // chart to its unzoomed state.
      m_vm.ZoomRestore();
    }

    /// <summary>
    /// Zooms the in.
    /// </summary>
    public void ZoomIn()
    {
      m_vm.ZoomInDateRange();
    }

    /// <summary>
    /// Clears the zoom.
    /// </summary>
    public void ClearZoom()
    {
      // The Clear Zoom menu item and Ctrl+right-click take other view-model paths,
      // ClearZoomCommand and ZoomRestoreChart respectively.
      m_vm.ZoomRestoreChart();
    }

    public void getDataOut(string loggername)
    {
      // The data collection's start time and the current Title are passed to the view model, so
      // Title should be set before export.
      m_vm.getSaveLocation(DataCollection.StartTime, this.Title);

    }

    public string getStats(string loggername)
    {
      // The statistics text is built by the view model from the same start time and title used for
      // export.
      return m_vm.getStats(DataCollection.StartTime, this.Title);
    }




    #endregion

    #region CHART DEPENDENCY PROPERTIES
    /// <summary>
    /// Identifies the is event logger property.
    /// </summary>
    public static DependencyProperty IsEventLoggerProperty = DependencyProperty.Register("IsEventLogger", typeof(Boolean), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnChartPropertyChanged));

    /// <summary>
    /// Gets or sets a value indicating whether this instance is event logger.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is event logger; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsEventLogger
    {
      // The backing store is the dependency property. Binding and styling write through SetValue
      // and never call this setter.
      get { return (Boolean)GetValue(IsEventLoggerProperty); }
      set { SetValue(IsEventLoggerProperty, value); }
    }
    /// <summary>
    /// Identifies the title property.
    /// </summary>
    public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata("", OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    /// <value>
    /// The title.
    /// </value>
    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }
    /// <summary>
    /// Identifies the chart border margin property.
    /// </summary>
    public static DependencyProperty ChartBorderMarginProperty = DependencyProperty.Register("ChartBorderMargin", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(10.0, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the chart border margin.
    /// </summary>
    /// <value>
    /// The chart border margin.
    /// </value>
    public double ChartBorderMargin
    {
      get { return (double)GetValue(ChartBorderMarginProperty); }
      set { SetValue(ChartBorderMarginProperty, value); }
    }
    /// <summary>
    /// Identifies the chart border color property.
    /// </summary>
    public static DependencyProperty ChartBorderColorProperty = DependencyProperty.Register("ChartBorderColor", typeof(Brush), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(Brushes.White, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the chart border color.
    /// </summary>
    /// <value>
    /// The chart border color.
    /// </value>
    public Brush ChartBorderColor
    {
      get { return (Brush)GetValue(ChartBorderColorProperty); }
      set { SetValue(ChartBorderColorProperty, value); }
    }
    /// <summary>
    /// Identifies the chart canvas color property.
    /// </summary>
    public static DependencyProperty ChartCanvasColorProperty = DependencyProperty.Register("ChartCanvasColor", typeof(Brush), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(Brushes.White, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the color of the chart canvas.
    /// </summary>
    /// <value>
    /// The color of the chart canvas.
    /// </value>
    public Brush ChartCanvasColor
    {
      get { return (Brush)GetValue(ChartCanvasColorProperty); }
      set { SetValue(ChartCanvasColorProperty, value); }
    }
    /// <summary>
    /// Identifies the text canvas color property.
    /// </summary>
    public static DependencyProperty TextCanvasColorProperty = DependencyProperty.Register("TextCanvasColor", typeof(Brush), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(Brushes.White, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the color of the text canvas.
    /// </summary>
    /// <value>
    /// The color of the text canvas.
    /// </value>
    public Brush TextCanvasColor
    {
      get { return (Brush)GetValue(TextCanvasColorProperty); }
      set { SetValue(TextCanvasColorProperty, value); }
    }
    /// <summary>
    /// Identifies the control border color property.
    /// </summary>
    public static DependencyProperty ControlBorderColorProperty = DependencyProperty.Register("ControlBorderColor", typeof(Brush), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(Brushes.White, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the color of the control border.
    /// </summary>
    /// <value>
    /// The color of the control border.
    /// </value>
    public Brush ControlBorderColor
    {
      get { return (Brush)GetValue(ControlBorderColorProperty); }
      set { SetValue(ControlBorderColorProperty, value); }
    }
    /// <summary>
    /// Identifies the gridline color property.
    /// </summary>
    public static DependencyProperty GridlineColorProperty = DependencyProperty.Register("GridlineColor", typeof(Brush), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(Brushes.DarkRed, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the color of the gridline.
    /// </summary>
    /// <value>
    /// The color of the gridline.
    /// </value>
    public Brush GridlineColor
    {
      get { return (Brush)GetValue(GridlineColorProperty); }
      set { SetValue(GridlineColorProperty, value); }
    }
    /// <summary>
    /// Identifies the gridline pattern property.
    /// </summary>
    public static DependencyProperty GridlinePatternProperty = DependencyProperty.Register("GridlinePattern", typeof(ChartStyleGridlines2Y.GridlinePatternEnum), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(ChartStyleGridlines2Y.GridlinePatternEnum.Solid, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets the gridline pattern.
    /// </summary>
    /// <value>
    /// The gridline pattern.
    /// </value>
    public ChartStyleGridlines2Y.GridlinePatternEnum GridlinePattern
    {
      get { return (ChartStyleGridlines2Y.GridlinePatternEnum)GetValue(GridlinePatternProperty); }
      set { SetValue(GridlinePatternProperty, value); }
    }
    /// <summary>
    /// Identifies the is legend property.
    /// </summary>
    public static DependencyProperty IsLegendProperty = DependencyProperty.Register("IsLegend", typeof(Boolean), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is legend.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is legend; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsLegend
    {
      get { return (Boolean)GetValue(IsLegendProperty); }
      set { SetValue(IsLegendProperty, value); }
    }
    /// <summary>
    /// Identifies the is show check boxes property.
    /// </summary>
    public static DependencyProperty IsShowCheckBoxesProperty = DependencyProperty.Register("IsShowCheckBoxes", typeof(Boolean), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is show check boxes.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is show check boxes; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsShowCheckBoxes
    {
      get { return (Boolean)GetValue(IsShowCheckBoxesProperty); }
      set { SetValue(IsShowCheckBoxesProperty, value); }
    }
    /// <summary>
    /// Identifies the is paging property.
    /// </summary>
    public static DependencyProperty IsPagingProperty = DependencyProperty.Register("IsPaging", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnChartPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is paging.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is paging; otherwise, <c>false</c>.
    /// </value>
    public bool IsPaging
    {
      get { return (bool)GetValue(IsPagingProperty); }
      set { SetValue(IsPagingProperty, value); }
    }
    /// <summary>
    /// All chart-level dependency properties share this callback. It looks up the view model
    /// through DataContext, so it assumes DataContext is still the Chart2DViewModel set in the
    /// constructor. WPF only calls it when the effective value changes, so setting a property to
    /// its current value does nothing here.
    /// </summary>
    private static void OnChartPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Chart2DControlLib chart = sender as Chart2DControlLib;
      Chart2DViewModel vm = (Chart2DViewModel)chart.DataContext;

      // GridlinePattern is the only styling value handled here that goes to ChartStyle rather than
      // to a XAML element or the legend.
      if (e.Property == GridlinePatternProperty) vm.ChartStyle.GridlinePattern = (ChartStyleGridlines2Y.GridlinePatternEnum)e.NewValue;
      else if (e.Property == IsEventLoggerProperty) vm.DataCollection.IsEventLogger = (Boolean)e.NewValue;
      else if (e.Property == GridlineColorProperty) vm.ChartStyle.GridlineColor = (Brush)e.NewValue;
      else if (e.Property == TitleProperty) vm.ChartStyle.Title = (string)e.NewValue;
      else if (e.Property == IsLegendProperty) vm.Legend.IsLegend = (Boolean)e.NewValue;
      else if (e.Property == IsShowCheckBoxesProperty) vm.Legend.IsShowCheckBoxes = (Boolean)e.NewValue;
      else if (e.Property == ChartBorderMarginProperty) chart.chartBorder.Margin = new Thickness((double)e.NewValue);
      else if (e.Property == ChartBorderColorProperty) chart.chartBorder.Background = (Brush)e.NewValue;
      else if (e.Property == ChartCanvasColorProperty) chart.chartCanvas.Background = (Brush)e.NewValue;
      else if (e.Property == TextCanvasColorProperty) chart.textCanvas.Background = (Brush)e.NewValue;
    }

    #endregion

    #region X-AXIS DEPENDENCY PROPERTIES

    /// <summary>
    /// Identifies the x min property.
    /// </summary>
    public static DependencyProperty XMinProperty =
        DependencyProperty.Register("XMin", typeof(double), typeof(Chart2DControlLib),
                                    new FrameworkPropertyMetadata(0.0, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x min.
    /// </summary>
    /// <value>
    /// The x min.
    /// </value>
    public double XMin
    {
      get { return (double)GetValue(XMinProperty); }
      set { SetValue(XMinProperty, value); }
    }

    /// <summary>
    /// Identifies the x max property.
    /// </summary>
    public static DependencyProperty XMaxProperty =
        DependencyProperty.Register("XMax", typeof(double), typeof(Chart2DControlLib),
                                    new FrameworkPropertyMetadata(100.0, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x max.
    /// </summary>
    /// <value>
    /// The x max.
    /// </value>
    public double XMax
    {
      get { return (double)GetValue(XMaxProperty); }
      set { SetValue(XMaxProperty, value); }
    }

    /// <summary>
    /// Identifies the x axis format property.
    /// </summary>
    public static DependencyProperty XAxisFormatProperty =
        DependencyProperty.Register("XAxisFormat", typeof(XAxisFormatEnum), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(XAxisFormatEnum.Numeric, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x axis format.
    /// </summary>
    /// <value>
    /// The x axis format.
    /// </value>
    public XAxisFormatEnum XAxisFormat
    {
      get { return (XAxisFormatEnum)GetValue(XAxisFormatProperty); }
      set { SetValue(XAxisFormatProperty, value); }
    }

    /// <summary>
    /// Identifies the x major tick property.
    /// </summary>
    public static DependencyProperty XMajorTickProperty = DependencyProperty.Register("XMajorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(10.0, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x major tick.
    /// </summary>
    /// <value>
    /// The x major tick.
    /// </value>
    public double XMajorTick
    {
      get { return (double)GetValue(XMajorTickProperty); }
      set { SetValue(XMajorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the x minor tick property.
    /// </summary>
    public static DependencyProperty XMinorTickProperty = DependencyProperty.Register("XMinorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(2.0, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x minor tick.
    /// </summary>
    /// <value>
    /// The x minor tick.
    /// </value>
    public double XMinorTick
    {
      get { return (double)GetValue(XMinorTickProperty); }
      set { SetValue(XMinorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the x label property.
    /// </summary>
    public static DependencyProperty XLabelProperty = DependencyProperty.Register("XLabel", typeof(string), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata("", OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the x label.
    /// </summary>
    /// <value>
    /// The x label.
    /// </value>
    public string XLabel
    {
      get { return (string)GetValue(XLabelProperty); }
      set { SetValue(XLabelProperty, value); }
    }
    /// <summary>
    /// Identifies the is x grid property.
    /// </summary>
    public static DependencyProperty IsXGridProperty = DependencyProperty.Register("IsXGrid", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is x grid.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is x grid; otherwise, <c>false</c>.
    /// </value>
    public bool IsXGrid
    {
      get { return (bool)GetValue(IsXGridProperty); }
      set { SetValue(IsXGridProperty, value); }
    }
    /// <summary>
    /// Identifies the is x major tick marks property.
    /// </summary>
    public static DependencyProperty IsXMajorTickMarksProperty = DependencyProperty.Register("IsXMajorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(true, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is x major tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is x major tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsXMajorTickMarks
    {
      get { return (bool)GetValue(IsXMajorTickMarksProperty); }
      set { SetValue(IsXMajorTickMarksProperty, value); }
    }
    /// <summary>
    /// Identifies the is x minor tick marks property.
    /// </summary>
    public static DependencyProperty IsXMinorTickMarksProperty = DependencyProperty.Register("IsXMinorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnXAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is x minor tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is x minor tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsXMinorTickMarks
    {
      get { return (bool)GetValue(IsXMinorTickMarksProperty); }
      set { SetValue(IsXMinorTickMarksProperty, value); }
    }
    /// <summary>
    /// X-axis values are forwarded one at a time to the view model's ChartStyle. No check keeps
    /// XMin below XMax or tick spacing above zero. Callers setting a new range should set both ends
    /// before the chart is refreshed.
    /// </summary>
    private static void OnXAxisPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Chart2DControlLib chart = sender as Chart2DControlLib;
      Chart2DViewModel vm = (Chart2DViewModel)chart.DataContext;

      if (e.Property == XMinProperty) vm.ChartStyle.Xmin = (double)e.NewValue;
      else if (e.Property == XMaxProperty) vm.ChartStyle.Xmax = (double)e.NewValue;
      else if (e.Property == XMajorTickProperty) vm.ChartStyle.XMajorTick = (double)e.NewValue;
      else if (e.Property == XMinorTickProperty) vm.ChartStyle.XMinorTick = (double)e.NewValue;
      else if (e.Property == XLabelProperty) vm.ChartStyle.XLabel = (string)e.NewValue;
      else if (e.Property == IsXGridProperty) vm.ChartStyle.IsXGrid = (bool)e.NewValue;
      else if (e.Property == IsXMajorTickMarksProperty) vm.ChartStyle.IsXMajorTickMarks = (bool)e.NewValue;
      else if (e.Property == IsXMinorTickMarksProperty) vm.ChartStyle.IsXMinorTickMarks = (bool)e.NewValue;
      else if (e.Property == XAxisFormatProperty) vm.ChartStyle.XAxisFormat = (XAxisFormatEnum)e.NewValue;
    }

    #endregion

    #region Y1-AXIS DEPENDENCY PROPERTIES
    /// <summary>
    /// Identifies the y min property.
    /// </summary>
    public static DependencyProperty YMinProperty = DependencyProperty.Register("YMin", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(0.0, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y min.
    /// </summary>
    /// <value>
    /// The y min.
    /// </value>
    public double YMin
    {
      get { return (double)GetValue(YMinProperty); }
      set { SetValue(YMinProperty, value); }
    }
    /// <summary>
    /// Identifies the y max property.
    /// </summary>
    public static DependencyProperty YMaxProperty = DependencyProperty.Register("YMax", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(100.0, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y max.
    /// </summary>
    /// <value>
    /// The y max.
    /// </value>
    public double YMax
    {
      get { return (double)GetValue(YMaxProperty); }
      set { SetValue(YMaxProperty, value); }
    }
    /// <summary>
    /// Identifies the y major tick property.
    /// </summary>
    public static DependencyProperty YMajorTickProperty = DependencyProperty.Register("YMajorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(10.0, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y major tick.
    /// </summary>
    /// <value>
    /// The y major tick.
    /// </value>
    public double YMajorTick
    {
      get { return (double)GetValue(YMajorTickProperty); }
      set { SetValue(YMajorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the y minor tick property.
    /// </summary>
    public static DependencyProperty YMinorTickProperty = DependencyProperty.Register("YMinorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(2.0, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y minor tick.
    /// </summary>
    /// <value>
    /// The y minor tick.
    /// </value>
    public double YMinorTick
    {
      get { return (double)GetValue(YMinorTickProperty); }
      set { SetValue(YMinorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the y label property.
    /// </summary>
    public static DependencyProperty YLabelProperty = DependencyProperty.Register("YLabel", typeof(string), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata("", OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y label.
    /// </summary>
    /// <value>
    /// The y label.
    /// </value>
    public string YLabel
    {
      get { return (string)GetValue(YLabelProperty); }
      set { SetValue(YLabelProperty, value); }
    }
    /// <summary>
    /// Identifies the is y grid property.
    /// </summary>
    public static DependencyProperty IsYGridProperty = DependencyProperty.Register("IsYGrid", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y grid.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y grid; otherwise, <c>false</c>.
    /// </value>
    public bool IsYGrid
    {
      get { return (bool)GetValue(IsYGridProperty); }
      set { SetValue(IsYGridProperty, value); }
    }
    /// <summary>
    /// Identifies the is y major tick marks property.
    /// </summary>
    public static DependencyProperty IsYMajorTickMarksProperty = DependencyProperty.Register("IsYMajorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(true, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y major tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y major tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsYMajorTickMarks
    {
      get { return (bool)GetValue(IsYMajorTickMarksProperty); }
      set { SetValue(IsYMajorTickMarksProperty, value); }
    }
    /// <summary>
    /// Identifies the is y minor tick marks property.
    /// </summary>
    public static DependencyProperty IsYMinorTickMarksProperty = DependencyProperty.Register("IsYMinorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnYAxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y minor tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y minor tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsYMinorTickMarks
    {
      get { return (bool)GetValue(IsYMinorTickMarksProperty); }
      set { SetValue(IsYMinorTickMarksProperty, value); }
    }
    /// <summary>
    /// Y1 values are forwarded to ChartStyle as they arrive. Ordering and validity of the range are
    /// left to ChartStyle and to the caller.
    /// </summary>
    private static void OnYAxisPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Chart2DControlLib chart = sender as Chart2DControlLib;
      Chart2DViewModel vm = (Chart2DViewModel)chart.DataContext;

      if (e.Property == YMinProperty) vm.ChartStyle.Ymin = (double)e.NewValue;
      else if (e.Property == YMaxProperty) vm.ChartStyle.Ymax = (double)e.NewValue;
      else if (e.Property == YMajorTickProperty) vm.ChartStyle.YMajorTick = (double)e.NewValue;
      else if (e.Property == YMinorTickProperty) vm.ChartStyle.YMinorTick = (double)e.NewValue;
      else if (e.Property == YLabelProperty) vm.ChartStyle.YLabel = (string)e.NewValue;
      else if (e.Property == IsYGridProperty) vm.ChartStyle.IsYGrid = (bool)e.NewValue;
      else if (e.Property == IsYMajorTickMarksProperty) vm.ChartStyle.IsYMajorTickMarks = (bool)e.NewValue;
      else if (e.Property == IsYMinorTickMarksProperty) vm.ChartStyle.IsYMinorTickMarks = (bool)e.NewValue;
    }

    #endregion

    #region Y2-AXIS DEPENDENCY PROPERTIES

    /// <summary>
    /// Identifies the y2 min property.
    /// </summary>
    public static DependencyProperty Y2MinProperty = DependencyProperty.Register("Y2Min", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(0.0, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y2 min.
    /// </summary>
    /// <value>
    /// The y2 min.
    /// </value>
    public double Y2Min
    {
      get { return (double)GetValue(Y2MinProperty); }
      set { SetValue(Y2MinProperty, value); }
    }
    /// <summary>
    /// Identifies the y2 max property.
    /// </summary>
    public static DependencyProperty Y2MaxProperty = DependencyProperty.Register("Y2Max", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(100.0, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y2 max.
    /// </summary>
    /// <value>
    /// The y2 max.
    /// </value>
    public double Y2Max
    {
      get { return (double)GetValue(Y2MaxProperty); }
      set { SetValue(Y2MaxProperty, value); }
    }

    /// <summary>
    /// Identifies the y2 major tick property.
    /// </summary>
    public static DependencyProperty Y2MajorTickProperty = DependencyProperty.Register("Y2MajorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(10.0, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y2 major tick.
    /// </summary>
    /// <value>
    /// The y2 major tick.
    /// </value>
    public double Y2MajorTick
    {
      get { return (double)GetValue(Y2MajorTickProperty); }
      set { SetValue(Y2MajorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the y2 minor tick property.
    /// </summary>
    public static DependencyProperty Y2MinorTickProperty = DependencyProperty.Register("Y2MinorTick", typeof(double), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(2.0, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y2 minor tick.
    /// </summary>
    /// <value>
    /// The y2 minor tick.
    /// </value>
    public double Y2MinorTick
    {
      get { return (double)GetValue(Y2MinorTickProperty); }
      set { SetValue(Y2MinorTickProperty, value); }
    }
    /// <summary>
    /// Identifies the y2 label property.
    /// </summary>
    public static DependencyProperty Y2LabelProperty = DependencyProperty.Register("Y2Label", typeof(string), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata("", OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets the y2 label.
    /// </summary>
    /// <value>
    /// The y2 label.
    /// </value>
    public string Y2Label
    {
      get { return (string)GetValue(Y2LabelProperty); }
      set { SetValue(Y2LabelProperty, value); }
    }
    /// <summary>
    /// Identifies the is y2 grid property.
    /// </summary>
    public static DependencyProperty IsY2GridProperty = DependencyProperty.Register("IsY2Grid", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y2 grid.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y2 grid; otherwise, <c>false</c>.
    /// </value>
    public bool IsY2Grid
    {
      get { return (bool)GetValue(IsY2GridProperty); }
      set { SetValue(IsY2GridProperty, value); }
    }
    /// <summary>
    /// Identifies the is y2 major tick marks property.
    /// </summary>
    public static DependencyProperty IsY2MajorTickMarksProperty = DependencyProperty.Register("IsY2MajorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(true, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y2 major tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y2 major tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsY2MajorTickMarks
    {
      get { return (bool)GetValue(IsY2MajorTickMarksProperty); }
      set { SetValue(IsY2MajorTickMarksProperty, value); }
    }
    /// <summary>
    /// Identifies the is y2 minor tick marks property.
    /// </summary>
    public static DependencyProperty IsY2MinorTickMarksProperty = DependencyProperty.Register("IsY2MinorTickMarks", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnY2AxisPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether this instance is y2 minor tick marks.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is y2 minor tick marks; otherwise, <c>false</c>.
    /// </value>
    public bool IsY2MinorTickMarks
    {
      get { return (bool)GetValue(IsY2MinorTickMarksProperty); }
      set { SetValue(IsY2MinorTickMarksProperty, value); }
    }
    /// <summary>
    /// Y2 values are forwarded to ChartStyle. The Y2 properties only take effect through this
    /// callback, and there is no separate path from SetY2Axis back into these properties.
    /// </summary>
    private static void OnY2AxisPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Chart2DControlLib chart = sender as Chart2DControlLib;
      Chart2DViewModel vm = (Chart2DViewModel)chart.DataContext;

      if (e.Property == Y2MinProperty) vm.ChartStyle.Y2Min = (double)e.NewValue;
      else if (e.Property == Y2MaxProperty) vm.ChartStyle.Y2Max = (double)e.NewValue;
      else if (e.Property == Y2MajorTickProperty) vm.ChartStyle.Y2MajorTick = (double)e.NewValue;
      else if (e.Property == Y2MinorTickProperty) vm.ChartStyle.Y2MinorTick = (double)e.NewValue;
      else if (e.Property == Y2LabelProperty) vm.ChartStyle.Y2Label = (string)e.NewValue;
      else if (e.Property == IsY2GridProperty) vm.ChartStyle.IsY2Grid = (bool)e.NewValue;
      else if (e.Property == IsY2MajorTickMarksProperty) vm.ChartStyle.IsY2MajorTickMarks = (bool)e.NewValue;
      else if (e.Property == IsY2MinorTickMarksProperty) vm.ChartStyle.IsY2MinorTickMarks = (bool)e.NewValue;
    }

    #endregion

    #region DATA COLLECTION DEPENDENCY PROPERTIES
    /// <summary>
    /// Identifies the start time property.
    /// </summary>
    public static DependencyProperty StartTimeProperty = DependencyProperty.Register("StartTime", typeof(DateTime), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(DateTime.Now, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets the start time.
    /// </summary>
    /// <value>
    /// The start time.
    /// </value>
    public DateTime StartTime
    {
      get { return (DateTime)GetValue(StartTimeProperty); }
      set { SetValue(StartTimeProperty, value); }
    }
    /// <summary>
    /// Identifies the record count property.
    /// </summary>
    public static DependencyProperty RecordCountProperty = DependencyProperty.Register("RecordCount", typeof(int), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(0, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets the record count.
    /// </summary>
    /// <value>
    /// The record count.
    /// </value>
    public int RecordCount
    {
      get { return (int)GetValue(RecordCountProperty); }
      set { SetValue(RecordCountProperty, value); }
    }
    /// <summary>
    /// Identifies the page property.
    /// </summary>
    public static DependencyProperty PageProperty = DependencyProperty.Register("Page", typeof(int), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(1, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets the page.
    /// </summary>
    /// <value>
    /// The page.
    /// </value>
    public int Page
    {
      get { return (int)GetValue(PageProperty); }
      set { SetValue(PageProperty, value); }
    }
    /// <summary>
    /// Identifies the page count property.
    /// </summary>
    public static DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(1, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets the page count.
    /// </summary>
    /// <value>
    /// The page count.
    /// </value>
    public int PageCount
    {
      get { return (int)GetValue(PageCountProperty); }
      set { SetValue(PageCountProperty, value); }
    }
    /// <summary>
    /// Identifies the freeze data property.
    /// </summary>
    public static DependencyProperty FreezeDataProperty = DependencyProperty.Register("FreezeData", typeof(bool), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(false, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets a value indicating whether [freeze data].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [freeze data]; otherwise, <c>false</c>.
    /// </value>
    public bool FreezeData
    {
      get { return (bool)GetValue(FreezeDataProperty); }
      set { SetValue(FreezeDataProperty, value); }
    }

    /// <summary>
    /// Identifies the tool mode property.
    /// </summary>
    public static DependencyProperty ToolModeProperty = DependencyProperty.Register("ToolMode",
                                                   typeof(ToolMode), typeof(Chart2DControlLib),
        new FrameworkPropertyMetadata(ToolMode.Results, OnDataCollectionPropertyChanged));
    /// <summary>
    /// Gets or sets the current tool mode.
    /// </summary>
    /// <value>
    /// The tool mode.
    /// </value>
    public ToolMode ToolMode
    {
      get { return (ToolMode)GetValue(ToolModeProperty); }
      set { SetValue(ToolModeProperty, value); }
    }
    /// <summary>
    /// FreezeData and ToolMode go to the view model itself. The other values go to its
    /// DataCollection. A new data-collection property needs a branch here, or its value never
    /// leaves the control.
    /// </summary>
    private static void OnDataCollectionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      Chart2DControlLib chart = sender as Chart2DControlLib;
      Chart2DViewModel vm = (Chart2DViewModel)chart.DataContext;

      // A page or record count arriving before Open still updates the DataCollection that the view
      // model holds at that moment.
      if (e.Property == Chart2DControlLib.RecordCountProperty) vm.DataCollection.RecordCount = (int)e.NewValue;
      else if (e.Property == Chart2DControlLib.PageProperty) vm.DataCollection.Page = (int)e.NewValue;
      else if (e.Property == Chart2DControlLib.PageCountProperty) vm.DataCollection.PageCount = (int)e.NewValue;
      else if (e.Property == Chart2DControlLib.StartTimeProperty) vm.DataCollection.StartTime = (DateTime)e.NewValue;
      else if (e.Property == Chart2DControlLib.FreezeDataProperty) vm.FreezeData = (bool)e.NewValue;
      else if (e.Property == Chart2DControlLib.ToolModeProperty) vm.ToolMode = (ToolMode)e.NewValue;
    }

    #endregion

    #region XAML COMMANDS
    /// <summary>
    /// Resizing redraws only after a file has been opened. Size changes during initial layout are
    /// ignored. The redraw reuses the current bitmap mode, so a resize does not switch between
    /// bitmap and vector drawing.
    /// </summary>
    private void chartGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // IsOpen stays false until Open has run on the view model, so layout passes before that do
      // not trigger a redraw.
      if (m_vm.IsOpen)
      {
        Refresh(m_vm.IsBitmap);
      }
    }

    /// <summary>
    /// Mouse handlers pass events straight to the view model, which decides what the current tool
    /// mode does with them.
    /// </summary>
    private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      m_vm.OnMouseLeftButtonDown(e);
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      m_vm.OnMouseMove(e);
    }

    private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      m_vm.OnMouseLeftButtonUp(e);
    }

    /// <summary>
    /// Control+right-click restores the zoom before the selection square is removed. A plain
    /// right-click only removes the square and still opens the context menu.
    /// </summary>
    private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Modifiers is compared for equality, so Control combined with Shift or Alt does not restore
      // the zoom.
      if (Keyboard.Modifiers == ModifierKeys.Control)
      {
        m_vm.ZoomRestoreChart();
      }
      // This runs on every right-click, so a drag selection in progress is abandoned when the menu
      // opens.
      m_vm.RemoveSelectionSquare();
    }

    private void OnMouseEnter(object sender, MouseEventArgs e)
    {
      m_vm.OnMouseEnter(e);
    }

    private void OnMouseLeave(object sender, MouseEventArgs e)
    {
      m_vm.OnMouseLeave(e);
    }

    /// <summary>
    /// The context menu items choose a tool through view-model commands. These do not set the
    /// ToolMode dependency property, so the two can differ until ToolMode is set again.
    /// </summary>
    private void resultsToolContextItem_Click(object sender, RoutedEventArgs e)
    {
      m_vm.ResultsToolCommand();
    }

    private void handToolContextItem_Click(object sender, RoutedEventArgs e)
    {
      m_vm.HandToolCommand();
    }

    private void noToolsContextItem_Click(object sender, RoutedEventArgs e)
    {
      m_vm.NoToolsCommand();
    }

    private void clearZoomContextItem_Click(object sender, RoutedEventArgs e)
    {
      m_vm.ClearZoomCommand();
    }

    #endregion
  }
}
