/*
 * Code-behind for the log viewer's main window. It shows the view model's chart, or a data table
 * built from the same log file, plus a statistics panel and several exports: a .txt readings save,
 * CSV, JPEG, a graph PDF, a data PDF and Excel. Most coordination with the view model goes through
 * Application.Current.Properties keys polled by DispatcherTimers; for example SetDataGrid,
 * StatisticsChange, CloseApp, printpreview_done and ImgSource each signal a step to the other
 * side. Window_Loaded must run first, because it assigns mvm and creates the timers that later
 * handlers start. createDataTable runs on each OpenEvent and fills dataToView, which the grid, the
 * symbol-count check, saves and PDFs all read. Alarm readings are marked by trailing spaces on
 * their cell text. Branches on OpenFrom are named here by their icon prefix: the L_ mode, the E_
 * mode, and the default mode with unprefixed icons.
 */
using LogViewer.Models;
using Microsoft.Win32;
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Serialization;


namespace LogViewer.Views
{
    public partial class MainView : Window
    {
        /// <summary>
        /// Native export entry point from ExportToExcel.dll. It takes a file name marshalled as a
        /// platform string and a flag that selects Fahrenheit for the generated chart.
        /// </summary>
        [DllImport("ExportToExcel.dll", SetLastError = true)]
        internal static extern void GenerateChart([MarshalAs(UnmanagedType.LPTStr)]string fileName, bool bGenChartWithFahrenheit);

        /// <summary>
        /// View model taken from DataContext in Window_Loaded. It stays null until then, so every
        /// handler and command lambda that dereferences it assumes the window has already loaded.
        /// </summary>
        private MainViewModel mvm = null;
        /// <summary>
        /// Status-bar text put back whenever a hover hint ends: on leaving the zoom, export or
        /// manual zoom buttons, or when the View submenu closes.
        /// </summary>
        private string helpText = "";
        /// <summary>
        /// Polls CloseApp after a save started from the closing prompt. It closes the window once
        /// saveData reports that the file was written.
        /// </summary>
        private DispatcherTimer m_closeTimer = null;
        /// <summary>
        /// One-shot timer. After a log opens it enables the export button and greys out the Excel
        /// entry when no Excel COM class is registered.
        /// </summary>
        private DispatcherTimer m_chartTimer = null;
        /// <summary>
        /// Started when a log opens and never stopped in this class. Every 500 ms it applies
        /// statistics and date-range changes signalled through the shared properties.
        /// </summary>
        private DispatcherTimer m_statsTimer = null;
        /// <summary>
        /// Runs only while the data table page is shown. It rebuilds the grid whenever SetDataGrid
        /// becomes non-empty.
        /// </summary>
        private DispatcherTimer m_dataTimer = null;
        /// <summary>
        /// Runs every 100 ms while the data page is shown, so rows the grid creates during
        /// scrolling also get their alarm colours.
        /// </summary>
        private DispatcherTimer m_dataColourTimer = null;
        /// <summary>
        /// Collapses the export drop-down 700 ms after the pointer leaves it or the export button,
        /// unless the pointer enters the menu first.
        /// </summary>
        private DispatcherTimer exportMenuTimer = null;
        /// <summary>
        /// Polls until the image named by ImgSource exists on disk. It then opens the image or
        /// wraps it in a PDF, depending on imageAction.
        /// </summary>
        private DispatcherTimer waitForFileTimer = null;
        /// <summary>
        /// Waits for printpreview_done to reach 1 and then prints once.
        /// </summary>
        private DispatcherTimer PrintPreviewTimer = null;
        private int nocols = 0;
        private int imageAction = 0; // 0 - none, 1 - open JPEG, 2 - generate PDF
        /// <summary>
        /// Every reading of the open file, rebuilt by createDataTable. Each data line is one row
        /// holding rowid, Reading Date, the file's columns, Events, Comments and the Int32 filter
        /// seconds. The grid, the symbol count, saves and the data PDF all start from this table.
        /// </summary>
        private DataTable dataToView = new DataTable();
        private DataTable currentView = new DataTable();
        /// <summary>
        /// Comment text keyed by reading index. mvm_PopulateComments fills it from the view model's
        /// pipe-separated string and clears it before each fill.
        /// </summary>
        private Dictionary<int, string> comments = new Dictionary<int, string>();
        /// <summary>
        /// High alarm limits, each stored as the limit's text followed by the text taken from
        /// inside the series column name's parentheses. Only the first series line that has alarm
        /// columns adds entries.
        /// </summary>
        private List<string> m_highalarmValues = new List<string>();
        /// <summary>
        /// Low alarm limits, in the same format as m_highalarmValues. When both lists are empty,
        /// the alarm filter panel is collapsed on entering the data view.
        /// </summary>
        private List<string> m_lowalarmValues = new List<string>();
        /// <summary>
        /// Time of the last reading read by createDataTable. It is the upper bound handed to the
        /// manual date-range zoom dialog.
        /// </summary>
        private DateTime m_endTime;
        /// <summary>
        /// Start of the log, taken from StartDateTime. It is the lower bound handed to the manual
        /// zoom dialog.
        /// </summary>
        private DateTime m_startTime;
        /// <summary>
        /// Display names of the charted series, in seriesidxs order, with a ' (2)' suffix on a
        /// repeated header. generateDataPDF keeps only table columns whose names appear here,
        /// besides Reading Date, Comments and optionally Events.
        /// </summary>
        private List<string> datacolnames = new List<string>();
        /// <summary>
        /// Highest ' (n)' suffix given to a repeated column or series name. saveData strips the
        /// suffixes (0) up to (maxColcnt) from header names when writing.
        /// </summary>
        private int maxColcnt = 0;
        /// <summary>
        /// True once a comment cell has changed and has not yet been written by a .txt save. It
        /// drives the save prompt in OnWindowClosing.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Width tracking for the data grid. showDataGrid resets it, and so does switching to the
        /// table page.
        /// </summary>
        private int widthval = 0;
        private bool donedatawidth = false;
        /// <summary>
        /// Wires drag-and-drop opening, embedded-assembly resolution, command bindings and the
        /// closing prompt. It then seeds the shared Application.Properties flags that the timers
        /// and dialogs read.
        /// </summary>
        public MainView()
        {
            InitializeComponent();
            MainViewGrid.AllowDrop = true;
            MainViewGrid.Drop +=new DragEventHandler(MainViewGrid_Drop);
            // Registered in the constructor, before the window loads. The CLR then calls
            // CurrentDomain_AssemblyResolve whenever it can't find a referenced assembly on disk.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            AddCommandBindings();
            this.Closing += new CancelEventHandler(OnWindowClosing);
            try
            {
                // Assigning through the indexer adds a missing key, so these values are reset on
                // every start. CloseApp 0 means no save outcome yet. PrintPreviewTimer waits for
                // printpreview_done to become 1.
                Application.Current.Properties["PrintPDF"] = false;
                Application.Current.Properties["ClosePopup"] = false;
                Application.Current.Properties["CloseApp"] = 0;
                Application.Current.Properties["printpreview_done"] = 0;
                // Read before the first grid view and export ask for them.
                Application.Current.Properties["ShowAlarms"] = false;
                Application.Current.Properties["ExportData"] = "full";
            }
            catch
            {
                // The fallback adds only the first four keys; ShowAlarms and ExportData are not
                // part of it.
                Application.Current.Properties.Add("PrintPDF", false);
                Application.Current.Properties.Add("ClosePopup", false);
                Application.Current.Properties.Add("CloseApp", 0);
                Application.Current.Properties.Add("printpreview_done", 0); // used to flag when print preview process has done
            }
        }

        /// <summary>
        /// Asks whether to save edited comments when the window is closing. ClosePopup is true only
        /// when m_closeTimer re-closes the window after a successful save, and that skips the whole
        /// prompt on the second pass.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            if (!(bool)Application.Current.Properties["ClosePopup"])
            {
                // Moves keyboard focus to the dummy element, so focus leaves any comment cell
                // still being edited before isDirty is read.
                dummy.Focus();
                if (isDirty)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show("Commentaires ajoutés ou modifiés. Voulez vous sauvegarder les changements?", "Sauvegarder les changements?", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        // Yes: CloseApp 0 marks the outcome as pending. saveData sets it to 2
                        // after writing or to 1 if its dialog is cancelled. This close is
                        // cancelled and m_closeTimer finishes the job: on 2 it closes again with
                        // ClosePopup set, on 1 the window stays open with the edits kept.
                        Application.Current.Properties["CloseApp"] = 0;
                        saveButton_Click(null, null);
                        e.Cancel = true;
                        m_closeTimer.Start();
                        return;
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        // Cancel keeps the window open and the comment edits unsaved.
                        e.Cancel = true;
                        return;
                    }
                }
                // No, or nothing changed: the close goes ahead, and the dirty state is cleared
                // both in the field and in the shared dirty property.
                isDirty = false;
                try
                {
                    Application.Current.Properties["dirty"] = false;
                }
                catch
                {
                    Application.Current.Properties.Add("dirty", false);
                }

            }
        }

        /// <summary>
        /// Looks up the toolbar template part named OverflowGrid and collapses it, hiding the
        /// overflow area. A template without that part leaves the toolbar unchanged.
        /// </summary>
        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            var toolBar = sender as ToolBar;
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
        }

        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string fileName = "LogViewer.Resources." + new System.Reflection.AssemblyName(args.Name).Name + ".dll";

            System.Reflection.Assembly result = null;

            using (System.IO.Stream stream =
                System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
            {
                if (stream != null)
                {
                    // Reads the whole resource into a byte array and loads the assembly from those
                    // bytes, so the loaded assembly has no file location.
                    byte[] block = new byte[(int)stream.Length];
                    stream.Read(block, 0, block.Length);

                    result = System.Reflection.Assembly.Load(block);
                }
                else if (!new System.Reflection.AssemblyName(args.Name).Name.EndsWith(".resources"))
                {

                    System.Windows.MessageBox.Show("Failed to load embedded assembly: " + fileName);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the Open and Print application commands, and their standard key gestures, onto the
        /// view model's commands. Open passes an empty string as its parameter. Print can execute
        /// only while IsLogOpen is true, which also enables or disables whatever is bound to the
        /// command.
        /// </summary>
        private void AddCommandBindings()
        {
            // Open File
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, 
                (s, e) => mvm.OpenCommand.Execute("")));

            // Print Graph
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, 
                (target, e) => mvm.PrintCommand.Execute(null),
                (s, e) => e.CanExecute = mvm.IsLogOpen));
        }

        /// <summary>
        /// Runs once the window has loaded. It takes the view model, runs its LoadedCommand, hosts
        /// its chart, creates the timers and subscribes to view-model events. It then picks the
        /// icon set for OpenFrom and, when a file path is already set, opens that file.
        /// InitialiseTimer must come before the path branch, because switchviewButton_Click and the
        /// open sequence use the timers.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            mvm = this.DataContext as MainViewModel;
            mvm.ParentWindow = this;
            
            if (mvm.LoadedCommand.CanExecute(null))
            {
                symbolMenuImage.Visibility = Visibility.Visible;
                eventMenuImage.Visibility = Visibility.Visible;
                mvm.RecentFileList = RecentFileList;
                mvm.LoadedCommand.Execute(null);
                // The chart control belongs to the view model; the window only places it inside
                // mainBorder, which is also the element saveJPEG passes to SaveImage.
                mainBorder.Child = mvm.ChartControl;
                InitialiseTimer();

                // The subscriptions are made after LoadedCommand has run, so any of these events
                // raised during that call is not handled here.
                mvm.OpenEvent += new EventHandler(mvm_OpenEvent);
                mvm.HideEvents += new EventHandler(mvm_HideEvents);
                mvm.ShowEvents += new EventHandler(mvm_ShowEvents);
                mvm.ShowStatistics += new EventHandler(mvm_ShowStatistics);
                mvm.HideStatistics += new EventHandler(mvm_HideStatistics);
                mvm.populateComments += new EventHandler(mvm_PopulateComments);
                mvm.saveReadings += new EventHandler(mvm_saveReadings);
                mvm.updateDisplay += new EventHandler(mvm_updateDisplay);
                mvm.resetStats += new EventHandler(mvm_resetStats);
                mvm.startPrintPreview += new EventHandler(mvm_startPrintPreview);

                // The presence of either executable beside the application selects the "Lansano"
                // icon set and wording. SensorWATCH mode is set elsewhere before this runs.
                string path = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string eUSBFile = System.IO.Path.Combine(path, "EasyLogUSB.exe");
                string eUSBApp = System.IO.Path.Combine(path, "EasyLog USB.exe");
                if (System.IO.File.Exists(eUSBFile) || System.IO.File.Exists(eUSBApp))
                {
                    mvm.OpenFrom = "Lansano";
                }

                dateSelector.Visibility = Visibility.Hidden;
                showAlarmImage.Source = new BitmapImage(new Uri("/Resources/alarm_up.png", UriKind.Relative));
                dateSelector.Source = new BitmapImage(new Uri("/Resources/date_up.png", UriKind.Relative));
                manualzoomButtonImage.Source = new BitmapImage(new Uri("/Resources/manualzoom.png", UriKind.Relative));

                // OpenFrom selects the icon set. The L_ branch swaps every toolbar and menu image
                // to L_ resources. The E_ branch also changes the title and window icon and hides
                // Help. The default keeps the unprefixed images, hides Help and titles the window
                // View Data.
                if (mvm.OpenFrom == "Lansano")
                {
                    symbolMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    eventMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    xAxisMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    yAxisMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    toolbarMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    statusBarMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    statisticsMenuImage.Source = new BitmapImage(new Uri("/Resources/L_ok.ico", UriKind.Relative));
                    MenuOpenButton.Source = new BitmapImage(new Uri("/Resources/L_Open.png", UriKind.Relative));
                    openButtonImage.Source = new BitmapImage(new Uri("/Resources/L_Open.png", UriKind.Relative));
                    zoomInButtonImage.Source = new BitmapImage(new Uri("/Resources/L_FindPlus.png", UriKind.Relative));
                    zoomOutButtonImage.Source = new BitmapImage(new Uri("/Resources/L_FindMinus.png", UriKind.Relative));
                    manualzoomButtonImage.Source = new BitmapImage(new Uri("/Resources/L_manualzoom.png", UriKind.Relative));
                    menuPrintImage.Source = new BitmapImage(new Uri("/Resources/L_Print.png", UriKind.Relative));
                    printButtonImage.Source = new BitmapImage(new Uri("/Resources/L_Print.png", UriKind.Relative));
                    saveButtonImage.Source = new BitmapImage(new Uri("/Resources/L_Save.png", UriKind.Relative));
                    exportButtonImage.Source = new BitmapImage(new Uri("/Resources/L_Export.png", UriKind.Relative));
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/L_dataview.png", UriKind.Relative));
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    this.Title = "Wireless Setup Graph";
                    Icon = BitmapFrame.Create(Application.GetResourceStream(new Uri("/Resources/CALROLIN.png", UriKind.Relative)).Stream);
                    symbolMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    eventMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    xAxisMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    yAxisMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    toolbarMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    statusBarMenuImage.Source = new BitmapImage(new Uri("/Resources/E_ok.ico", UriKind.Relative));
                    MenuOpenButton.Source = new BitmapImage(new Uri("/Resources/E_Open.png", UriKind.Relative));
                    openButtonImage.Source = new BitmapImage(new Uri("/Resources/E_Open.png", UriKind.Relative));
                    zoomInButtonImage.Source = new BitmapImage(new Uri("/Resources/E_FindPlus.png", UriKind.Relative));
                    zoomOutButtonImage.Source = new BitmapImage(new Uri("/Resources/E_FindMinus.png", UriKind.Relative));
                    menuPrintImage.Source = new BitmapImage(new Uri("/Resources/E_Print.png", UriKind.Relative));
                    printButtonImage.Source = new BitmapImage(new Uri("/Resources/E_Print.png", UriKind.Relative));
                    saveButtonImage.Source = new BitmapImage(new Uri("/Resources/E_Save.png", UriKind.Relative));
                    exportButtonImage.Source = new BitmapImage(new Uri("/Resources/E_Export.png", UriKind.Relative));
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/E_dataview.png", UriKind.Relative));
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                    manualzoomButtonImage.Source = new BitmapImage(new Uri("/Resources/E_manualzoom.png", UriKind.Relative));
                    helpMenu.Visibility= Visibility.Collapsed;
                }
                else
                {
                    helpMenu.Visibility = Visibility.Collapsed;
                    this.Title = "View Data";
                }

                // Handles a file path given before load. StatisticsOn is reset and OnPageView set
                // to true, so that switchviewButton_Click flips to the chart view. The statistics
                // handler is then called with the button unchecked, which makes it take its off
                // branch.
                if (mvm.FilePath != null && mvm.FilePath != "")
                {
                    try 
                    { 
                        // Add throws when the key already exists, and the catch then overwrites
                        // the value instead. The same add-or-set pattern recurs throughout this
                        // class.
                        Application.Current.Properties.Add("StatisticsOn", false);
                    }
                    catch
                    { 
                        Application.Current.Properties["StatisticsOn"] = false;
                    }


                    try
                    {
                        Application.Current.Properties.Add("OnPageView", true);
                    }
                    catch
                    {
                        Application.Current.Properties["OnPageView"] = true;
                    }
                    // OnPageView is true at this point, so the call shows the chart and sets
                    // OnPageView back to false.
                    switchviewButton_Click(null,null);
                    statisticsButton.IsChecked = false;
                    statisticsButton_Click(null, null);
                    zoomOutButton.IsEnabled = false;
                    dataToView = new DataTable();
                    // Starts the statistics poll, and lets the one-shot chart timer enable the
                    // export controls half a second later.
                    m_statsTimer.Start();
                    m_chartTimer.IsEnabled = true;
                    zoomOutButton.IsEnabled = false;
                    mvm.Open(mvm.FilePath);
                }
            }
        }

        /// <summary>
        /// Handles OpenEvent for a newly opened log. It clears the dirty flag, resets StatisticsOn,
        /// ZoomFigure and ZoomCount, returns to the chart view and hides statistics. It then
        /// rebuilds dataToView from the file through createDataTable, so exports and the grid start
        /// unzoomed on the new data.
        /// </summary>
        void mvm_OpenEvent(object sender, EventArgs e)
        {
            dummy.Focus();
            isDirty = false;
            try
            {
                Application.Current.Properties.Add("StatisticsOn",false);
            }
            catch
            {
                Application.Current.Properties["StatisticsOn"] = false;
            }
            try
            {
                Application.Current.Properties["ZoomFigure"] = "";
            }
            catch
            {
                Application.Current.Properties.Add("ZoomFigure","");
            }
            try
            {
                Application.Current.Properties["ZoomCount"] = 0;
            }
            catch
            {
                Application.Current.Properties.Add("ZoomCount", 0);
            }
            // Setting OnPageView to true before calling switchviewButton_Click always lands on the
            // chart view, whichever page was showing.
            Application.Current.Properties["OnPageView"] = true;
            switchviewButton_Click(null, null);
            statisticsButton.IsChecked = false;
            statisticsButton_Click(null, null);
            zoomOutButton.IsEnabled = false;
            dataToView = new DataTable();
            // Reads the file named by mvm.FilePath. It casts the StartDateTime, StartDate,
            // EndDate, seriesidxs and commentsindex properties directly and converts Period, so
            // those properties must already hold values of the expected kinds.
            createDataTable();
            m_statsTimer.Start();
            m_chartTimer.IsEnabled = true;
        }

        /// <summary>
        /// Called when the open log has no statistics. It hides the toolbar button and the menu
        /// entry, and collapses the menu check mark if it is visible.
        /// </summary>
        void mvm_HideStatistics(object sender, EventArgs e)
        {
            statisticsButton.Visibility = Visibility.Collapsed;
            statisticsMenuItem.Visibility = Visibility.Collapsed;
            if (statisticsMenuImage.Visibility == Visibility.Visible) statisticsMenuImage.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Shows the statistics button and menu entry again. The check mark is left as the
        /// statistics handlers last set it.
        /// </summary>
        void mvm_ShowStatistics(object sender, EventArgs e)
        {
            statisticsButton.Visibility = Visibility.Visible;
            statisticsMenuItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the events toggle in the toolbar and the menu, and its check mark, when the view
        /// model reports that the log has no events.
        /// </summary>
        void mvm_HideEvents(object sender, EventArgs e)
        {
            eventsButton.Visibility = Visibility.Collapsed;
            eventMenuItem.Visibility = Visibility.Collapsed;
            if (eventMenuImage.Visibility == Visibility.Visible) eventMenuImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Raised by the view model to request a save. It runs the same .txt save as the toolbar
        /// button, including the dialog and the CloseApp result.
        /// </summary>
        void mvm_saveReadings(object sender, EventArgs e)
        {
            //save all readings including ones not displayed in graph (due to zooming)
            saveButton_Click(null, null);
        }

        /// <summary>
        /// Only moves focus to dummy, so keyboard focus leaves the data grid.
        /// </summary>
        void mvm_updateDisplay(object sender, EventArgs e)
        {
            dummy.Focus();
        }


        void mvm_startPrintPreview(object sender, EventArgs e)
        {
            //the figure must have been created already in ChartObjects so need to wait until printpreview_done is set to 1
            Application.Current.Properties["printpreview_done"] = 0;
            // PrintPreviewTimer keeps checking every 500 ms and is never stopped here. Each time
            // the flag reaches 1, it triggers one print.
            PrintPreviewTimer.Start();
        }

        /// <summary>
        /// Forces statistics off. Unchecking the button first makes statisticsButton_Click take its
        /// off branch.
        /// </summary>
        void mvm_resetStats(object sender, EventArgs e)
        {
            statisticsButton.IsChecked = false;
            statisticsButton_Click(null, null);
        }

        /// <summary>
        /// sender carries all comments as one string: entries separated by '|', each in the form
        /// 'index,text'. Example: '12,door opened|30,check' gives {12: 'door opened', 30: 'check'}.
        /// Entries without a comma, such as an empty one after a trailing '|', are skipped.
        /// </summary>
        void mvm_PopulateComments(object sender, EventArgs e)
        {
            #region "Comments from mat file"
            string s = (string)sender;
            string[] allComments = s.Split(new char[] { '|' });
            comments.Clear();
            foreach (string a in allComments)
            {
                if (a.Contains(","))
                {
                    string[] comDet = a.Split(new char[] { ',' });
                    // Only the text between the first and second comma is kept. A non-numeric
                    // index makes Convert.ToInt32 throw, and a repeated index makes Dictionary.Add
                    // throw.
                    comments.Add(Convert.ToInt32(comDet[0]), comDet[1]);
                }
            }
            #endregion
        }

        /// <summary>
        /// Shows the events toggle in the toolbar and the menu when the view model reports that the
        /// log has events.
        /// </summary>
        void mvm_ShowEvents(object sender, EventArgs e)
        {
            eventsButton.Visibility = Visibility.Visible;
            eventMenuItem.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Creates every timer and attaches its tick handler; none is started here. All intervals
        /// are 500 ms except the colour timer at 100 ms and the export menu timer at 700 ms.
        /// Window_Loaded calls this before any handler that starts or stops a timer can run.
        /// </summary>
        private void InitialiseTimer()
        {
            m_chartTimer = new DispatcherTimer();
            m_chartTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            m_chartTimer.Tick += new EventHandler(m_chartTimer_Tick);

            m_statsTimer = new DispatcherTimer();
            m_statsTimer .Tick +=new EventHandler(m_statsTimer_Tick);
            m_statsTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

            m_dataTimer = new DispatcherTimer();
            m_dataTimer.Tick += new EventHandler(m_dataTimer_Tick);
            m_dataTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

            m_dataColourTimer = new DispatcherTimer();
            m_dataColourTimer.Tick += new EventHandler(m_dataColourTimer_Tick);
            m_dataColourTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);

            exportMenuTimer = new DispatcherTimer();
            exportMenuTimer.Tick +=new EventHandler(exportMenuTimer_Tick);
            exportMenuTimer.Interval = new TimeSpan(0,0,0,0,700);

            waitForFileTimer = new DispatcherTimer();
            waitForFileTimer.Tick +=new EventHandler(waitForFileTimer_Tick);
            waitForFileTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

            m_closeTimer = new DispatcherTimer();
            m_closeTimer.Tick += new EventHandler(m_closeTimer_Tick);
            m_closeTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

            PrintPreviewTimer = new DispatcherTimer();
            PrintPreviewTimer.Tick += new EventHandler(PrintPreviewTimer_Tick);
            PrintPreviewTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
        }

        /// <summary>
        /// Prints once the preview flag reaches 1, and resets the flag to 0 first so each finished
        /// preview prints exactly once. Convert.ToByte accepts the boxed int stored in the
        /// property.
        /// </summary>
        private void PrintPreviewTimer_Tick(object sender, EventArgs e)
        {
            if (Convert.ToByte(Application.Current.Properties["printpreview_done"]) == 1)
            {
                Application.Current.Properties["printpreview_done"] = 0;
                printButton_Click(null, null);

            }
        }

        /// <summary>
        /// Waits for saveData's result. 0 keeps polling and any positive value stops the timer.
        /// Only 2, meaning the file was written, closes the window, with ClosePopup set so that
        /// OnWindowClosing skips its prompt.
        /// </summary>
        private void m_closeTimer_Tick(object sender, EventArgs e)
        {
            if (Convert.ToByte(Application.Current.Properties["CloseApp"]) > 0)
            {
                m_closeTimer.IsEnabled = false;
                if (Convert.ToByte(Application.Current.Properties["CloseApp"]) == 2)
                {
                    Application.Current.Properties["ClosePopup"] = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Completes an image export once the file named by ImgSource appears. SaveImage deletes
        /// any existing file first, so the file found here is the new one. imageAction 1 opens the
        /// JPEG in its default program, ignoring failures. imageAction 2 asks for a PDF path,
        /// embeds the image, opens the result and removes the busy overlay.
        /// </summary>
        private void waitForFileTimer_Tick(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Application.Current.Properties["ImgSource"].ToString()))
            {
                // The SaveImage property goes back to 0, and the timer is disabled before acting.
                // The modal save dialog in createPDF runs its own message loop, in which further
                // ticks could otherwise fire.
                Application.Current.Properties["SaveImage"] = 0;
                waitForFileTimer.IsEnabled = false;
                if (imageAction == 1)
                {
                    //for jpeg image - present to user
                    try 
                    {
                        Process.Start(Application.Current.Properties["ImgSource"].ToString());
                    }
                    catch
                    {

                    }
                }
                else if (imageAction == 2)
                {
                    //for pdf - generate pdf

                    string newFile = createPDF(Application.Current.Properties["ImgSource"].ToString());
                    if (newFile != "")
                    {
                        System.Diagnostics.Process.Start(newFile);
                    }
                    disableAll.Visibility = Visibility.Collapsed;
                    generatingPDF.Visibility = Visibility.Collapsed;
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// One-shot: the timer disables itself on its first tick.
        /// </summary>
        private void m_chartTimer_Tick(object sender, EventArgs e)
        {
            m_chartTimer.IsEnabled = false;

            exportButton.IsEnabled = true;

            // Check to see if Excel is installed
            Type officeType = Type.GetTypeFromProgID("Excel.Application");

            // GetTypeFromProgID returns null when no Excel.Application COM class is registered;
            // the Excel entry is then disabled and shown in grey.
            if (officeType == null)
            {
                excelButton.IsEnabled = false;
                excelButton.Foreground = System.Windows.Media.Brushes.Gray;
            }
            else
            {
                excelButton.IsEnabled = true;
                excelButton.Foreground = System.Windows.Media.Brushes.White;
            }
        }

        /// <summary>
        /// Applies changes signalled through the shared properties. StatisticsChange 'refresh'
        /// rebuilds the statistics panel for the selected radio button. Otherwise SetDataGrid
        /// 'newdata' refreshes only the date range text. Any missing key or wrongly typed value
        /// throws and is swallowed, so the timer simply keeps polling.
        /// </summary>
        private void m_statsTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["StatisticsChange"].ToString() == "refresh")
                {

                    // Cleared first, so one refresh request is handled once. SetDataGrid is never
                    // cleared here; m_dataTimer consumes it.
                    Application.Current.Properties["StatisticsChange"] = "";
                    if ((bool)currentview.IsChecked)
                    {
                        stats_filter(currentview, null);
                    }
                    else
                    {
                        stats_filter(fullsession, null);
                    }
                    fulldateRange.Text = Application.Current.Properties["DateRange"].ToString();
                    // Zoom-out is enabled while ZoomCount is below the number of rows in
                    // dataToView, and disabled otherwise.
                    if ((int)Application.Current.Properties["ZoomCount"] < dataToView.Rows.Count)
                    {
                        zoomOutButton.IsEnabled = true;
                    }
                    else
                    {
                        zoomOutButton.IsEnabled = false;
                    }
                }

                else if (Application.Current.Properties["SetDataGrid"].ToString() == "newdata")
                {
                    fulldateRange.Text = Application.Current.Properties["DateRange"].ToString();
                    if ((int)Application.Current.Properties["ZoomCount"] < dataToView.Rows.Count)
                    {
                        zoomOutButton.IsEnabled = true;
                    }
                    else
                    {
                        zoomOutButton.IsEnabled = false;
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Consumes SetDataGrid. Any non-empty value is cleared, the grid's inner ScrollViewer is
        /// scrolled back to the first row, and the view is rebuilt, so a new range or filter never
        /// starts in the middle of the list.
        /// </summary>
        private void m_dataTimer_Tick(object sender, EventArgs e)
        {
            if (Application.Current.Properties["SetDataGrid"].ToString() != "") 
            {
                Application.Current.Properties["SetDataGrid"] = "";
                //get the scrollviewer in the datatable and make the gridscroll bar point back to the top
                try
                {
                    // Finds the first ScrollViewer in the grid's visual tree. It is null when the
                    // grid's template has not been applied yet, and then no scrolling happens.
                    ScrollViewer sv = GetVisualChild<ScrollViewer>(dataTable);        // Get reference
                    if (sv != null)
                    {
                        sv.ScrollToTop();
                    }
                }
                catch { }
                showDataGrid();
            }
            
        }

        /// <summary>
        /// Recolours alarm cells on every tick while the data page is shown; see colourCells.
        /// </summary>
        private void m_dataColourTimer_Tick(object sender, EventArgs e)
        {
            colourCells();
        }

        /// <summary>
        /// Stops itself, so the menu is collapsed once for each exit, not every 700 ms.
        /// </summary>
        private void exportMenuTimer_Tick(object sender, EventArgs e)
        {
            exportMenuTimer.Stop();
            exportMenu.Visibility = Visibility.Collapsed; 
        }

        /// <summary>
        /// Puts the standing status text back when the pointer leaves either zoom button.
        /// </summary>
        private void zoomButton_MouseLeave(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = helpText;
        }

        /// <summary>
        /// The hover handlers from here on write a help sentence to the status bar. The zoom-in
        /// hint tells the user to hold the left button and drag over the area to enlarge.
        /// </summary>
        private void zoomInButton_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Agrandissement - Maintenir clique gauche et séléctionner le zone graphique à agrandir ";
        }

        /// <summary>
        /// The zoom-out hint names both the button and a left double-click on the chart.
        /// </summary>
        private void zoomOutButton_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Réduire - Séléctionner la touche 'Réduire' ou double clique gauche sur le graphique ";
        }


        /// <summary>
        /// The statistics hint lists max, min, mean and standard deviation, the last based on a
        /// normal distribution.
        /// </summary>
        private void statistics_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Afficher Max, Min, moyenne et l'écart type (sur la base d'une distribution normale)";
        }


        /// <summary>
        /// The hint describes the page the button leads to. OnPageView true means the table is
        /// showing, so the button offers the chart. Otherwise it offers the table, and mentions
        /// comment editing only in the L_ mode.
        /// </summary>
        private void switch_MouseEnter(object sender, MouseEventArgs e)
        {
            if ((bool)Application.Current.Properties["OnPageView"])
            {
                mainStatusIndicator.Text = "Afficher les données en graphique";
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    mainStatusIndicator.Text = "Afficher les données en tableau et ajouter des commentaires aux points de données spécifiques";
                }
                else
                {
                    mainStatusIndicator.Text = "Afficher les données en tableau";
                }
            }
        }

        /// <summary>
        /// The events hint says the chart marks where a user reset Max/Min.
        /// </summary>
        private void events_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Marquez  sur le graphique si un utilisateur à réinitialisation le Max/Min ";
        }

        /// <summary>
        /// The save hint says readings, comments included, go to a new file.
        /// </summary>
        private void save_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Sauvegarder les lectures dans un nouveau fichier (compris les commentaires)";
        }

        /// <summary>
        /// The symbols hint warns that large files redraw slowly; symbolsButton_Click asks for
        /// confirmation above 50,000 rows.
        /// </summary>
        private void symbols_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Afficher les points de données sur le graphique - ATTENTION, les fichiers de données volumineux peuvent prendre du temps à la mise à jour du graphique";
        }

        private void open_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Ouvrir un graphique depuis fichier";
        }

        private void print_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Imprimer le graphique en cours";
        }

        /// <summary>
        /// The export hint lists CSV, JPEG, PDF table and direct Excel output, matching the entries
        /// of the export drop-down.
        /// </summary>
        private void export_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Exporter les données en fichier CSV, en image JPEG, en tableau PDF ou en graphique visuel, directement en Excel";
        }

        #region "Menu Items"
        private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Show our About dialog.
            mvm.About(this);
        }

        /// <summary>
        /// Toggles the toolbar. The menu check mark becomes Hidden, which keeps its space, rather
        /// than Collapsed when the toolbar is off.
        /// </summary>
        private void toolbarMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mainToolBar.Visibility = mainToolBar.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            toolbarMenuImage.Visibility = mainToolBar.Visibility == Visibility.Collapsed ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Same toggle for the status bar and its check mark.
        /// </summary>
        private void statusBarMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mainStatusBar.Visibility = mainStatusBar.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            statusBarMenuImage.Visibility = mainStatusBar.Visibility == Visibility.Collapsed ? Visibility.Hidden : Visibility.Visible;
        }


        /// <summary>
        /// Empties the status bar text, for example when a menu item's hover ends.
        /// </summary>
        private void MenuItem_ClearStatusText(object sender, RoutedEventArgs e)
        {
            mainStatusIndicator.Text = "";
        }

        /// <summary>
        /// Syncs the symbol and event check marks with the view model each time the View menu
        /// opens, because the toolbar buttons can change those states. With no log open, the marks
        /// are left as they are.
        /// </summary>
        private void viewMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (mvm.IsLogOpen)
            {
                symbolMenuImage.Visibility = (mvm.IsSymbols) ? Visibility.Visible : Visibility.Hidden;
                eventMenuImage.Visibility = (mvm.IsEvents) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        private void viewMenuItem_SubmenuClosed(object sender, RoutedEventArgs e)
        {
            mainStatusIndicator.Text = helpText;
        }

        /// <summary>
        /// Flips the view model's IsXGrid flag and mirrors the new value in the menu check mark.
        /// </summary>
        private void xAxisMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mvm.IsXGrid = !mvm.IsXGrid;
            xAxisMenuImage.Visibility = (mvm.IsXGrid) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Flips IsYGrid in the same way.
        /// </summary>
        private void yAxisMenuItem_Click(object sender, RoutedEventArgs e)
        {
            mvm.IsYGrid = !mvm.IsYGrid;
            yAxisMenuImage.Visibility = (mvm.IsYGrid) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// A ToggleButton has already flipped IsChecked when Click fires, so checked here means the
        /// user is turning symbols on. Before that, the rows inside the chart's StartDate..EndDate
        /// range are counted; above 50,000, the user must confirm the slow redraw.
        /// </summary>
        private void symbolsButton_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)symbolsButton.IsChecked)
            {
                double start = (double)Application.Current.Properties["StartDate"];
                double end = (double)Application.Current.Properties["EndDate"];

                DataView dv = new DataView(dataToView);
                // Math.Floor and Replace(',', '.') keep the filter expression valid in cultures
                // that use a decimal comma. Example: start 12.7 and end '3600,5' give 'filter >=
                // 12 and filter <= 3600.5'.
                dv.RowFilter = "filter >= " + Math.Floor(start).ToString().Replace(",", ".") + " and filter <= " + end.ToString().Replace(",", ".");

                if (dv.Count > 50000)
                {
                    if (System.Windows.MessageBox.Show("C'est un fichier volumineux. Cela peut prendre quelques minutes de redessiner le graphique. Voulez vous continuer?", "Fichier volumineux", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                    {
                        // Declining unchecks the button and returns before ToggleSymbol, so the
                        // button and the view model still agree.
                        symbolsButton.IsChecked = false;
                        return;
                    }
                }

                if (mvm.OpenFrom == "Lansano")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle.png", UriKind.Relative));
                }
                else
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle.png", UriKind.Relative));
                }
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                }
                else
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle_off.png", UriKind.Relative));
                }
            }
            // ToggleSymbol may not change the state. The button is then set back to the view
            // model's IsSymbols, so it never shows a state the chart lacks.
            mvm.ToggleSymbol();
            
            // If we couldn't toggle
            if (symbolsButton.IsChecked != mvm.IsSymbols)
            {
                symbolsButton.IsChecked = mvm.IsSymbols;
            }



        }

        /// <summary>
        /// Menu path. The toolbar button has not toggled here, so the test is inverted: unchecked
        /// means symbols are about to turn on. The count check, the icon choice and the final sync
        /// match symbolsButton_Click.
        /// </summary>
        private void symbolsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // A declined prompt leaves the button unchecked and skips ToggleSymbol, so nothing
            // changes.
            if (symbolsButton.IsChecked == false)
            {
                double start = (double)Application.Current.Properties["StartDate"];
                double end = (double)Application.Current.Properties["EndDate"];

                DataView dv = new DataView(dataToView);
                dv.RowFilter = "filter >= " + Math.Floor(start).ToString().Replace(",", ".") + " and filter <= " + end.ToString().Replace(",", ".");

                if (dv.Count > 50000)
                {
                    if (System.Windows.MessageBox.Show("C'est un fichier volumineux. Cela peut prendre quelques minutes de redessiner le graphique. Voulez vous continuer?", "Fichier volumineux", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                    {
                        symbolsButton.IsChecked = false;
                        return;
                    }
                }


                if (mvm.OpenFrom == "Lansano")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle.png", UriKind.Relative));
                }
                else
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle.png", UriKind.Relative));
                }
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                }
                else
                {
                    symbolsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle_off.png", UriKind.Relative));
                }
            }
            mvm.ToggleSymbol();

            // If we couldn't toggle
            if (symbolsButton.IsChecked != mvm.IsSymbols)
            {
                symbolsButton.IsChecked = mvm.IsSymbols;
            }
        }

        /// <summary>
        /// Toggles events first, then syncs the button with IsEvents, then picks the on or off icon
        /// from the synced state. The icon therefore follows what the view model accepted, not the
        /// click.
        /// </summary>
        private void eventsButton_Click(object sender, RoutedEventArgs e)
        {
            mvm.ToggleEvents();
            if (eventsButton.IsChecked != mvm.IsEvents)
            {
                eventsButton.IsChecked = mvm.IsEvents;
            }

            if (eventsButton.IsChecked == false)
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                }
                else
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle_off.png", UriKind.Relative));
                }
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle.png", UriKind.Relative));
                }
                else
                {
                    eventsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle.png", UriKind.Relative));
                }
            }
        }

        /// <summary>
        /// Opens or closes the export drop-down. After it opens, exportMenuTimer hides it once the
        /// pointer has left the button or the menu for 700 ms.
        /// </summary>
        private void exportButton_Click(object sender, RoutedEventArgs e)
        {
            if (exportMenu.Visibility == Visibility.Visible)
            {
                exportMenu.Visibility = Visibility.Collapsed;
            }
            else
            {
                exportMenu.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The toolbar save writes the full reading set with comments as .txt, ignoring any zoom
        /// range.
        /// </summary>
        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            saveData(false,"txt");
        }
    
        /// <summary>
        /// Printing is delegated to the view model's PrintCommand. PrintPreviewTimer also calls
        /// this handler once a preview finishes.
        /// </summary>
        private void printButton_Click(object sender, RoutedEventArgs e)
        {
            mvm.PrintCommand.Execute(null);
        }

        /// <summary>
        /// Zoom-out is delegated to the view model. m_statsTimer later enables or disables this
        /// button from ZoomCount.
        /// </summary>
        private void zoomOutButton_Click(object sender, RoutedEventArgs e)
        {
            mvm.ZoomOutCommand.Execute(null);
        }
        #endregion

        /// <summary>
        /// Menu version of the statistics toggle. The button has not flipped, so unchecked means
        /// turning statistics on. Unlike statisticsButton_Click, it never consults StatisticMod, so
        /// it always changes the layout.
        /// </summary>
        private void statisticsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Thickness m = mainBorder.Margin;
            Thickness f = fulldateBorder.Margin;
            if (!(bool)statisticsButton.IsChecked)
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle.png", UriKind.Relative));
                }
                else
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle.png", UriKind.Relative));
                }
                mvm.StatsCommand.Execute(null);
                if ((bool)fullsession.IsChecked)
                {
                    stats_filter(fullsession, null);
                }
                else
                {
                    stats_filter(currentview, null);
                }
                statisticsButton.IsChecked = true;
                statisticsMenuImage.Visibility = Visibility.Visible;
                m.Right = 0;
                f.Right = 0;
                mainBorder.Margin = m;
                fulldateBorder.Margin = f;

                // On: the chart and date borders span two grid columns with no right margin,
                // leaving room for statsBorder. Off reverses this with three columns and a 20-unit
                // right margin.
                mainBorder.SetValue(Grid.ColumnSpanProperty, 2);
                fulldateBorder.SetValue(Grid.ColumnSpanProperty, 2);
                statsBorder.Visibility = Visibility.Visible;

                Application.Current.Properties["StatisticsOn"] = true;
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                }
                else
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle_off.png", UriKind.Relative));
                }
                statisticsButton.IsChecked = false;
                statisticsMenuImage.Visibility = Visibility.Hidden;
                m.Right = 20;
                f.Right = 20;
                mainBorder.Margin = m;
                fulldateBorder.Margin = f;

                mainBorder.SetValue(Grid.ColumnSpanProperty, 3);
                fulldateBorder.SetValue(Grid.ColumnSpanProperty, 3);
                statsBorder.Visibility = Visibility.Collapsed;

                Application.Current.Properties["StatisticsOn"] = false;

            }
        }

        /// <summary>
        /// Button version; IsChecked has already flipped. StatisticMod 'state' means the statistics
        /// shown are out of date after a change such as a new graph loading; then only RefreshChart
        /// runs and the panel and layout stay as they are. Otherwise the on branch computes and
        /// shows statistics, and the off branch hides them and restores full width.
        /// </summary>
        private void statisticsButton_Click(object sender, RoutedEventArgs e)
        {
            Thickness m=mainBorder.Margin;
            Thickness f =fulldateBorder.Margin ;
            if ((bool)statisticsButton.IsChecked)
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle.png", UriKind.Relative));
                }
                else
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle.png", UriKind.Relative));
                }

                try
                {
                    Application.Current.Properties["StatisticsOn"] = true;
                }
                catch
                {
                    Application.Current.Properties.Add("StatisticsOn", true);
                }

                // The on branch reads StatisticMod without adding it first, so the key must
                // already exist when statistics are switched on from the button.
                if (Application.Current.Properties["StatisticMod"].ToString() == "state")
                {
                    //the current statistics display is redundant due to a change event, e.g. loading of new graph
                    mvm.RefreshChart();
                }
                else
                {
                    mvm.StatsCommand.Execute(null);
                    if ((bool)fullsession.IsChecked)
                    {
                        stats_filter(fullsession, null);
                    }
                    else
                    {
                        stats_filter(currentview, null);
                    }
                    statisticsButton.IsChecked = true;
                    statisticsMenuImage.Visibility = Visibility.Visible;
                    mainBorder.SetValue(Grid.ColumnSpanProperty, 2);
                    fulldateBorder.SetValue(Grid.ColumnSpanProperty, 2);
                    m.Right = 0;
                    f.Right = 0;
                    mainBorder.Margin = m;
                    fulldateBorder.Margin = f;
                    statsBorder.Visibility = Visibility.Visible;
                }
            }
            else
            {
                if (mvm.OpenFrom == "Lansano")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/L_BlueCircle_off.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/E_BlueCircle_off.png", UriKind.Relative));
                }
                else
                {
                    statisticsButtonImage.Source = new BitmapImage(new Uri("/Resources/BlueCircle_off.png", UriKind.Relative));
                }

                try
                {
                    Application.Current.Properties["StatisticsOn"] = false;
                }
                catch
                {
                    Application.Current.Properties.Add("StatisticsOn", false);
                }
                // Makes sure StatisticMod exists before it is read below. If the key is already
                // there, Add throws and the stored value is kept.
                try
                {
                    Application.Current.Properties.Add("StatisticMod","");
                }
                catch { }

                if (Application.Current.Properties["StatisticMod"].ToString() == "state")
                {
                    //the current statistics display is redundant due to a change event, e.g. loading of new graph
                    mvm.RefreshChart();
                }
                else
                {
                    statisticsButton.IsChecked = false;
                    statisticsMenuImage.Visibility = Visibility.Hidden;
                    mainBorder.SetValue(Grid.ColumnSpanProperty, 3);
                    fulldateBorder.SetValue(Grid.ColumnSpanProperty, 3);
                    m.Right = 20;
                    f.Right = 20;
                    mainBorder.Margin = m;
                    fulldateBorder.Margin = f;
                    statsBorder.Visibility = Visibility.Collapsed;
                }
            }
        }


        /// <summary>
        /// Opens only the first dropped file, through OpenCommand. A drop that isn't a file list,
        /// and any error from opening, is ignored.
        /// </summary>
        private void MainViewGrid_Drop(object sender, DragEventArgs e)
        {
            try
            {
                object o = e.Data.GetData("FileDrop");
                string[] files = o as string[];
                if( files != null && files.Length > 0 )
                {
                    string fname = files[0];
                    mvm.OpenCommand.Execute(fname);
                }
            }
            catch (Exception) 
            { 

            }
        }

        private void PageSetupMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the statistics panel from StatisticsComplete (full session) or
        /// StatisticsSection (current view), chosen by the sender's Name; the sender must be a
        /// RadioButton or the cast throws. Values are '|' separated, five per series: title, max,
        /// min, mean and standard deviation. Each group takes four grid rows.
        /// </summary>
        private void stats_filter(object sender, RoutedEventArgs e)
        {
            RadioButton r = (RadioButton)sender;
            string[] statValues;
            if (r.Name == "fullsession")
            {
                statValues = Application.Current.Properties["StatisticsComplete"].ToString().Split(new char[] { '|' });
            }
            else
            {
                statValues = Application.Current.Properties["StatisticsSection"].ToString().Split(new char[] { '|' });
            }
            // Four rows per group of five values. Example: 10 values make 2 groups, giving 2*3 + 2
            // = 8 rows. Integer division leaves a partial group out of the row count.
            double rowcount = (statValues.Count() / 5) * 3 + (statValues.Count() / 5);
            
            Grid g = new Grid();
            g.Width = 215;
            g.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            g.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            g.ShowGridLines = false;
            g.Background = new SolidColorBrush(Colors.White);
            System.Windows.Controls.ColumnDefinition c1 = new System.Windows.Controls.ColumnDefinition();
            System.Windows.Controls.ColumnDefinition c2 = new System.Windows.Controls.ColumnDefinition();
            g.ColumnDefinitions.Add(c1);
            g.ColumnDefinitions.Add(c2);
            // count cycles from 1 to 4, so every fourth row is the short separator row: heights
            // run 20, 20, 20, 10 and repeat.
            byte count = 0;
            for (int i = 0; i < Convert.ToInt32(rowcount); i++)
            {
                count++;
                System.Windows.Controls.RowDefinition r1 = new System.Windows.Controls.RowDefinition();
                if (count == 4)
                {
                    r1.Height = new GridLength(10);
                    count = 0;
                }
                else
                {
                    r1.Height = new GridLength(20);
                }
                g.RowDefinitions.Add(r1);
            }

            // State machine over the values. count 0 writes the title across both columns, count 1
            // puts Max then Min into columns 0 and 1, count 2 puts Moy then Std, and count 3 draws
            // the separator. pos tracks the column inside a pair, and row advances after each full
            // row.
            int row=0;
             count=0;
            byte pos = 1;
            foreach(string s in statValues)
            {
                while (true)
                {
                    // Each split value enters this loop once; every branch ends with break, so
                    // exactly one state step runs per value.
                    if (pos == 1 && count == 0)
                    {
                        TextBlock t = new TextBlock();
                        t.Text = s;
                        t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        Grid.SetRow(t, row);
                        Grid.SetColumnSpan(t,2);
                        g.Children.Add(t);
                        pos = 1;
                        count++;
                        row++;
                        break;
                    }
                    else if (count == 1)
                    {
                        if (pos == 1)
                        {
                            TextBlock t = new TextBlock();
                            t.Text ="  Max: " +s;
                            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            Grid.SetRow(t, row);
                            Grid.SetColumn(t, pos-1);
                            g.Children.Add(t);
                            pos++;
                        }
                        else if (pos == 2)
                        {
                            TextBlock t = new TextBlock();
                            t.Text = "Min: "+s;
                            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            Grid.SetRow(t, row);
                            Grid.SetColumn(t,pos-1);
                            g.Children.Add(t);
                            pos = 1;
                            count++;
                            row++;
                        }
                        break;
                    }
                    else if (count == 2)
                    {
                        if (pos == 1)
                        {
                            TextBlock t = new TextBlock();
                            t.Text = "  Moy: "+s;
                            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            Grid.SetRow(t, row);
                            Grid.SetColumn(t, pos - 1);
                            g.Children.Add(t);
                            pos++;
                        }
                        else if (pos == 2)
                        {
                            TextBlock t = new TextBlock();
                            t.Text = "Std: "+s;
                            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            Grid.SetRow(t, row);
                            Grid.SetColumn(t, pos - 1);
                            g.Children.Add(t);
                            pos = 1;
                            count++;
                            row++;
                        }
                        break;
                    }
                        
                    else if (count == 3)
                    {
                        // The separator step takes the current split value without showing it,
                        // then returns to the title state for the next value.
                        Line line = new Line();
                        line.X1 = 0;
                        line.X2 = 205;
                        line.Y1 = 10;
                        line.Y2 = 10;
                        line.StrokeThickness = 2;
                        line.Stroke = Brushes.Black;
                        Grid.SetRow(line, row);
                        Grid.SetColumnSpan(line,2);
                        g.Children.Add(line);
                        count = 0;
                        pos = 1;
                        row++;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
               
                
            }
            // The closing line goes one row below the last row the loop reached. Grid places an
            // index beyond its last row definition in the last row.
            row++;

            Line line2 = new Line();
            line2.X1 = 0;
            line2.X2 = 205;
            line2.Y1 = 10;
            line2.Y2 = 10;
            line2.StrokeThickness = 2;
            line2.Stroke = Brushes.Black;
            Grid.SetRow(line2, row);
            Grid.SetColumnSpan(line2, 2);
            g.Children.Add(line2);
            stats.Content = g;
        }

        /// <summary>
        /// Hover shows the highlighted alarm image.
        /// </summary>
        private void showAlarm_MouseEnter(object sender, MouseEventArgs e)
        {
            showAlarmImage.Source = new BitmapImage(new Uri("/Resources/alarm_over.png", UriKind.Relative));
        }

        /// <summary>
        /// Leaving puts back the pressed image while alarm-only mode is on, or the raised one
        /// otherwise.
        /// </summary>
        private void showAlarm_MouseLeave(object sender, MouseEventArgs e)
        {
            if ((bool)Application.Current.Properties["ShowAlarms"])
            {
                showAlarmImage.Source = new BitmapImage(new Uri("/Resources/alarm_down.png", UriKind.Relative));
            }
            else
            {
                showAlarmImage.Source = new BitmapImage(new Uri("/Resources/alarm_up.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Switches between all readings and alarm readings only. SetDataGrid 'newdata' makes
        /// m_dataTimer rebuild the grid and scroll to the top, while the direct showDataGrid call
        /// updates it at once. The label names the mode a further click would switch to.
        /// </summary>
        private void showAlarm_Click(object sender, MouseButtonEventArgs e)
        {
            showAlarmImage.Source = new BitmapImage(new Uri("/Resources/alarm_down.png", UriKind.Relative));

            if ((bool)Application.Current.Properties["ShowAlarms"])
            {
                Application.Current.Properties["ShowAlarms"] = false;
                Application.Current.Properties["SetDataGrid"] = "newdata";
                showAlarmLabel.Text = "Afficher les alarmes uniquement";
            }
            else
            {
                Application.Current.Properties["ShowAlarms"] = true;
                Application.Current.Properties["SetDataGrid"] = "newdata";
                showAlarmLabel.Text = "Afficher toutes les lectures";
            }
            showDataGrid();
        }
        /// <summary>
        /// OnPageView true means the data table page is showing, and this handler flips to the
        /// other page. Going to the chart stops both data timers and enables the chart-only
        /// buttons. Going to the table disables zoom, symbols, statistics and print, hides the
        /// chart and statistics, shows the logger name and serial, and starts the timers.
        /// </summary>
        private void switchviewButton_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)Application.Current.Properties["OnPageView"])
            {
                dummy.Focus();
                Application.Current.Properties["OnPageView"] = false;
                if (mvm.OpenFrom == "Lansano")
                {
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/L_dataview.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/E_dataview.png", UriKind.Relative));
                }
                else
                {
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/dataview.png", UriKind.Relative));
                }
                
                switchviewMenuItem.Header = "Visualiser les données";
                switchviewtext.Text = "Visualiser les données";
                switchview.ToolTip = "Afficher les données";
                zoomInButton.IsEnabled = true;
                symbolsButton.IsEnabled = true;
                statisticsButton.IsEnabled = true;
                printButton.IsEnabled = true;

                mainBorder.Visibility = Visibility.Visible;
                // The statistics panel comes back only if its button is still checked.
                if ((bool)statisticsButton.IsChecked) statsBorder.Visibility = Visibility.Visible;
                dataBorder.Visibility = Visibility.Collapsed;

                m_dataTimer.Stop();
                m_dataColourTimer.Stop();
            }
            else
            {
                // Width tracking restarts on each entry into the table page.
                widthval = 0;
                donedatawidth = false;
                Application.Current.Properties["OnPageView"] = true;
                if (mvm.OpenFrom == "Lansano")
                {
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/L_graphview.png", UriKind.Relative));
                }
                else if (mvm.OpenFrom == "SensorWATCH")
                {
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/E_graphview.png", UriKind.Relative));
                }
                else
                {
                    // Only the default mode hides the serial number label and value.
                    serialnumberVal.Visibility = Visibility.Collapsed;
                    Snolab.Visibility = Visibility.Collapsed;
                    switchviewButtonImage.Source = new BitmapImage(new Uri("/Resources/graphview.png", UriKind.Relative));
                }
                switchviewMenuItem.Header = "Visualiser les graphiques";
                switchviewtext.Text = "Visualiser les graphiques";
                switchview.ToolTip = "Afficher les graphiques";
                zoomInButton.IsEnabled = false;
                symbolsButton.IsEnabled = false;
                statisticsButton.IsEnabled = false;
                printButton.IsEnabled = false;

                mainBorder.Visibility = Visibility.Collapsed;
                statsBorder.Visibility = Visibility.Collapsed;
                dataBorder.Visibility = Visibility.Visible;
                loggernameVal.Text = mvm.loggerName;
                serialnumberVal.Text = mvm.loggerSN;

                // No alarm limits were found by createDataTable, so the alarm-only panel is
                // collapsed.
                if (m_lowalarmValues.Count == 0 && m_highalarmValues.Count == 0)
                {
                    showALpanel.Visibility = Visibility.Collapsed;
                }


                // Both timers run only while the table is shown; the chart branch stops them.
                m_dataTimer.Start();
                m_dataColourTimer.Start();
                showDataGrid();
                

            }
        }

        /// <summary>
        /// Rebuilds dataToView from the log at mvm.FilePath, read as comma-separated text in the
        /// system default encoding. The first line is the header and every later line becomes one
        /// row. Reading times come from StartDateTime plus Period seconds per row when Period is
        /// positive, and otherwise from the file's second field. Alarm limits in the header's alarm
        /// columns mark readings with trailing spaces.
        /// </summary>
        private void createDataTable()
        {
            m_lowalarmValues.Clear();
            m_highalarmValues.Clear();
            dataToView = new DataTable();
            datacolnames.Clear();
            // These properties are cast directly, so each must already hold the expected type
            // (DateTime, double, List<int>, int); otherwise the cast throws before the file is
            // opened.
            DateTime start = (DateTime)Application.Current.Properties["StartDateTime"];
            int period = Convert.ToInt32(Application.Current.Properties["Period"]);
            double datastart = (double)Application.Current.Properties["StartDate"];
            double dataend = (double)Application.Current.Properties["EndDate"];
            maxColcnt = 0;
            m_startTime = start;
            bool cndone = true;
            // seriesidxs holds the file column indices of the charted series. commentsindex holds
            // the file column of comments, or -1 when there is none.
            List<int> colidxs = (List<int>)Application.Current.Properties["seriesidxs"];
            int comidx = (int)Application.Current.Properties["commentsindex"];
            using (StreamReader sr = new StreamReader(mvm.FilePath, Encoding.Default))
            {
                bool firstline = true;
                bool firstAlarm = true;
                bool first = true;
                string text;
                // b counts data lines from 0. It drives rowid and, with a positive Period, the
                // reading time.
                int b = -1;
                int comcol = -1;
                List<int> eventcols = new List<int>();
                List<int> dataidxs = new List<int>(); //will hold the index reference to the series of colidxs
                List<int> arridxs = new List<int>();//will hold the index value of the displayed column passed to the grid
                int mstrIdx = 0;
                int evtcol = -1;
                // serialcol is the table column for the serial number; logsercol is the same
                // field's index in the file.
                int serialcol = -1;
                int logsercol = -1;
                // After the header, filtercol holds the index of the Events column, evtcol the
                // Comments column and startpos the filter column.
                int filtercol = -1;
                int startpos = 0;
                int endpos = 0;
                while ((text = sr.ReadLine()) != null)
                {
                    if (firstline) //file header
                    {
                        string[] details = text.Split(new char[] { ',' });
                        // Table columns: rowid and Reading Date first, then every file column from
                        // index 2 except the comments one, then Events, Comments and filter. File
                        // fields 0 and 1 are not copied by name.
                        dataToView.Columns.Add("rowid");
                        dataToView.Columns.Add("Reading Date");
                        for (int i = 2; i < details.Length; i++)
                        {
                            // The header names comments, event and serial number are matched
                            // case-insensitively.
                            if (details[i].ToLower() != "comments")
                            {
                                if (details[i].ToLower() == "event")
                                    eventcols.Add(i);

                                if (details[i].ToLower() == "serial number")
                                {
                                    serialcol = dataToView.Columns.Count;
                                    logsercol = i;
                                }

                                // DataTable column names must be unique, compared
                                // case-insensitively by default, so a duplicate header throws. The
                                // catch then tries 'name (2)', 'name (3)' and so on until one is
                                // free. Example: a third 'Temp' header becomes 'Temp (3)', and
                                // maxColcnt rises to 3.
                                try
                                {
                                    dataToView.Columns.Add(details[i]);
                                }
                                catch
                                {
                                    //means there is already a column with this name - use it to determine the max number
                                    byte colnum = 2;
                                    while (true)
                                    {
                                        try
                                        {
                                            dataToView.Columns.Add(details[i] + " (" + colnum + ")");
                                            break;
                                        }
                                        catch
                                        {
                                            colnum++;
                                        }
                                    }

                                    if (colnum > maxColcnt)
                                        maxColcnt = colnum;

                                }
                            }
                            else
                            {
                                // The comments field gets no column at its own position; its index
                                // is kept so the copy loop can skip it.
                                comcol = i;
                            }
                        }

                        dataToView.Columns.Add("Events"); //hold event markers (accuracy type events)
                        filtercol = dataToView.Columns.Count - 1;
                        if (cndone)
                        {
                            dataToView.Columns.Add("Comments");
                            evtcol = dataToView.Columns.Count - 1;
                        }
                        // Whole seconds from the log start to each reading, stored as Int32. Every
                        // range filter in this class compares this column against StartDate and
                        // EndDate.
                        dataToView.Columns.Add("filter", System.Type.GetType("System.Int32"));
                        startpos = dataToView.Columns.Count - 1;

                        firstline = false;
                        //get series names

                        foreach (int p in colidxs)
                        {
                            // Builds the series name list in seriesidxs order, taking each name
                            // from the header field at that index. dataidxs and arridxs record,
                            // for each series, its file index and its position in datacolnames.
                            mstrIdx = p;
                            // A name already in the list is stored with a ' (2)' suffix, and
                            // maxColcnt becomes at least 2.
                            if (datacolnames.Contains(details[mstrIdx]))
                            {
                                byte sernum = 2;
                                while (true)
                                {
                                    try
                                    {
                                        datacolnames.Add(details[mstrIdx] + " (" + sernum + ")");
                                        dataidxs.Add(mstrIdx);
                                        arridxs.Add(datacolnames.Count - 1);
                                        break;
                                    }
                                    catch 
                                    {
                                        sernum++;
                                    }
                                }
                                if (sernum > maxColcnt)
                                    maxColcnt = sernum;
                            }
                            else
                            {
                                datacolnames.Add(details[mstrIdx]);
                                dataidxs.Add(mstrIdx);
                                arridxs.Add(datacolnames.Count - 1);
                            }
                        }
                    }
                    else
                    {
                        // Data line. Fields are split on every comma with no quoting, so field
                        // positions line up with header positions.
                        string[] details = text.Split(new char[] { ',' });
                        b++;
                        DataRow r = dataToView.Rows.Add();
                        // rowid is the line counter, or the seconds since start when a sample
                        // period is known. Example: Period 60 on the third data line (b = 2) gives
                        // rowid 120.
                        if (period == 0)
                        {
                            r[0] = b;
                        }
                        else
                        {
                            r[0] =b*period;
                        }

                        DateTime dloop = new DateTime();
                        if (period > 0)
                        {
                            // Fixed-period logs: the reading time is start plus Period*b seconds,
                            // written with the current culture's short date and long time and
                            // parsed back into dloop.
                            r[1] = start.AddSeconds((period * b)).ToShortDateString() + " " + start.AddSeconds((period * b)).ToLongTimeString();
                            dloop = Convert.ToDateTime(r[1]);
                        }
                        else
                        {
                            // Logs without a period keep the file's own timestamp text. If it
                            // won't parse, everything after the last '.' is dropped and parsing is
                            // retried, removing fractional seconds. If that fails too, dloop stays
                            // at DateTime.MinValue.
                            r[1] = details[1];
                            try
                            {
                                dloop = Convert.ToDateTime(details[1]);
                            }
                            catch
                            {
                                string dtempval = details[1];
                                if (dtempval.Contains('.'))
                                {
                                    //strip off .hundredsofms if it exists
                                    dtempval = dtempval.Substring(0, dtempval.LastIndexOf('.'));
                                    try
                                    {
                                        dloop = Convert.ToDateTime(dtempval);
                                    }
                                    catch { }
                                }
                            }
                        }
                        // A reading earlier than the start is rebuilt with day and month
                        // exchanged; for example 2 January becomes 1 February. If the exchanged
                        // value is not a valid date, such as a day above 12, the catch leaves
                        // dloop unchanged.
                        if (Convert.ToDateTime(dloop) < start)
                        {
                            try
                            {
                                DateTime dtemp = new DateTime(Convert.ToDateTime(dloop).Year, Convert.ToDateTime(dloop).Day, Convert.ToDateTime(dloop).Month, Convert.ToDateTime(dloop).Hour, Convert.ToDateTime(dloop).Minute, Convert.ToDateTime(dloop).Second);
                                dloop = dtemp;
                            }
                            catch { }
                        }
                        // dateval is the reading time as text. If it won't parse back, any
                        // fraction after the last '.' is cut off.
                        string dateval = "";
                        try
                        {
                            dateval = dloop.ToString();
                        }
                        catch { }
                        try
                        {
                            DateTime dtemp = Convert.ToDateTime(dateval);
                        }
                        catch
                        {
                            if (dateval.Contains('.'))
                            {
                                //strip off .hundredsofms if it exists
                                dateval = dateval.Substring(0, dateval.LastIndexOf('.'));
                            }
                        }
                        // The filter column gets the seconds between the reading and
                        // StartDateTime. Example: start 10:00:00 and reading 10:05:30 give 330. A
                        // parse failure leaves the cell empty, and a null cell fails every range
                        // comparison, so that row drops out of each filtered view.
                        try 
                        {
                            TimeSpan tdiff = Convert.ToDateTime(dateval) - Convert.ToDateTime(start);
                            r[startpos] = tdiff.TotalSeconds;
                        }
                        catch { }

                        // m_endTime is overwritten on every row, so after the loop it holds the
                        // last reading's time.
                        if (period == 0)
                        {
                            m_endTime = Convert.ToDateTime(dateval);
                        }
                        else
                        {
                            m_endTime = start.AddSeconds((period * b));
                        }



                        byte i = 1;
                        string alarmText = "";
                        string eventVals = "";
                        int startRow = 1;
                        bool eventsdone = false;
                        // Copies fields from index 2 onward. startRow starts at 1 and is
                        // incremented once per pass, so it always equals p; plain values land in
                        // the table column numbered like the file field.
                        for (int p = 2; p < details.Length; p++)
                        {
                            // -999 means no limit for this field. Both limits are reset for each
                            // field, so a limit applies only to the series column whose following
                            // columns carry it, and a real limit of -999 or lower counts as
                            // absent.
                            double higherlimit = -999;
                            double lowerlimit = -999;
                            startRow++; //the start row refers to the column on the CSV file. The issue is that the event columns get broken up by the fields values and difficult to determine where the actual event value is
                            //because of this an index has been added to track where the event value is.

                            if (p != comcol && p != logsercol )
                            {
                                // Event fields, recognised here while the comments and serial
                                // number fields are skipped. A value above 0 records a marker for
                                // the last series in seriesidxs whose file index is not past the
                                // event column. Example: series at file columns 2 and 5 with an
                                // event column at 4 pick the series at 2.
                                for (int w = 0; w < eventcols.Count; w++)
                                {
                                    if (p == eventcols[w])
                                    {
                                        eventsdone = true;
                                        // Convert.ToInt32 requires the event field to be an
                                        // integer; any other text throws and ends the read.
                                        if (Convert.ToInt32(details[p]) > 0)
                                        {
                                            int colidx = -1;
                                            //find out folder and channel of the index
                                            for (int l = 0; l < colidxs.Count; l++)
                                            {
                                                if (Convert.ToInt32(colidxs[l]) > Convert.ToInt32(eventcols[w]))
                                                {
                                                    break;
                                                }
                                                colidx = Convert.ToInt32(arridxs[l]);
                                            }
                                            // The first marker text depends on the mode. The L_
                                            // mode names the Max/Min reset and the series; any
                                            // other mode writes 'Audit Check' once. Later markers
                                            // on the same line append only series names, and only
                                            // in the L_ mode.
                                            if (eventVals == "")
                                            {
                                                if (mvm.OpenFrom == "Lansano")
                                                {
                                                    eventVals = "Réinitialiser Max/Min" + datacolnames[colidx].ToString();
                                                }
                                                else
                                                {
                                                    eventVals = "Audit Check";
                                                }
                                            }
                                            else
                                            {
                                                if (mvm.OpenFrom == "Lansano")
                                                    eventVals = eventVals + "," + datacolnames[colidx].ToString();
                                            }
                                        }

                                    }
                                }
                                i++;
                                // When the field is a charted series, the next one or two table
                                // columns whose names contain 'alarm' supply its limits. A name
                                // containing 'high' sets the upper limit; any other sets the
                                // lower.
                                foreach (int idx in colidxs)
                                {
                                    mstrIdx = idx;

                                    if (p == mstrIdx)
                                    {
                                        // alarmText is the text between the first '(' and the
                                        // first ')' of that column name. It is appended to the
                                        // stored limit.
                                        if (dataToView.Columns[p].ColumnName.Contains("("))
                                        {
                                            alarmText = dataToView.Columns[p].ColumnName.Substring(dataToView.Columns[p].ColumnName.IndexOf("(") + 1, (dataToView.Columns[p].ColumnName.IndexOf(")") - (dataToView.Columns[p].ColumnName.IndexOf("(") + 1)));
                                        }
                                        if (dataToView.Columns[p + 1].ColumnName.ToLower().Contains("alarm"))
                                        {
                                            if (dataToView.Columns[p + 1].ColumnName.ToLower().Contains("high"))
                                            {
                                                higherlimit = Convert.ToDouble(details[p + 1], CultureInfo.InvariantCulture);
                                            }
                                            else
                                            {
                                                lowerlimit = Convert.ToDouble(details[p + 1], CultureInfo.InvariantCulture);
                                            }
                                            if (dataToView.Columns[p + 2].ColumnName.ToLower().Contains("alarm"))
                                            {
                                                if (dataToView.Columns[p + 2].ColumnName.ToLower().Contains("high"))
                                                {
                                                    higherlimit = Convert.ToDouble(details[p + 2], CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    lowerlimit = Convert.ToDouble(details[p + 2], CultureInfo.InvariantCulture);
                                                }
                                            }
                                            // Only the first series line with alarm columns adds
                                            // to m_highalarmValues and m_lowalarmValues. Limits on
                                            // later series still mark their own readings.
                                            if (firstAlarm)
                                            {
                                                if (higherlimit > -999)
                                                {
                                                    m_highalarmValues.Add(higherlimit.ToString() + alarmText);
                                                }
                                                if (lowerlimit > -999)
                                                {
                                                    m_lowalarmValues.Add(lowerlimit.ToString() + alarmText);
                                                }
                                                firstAlarm = false;
                                            }
                                        }
                                        break;
                                    }
                                }
                                // Readings at or above the high limit get six trailing spaces, and
                                // those at or below the low limit get four. Example: high limit 30
                                // and reading '31.2' store '31.2' followed by six spaces. The
                                // short-circuit stops non-numeric fields from being parsed when
                                // there is no limit.
                                if (higherlimit > -999 && Convert.ToDouble(details[p], CultureInfo.InvariantCulture) >= higherlimit)
                                {
                                    r[p] = details[p]+"      ";
                                }
                                else if (lowerlimit > -999 && Convert.ToDouble(details[p], CultureInfo.InvariantCulture) <= lowerlimit)
                                {
                                    r[p] = details[p]+"    ";
                                }
                                else
                                {
                                    r[startRow] = details[p];
                                }
                            }
                            else if (p == logsercol)
                            {
                                r[serialcol] = details[p];
                            }
                        }

                        // Comments come from the file column named by commentsindex, not from
                        // comcol.
                        if (cndone && comidx > -1)
                            r[evtcol] = details[comidx];

                        // The marker text goes into the column at filtercol, which is the Events
                        // column.
                        if (eventVals != "")
                        {
                            r[filtercol] = eventVals;
                        }

                        // AcceptChanges leaves every row Unchanged, so a later Delete in
                        // showDataGrid marks rows as Deleted rather than removing them.
                        r.AcceptChanges();
                        first = false;
                    }
                }
            }
            // The page switch is enabled only once the table exists.
            switchview.IsEnabled = true;
        }

        /// <summary>
        /// Binds the grid to dataToView limited to the chart's current StartDate..EndDate range.
        /// With ShowAlarms set, it keeps only rows where some cell holds four consecutive spaces.
        /// That matches low markers and also the six-space high markers, and any comment that
        /// happens to hold four spaces keeps its row too.
        /// </summary>
        private void showDataGrid()
        {
            donedatawidth = false;
            widthval = 0;
            double min = (double)Application.Current.Properties["StartDate"];
            double max = (double)Application.Current.Properties["EndDate"];
            Microsoft.Windows.Controls.DataGrid t = dataTable;

            DataView dv = new DataView(dataToView);

            if ((bool)Application.Current.Properties["ShowAlarms"]) //a filter is applied
            {
                List<DataRow> rowToDelete = new List<DataRow>();
                // The copy takes the deletions, so dataToView itself is never changed by the alarm
                // filter.
                DataTable t2 = dataToView.Copy();
                foreach (DataRow dr in t2.Rows)
                {
                    bool found = false;
                    for (int c = 0; c < dr.ItemArray.Length; c++)
                    {
                        if (dr[c].ToString().ToLower().Contains("    "))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        rowToDelete.Add(dr);
                }
                if (rowToDelete.Count > 0)
                {
                    for (int r = 0; r < rowToDelete.Count; r++)
                    {
                        DataRow d = (DataRow)rowToDelete[r];
                        d.Delete();
                    }
                }
                dv = new DataView(t2);
                // CurrentRows hides the rows just marked Deleted, so the view holds only alarm
                // rows.
                dv.RowStateFilter = DataViewRowState.CurrentRows;
            }

            // The range filter applies to whichever view was chosen above, after any alarm
            // filtering.
            dv.RowFilter = "filter >= " + Math.Floor(min).ToString().Replace(",", ".") + " and filter <= " + max.ToString().Replace (",",".");
            
            // Setting ItemsSource regenerates the columns, which runs
            // dataTable_AutoGeneratingColumn for each of them.
            t.DataContext = dv;
            t.ItemsSource = dv;
        }

        /// <summary>
        /// Depth-first search of the visual tree. Each child is tested for T, and when it isn't
        /// one, its own subtree is searched before the next sibling. Returns null when nothing
        /// matches.
        /// </summary>
        private static T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Only the Comments column can be edited; the row counter and the filter seconds are
        /// hidden.
        /// </summary>
        private void dataTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == "rowid" || e.PropertyName == "filter")
            {
                e.Cancel = true;
                return;
            }
            // The comparison is case-sensitive, so only the column named exactly Comments, the one
            // createDataTable adds, becomes editable.
            e.Column.IsReadOnly = e.PropertyName != "Comments";
        }

        private void dataTable_LoadingRow(object sender, Microsoft.Windows.Controls.DataGridRowEventArgs e)
        {
            
        }

        private void dataTable_UnLoadingRow(object sender, Microsoft.Windows.Controls.DataGridRowEventArgs e)
        {
        }

        /// <summary>
        /// Cell text captured by cellEditBeginning and compared when the edit ends, so an unchanged
        /// comment doesn't mark the log dirty. It is reset to empty after every edit.
        /// </summary>
        string oldval = "";
        /// <summary>
        /// Stores an edited comment in its row, sets both dirty flags and clears oldval. Example:
        /// typing 'door, open' stores 'door  open'. The editing element must be a TextBox, or the
        /// Text read throws.
        /// </summary>
        private void cellEditEnding(object sender, Microsoft.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = e.EditingElement as System.Windows.Controls.TextBox;

            DataRowView rowv = e.Row.Item as DataRowView;
            DataRow row = rowv.Row;
            string value = "";

            if (textBox.Text != null)
                value = textBox.Text;

            if (value != oldval)
            {
                row.BeginEdit();
                row["Comments"] = value.Replace(",", " "); //commas are not allowed in comments as it is used as a delimiter
                // Accepting the change keeps the row Unchanged, like the rest of dataToView.
                row.AcceptChanges();
                isDirty = true;
                try
                {
                    Application.Current.Properties.Add("dirty", true);
                }
                catch
                {
                    Application.Current.Properties["dirty"] = true;
                }
            }
            oldval = "";

        }

        /// <summary>
        /// Records the text before editing starts. A sender that is not a TextBox throws inside the
        /// try and is ignored.
        /// </summary>
        private void cellEditBeginning(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;

                if (textBox.Text != null) oldval = textBox.Text;
            }
            catch { }
        }

        /// <summary>
        /// Writes readings to a file the user picks. ext 'txt' saves the full set with comments,
        /// and 'csv' exports, filtered to the chart range when usefilter is true. It sets CloseApp
        /// to 2 after writing or to 1 when the dialog is cancelled; m_closeTimer reads that during
        /// a save started on closing.
        /// </summary>
        private void saveData(bool usefilter,string ext)
        {
            dummy.Focus();
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Sauvegarde des enregistrements";
            saveFileDialog1.RestoreDirectory = true;
            if (ext == "txt")
            {
                // Default name in the L_ mode: the file name part of FilePath with '.txt' replaced
                // by ' (modified).txt'. Example: 'C:\logs\run.txt' gives 'run (modified).txt'. A
                // path already containing '(modified)' keeps its own file name, so the default
                // points at that same file.
                if (mvm.OpenFrom == "Lansano")
                {
                    if (!mvm.FilePath.Contains("(modified)"))
                    {
                        if (mvm.FilePath.IndexOf("\\") > -1)
                        {
                            saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("\\") + 1).Replace(".txt", " (modified).txt");
                        }
                        else if (mvm.FilePath.IndexOf("/") > -1)
                        {
                            saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("/") + 1).Replace(".txt", " (modified).txt");
                        }
                        else
                        {
                            saveFileDialog1.FileName = mvm.loggerName + " (modified)." + ext;
                        }
                    }
                    else
                    {
                        if (mvm.FilePath.IndexOf("\\") > -1)
                        {
                            saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("\\") + 1);
                        }
                        else if (mvm.FilePath.IndexOf("/") > -1)
                        {
                            saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("/") + 1);
                        }
                    }
                }
                else
                {
                    // Other modes default to the logger name followed by day, month and year,
                    // unpadded and space-separated.
                    saveFileDialog1.FileName = mvm.loggerName + " " + DateTime.Now.Day.ToString() + " " + DateTime.Now.Month.ToString() + " " + DateTime.Now.Year.ToString() + "." + ext;
                }
        

                saveFileDialog1.DefaultExt = ".txt";
                saveFileDialog1.Filter = "Fichier des enregistrements (.txt)|*.txt";
            }
            else if (ext == "csv")
            {
                if (usefilter)
                {
                    // Only '/' is searched for. With none, LastIndexOf gives -1, the substring
                    // starts at 0, and the whole path is kept.
                    saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("/") + 1).Replace(".txt", "") + " (modified)." + ext;
                }
                else
                {
                    saveFileDialog1.FileName = mvm.FilePath.Substring(mvm.FilePath.LastIndexOf("/") + 1).Replace(".txt", "") + "." + ext;
                }
                saveFileDialog1.DefaultExt = ".csv";
                saveFileDialog1.Filter = "Fichier CSV (.csv)|*.csv";
            }

            Nullable<bool> result = saveFileDialog1.ShowDialog();
            if (result == true)
            {
                this.Cursor = Cursors.Wait;
                int rowCount = -1;
                string rowdata = "";
                //write header
                short dateidx = -1;
                // Indices of table columns kept out of every data line: Events, serial number,
                // filter and the calibration columns. -1 means the column was not found.
                short evtidx = -1;
                short serialIdx = -1;
                short filterIdx = -1;
                // Slots line up with rawcalheadings: the 'ch1' headings in slots 0-5 and the 'ch2'
                // ones in 6-11.
                short[] rawcalidxs= new short[] {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
                string[] rawcalheadings = new string[] { "ch1 user calibrated", "ch1 point 1 input", "ch1 point 1 offset", "ch1 point 2 input", "ch1 point 2 offset", "ch1 offset", "ch2 user calibrated", "ch2 point 1 input", "ch2 point 1 offset", "ch2 point 2 input", "ch2 point 2 offset", "ch2 offset" };

                StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.Default); //we want to overwrite this file, create it if it does not exist

                // Header pass. Column 0 becomes the logger name with any '- User Calibrated' tail
                // removed, and column 1 becomes 'Time'. Every other column is written by name
                // unless it is skipped, in which case its index is recorded instead.
                foreach (DataColumn d in dataToView.Columns)
                {
                    rowCount++;
                    if (rowCount == 0)
                    {
                        if (mvm.loggerName.IndexOf("- User Calibrated") > 0)
                        {
                            rowdata = mvm.loggerName.Substring(0, mvm.loggerName.IndexOf("- User Calibrated")).Trim();
                        }
                        else
                        {
                            rowdata = mvm.loggerName.Trim();
                        }
                    }
                    else if (rowCount == 1)
                    {
                        rowdata += ",Time";
                    }
                    else
                    {
                        // A column that passes this first test is written, and never reaches the
                        // branches below. So only the names this test excludes can have their
                        // index recorded.
                        if (d.ColumnName != "Events" && d.ColumnName.ToLower() != "serial number" 
                            && d.ColumnName.ToLower() != "filter" && d.ColumnName.ToLower() != "ch1 user calibrated"
                            && d.ColumnName.ToLower() != "ch1 point 1 input" && d.ColumnName.ToLower() != "ch1 point 1 offset"
                            && d.ColumnName.ToLower() != "ch1 point 2 input" && d.ColumnName.ToLower() != "ch1 point 2 offset"
                            && d.ColumnName.ToLower() != "ch1 offset" && d.ColumnName.ToLower() != "ch2 offset")//filter out the addition columns on EasyLog USB graphs
                        {
                            string coltxt = d.ColumnName;
                            // Strips ' (n)' suffixes for n from 0 up to maxColcnt; for example
                            // 'Temp (2)' is written as 'Temp'.
                            if (coltxt.Contains("("))
                            {
                                for (int j = 0; j <= maxColcnt; j++)
                                {
                                    string idx = "(" + j.ToString() + ")";
                                    coltxt = coltxt.Replace(idx, "").Trim();
                                }
            
                            }
                            rowdata += "," + coltxt;
                        }
                        else if (d.ColumnName == "Events")
                        {
                            evtidx = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "serial number")
                        {
                            serialIdx = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "filter")
                        {
                            filterIdx = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 user calibrated")
                        {
                            rawcalidxs[0] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 point 1 input")
                        {
                            rawcalidxs[1] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 point 1 offset")
                        {
                            rawcalidxs[2] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 point 2 input")
                        {
                            rawcalidxs[3] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 point 2 offset")
                        {
                            rawcalidxs[4] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch1 offset")
                        {
                            rawcalidxs[5] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 user calibrated")
                        {
                            rawcalidxs[6] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 point 1 input")
                        {
                            rawcalidxs[7] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 point 1 offset")
                        {
                            rawcalidxs[8] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 point 2 input")
                        {
                            rawcalidxs[9] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 point 2 offset")
                        {
                            rawcalidxs[10] = Convert.ToInt16(rowCount);
                        }
                        else if (d.ColumnName.ToLower() == "ch2 offset")
                        {
                            rawcalidxs[11] = Convert.ToInt16(rowCount);
                        }
                    }
                }
                // In the L_ mode, the serial number heading and each calibration heading whose
                // column was found are appended at the end, in slot order.
                if (mvm.OpenFrom == "Lansano" && mvm.loggerSN != "" )
                {
                    rowdata += ",Serial Number";
                }

                if (mvm.OpenFrom == "Lansano")
                {
                    //add any raw calibration headings
                    for (int h = 0; h <= 11; h++)
                    {
                        if (rawcalidxs[h] > 0)
                            rowdata = rowdata + "," + rawcalheadings[h];
                    }
                }
                sw.WriteLine(rowdata);
                rowCount = 0;
                double start = (double)Application.Current.Properties["StartDate"];
                double end = (double)Application.Current.Properties["EndDate"];

                DataView dv = new DataView(dataToView);
                // filter values are compared directly with the chart StartDate/EndDate values.
                if (usefilter)
                    dv.RowFilter = "filter >= " + Math.Floor(start).ToString().Replace(",", ".") + " and filter <= " + end.ToString().Replace(",", ".");


                // Data pass. The first kept field, rowid, is replaced by a 1-based counter, so a
                // filtered export is numbered from 1 again. Skipped columns are left out, and
                // DBNull gives an empty field.
                for (int i = 0; i < dv.Count; i++)
                {
                    rowdata = "";
                    System.Data.DataRow dr = dv[i].Row;
                    for (int j = 0; j < dr.ItemArray.Length; j++)
                    {
                        bool bfound = false;
                        if (mvm.OpenFrom == "Lansano")
                        {
                            for (int h = 0; h <= 11; h++)
                            {
                                if (rawcalidxs[h] > 0 && j == rawcalidxs[h])
                                {
                                    bfound = true;
                                    break;
                                }
                            }
                        }

                        if (!bfound && j != evtidx && j != serialIdx && j != filterIdx)
                        {
                            if (rowdata == "") //first field so just include the counter
                            {
                                rowdata = (i + 1).ToString();
                            }
                            else
                            {
                                if (dr.ItemArray[j] != System.DBNull.Value)
                                {
                                    // Reading Date is rewritten as year-month-day with 24-hour
                                    // time. One decimal of seconds is kept only when the stored
                                    // text contains a '.'.
                                    if (j == 1)
                                    {
                                        //include milliseconds
                                        string dt = dr.ItemArray[j].ToString();
                                        if (dt.Contains("."))
                                        {
                                            rowdata = rowdata + "," + Convert.ToDateTime(dr.ItemArray[j]).ToString("yyyy-MM-dd HH:mm:ss.f");
                                        }
                                        else
                                        {
                                            rowdata = rowdata + "," + Convert.ToDateTime(dr.ItemArray[j]).ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                    }
                                    else
                                    {
                                        // Dropping the alarm wording and trimming also strips the
                                        // trailing-space alarm markers, so exported values carry
                                        // no marking.
                                        rowdata = rowdata + "," + dr.ItemArray[j].ToString().Replace(" - Low Alarm", "").Replace(" - High Alarm", "").Trim();
                                    }
                                }
                                else
                                    rowdata += ",";
                            }
                        }
                        Console.WriteLine("here");
                    }
                    // In the L_ mode, the serial number and the calibration values appear only on
                    // the first data line, after its readings.
                    if (i == 0 && mvm.OpenFrom == "Lansano")
                    {
                        if (mvm.loggerSN != "")
                        {
                            rowdata = rowdata + "," + mvm.loggerSN;
                        }
                        for (int h = 0; h <= 11; h++)
                        {
                            if (rawcalidxs[h] > 0)
                                rowdata = rowdata + "," + dr.ItemArray[rawcalidxs[h]].ToString();
                        }
                    }
                    sw.WriteLine(rowdata);
                }
                sw.Close();

                this.Cursor = Cursors.Arrow;
                // Only a .txt save counts as saving the comments, so only it clears the dirty
                // flags.
                if (ext == "txt")
                {
                    try
                    {
                        Application.Current.Properties.Add("dirty", false);
                    }
                    catch
                    {
                        Application.Current.Properties["dirty"] = false;
                    }
                    isDirty = false;
                }

                try
                {
                    // Saved reading files in "Lansano" mode are not opened afterwards. Every other
                    // save is opened with the default application.
                    if (mvm.OpenFrom != "Lansano" || ext != "txt")
                        System.Diagnostics.Process.Start(saveFileDialog1.FileName);
                }
                catch { }

                // 2 tells m_closeTimer the file was written; the 1 below tells it the user
                // cancelled.
                Application.Current.Properties["CloseApp"] = 2;
            }
            else
            {
                Application.Current.Properties["CloseApp"] = 1;
            }
        }

        /// <summary>
        /// Hover and leave swap between the highlighted and the raised date selector images.
        /// </summary>
        private void dateSelector_MouseEnter(object sender, MouseEventArgs e)
        {
            dateSelector.Source = new BitmapImage(new Uri("/Resources/date_over.png", UriKind.Relative));
        }

        private void dateSelector_MouseLeave(object sender, MouseEventArgs e)
        {
            dateSelector.Source = new BitmapImage(new Uri("/Resources/date_up.png", UriKind.Relative));
        }

        private void dateSelector_Click(object sender, MouseButtonEventArgs e)
        {
        }


        /// <summary>
        /// Entering the menu cancels the hide that started when the pointer left the export button.
        /// </summary>
        private void exportMenu_MouseEnter(object sender, MouseEventArgs e)
        {
            exportMenuTimer.Stop();
        }

        private void exportMenu_MouseLeave(object sender, MouseEventArgs e)
        {
            exportMenuTimer.Start();
        }

        /// <summary>
        /// Leaving the button starts the delayed hide and puts back the standing status text.
        /// </summary>
        private void exportButton_MouseLeave(object sender, MouseEventArgs e)
        {
            exportMenuTimer.Start();
            mainStatusIndicator.Text = helpText;
        }


        /// <summary>
        /// CSV export. When zoomed (ZoomCount above 0; a missing or non-int value counts as 0),
        /// ExportWin asks whether to export the current view. The answer comes back in the
        /// ExportData property, where 'current' means filtered. A cancelled dialog exports nothing.
        /// </summary>
        private void csvdata_Click(object sender, MouseButtonEventArgs e)
        {
            exportMenu.Visibility = Visibility.Collapsed;
            //check if filter is on and dates have changed, if so popup up filtering option dialog box
            int zoomcount = 0;
            try
            {
                zoomcount = (int)Application.Current.Properties["ZoomCount"];
            }
            catch { }
            if (zoomcount > 0)
            {
                ExportWin r = new ExportWin();
                r.Owner = this;
                r.ShowDialog();
                if (r.DialogResult == true)
                {
                    if (Application.Current.Properties["ExportData"].ToString() == "current")
                    {
                        saveData(true, "csv");
                    }
                    else
                    {
                        saveData(false, "csv");
                    }
                }
            }
            else
            {
                saveData(false, "csv");
            }
        }

        /// <summary>
        /// JPEG export of the chart. Zoomed with 'current': it saves the visible chart. Zoomed with
        /// the full range: it clears the zoom and saves through restoreZoom, then returns. Not
        /// zoomed: it saves directly. A non-empty file name arms waitForFileTimer, which opens the
        /// image once it exists.
        /// </summary>
        private void jpeg_Click(object sender, MouseButtonEventArgs e)
        {
            string filename = "";
            exportMenu.Visibility = Visibility.Collapsed;
            //check if filter is on and dates have changed, if so popup up filtering option dialog box
            int zoomcount = 0;
            try
            {
                zoomcount = (int)Application.Current.Properties["ZoomCount"];
            }
            catch { }
            if (zoomcount > 0)
            {
                ExportWin r = new ExportWin();
                r.Owner = this;
                r.ShowDialog();
                if (r.DialogResult == true)
                {
                    if (Application.Current.Properties["ExportData"].ToString() == "current")
                    {
                        filename = saveJPEG(true);
                    }
                    else
                    {
                        // The full-range path clears the zoom first, so the saved image shows the
                        // whole log.
                        mvm.ClearZoomCommand.Execute(null);
                        restoreZoom();
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                filename = saveJPEG(true);
            }
            if (filename != "")
            {
                imageAction = 1; //to load jpeg in default viewer
                waitForFileTimer.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sleep blocks the dispatcher thread for one second before the save dialog appears.
        /// </summary>
        private void restoreZoom()
        {
            System.Threading.Thread.Sleep(1000);
            checkJPEG();
        }

        /// <summary>
        /// Same as the tail of jpeg_Click: save with a dialog and, if a name was returned, open the
        /// image once it appears.
        /// </summary>
        private void checkJPEG()
        {
            String filename = saveJPEG(true);
            if (filename != "")
            {
                imageAction = 1; //to load jpeg in default viewer
                waitForFileTimer.IsEnabled = true;
            }
        }

        /// <summary>
        /// PDF counterpart of restoreZoom: wait a second, then save the graph image for the PDF.
        /// </summary>
        private void restoreZoomPDF()
        {
            System.Threading.Thread.Sleep(1000);
            checkJPEG2();
        }

        /// <summary>
        /// The image goes to the fixed graph.jpg path. imageAction 2 and the timer are set without
        /// checking the returned name.
        /// </summary>
        private void checkJPEG2()
        {
            String filename = saveJPEG(false);
            imageAction = 2; //to generate the pdf
            waitForFileTimer.IsEnabled = true;
        }

        /// <summary>
        /// Prepares an image export of the chart. With saveToFile the user picks a .jpg path, and
        /// cancelling returns ''; otherwise the path is graph.jpg in the Documents folder. The
        /// method publishes SaveImage, ImgSource and ShowPrintPreview, removes any old file and
        /// runs PrintPreviewCommand. It returns the path, or '' when the old file can't be deleted.
        /// </summary>
        private string saveJPEG(bool saveToFile) 
        {
            string filename = "";
            if (saveToFile)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Sauvegarde fichers EasyLog";
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(mvm.FilePath) + ".jpg";
                saveFileDialog1.DefaultExt = ".jpg";
                saveFileDialog1.Filter = "JPEG Files (.jpg)|*.jpg";

                Nullable<bool> result = saveFileDialog1.ShowDialog();
                if (result == true)
                {
                    filename = saveFileDialog1.FileName;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                // SpecialFolder.Personal is the user's Documents folder; an earlier graph.jpg
                // there is replaced.
                filename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\graph.jpg";
            }

            try
            {
                // waitForFileTimer polls ImgSource, and resets SaveImage to 0 once the file
                // exists.
                Application.Current.Properties["SaveImage"] = 1;
                Application.Current.Properties["ImgSource"] = filename;
                Application.Current.Properties["ShowPrintPreview"] = false;
            }
            catch
            {
                Application.Current.Properties.Add("SaveImage",1);
                Application.Current.Properties.Add("ImgSource",filename);
                Application.Current.Properties.Add("ShowPrintPreview",false);
            }

            if (SaveImage(filename, mainBorder))
            {
                //show the print preview window to generate the image to print to
                mvm.PrintPreviewCommand.Execute(null);
                return filename;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Deletes any file already at fileName, so waitForFileTimer can't mistake it for the new
        /// image. Returns false only when that deletion fails.
        /// </summary>
        public bool SaveImage(string fileName, FrameworkElement element)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Graph PDF export. It follows jpeg_Click, but the image always goes to the fixed path and
        /// imageAction 2 makes waitForFileTimer build the PDF from it.
        /// </summary>
        private void pdfgraph_Click(object sender, MouseButtonEventArgs e)
        {
            exportMenu.Visibility = Visibility.Collapsed;

            string filename = "";
            //check if filter is on and dates have changed, if so popup up filtering option dialog box
            int zoomcount = 0;
            try
            {
                zoomcount = (int)Application.Current.Properties["ZoomCount"];
            }
            catch { }
            if (zoomcount > 0)
            {
                ExportWin r = new ExportWin();
                r.Owner = this;
                r.ShowDialog();
                if (r.DialogResult == true)
                {
                    if (Application.Current.Properties["ExportData"].ToString() == "current")
                    {
                        filename = saveJPEG(false);
                    }
                    else
                    {
                        // The busy overlay and wait cursor stay up until waitForFileTimer finishes
                        // the PDF. InvalidateVisual and Sleep(500) both run before the zoom is
                        // cleared.
                        disableAll.Visibility = Visibility.Visible;
                        generatingPDF.Visibility = Visibility.Visible;
                        this.Cursor = Cursors.Wait;
                        this.InvalidateVisual();
                        System.Threading.Thread.Sleep(500);
                        mvm.ClearZoomCommand.Execute(null);
                        restoreZoomPDF();
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                filename = saveJPEG(false);
            }
            if (filename != "")
            {
                imageAction = 2; //to generate the pdf
                waitForFileTimer.IsEnabled = true;
            }
        }

        /// <summary>
        /// Asks for a PDF path, writes a landscape A4 document containing the image at imagePath
        /// and returns the path. It returns '' when the dialog is cancelled or the file can't be
        /// created, for example while another program has it open.
        /// </summary>
        private string createPDF(string imagePath)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Sauvegarde fichers EasyLog";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(mvm.FilePath) + "_graph.pdf";
            saveFileDialog1.DefaultExt = ".pdf";
            saveFileDialog1.Filter = "PDF Files (.pdf)|*.pdf";

            Nullable<bool> result = saveFileDialog1.ShowDialog();
            if (result == true)
            {
                iTextSharp.text.Document doc = new iTextSharp.text.Document();
                doc.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                iTextSharp.text.pdf.PdfWriter writer;
                try
                {
                    writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new System.IO.FileStream(saveFileDialog1.FileName, System.IO.FileMode.Create));
                }
                catch
                {
                    System.Windows.MessageBox.Show("Impossible de remplacer le fichier sélectionné, vérifier qu'il ne soit ouvert et essayez à nouveau", "Sauvegarde impossible", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return "";
                }
                doc.Open();
                iTextSharp.text.Image image1 = iTextSharp.text.Image.GetInstance(imagePath);
                // if your image width and height is greater than pdf page write below line.
                if (image1.Width > doc.PageSize.Width || image1.Height > doc.PageSize.Height)
                {
                    // Landscape A4 is 842 by 595 points. An image larger than either size is
                    // scaled down to fit within 736 by 520, keeping its aspect ratio.
                    image1.ScaleToFit(736, 520);
                }

                doc.Add(image1);
                doc.Close();
                return saveFileDialog1.FileName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Data PDF export. When zoomed, ExportWin's answer chooses between the current range and
        /// the full set, and a cancelled dialog exports nothing. A returned path is opened with its
        /// default program.
        /// </summary>
        private void pdfdata_Click(object sender, MouseButtonEventArgs e)
        {
            exportMenu.Visibility = Visibility.Collapsed;
            //check if filter is on and dates have changed, if so popup up filtering option dialog box
            string newFile = "";
            int zoomcount = 0;
            try
            {
                zoomcount = (int)Application.Current.Properties["ZoomCount"];
            }
            catch { }
            if (zoomcount > 0)
            {
                ExportWin r = new ExportWin();
                r.Owner = this;
                r.ShowDialog();
                if (r.DialogResult == true)
                {
                    if (Application.Current.Properties["ExportData"].ToString() == "current")
                    {
                        newFile = generateDataPDF(true);
                    }
                    else
                    {
                        newFile = generateDataPDF(false);
                    }
                }
            }
            else
            {
                newFile = generateDataPDF(false);
            }
            if (newFile != "")
            {
                System.Diagnostics.Process.Start(newFile);
            }
        }

        /// <summary>
        /// Writes a portrait A4 PDF table of the readings and returns its path. It returns '' when
        /// cancelled, when the old file can't be replaced, or when no row qualifies. Kept columns
        /// are Reading Date, Comments, the series columns named in datacolnames, and Events only
        /// while the events button is checked. With useFilter, only rows whose rowid lies between
        /// StartDate and EndDate are written.
        /// </summary>
        private string generateDataPDF(bool useFilter)
        {
            double start = (double)Application.Current.Properties["StartDate"];
            double end = (double)Application.Current.Properties["EndDate"];
            DateTime dateVal = (DateTime)Application.Current.Properties["StartDateTime"];
            int samplePeriod = Convert.ToInt32(Application.Current.Properties["Period"]);
            DataTable dta = dataToView.Copy();
            disableAll.Visibility = Visibility.Visible;
            generatingPDF.Visibility = Visibility.Visible;
            this.Cursor = Cursors.Wait;
            this.InvalidateVisual();
            // cols collects, as comma text, the indices of the columns to drop. rowid is listed
            // whenever the table has that column.
            string cols="";
            int colidx = -1;
            foreach (DataColumn d in dta.Columns)
            {
                colidx++;
                if (d.ColumnName =="rowid")
                {
                    cols = colidx.ToString();
                }
                else if (d.ColumnName == "Events")
                {
                    if (eventsButton.IsChecked == false)
                    {
                        if (cols != "")
                        {
                            cols = cols + "," + colidx.ToString();
                        }
                        else
                        {
                            cols = colidx.ToString();
                        }
                    }
                }
                else
                {
                    // Reading Date and Comments are always kept, whatever datacolnames holds.
                    if(d.ColumnName =="Comments" || d.ColumnName == "Reading Date")
                    {
                        continue;
                    }

                    bool found = false;
                    foreach (string s in datacolnames)
                    {
                        if (s == d.ColumnName)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)//this column value is the filter, delete this column also
                    {
                        if (cols != "")
                        {
                            cols = cols + "," + colidx.ToString();
                        }
                        else
                        {
                            cols = colidx.ToString();
                        }
                    }
                }
                
            }


            string[] colState = cols.Split(new char[] { ',' });
            // Removal runs from the highest index down, so indices still waiting to be removed
            // don't shift. Example: dropping '0,5' from 7 columns removes index 5 first and index
            // 0 last.
            for (int i = dta.Columns.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < colState.Length; j++)
                {
                    if (Convert.ToInt32(colState[j]) == i)
                    {
                        dta.Columns.RemoveAt(i);
                        break;
                    }
                }
            }

            DateTime tempDate = dateVal.AddSeconds(start);
            DateTime tempEndDate = dateVal.AddSeconds(end);
            bool datafound=false;
            

            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog1.Title = "Save EasyLog File";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = System.IO.Path.GetFileNameWithoutExtension(mvm.FilePath) + "_data.pdf";
            saveFileDialog1.DefaultExt = ".pdf";
            saveFileDialog1.Filter = "PDF Files (.pdf)|*.pdf";

            Nullable<bool> result = saveFileDialog1.ShowDialog();
            if (result == true)
            {
                if (System.IO.File.Exists(saveFileDialog1.FileName))
                {
                    try 
                    { 
                        System.IO.File.Delete(saveFileDialog1.FileName); 
                    }
                    catch 
                    { 
                        System.Windows.MessageBox.Show("Impossible de remplacer le fichier sélectionné, vérifier qu'il ne soit ouvert et essayez à nouveau", "Sauvegarde impossible", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        disableAll.Visibility = Visibility.Collapsed;
                        generatingPDF.Visibility = Visibility.Collapsed;
                        this.Cursor = Cursors.Arrow;
                        return "";
                    }
                }

                // Page margins are 30 left, 30 right, 40 top and 25 bottom, in points.
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 30f, 30f, 40f, 25f);
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance (doc, new System.IO.FileStream(saveFileDialog1.FileName, System.IO.FileMode.OpenOrCreate));
                int noColumns = dta.Columns.Count;
                doc.Open();
                doc.Add(new iTextSharp.text.Paragraph(mvm.loggerName + " Serial No: "+mvm.loggerSN));
                doc.Add(new iTextSharp.text.Paragraph(" "));
                // One PDF column per kept table column. Header cells use bold 10-point Helvetica.
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(noColumns);
                table.WidthPercentage = 100;
                for (int head = 0; head < dta.Columns.Count; head++)
                {
                    iTextSharp.text.Font hdrfnt = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD);
                    iTextSharp.text.pdf.PdfPCell hdr =  new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(dta.Columns[head].ColumnName, hdrfnt));
                    table.AddCell (hdr);
                }


                for (int i = 0; i < dataToView.Rows.Count; i++)
                {
                    // On every 50th row, including row 0 before any data, the table built so far
                    // is added to the document and its body rows are deleted. The document is
                    // therefore written in chunks rather than as one large table.
                    if (i % 50 == 0) //print 50 rows at a time
                    {
                        doc.Add(table);
                        table.DeleteBodyRows();
                        table.SkipFirstHeader = true;
                    }
                    for (int j = 0; j < dta.Columns.Count; j++)
                    {
                        System.Data.DataRow dr = dataToView.Rows[i];
                        // && binds tighter than ||, so the test is (useFilter and rowid in range)
                        // or not useFilter. dta is a copy of dataToView, so row i of dta matches
                        // row i of dataToView.
                        if (useFilter && Convert.ToInt32(dr["rowid"]) >= start && Convert.ToInt32(dr["rowid"]) <= end || !useFilter)
                        {

                            datafound = true;
                            System.Data.DataRow dr2 = dta.Rows[i];
                            iTextSharp.text.Font dtafnt = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL);
                            iTextSharp.text.pdf.PdfPCell v = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(dr2[j].ToString(), dtafnt));
                            table.AddCell(v);
                        }
                    }
                }
                doc.Add(table);
                doc.Close();
                this.Cursor = Cursors.Arrow;
                disableAll.Visibility = Visibility.Collapsed;
                generatingPDF.Visibility = Visibility.Collapsed;
                // datafound false means no row fell inside the range. The file has still been
                // written, with only the header.
                if (datafound)
                    return saveFileDialog1.FileName;
                else
                {
                    System.Windows.MessageBox.Show("Pas de données exportées", "Pas de données", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    disableAll.Visibility = Visibility.Collapsed;
                    generatingPDF.Visibility = Visibility.Collapsed;
                    this.Cursor = Cursors.Arrow;
                    return "";
                }
            }
            else
            {
                disableAll.Visibility = Visibility.Collapsed;
                generatingPDF.Visibility = Visibility.Collapsed;
                this.Cursor = Cursors.Arrow;
                return "";
            }
        }

        /// <summary>
        /// The Excel export is delegated to the view model's ExportCommand.
        /// </summary>
        private void excelButton_Click(object sender, MouseButtonEventArgs e)
        {
            mvm.ExportCommand.Execute(null);
        }

        /// <summary>
        /// Colours the cells of the rows returned by DataGridHelper.GetDataGridRows. Text with six
        /// consecutive spaces (a high alarm) becomes white on red, four (a low alarm) black on
        /// light blue, and anything else black on white. Six is tested first, because six spaces
        /// also contain four.
        /// </summary>
        private void colourCells()
        {
            Dictionary<int, int> rowMatchChecker = new Dictionary<int, int>();
            Dictionary<int, int> colMatchChecker = new Dictionary<int, int>();
            System.Collections.Generic.IEnumerable<Microsoft.Windows.Controls.DataGridRow> rowsList = DataGridHelper.GetDataGridRows(dataTable);

            foreach(Microsoft.Windows.Controls.DataGridRow r in rowsList)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    Microsoft.Windows.Controls.DataGridCell cell = DataGridHelper.GetCell(dataTable, r, c);
                    try
                    {
                        TextBlock tb = (TextBlock)cell.Content;

                        // A cell whose content is not a TextBlock, such as one being edited,
                        // throws on this cast and is skipped.
                        if (tb.Text.ToString().ToLower().Contains("      "))
                        {
                            cell.Background = Brushes.Red;
                            cell.Foreground = Brushes.White;
                        }
                        else if (tb.Text.ToString ().ToLower().Contains("    "))
                        {
                            cell.Background = Brushes.LightBlue;
                            cell.Foreground = Brushes.Black;
                        }
                        else
                        {
                            cell.Foreground = Brushes.Black;
                            cell.Background = Brushes.White;
                            // Editable cells, in practice Comments, get the comma blocker.
                            // Removing the handler before adding it keeps exactly one attached,
                            // even though this runs every 100 ms.
                            if (!cell.IsReadOnly)
                            {
                                cell.PreviewTextInput -= new System.Windows.Input.TextCompositionEventHandler(PreviewTextInput);
                                cell.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(PreviewTextInput);
                            }
                        }

                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Rejects a typed comma. A comma that reaches the cell anyway is turned into a space by
        /// cellEditEnding.
        /// </summary>
        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text == ",")
            {
                //comma not allowed
                e.Handled = true;
            }
        }

        /// <summary>
        /// Export menu entries are TextBlocks; hover paints them gray and leaving restores black.
        /// </summary>
        private void highlightSubMenu(object sender, MouseEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            tb.Background = Brushes.Gray;
        }

        private void removehighlightSubMenu(object sender, MouseEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            tb.Background = Brushes.Black;
        }

        /// <summary>
        /// Opens the date range dialog, bounded by the log's first and last reading times. When it
        /// returns true, ZoomInCommand runs.
        /// </summary>
        private void manualzoomButton_Click(object sender, RoutedEventArgs e)
        {
            dateRange d = new dateRange(m_startTime, m_endTime);
            d.Owner = this;
            d.ShowDialog();
            if (d.DialogResult == true)
            {
                mvm.ZoomInCommand.Execute(null);
            }
        }

        private void manualzoomButton_MouseEnter(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = "Zoom Date/Temps - Entrer une période à afficher";
        }

        private void manualzoomButton_MouseLeave(object sender, MouseEventArgs e)
        {
            mainStatusIndicator.Text = helpText;
        }

    }
}
