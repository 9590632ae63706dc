/*
 * Loads a log file into a chart control and exposes commands and bindable flags for printing,
 * zooming, statistics, export and help. Open and RefreshChart run the same sequence. They close
 * the chart, load a new LogFile, report load warnings, and raise events that show or hide the
 * event and statistics panes. Then they publish print-preview data into
 * Application.Current.Properties and open, configure, fill and redraw the chart. Loaded must run
 * before any file is charted, because it builds the brush array that every plot method indexes.
 * Symbol, event and grid flags are kept in fields so they can be reapplied to the chart after each
 * reload, and IsLogOpen gates most commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Resources;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using WPF.Components.Controls;
using Lansano.Library.Component.LogFile;
using Lansano.Library.Component.ErrorLog;

using Chart2DControl.Models;
using LogViewer.Commands;
using LogViewer.Views;
using Chart2DControl.ViewModels;
using Lansano; 

namespace LogViewer.Models
{
    /// <summary>
    /// View model behind the main window; the view binds to its properties and commands and
    /// subscribes to its events.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        private string m_windowTitle = "";
        /// <summary>
        /// Replaced with a new LogFile on every Open or RefreshChart call, even when the load then
        /// fails; null until the first load.
        /// </summary>
        private ILogFile m_logFile = null;
        /// <summary>
        /// Series colours, null until Loaded runs; Y1 series take the first entries and Y2 series
        /// continue after them, so eight series in total is the most that can be coloured.
        /// </summary>
        private Brush[] m_brushes = null;
        private string m_filePath = "";   
        private bool m_isLandscape = true;
        /// <summary>
        /// Grid choices are kept here as well as on the chart so ConfigureChart can reapply them to
        /// the chart after each load.
        /// </summary>
        private bool m_isXGrid = true;
        private bool m_isYGrid = true;
        /// <summary>
        /// Combined with m_isLogOpen in IsPrintEnabled; Print clears it while printing so print
        /// controls bound to IsPrintEnabled are disabled meanwhile.
        /// </summary>
        private bool m_isPrintEnabled = true;
        /// <summary>
        /// Selects the about box and whether a zero y1NoDecimals is raised to 1 on load. Only the
        /// exact value "Lansano" counts as a match.
        /// </summary>
        private string m_OpenFrom = "";
        /// <summary>
        /// Owner for the message boxes shown during a load and the window whose cursor is reset to
        /// an arrow when a load fails or is cancelled.
        /// </summary>
        private Window m_parentWindow = null; 

        /// <summary>
        /// Backing fields for the command properties below; each command object is created on the
        /// first read of its property and reused after that.
        /// </summary>
        public ICommand openCommand;
        public ICommand printCommand;
        public ICommand printPreviewCommand;
        public ICommand helpCommand;
        public ICommand zoomInCommand;
        private ICommand saveCommand;
        private ICommand statsCommand;
        private ICommand loadedCommand;
        private ICommand zoomOutCommand;
        private ICommand exportCommand;
        private ICommand exitCommand;
        private ICommand clearzoomCommand;

        /// <summary>
        /// currentviewContent receives the text returned by ChartControl.getStats each time the
        /// statistics command runs.
        /// </summary>
        public string fullsessionContent = "";
        public string currentviewContent = "";

        /// <summary>
        /// loggerName and loggerSN are overwritten from the log file's Title and serialNo on every
        /// successful load.
        /// </summary>
        public string loggerName = "";
        public string loggerSN = "";
        public string highalarmStr = ""; 
        public string lowalarmStr = "";

        // Indicating if Log File Opened    
        private bool m_isLogOpen;
        // Symbols and Events
        private bool m_isSymbols;
        /// <summary>
        /// Together with m_isSymbols, remembers the last value set through IsSymbols or IsEvents so
        /// that Open and RefreshChart can reapply it to the freshly built DataCollection.
        /// </summary>
        private bool m_isEvents; 

        /// <summary>
        /// ShowStatistics, HideStatistics, resetStats and startPrintPreview are raised without a
        /// null check, so the view must subscribe to them before Open or print preview runs; the
        /// other events are checked or raised inside a try.
        /// </summary>
        public event EventHandler OpenEvent;
        public event EventHandler HideEvents;
        public event EventHandler ShowEvents;
        public event EventHandler populateComments;
        public event EventHandler HideStatistics;
        public event EventHandler ShowStatistics;
        public event EventHandler saveReadings;
        public event EventHandler updateDisplay;
        public event EventHandler resetStats;
        public event EventHandler startPrintPreview;

        /// <summary>
        /// Created once in the constructor and reused for every file; Close, Open and Refresh are
        /// called on it for each load.
        /// </summary>
        public Chart2DControl.Views.Chart2DControlLib ChartControl { get; private set; }
        public RecentFileList RecentFileList { get; set; }

        #region Properties

        public Window ParentWindow
        {
            get { return m_parentWindow; }
            set { m_parentWindow = value; }
        }

        /// <summary>
        /// Reads the flag straight from the chart's data collection, so it returns false whenever
        /// the chart has no collection yet.
        /// </summary>
        public bool IsSymbols
        {
            get
            {
                bool retval = false;
                if (ChartControl != null && ChartControl.DataCollection != null)
                {
                    retval = ChartControl.DataCollection.IsSymbols;
                }
                return retval;
            }
            // Has no effect, not even on m_isSymbols or a change notification, while ChartControl
            // or its DataCollection is null.
            set
            {
                if (ChartControl != null && ChartControl.DataCollection != null)
                {
                    ChartControl.DataCollection.IsSymbols = value;
                    m_isSymbols = value;
                    OnPropertyChanged("IsSymbols"); 
                }
            }
        }

        public bool IsEvents
        {
            get
            {
                bool retval = false;
                if (ChartControl != null && ChartControl.DataCollection != null)
                {
                    retval = ChartControl.DataCollection.IsEvents;
                }
                return retval;
            }
            set
            {
                if (ChartControl != null && ChartControl.DataCollection != null)
                {
                    ChartControl.DataCollection.IsEvents = value;
                    m_isEvents = value;
                    OnPropertyChanged("IsEvents");
                }
            }
        }

        /// <summary>
        /// Writes the choice to both the screen chart and its PrintManager so printed output
        /// matches the display, then redraws with Refresh(true).
        /// </summary>
        public bool IsXGrid
        {
            get
            {
                bool retval = false;
                if (ChartControl != null)
                {
                    retval = this.ChartControl.IsXGrid;
                }
                return retval;
            }
            set
            {
                if (ChartControl != null)
                {
                    m_isXGrid = value;
                    ChartControl.IsXGrid = m_isXGrid;
                    ChartControl.PrintManager.IsXGrid = m_isXGrid;
                    ChartControl.Refresh(true);
                    OnPropertyChanged("IsXGrid");
                }
            }
        }

        public bool IsYGrid
        {
            get
            {
                bool retval = false;
                if (ChartControl != null)
                {
                    retval = ChartControl.IsYGrid;
                }
                return retval;
            }
            set
            {
                if (ChartControl != null)
                {
                    m_isYGrid = value;
                    ChartControl.IsYGrid = m_isYGrid;
                    ChartControl.PrintManager.IsYGrid = m_isYGrid;
                    ChartControl.Refresh(true);
                    OnPropertyChanged("IsYGrid");
                }
            }
        }

        public string WindowTitle
        {
            get { return m_windowTitle; }
            set
            {
                m_windowTitle = value;
                OnPropertyChanged("Title");
            }
        }

        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        public string OpenFrom
        {
            get { return m_OpenFrom; }
            set { m_OpenFrom = value; }
        }

        /// <summary>
        /// The three enabled flags are computed from m_isLogOpen, so each assignment raises change
        /// notifications for all of them along with IsLogOpen.
        /// </summary>
        public bool IsLogOpen
        {
            get { return m_isLogOpen; }
            set
            {
                m_isLogOpen = value;
                OnPropertyChanged("IsLogOpen");
                OnPropertyChanged("IsSymbolEnabled");
                OnPropertyChanged("IsEventEnabled");
                OnPropertyChanged("IsPrintEnabled");
            }
        }

        /// <summary>
        /// True only when a log is open and the loaded file is not an event logger; IsEventEnabled
        /// below uses the same test.
        /// </summary>
        public bool IsSymbolEnabled
        {
            get { return this.m_isLogOpen && (this.m_logFile != null ? !this.m_logFile.IsEventLogger : false); }
        }

        public bool IsEventEnabled
        {
            get { return this.m_isLogOpen && (this.m_logFile != null ? !this.m_logFile.IsEventLogger : false); }
        }

        public bool IsPrintEnabled
        {
            // Print is enabled only when both a log is open and no print is in progress.
            get { return this.m_isLogOpen && this.m_isPrintEnabled; }
            set
            {
                m_isPrintEnabled = value;
                OnPropertyChanged("IsPrintEnabled");
            }
        }

        /// <summary>
        /// Computed from the data collection's IsSymbols; the setter ignores the value it is given
        /// and only raises the notification so bindings re-read this getter. EventVisibilty works
        /// the same way.
        /// </summary>
        public Visibility SymbolVisibilty
        {
            get
            {
                Visibility visibility = Visibility.Hidden;
                if ((ChartControl != null) && (ChartControl.DataCollection != null))
                {
                    visibility = ChartControl.DataCollection.IsSymbols ? Visibility.Visible : Visibility.Hidden;
                }
                return visibility;
            }
            set
            {
                OnPropertyChanged("SymbolVisibilty");
            }
        }

        public Visibility EventVisibilty
        {
            get
            {
                Visibility visibility = Visibility.Hidden;
                if ((ChartControl != null) && (ChartControl.DataCollection != null))
                {
                    visibility = ChartControl.DataCollection.IsEvents ? Visibility.Visible : Visibility.Hidden;
                }
                return visibility;
            }
            set
            {
                OnPropertyChanged("EventVisibilty");
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Builds the single chart control that every later load reuses, passing it the ErrorLog
        /// inherited from ViewModelBase.
        /// </summary>
        public MainViewModel()
        {
            WindowTitle = "EasyLogGraph";
            // ChartControl must exist before IsSymbols is assigned below, since the setter reaches
            // into ChartControl.DataCollection.
            ChartControl = new Chart2DControl.Views.Chart2DControlLib(this.ErrorLog);

            // Set up default symbol status; OFF            
            IsSymbols = false;
            // The assigned value is not stored; this only raises the SymbolVisibilty change
            // notification.
            SymbolVisibilty = Visibility.Hidden;
        }
        #endregion 

        // Commmand Properties
        public ICommand HelpCommand
        {
            get
            {
                if (helpCommand == null)
                {
                    helpCommand = new DelegateCommand(Help, () => true);
                }
                return helpCommand;
            }
        }

        /// <summary>
        /// The view triggers this once its window has loaded; RecentFileList must already be
        /// assigned by then, because Loaded dereferences it.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(() => Loaded(), () => true);
                }
                return loadedCommand;
            }
        }

        public ICommand OpenCommand
        {
            get
            {
                if (openCommand == null)
                {
                    // The command parameter is the file path; a null or empty parameter makes Open
                    // show a file dialog, and CanExecute is always true so a file can be opened
                    // before any log is loaded.
                    openCommand = new DelegateCommand<string>(d => Open(d), d => true);                  
                }
                return openCommand;
            }
        }

        public ICommand PrintCommand
        {
            get
            {
                if (printCommand == null)
                {
                    // CanExecute follows IsLogOpen, as do the other chart commands below, so these
                    // commands stay disabled until a file has loaded successfully.
                    printCommand = new DelegateCommand(() => Print(), () => IsLogOpen);                    
                }
                return printCommand;
            }
        }

        public ICommand PrintPreviewCommand
        {
            get
            {
                // Each read of this property resets the three print-preview keys. The indexer sets
                // an existing key or adds a missing one, and the Add calls in the catch run only
                // if the indexer throws.
                try
                {
                    Application.Current.Properties[MemVar.isdiscrete] = 0;
                    Application.Current.Properties[MemVar.discretestate] = "";
                    Application.Current.Properties[MemVar.densedata] = false;
                }
                catch
                {
                    Application.Current.Properties.Add(MemVar.isdiscrete, 0);
                    Application.Current.Properties.Add(MemVar.discretestate, "");
                    Application.Current.Properties.Add(MemVar.densedata, false);
                }
                if (printPreviewCommand == null)
                {
                    printPreviewCommand = new DelegateCommand(() => PrintPreview(), () => IsLogOpen);
                };
                return printPreviewCommand;
            }
        }

        public ICommand ZoomOutCommand
        {
            get
            {
                if (zoomOutCommand == null)
                {
                    zoomOutCommand = new DelegateCommand(() => ZoomOut(), () => IsLogOpen);
                }
                return zoomOutCommand;
            }
        }

        public ICommand ZoomInCommand
        {
            get
            {
                if (zoomInCommand == null)
                {
                    zoomInCommand = new DelegateCommand(() => ZoomIn(), () => IsLogOpen);
                }
                return zoomInCommand;
            }
        }

        public ICommand ClearZoomCommand
        {
            get
            {
                if (clearzoomCommand == null)
                {
                    clearzoomCommand = new DelegateCommand(() => ClearZoom(), () => IsLogOpen);
                }
                return clearzoomCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    saveCommand = new DelegateCommand(() => Save(), () => IsLogOpen);
                }
                return saveCommand;
            }
        }

        public ICommand StatsCommand
        {
            get
            {
                if (statsCommand == null)
                {
                    statsCommand = new DelegateCommand(() => Stats(), () => IsLogOpen);
                }
                return statsCommand;
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                if (exportCommand == null)
                {
                    exportCommand = new DelegateCommand(() => Export(), () => IsLogOpen);
                }
                return exportCommand;
            }
        }

        public ICommand ExitCommand
        {
            get
            {
                if (exitCommand == null)
                {
                    // Created without a CanExecute delegate, unlike the chart commands, so exiting
                    // does not depend on a log being open.
                    exitCommand = new DelegateCommand(() => Exit());
                }
                return exitCommand;
            }
        }

        public void About(Window parent)
        {
            // Only the exact value "Lansano" selects AboutBox. Any other value, including empty,
            // shows C_AboutBox.
            if (m_OpenFrom == "Lansano")
            {
                AboutBox dlg = new AboutBox(parent);
                dlg.ShowDialog();
            }
            else
            {
                C_AboutBox cdlg = new C_AboutBox(parent);
                cdlg.ShowDialog();
            }
        }

        private void Save()
        {
            // Passes the current window title to the chart, which handles writing the data out.
            ChartControl.getDataOut(this.m_windowTitle);
        }

        private void Stats()
        {
            // The statistics text is kept in currentviewContent for the view to read after the
            // command runs.
            currentviewContent = ChartControl.getStats(this.m_windowTitle);
        }

        public void Help()
        {
            // Looks for the help file in the folder of the entry assembly, not the current
            // directory; if it is missing, a warning box is shown instead of starting a process.
            string exepath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            string helpFilePath = Path.Combine(exepath, "EasyLog USB.chm");
            if (File.Exists(helpFilePath))
            {
                Lansano.Library.Component.Utils.Common.StartProcess(helpFilePath);
            }
            else
            {
                System.Windows.MessageBox.Show("Unable to locate help file 'EasyLog USB.chm'",
                    "Unable To Locate Help", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public void ToggleSymbol()
        {
            // Flips the flag through the property so m_isSymbols and DataCollection stay in step,
            // then copies it to the PrintManager and redraws. If the chart has no data collection,
            // the getter returns false and the setter does nothing, so the toggle has no effect.
            this.IsSymbols = !this.IsSymbols;
            this.SymbolVisibilty = this.IsSymbols ? Visibility.Visible : Visibility.Hidden;
            ChartControl.PrintManager.IsSymbol = this.IsSymbols;
            ChartControl.Refresh(false);
            // Assigning IsLogOpen raises the enabled-flag notifications again so menu items
            // re-evaluate after the toggle.
            IsLogOpen = true;
        }

        public void ToggleEvents()
        {
            // Same steps as ToggleSymbol for the events flag: flip through the property, copy to
            // PrintManager, redraw without the full refresh, and re-raise the IsLogOpen
            // notifications.
            this.IsEvents = !this.IsEvents;
            this.EventVisibilty = this.IsSymbols ? Visibility.Visible : Visibility.Hidden;
            ChartControl.PrintManager.IsEvent = this.IsEvents;
            ChartControl.Refresh(false);
            IsLogOpen = true;
        }

        private void Loaded()
        {
            // Setup the series colour brushes
            this.m_brushes = new Brush[] {	Brushes.Red, Brushes.Green, Brushes.Blue, 
							Brushes.DarkRed, Brushes.DarkRed, Brushes.DarkGreen, Brushes.DarkBlue, 
							Brushes.DarkGray, }; 

            // Keeps at most six entries in the recent-file menu.
            this.RecentFileList.MaxNumberOfFiles = 6;
            // Clicking a recent entry goes through the full Open path with that file, including
            // the save-changes prompt.
            this.RecentFileList.MenuClick += (s, e) => Open(e.Filepath);
        }

        private void Print()
        {
            // Clears the print flag so IsPrintEnabled reads false while ChartControl.Print runs,
            // then sets it back once Print returns.
            this.IsPrintEnabled = false;
            ChartControl.Print();
            this.IsPrintEnabled = true;
        }

        private void PrintPreview()
        {
            // The view is notified before the preview is built, so its handler runs first; a
            // missing subscriber throws here.
            startPrintPreview(this, null);
            ChartControl.PrintPreview();
        }

        private void ZoomOut()
        {
            ChartControl.ZoomOut();
        }

        private void ZoomIn()
        {
            ChartControl.ZoomIn();
        }

        private void ClearZoom()
        {
            ChartControl.ClearZoom();
        }

        private void Export()
        {
            try
            {
                // Works from the file on disk, not from the loaded chart data. Event loggers
                // export raw data, and other loggers export a chart with the log's
                // temperature-unit flag. Any failure, including a missing file, ends in the catch
                // and is recorded in ErrorLog.
                if (File.Exists(this.m_filePath))
                {
                    if (this.m_logFile.IsEventLogger)
                    {
                        MainViewModel.GenerateData(this.m_filePath);
                    }
                    else
                    {
                        MainViewModel.GenerateChart(this.m_filePath, this.m_logFile.IsFahrenheit);
                    }
                }
                else
                {
                    // Thrown so the missing-file case reaches the same catch and error-log message
                    // as a failure inside the native calls.
                    throw new Exception("could not find file " + this.m_filePath);
                }
            }
            catch (Exception ex)
            {
                this.ErrorLog.Error("Failed to export chart data: " + ex.Message);
            }
        }

        /// <summary>
        /// Entry points in a native library; the path is marshalled as a null-terminated platform
        /// character string.
        /// </summary>
        [DllImport("ExportToExcel.dll", SetLastError = true)]
        internal static extern void GenerateChart([MarshalAs(UnmanagedType.LPTStr)] string fileName, bool bGenChartWithFahrenheit);

        [DllImport("ExportToExcel.dll", SetLastError = true)]
        internal static extern void GenerateData([MarshalAs(UnmanagedType.LPTStr)] string fileName);

        /// <summary>
        /// Reloads the file at m_filePath using the same steps as Open. It skips the save-changes
        /// prompt, the resetStats event, the file dialog and the OpenEvent page change, so the user
        /// stays on the current view.
        /// </summary>
        public void RefreshChart()
        {
            // Close chart
            ChartControl.Close();

            // Load Log File
            m_logFile = new LogFile();
            // Load returning true can still come with a non-empty ErrorMessage, which is treated
            // as a warning the user may accept or cancel.
            if (m_logFile.Load(this.m_filePath))
            {
                // Display errors
                if (m_logFile.ErrorMessage.Length > 0)
                {
                    WPFMessageBox.ParentWindow = this.m_parentWindow;

                    WPFMessageBoxResult result = WPFMessageBox.Show("Open",
                        m_logFile.ErrorMessage,
                        m_logFile.ErrorDetails,
                        WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.Alert);

                    // Cancel
                    if (result == WPFMessageBoxResult.Cancel)
                    {
                        // On cancel the chart stays closed, because Close already ran, and
                        // IsLogOpen keeps its previous value.
                        this.m_parentWindow.Cursor = Cursors.Arrow;
                        return;
                    }
                }

                // If No Events Hide
                if (!m_logFile.gotEvents)
                {
                    if (HideEvents != null)
                    {
                        HideEvents(this, null);
                    }
                }
                else
                {
                    if (ShowEvents != null) ShowEvents(this, null);
                }

                // If Log file type is a multi-state, multi-counts or default type, show the statistics.
                // Otherwise, hide it
                if (m_logFile.EventType == LogEventType.State || m_logFile.EventType == LogEventType.Count || m_logFile.EventType == default(LogEventType))
                {
                    // State, Count and the enum's zero value show the statistics pane. The
                    // eventtype key is "state" only for State and empty for the other two, and
                    // other event types hide the pane.
                    ShowStatistics(this, null);
                    if (m_logFile.EventType == LogEventType.State)
                    {
                        // The first load adds the key and later loads fail on Add, so the catch
                        // overwrites the existing value.
                        try
                        {
                            Application.Current.Properties.Add(MemVar.eventtype, "state");
                        }
                        catch
                        {
                            Application.Current.Properties[MemVar.eventtype] = "state";
                        }
                    }
                    else
                    {
                        try
                        {
                            Application.Current.Properties.Add(MemVar.eventtype, "");
                        }
                        catch
                        {
                            Application.Current.Properties[MemVar.eventtype] = "";
                        }
                    }
                }
                else
                {
                    HideStatistics(this, null);
                }

                // Memory variables for print preview
                List<int> columnpos = new List<int>();
                // Y1 column positions come first and Y2 positions after them, e.g. Y1 [1, 2] and
                // Y2 [3] give [1, 2, 3], which is stored under MemVar.collength.
                columnpos.AddRange(m_logFile.Y1Positions);
                columnpos.AddRange(m_logFile.Y2Positions);

                try
                {
                    // If any Add fails, the catch rewrites all seven keys through the indexer, so
                    // the values always reflect this load whichever Add threw.
                    Application.Current.Properties.Add(MemVar.fullcontent, m_logFile.fullsessionContent);
                    Application.Current.Properties.Add(MemVar.content, m_logFile.fullsessionContent);
                    Application.Current.Properties.Add(MemVar.comments, "");
                    Application.Current.Properties.Add(MemVar.warning, false);
                    Application.Current.Properties.Add(MemVar.error, false);
                    Application.Current.Properties.Add(MemVar.collength, columnpos);
                    Application.Current.Properties.Add(MemVar.comPos, m_logFile.commentsPos);
                }
                catch
                {
                    Application.Current.Properties[MemVar.fullcontent] = m_logFile.fullsessionContent;
                    Application.Current.Properties[MemVar.content] = m_logFile.fullsessionContent;
                    Application.Current.Properties[MemVar.comments] = "";
                    Application.Current.Properties[MemVar.warning] = false;
                    Application.Current.Properties[MemVar.error] = false;
                    Application.Current.Properties[MemVar.collength] = columnpos;
                    Application.Current.Properties[MemVar.comPos] = m_logFile.commentsPos;
                }

                this.loggerName = m_logFile.Title;
                this.loggerSN = m_logFile.serialNo;
                // creation of log record will result in exception
                // if we don't check this.
                if (m_OpenFrom != "Lansano")
                {
                    // Unless OpenFrom is the exact value tested in About, a decimal count of zero
                    // is raised to 1 before the chart sees the file.
                    if (m_logFile.y1NoDecimals == 0)
                    {
                        m_logFile.y1NoDecimals = 1;
                    }
                }

                // Open Chart
                ChartControl.Open(m_logFile);

                // Configure Chart
                ConfigureChart(this.m_filePath);

                // Add Data
                AddChartData(this.m_filePath);

                // Set symbols/events visibility
                ChartControl.DataCollection.IsSymbols = m_isSymbols;
                ChartControl.DataCollection.IsEvents = m_isEvents;

                ChartControl.ParentWindow = this.ParentWindow;
                this.RecentFileList.InsertFile(m_filePath); //Add Recent Files                                     
                // Draw Chart
                ChartControl.Refresh(false);

                IsLogOpen = true;
            }
            else
            {
                WPFMessageBox.ParentWindow = this.m_parentWindow;

                WPFMessageBox.Show("Open",
                     m_logFile.ErrorMessage,
                     m_logFile.ErrorDetails,
                     WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);

                this.m_parentWindow.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Opens a log file chosen by path or dialog, then charts it and switches the view to the
        /// graph page through OpenEvent.
        /// </summary>
        public void Open(String filePath)
        {
            MessageBoxResult mresults; 

            try
            {
                // Runs inside the try so a missing updateDisplay subscriber or a failure reading
                // the save flag skips the prompt instead of stopping the open.
                updateDisplay(this, null);
                // Convert.ToBoolean turns a missing key, read back as null, into false, so no
                // prompt appears until the flag has been set.
                if (Convert.ToBoolean(Application.Current.Properties[MemVar.ifsave]))
                {
                    mresults = MessageBox.Show("Comments have been added or modified. Do you want to save the changes?", "Save Changes?", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (mresults == MessageBoxResult.Yes)
                    {
                        if (saveReadings != null)
                        {
                            saveReadings(this, null);
                        }
                    }
                    else if (mresults == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }
            catch { }
            // Raised after the save prompt and before the dialog, so statistics are reset even if
            // the user then cancels the file dialog.
            resetStats(this, null);

            // Optionally prompt for path
            if (filePath == null || filePath.Length == 0)
            {
                // Configure open file dialog box
                OpenFileDialog dlg = new OpenFileDialog();
                // CheckFileExists makes the dialog refuse names of files that do not exist, so
                // m_filePath only receives existing paths from here.
                dlg.Filter = "Log Files(*.txt)|*.txt|All files (*.*)|*.*"; // Filter files by extension
                dlg.CheckFileExists = true;

                // Show open file dialog box
                bool? results = dlg.ShowDialog();

                // Process open file dialog box results 
                if (results == true)
                {
                    // Open document 
                    m_filePath = dlg.FileName;
                }
                else
                {
                    // The user has canceled this
                    return;
                }
            }
            else
            {
                m_filePath = filePath;
            }
            try
            {
                // Records the chosen path for other parts of the program, using Add the first time
                // and the indexer once the key exists.
                Application.Current.Properties.Add(MemVar.filenames, m_filePath);
            }
            catch
            {
                Application.Current.Properties[MemVar.filenames] = m_filePath;
            }
            // Close chart
            ChartControl.Close();

            // Load Log File
            m_logFile = new LogFile();

            // Everything from here to the end of the success branch repeats RefreshChart, and a
            // change to one load path usually needs the same change in the other.
            if (m_logFile.Load(this.m_filePath))
            {
                // Display errors
                if (m_logFile.ErrorMessage.Length > 0)
                {
                    WPFMessageBox.ParentWindow = this.m_parentWindow;

                    WPFMessageBoxResult result = WPFMessageBox.Show("Open",
                        m_logFile.ErrorMessage,
                        m_logFile.ErrorDetails,
                        WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.Alert);

                    // Cancel
                    if (result == WPFMessageBoxResult.Cancel)
                    {
                        // Cancelling a load with warnings returns after Close, leaving an empty
                        // chart and the previous IsLogOpen value.
                        this.m_parentWindow.Cursor = Cursors.Arrow;
                        return;
                    }
                }

                // If No Events Hide
                if (!m_logFile.gotEvents)
                {
                    if (HideEvents != null)
                    {
                        HideEvents(this, null);
                    }
                }
                else
                {
                    if (ShowEvents != null) ShowEvents(this, null);
                }

                // If Log file type is a multi-state, multi-counts or default type, show the statistics.
                // Otherwise, hide it
                if (m_logFile.EventType == LogEventType.State || m_logFile.EventType == LogEventType.Count || m_logFile.EventType == default(LogEventType))
                {
                    ShowStatistics(this, null);
                    if (m_logFile.EventType == LogEventType.State)
                    {
                        try
                        {
                            Application.Current.Properties.Add(MemVar.eventtype, "state");
                        }
                        catch
                        {
                            Application.Current.Properties[MemVar.eventtype] = "state";
                        }
                    }
                    else
                    {
                        try
                        {
                            Application.Current.Properties.Add(MemVar.eventtype, "");
                        }
                        catch
                        {
                            Application.Current.Properties[MemVar.eventtype] = "";
                        }
                    }

                }
                else
                {
                    HideStatistics(this, null);
                }
                
                // Memory variables for print preview
                List<int> columnpos = new List<int>();
                // Column positions for print preview: Y1 first, then Y2.
                columnpos.AddRange(m_logFile.Y1Positions);
                columnpos.AddRange(m_logFile.Y2Positions);

                try
                {
                    Application.Current.Properties.Add(MemVar.fullcontent, m_logFile.fullsessionContent);
                    Application.Current.Properties.Add(MemVar.content, m_logFile.fullsessionContent);
                    Application.Current.Properties.Add(MemVar.comments, "");
                    Application.Current.Properties.Add(MemVar.warning, false);
                    Application.Current.Properties.Add(MemVar.error, false);
                    Application.Current.Properties.Add(MemVar.collength, columnpos);
                    Application.Current.Properties.Add(MemVar.comPos, m_logFile.commentsPos);
                }
                catch
                {
                    Application.Current.Properties[MemVar.fullcontent] = m_logFile.fullsessionContent;
                    Application.Current.Properties[MemVar.content] = m_logFile.fullsessionContent;
                    Application.Current.Properties[MemVar.comments] = "";
                    Application.Current.Properties[MemVar.warning] = false;
                    Application.Current.Properties[MemVar.error] = false;
                    Application.Current.Properties[MemVar.collength] = columnpos;
                    Application.Current.Properties[MemVar.comPos] = m_logFile.commentsPos;
                }

                this.loggerName = m_logFile.Title;
                this.loggerSN = m_logFile.serialNo;
                
                // creation of log record will result in exception
                // if we don't check this.
                if (m_OpenFrom != "Lansano")
                {
                    // Same decimal-count adjustment as RefreshChart, made before ChartControl.Open
                    // reads the log file.
                    if (m_logFile.y1NoDecimals == 0)
                    {
                        m_logFile.y1NoDecimals = 1;
                    }
                }

                // Open Chart
                ChartControl.Open(m_logFile);

                // Configure Chart
                ConfigureChart(this.m_filePath);

                // Add Data
                AddChartData(this.m_filePath);

                // Set symbols/events visibility
                ChartControl.DataCollection.IsSymbols = m_isSymbols;
                ChartControl.DataCollection.IsEvents = m_isEvents;

                // The recent-file list is updated only after a load that got this far, so failed
                // or cancelled loads do not appear in the menu.
                ChartControl.ParentWindow = this.ParentWindow;
                this.RecentFileList.InsertFile(m_filePath); //Add Recent Files                                     
                // Draw Chart
                ChartControl.Refresh(false);

                // Change page to Graph page
                if (OpenEvent != null)
                {
                    // Only Open raises this page change; RefreshChart leaves the current page
                    // alone.
                    OpenEvent(this, null);
                }

                // Set last so commands gated on IsLogOpen enable only once the chart is filled and
                // drawn.
                IsLogOpen = true;
            }
            else
            {
                WPFMessageBox.ParentWindow = this.m_parentWindow;

                WPFMessageBox.Show("Open",
                     m_logFile.ErrorMessage,
                     m_logFile.ErrorDetails,
                     WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);

                // A failed Load shows its error with only an OK button and leaves the chart
                // closed.
                this.m_parentWindow.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Queues an empty delegate at Background priority and waits for it, so queued dispatcher
        /// work at higher priority, such as layout and rendering, is processed first.
        /// </summary>
        private static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background,
                new EmptyDelegate(delegate { }));
        }

        /// <summary>
        /// This hack is required for calling DoEvents
        /// </summary>
        private delegate void EmptyDelegate();

        /// <summary>
        /// The error log is written before Shutdown so the file is complete when the process ends.
        /// </summary>
        private void Exit()
        {
            SaveErrorLog();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Applies titles, legend, X-axis options and the saved grid choices, then both Y axes. An
        /// exception here is recorded in ErrorLog, and the caller still goes on to add data.
        /// </summary>
        private void ConfigureChart(string filePath)
        {
            try
            {
                // Chart Properties   
                ChartControl.Title = " " + m_logFile.Title;
                // The title gets a leading space before the log title.
                ChartControl.IsLegend = true;
                ChartControl.IsShowCheckBoxes = true;

                // X-Label
                ChartControl.XLabel = "";
                ChartControl.IsXMajorTickMarks = true;
                ChartControl.XAxisFormat = Chart2DControl.Models.XAxisFormatEnum.Auto;
                // Reapplies the grid flags kept in fields, so a choice made before this load
                // carries over to the new chart.
                ChartControl.IsXGrid = this.m_isXGrid;
                ChartControl.IsYGrid = this.m_isYGrid;

                // Y-Label
                ConfigureY1Axis();

                ConfigureChart2Y();
            }
            catch (Exception ex)
            {
                this.ErrorLog.Error("Failed to configure log chart: " + ex.Message);
            }
        }

        private void ConfigureY1Axis()
        {
            // The label starts as the full name of the first Y1 column; an empty Y1Positions list
            // throws here and ConfigureChart catches it.
            ChartControl.YLabel = m_logFile.Columns[m_logFile.Y1Positions[0]];
            // Keeps only the text between the first "(" and the first ")", e.g. "Temp (C)" gives
            // start 6 and end 7, so the label becomes "C". With no parentheses, start is 0 and end
            // is -1, and the label stays as it is.
            int start = ChartControl.YLabel.IndexOf("(") + 1;
            int end = ChartControl.YLabel.IndexOf(")");
            if (start != -1 && end != 0 && end > start)
            {
                ChartControl.YLabel = ChartControl.YLabel.Substring(start, end - start);
            }

            // The Y1 axis range comes straight from the minimum and maximum stored in the log
            // file.
            ChartControl.SetY1Axis(m_logFile.Y1Min, m_logFile.Y1Max);
            ChartControl.IsYMajorTickMarks = true;
        }

        private void ConfigureChart2Y()
        {
            // Set 2nd Y Axis
            if (!m_logFile.IsY2Axis) return;
            // Reached only when the log has a second axis; the label is taken from the first Y2
            // column and trimmed to its bracketed unit in the same way as Y1.
            ChartControl.Y2Label = m_logFile.Columns[m_logFile.Y2Positions[0]];

            int start = ChartControl.Y2Label.IndexOf("(") + 1;
            int end = ChartControl.Y2Label.IndexOf(")");
            if (start != -1 && end != 0 && end > start)
            {
                ChartControl.Y2Label = ChartControl.Y2Label.Substring(start, end - start);
            }

            // The Y2 axis range comes straight from the log file's Y2 minimum and maximum.
            ChartControl.SetY2Axis(m_logFile.Y2Min, m_logFile.Y2Max);
            ChartControl.IsY2MajorTickMarks = true;
        }

        /// <summary>
        /// Fills the chart's data collection with the record time span and one series per column.
        /// Exceptions are written to the console rather than ErrorLog, so a load can finish with a
        /// partly filled chart.
        /// </summary>
        private void AddChartData(string filePath)
        {
            try
            {
                // The chart receives the record count read before any padding record is appended
                // below.
                ChartControl.RecordCount = m_logFile.RecordCount;

                // Add extra value to null series
                if (m_logFile.RecordCount == 1)
                {
                    // A single record is copied to a second record one second later, so each
                    // series has two points to draw between.
                    LogRecord tempRecItem = new LogRecord();
                    tempRecItem.dt = m_logFile.Records[0].dt.AddSeconds(1);
                    tempRecItem.isvalid = m_logFile.Records[0].isvalid;
                    tempRecItem.y1List = m_logFile.Records[0].y1List;
                    tempRecItem.y2List = m_logFile.Records[0].y2List;
                    tempRecItem.y1Events = m_logFile.Records[0].y1Events;
                    tempRecItem.y2Events = m_logFile.Records[0].y2Events;
                    m_logFile.Records.Add(tempRecItem);
                }

                // Initialise Collection
                ChartControl.DataCollection.StartTime = m_logFile.Records[0].dt;
                // Start and end times are the first and last record timestamps; with zero records,
                // Records[0] throws and the catch below handles it.
                ChartControl.DataCollection.EndTime = m_logFile.Records[m_logFile.RecordCount - 1].dt;
                // The collection is sized from the log's sampling frequency and record count
                // before any series are added.
                ChartControl.DataCollection.Initialise(m_logFile.Frequency, m_logFile.RecordCount);

                AddY1Plots();
                AddY2Plots();
            }
            catch (Exception ex)
            {
                // Errors here go to the console only and do not appear in the saved error log.
                System.Console.WriteLine("Failed to AddChartData: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one line series per Y1 column. The loop counter indexes the brush array and the
        /// record's y1List and y1Events, so the nth Y1 position maps to the nth value in each
        /// record. Event-logger files use the event-specific builder instead.
        /// </summary>
        private void AddY1Plots()
        {
            if (m_logFile.IsEventLogger)
            {
                AddEventY1PLots();
                return;
            }

            // Starts at brush 0; AddY2Plots continues from where this range ends.
            int colorInx = 0;
            foreach (int position in m_logFile.Y1Positions)
            {
                // Data Series
                DataSeries2Y ds = new DataSeries2Y();

                // Border and line share the same brush, and symbols default to none.
                ds.Symbols.BorderColor = m_brushes[colorInx];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[colorInx];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];

                // Add Data
                for (int rec = 0; rec < m_logFile.RecordCount; rec++)
                {
                    // X is seconds implied by the frequency, e.g. a frequency of 60 and record 3
                    // give x = 180.
                    double x = m_logFile.Frequency * rec;
                    double y = m_logFile.Records[rec].y1List[colorInx];
                    ds.LineSeries.Points.Add(new Point(x, y));

                    // One event entry per point, in the same order, so Events and
                    // LineSeries.Points stay aligned by index.
                    ds.Events.Add(m_logFile.Records[rec].y1Events[colorInx]);
                }



                // Set up alarms for first index only
                if (colorInx++ == 0)
                {
                    // The post-increment tests the old value, so only the first Y1 series carries
                    // the alarm lines.
                    AddY1Alarms(ds);
                }

                // Chart Control
                ChartControl.AddDataSeries(ds);
            }
        }

        /// <summary>
        /// Builds series for event loggers, placing each point at its real time offset instead of a
        /// fixed interval.
        /// </summary>
        private void AddEventY1PLots()
        {
            int colorInx = 0;

            foreach (int position in m_logFile.Y1Positions)
            {
                // Data Series
                EventDataSeries ds = new EventDataSeries();
                ds.Symbols.BorderColor = m_brushes[colorInx];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[colorInx];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];
                ds.EventType = m_logFile.EventType;

                // Add Data
                if (m_logFile.EventType == LogEventType.Count)
                {
                    // Count loggers get an extra starting point at (0, 0) with the log start time,
                    // so their series has one more point than there are records.
                    ds.LineSeries.Points.Add(new Point(0, 0));
                    ds.AddEventTime(m_logFile.StartTime);
                }

                for (int rec = 0; rec < m_logFile.RecordCount; rec++)
                {
                    // X is seconds since the log start, e.g. a record 90 seconds after StartTime
                    // plots at x = 90.
                    TimeSpan timeSpan = m_logFile.Records[rec].dt - m_logFile.StartTime;
                    double x = timeSpan.TotalSeconds;
                    double y = m_logFile.Records[rec].y1List[colorInx];
                    ds.LineSeries.Points.Add(new Point(x, y));

                    ds.AddEventTime(m_logFile.Records[rec].dt);
                }

                // Set up alarms for first index only
                if (colorInx++ == 0)
                {
                    // Only the first event series gets alarms; the call accepts the event series
                    // as a DataSeries2Y.
                    AddY1Alarms(ds);
                }

                // Chart Control
                ChartControl.AddDataSeries(ds);
            }
        }

        /// <summary>
        /// Builds one series per Y2 column, marked for the second axis. The index for y2List and
        /// y2Events restarts at zero, while the brush index continues after the Y1 brushes.
        /// </summary>
        private void AddY2Plots()
        {
            int index = 0;
            // Starts one below the Y1 count and is incremented before use, e.g. two Y1 columns
            // give Y2 brushes 2, 3 and onward.
            int colorInx = m_logFile.Y1Positions.Count - 1;

            foreach (int position in m_logFile.Y2Positions)
            {
                colorInx++;
                // Data Series
                DataSeries2Y ds = new DataSeries2Y();

                ds.IsY2Data = true;
                ds.Symbols.BorderColor = m_brushes[colorInx];
                ds.Symbols.SymbolType = LineCharts.Models.Symbols.SymbolTypeEnum.None;
                ds.LineColor = m_brushes[colorInx];
                ds.LinePattern = LinePatternEnum.Solid;
                ds.SeriesName = m_logFile.Columns[position];

                // Add Data
                for (int rec = 0; rec < m_logFile.RecordCount; rec++)
                {
                    double x = m_logFile.Frequency * rec;
                    // Record values are indexed by Y2 order, not by column position, so the first
                    // Y2 column reads y2List[0].
                    double y = m_logFile.Records[rec].y2List[index];
                    ds.LineSeries.Points.Add(new Point(x, y));

                    ds.Events.Add(m_logFile.Records[rec].y2Events[index]);
                }
                // Add 2Y Alarms
                if (index++ == 0)
                {
                    // Alarm lines are set on the first Y2 series only, since the old index value
                    // is tested before the increment.
                    AddY2Alarms(ds);
                }                

                // Chart Control
                ChartControl.AddDataSeries(ds);
            }
        }

        /// <summary>
        /// Each alarm is enabled only when its name is non-empty. The first low and high pair use
        /// the series colour with Dash and DashDot lines, and the second pair use green with the
        /// Dash2 and DashDot2 patterns.
        /// </summary>
        private void AddY1Alarms(DataSeries2Y ds)
        {
            // An empty name leaves the alarm off, and its value is not copied.
            if (m_logFile.Y1LowAlarmName.Length > 0)
            {
                ds.IsLowAlarm = true;
                ds.LowAlarmName = m_logFile.Y1LowAlarmName;
                ds.LowAlarm = m_logFile.Y1LowAlarm;
                ds.LowAlarmColor = ds.LineColor;
                ds.LowAlarmPattern = LinePatternEnum.Dash;                
            }

            if (m_logFile.Y1HighAlarmName.Length > 0)
            {
                ds.IsHighAlarm = true;
                ds.HighAlarmName = m_logFile.Y1HighAlarmName;
                ds.HighAlarm = m_logFile.Y1HighAlarm;
                ds.HighAlarmColor = ds.LineColor;
                ds.HighAlarmPattern = LinePatternEnum.DashDot;
            }

            // The second alarm pair is drawn in fixed green instead of the series colour, so it
            // stays distinct from the first pair.
            if (m_logFile.Y1LowAlarmName2.Length > 0)
            {
                ds.IsLowAlarm2 = true;
                ds.LowAlarmName2 = m_logFile.Y1LowAlarmName2;
                ds.LowAlarm2 = m_logFile.Y1LowAlarm2;
                ds.LowAlarmColor2 = Brushes.Green;
                ds.LowAlarmPattern2 = LinePatternEnum.Dash2;
            }

            if (m_logFile.Y1HighAlarmName2.Length > 0)
            {
                ds.IsHighAlarm2 = true;
                ds.HighAlarmName2 = m_logFile.Y1HighAlarmName2;
                ds.HighAlarm2 = m_logFile.Y1HighAlarm2;
                ds.HighAlarmColor2 = Brushes.Green;
                ds.HighAlarmPattern2 = LinePatternEnum.DashDot2;
            }
        }

        /// <summary>
        /// Mirrors AddY1Alarms for the second axis, setting the Y2 alarm properties.
        /// </summary>
        private void AddY2Alarms(DataSeries2Y ds)
        {
            if (m_logFile.Y2LowAlarmName.Length > 0)
            {
                ds.IsY2LowAlarm = true;
                ds.Y2LowAlarmName = m_logFile.Y2LowAlarmName;
                ds.Y2LowAlarm = m_logFile.Y2LowAlarm;
                ds.Y2LowAlarmColor = ds.LineColor;
                ds.Y2LowAlarmPattern = LinePatternEnum.Dash; 
            }

            if (m_logFile.Y2HighAlarmName.Length > 0)
            {                
                ds.IsY2HighAlarm = true;
                ds.Y2HighAlarmName = m_logFile.Y2HighAlarmName;
                ds.Y2HighAlarm = m_logFile.Y2HighAlarm;
                ds.Y2HighAlarmColor = ds.LineColor;
                ds.Y2HighAlarmPattern = LinePatternEnum.DashDot;
            }

            if (m_logFile.Y2LowAlarmName2.Length > 0)
            {
                ds.IsY2LowAlarm2 = true;
                ds.Y2LowAlarmName2 = m_logFile.Y2LowAlarmName2;
                ds.Y2LowAlarm2 = m_logFile.Y2LowAlarm2;
                // The second Y2 alarm pair uses fixed dark red instead of the series colour.
                ds.Y2LowAlarmColor2 = Brushes.DarkRed;
                ds.Y2LowAlarmPattern2 = LinePatternEnum.Dash2;
            }

            if (m_logFile.Y2HighAlarmName2.Length > 0)
            {
                ds.IsY2HighAlarm2 = true;
                ds.Y2HighAlarmName2 = m_logFile.Y2HighAlarmName2;
                ds.Y2HighAlarm2 = m_logFile.Y2HighAlarm2;
                ds.Y2HighAlarmColor2 = Brushes.DarkRed;
                ds.Y2HighAlarmPattern2 = LinePatternEnum.DashDot2;

            }
        }

        /// <summary>
        /// Writes the error log's errors, warnings and messages to a text file, one description per
        /// line under a heading for each group.
        /// </summary>
        private void SaveErrorLog()
        {
            // Nothing is written, and an earlier file is left in place, when the log has no
            // entries.
            if (ErrorLog.Count > 0)
            {
                String relativepath = Lansano.Library.Component.Utils.Common.GetRelativePathFromAssembly(1, "");

                // The relative name resolves against the current working directory, and
                // FileMode.Create replaces any earlier file there.
                using (FileStream stream = File.Open("errorlog.txt", FileMode.Create, FileAccess.Write))
                {
                    StreamWriter sw = new StreamWriter(stream);
                    // AutoFlush pushes every write through to the stream before the using block
                    // closes it, since the writer itself is not disposed.
                    sw.AutoFlush = true;

                    sw.Write("Log Viewer error log: ");
                    DateTime now = DateTime.Now;
                    sw.WriteLine(now.ToShortDateString() + " - " +
                                    now.ToLongTimeString());

                    sw.WriteLine();

                    sw.WriteLine("Errors");
                    sw.WriteLine("------");

                    // Each group counts its lines, so an empty group still prints its heading
                    // followed by "None.".
                    int count = 0;
                    foreach (LogEntry entry in ErrorLog.GetErrors())
                    {
                        sw.WriteLine(entry.Description);
                        count++;
                    }
                    if (count == 0) sw.WriteLine("None.");

                    sw.WriteLine();

                    sw.WriteLine("Warnings");
                    sw.WriteLine("--------");

                    count = 0;
                    foreach (LogEntry entry in ErrorLog.GetWarnings())
                    {
                        sw.WriteLine(entry.Description);
                        count++;
                    }
                    if (count == 0) sw.WriteLine("None.");

                    sw.WriteLine();

                    sw.WriteLine("Messages");
                    sw.WriteLine("--------");

                    count = 0;
                    foreach (LogEntry entry in ErrorLog.GetMessages())
                    {
                        sw.WriteLine(entry.Description);
                        count++;
                    }
                    if (count == 0) sw.WriteLine("None.");
                }
            }
        }
    }
}
