/*
 * Shows a dialog for choosing a start and end date-time inside the data range given to the
 * constructor. The chosen range is stored as whole-second offsets from the range start in
 * Application.Current.Properties under keys 330 and 331. The constructor seeds the calendars and
 * the hour, minute and second text boxes from saved values under keys 350 and 351, falling back to
 * the given bounds. The time boxes accept only digits, can be stepped with image buttons or arrow
 * keys (wrapping around), and are clamped into range when they lose focus. OK combines the
 * calendar date parts with the three time boxes on each side and falls back to the full range when
 * the selection is invalid. Two DatePicker subclasses hide their text part and put their drop-down
 * buttons into the shared static calbut array.
 */
using System;
using System.Linq;
using System.Windows;

using System.Windows.Media;
using System.Windows.Media.Imaging;


using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Windows.Controls;
using System.Text.RegularExpressions;


namespace LogViewer.Views
{
    /// <summary>
    /// Interaction logic for dateRange.xaml
    /// </summary>
    public partial class dateRange : Window
    {
       
        /// <summary>
        /// Shared by every dialog instance. Slot 0 is filled by MyDateTimePicker and slot 1 by
        /// MyDateTimePicker2 whenever their templates are applied, and a later application
        /// overwrites the slot.
        /// </summary>
        public static Button[] calbut = new Button[2];

        /// <summary>
        /// The bounds exactly as passed to the constructor; never changed afterwards. Reset and
        /// Time_LostFocus copy their time of day back into the text boxes.
        /// </summary>
        private DateTime origstarttime;
        private DateTime origendtime;

        /// <summary>
        /// The allowed range that OK and Time_LostFocus check against. m_starttime never changes
        /// after construction, but m_endtime may be moved later by the constructor.
        /// </summary>
        private DateTime m_starttime;
        private DateTime m_endtime;
        /// <summary>
        /// Only Year, Month and Day of these are used; the time of day always comes from the hour,
        /// minute and second boxes.
        /// </summary>
        private DateTime m_starttime_date;
        private DateTime m_endtime_date;
        /// <summary>
        /// The time box that the step buttons and Up/Down keys change, and that Left/Right
        /// navigation starts from. It is null until setTimeElement runs.
        /// </summary>
        private TextBox m_selectedTimeElement = null;
        private int freq = 0;

        public dateRange(DateTime starttime, DateTime endtime)
        {
            InitializeComponent();
            starttimeupbutton.Source = new BitmapImage(new Uri(@"/Resources/timeup.png", UriKind.Relative));
            endtimeupbutton.Source = new BitmapImage(new Uri(@"/Resources/timeup.png", UriKind.Relative));
            starttimedownbutton.Source = new BitmapImage(new Uri(@"/Resources/timedown.png", UriKind.Relative));
            endtimedownbutton.Source = new BitmapImage(new Uri(@"/Resources/timedown.png", UriKind.Relative));
            origstarttime = starttime;
            origendtime = endtime;
            m_starttime = starttime;
            m_endtime = endtime;
            // When the whole range falls on one calendar day, there is only one date to pick, so
            // both calendars are disabled.
            if (m_starttime.Day == m_endtime.Day && m_starttime.Month == m_endtime.Month && m_starttime.Year == m_endtime.Year)
            {
                starttime_calendar.IsEnabled = false;
                endtime_calendar.IsEnabled = false;
            }
            DateTime home_starttime = m_starttime;
            DateTime home_endtime = m_endtime;
            // Application.Current.Properties is a Hashtable, so a missing key gives null and ??
            // substitutes the constructor bound. If a stored value cannot be converted, the
            // exception is swallowed and the defaults assigned above stay.
            try
            {
                home_starttime = Convert.ToDateTime(Application.Current.Properties[350] ?? m_starttime); //Get start datetime
                home_endtime = Convert.ToDateTime(Application.Current.Properties[351] ?? m_endtime); //Get end datetime
            }
            catch
            {
            }
            //Compare dates
            if (home_endtime > m_endtime) m_endtime = home_endtime;
            // Just above, a saved end later than the data end widens m_endtime, so the calendar
            // limits and the later range checks accept it. The saved start gets no matching
            // adjustment.
            startTime.Text = home_starttime.ToShortDateString();
            endTime.Text = home_endtime.ToShortDateString();
            starttime_calendar.DisplayDate = home_starttime;
            // Both calendars are limited to [m_starttime, m_endtime] while initially showing the
            // saved dates.
            starttime_calendar.DisplayDateStart = m_starttime;
            starttime_calendar.DisplayDateEnd = m_endtime;
            endtime_calendar.DisplayDate = home_endtime;
            endtime_calendar.DisplayDateStart = m_starttime;
            endtime_calendar.DisplayDateEnd = m_endtime;
            // "00" pads to two digits, e.g. hour 7 becomes "07", matching what the step and key
            // handlers write.
            startTime_hour.Text = home_starttime.Hour.ToString("00");
            startTime_minute.Text = home_starttime.Minute.ToString("00");
            startTime_second.Text = home_starttime.Second.ToString("00");
            endTime_hour.Text = home_endtime.Hour.ToString("00");
            endTime_minute.Text = home_endtime.Minute.ToString("00");
            endTime_second.Text = home_endtime.Second.ToString("00");
            freq = Convert.ToInt32(Application.Current.Properties[306]);

            // Seeds the date parts so OK produces a valid result even if neither calendar
            // selection ever changes.
            m_starttime_date = home_starttime;
            m_endtime_date = home_endtime;
        }
        private void dateRange_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Only the date is kept here; OK and Time_LostFocus add the time of day from the three
        /// text boxes.
        /// </summary>
        private void startTime_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            m_starttime_date = starttime_calendar.SelectedDate.Value;
            startTime.Text = m_starttime_date.ToShortDateString();

        }

        private void endTime_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            m_endtime_date = endtime_calendar.SelectedDate.Value;
           endTime.Text = m_endtime_date.ToShortDateString();
        }

        /// <summary>
        /// Makes the clicked time box the target of the step buttons and arrow keys. It resets all
        /// six backgrounds to black, then focuses the box and selects its text so typing replaces
        /// the whole value.
        /// </summary>
        private void setTimeElement(object sender, RoutedEventArgs e)
        {
            m_selectedTimeElement = ((TextBox)sender);

            startTime_hour.Background = Brushes.Black;
            startTime_minute.Background = Brushes.Black;
            startTime_second.Background = Brushes.Black;
            endTime_hour.Background = Brushes.Black;
            endTime_minute.Background = Brushes.Black;
            endTime_second.Background = Brushes.Black;

            Keyboard.Focus(m_selectedTimeElement);
            m_selectedTimeElement.SelectAll();
        }
        /// <summary>
        /// Returns true only when no non-digit character appears, e.g. "12" gives true and "1a"
        /// false. An empty string has no match and so counts as allowed.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            Regex regex = new Regex("[^0-9]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }

        /// <summary>
        /// Handles a click on one of the four up/down images. If no box has been chosen yet, the
        /// seconds box on the side whose image name contains "start", otherwise the end side,
        /// becomes the target.
        /// </summary>
        private void updateTimeElement(object sender, MouseButtonEventArgs e)
        {
           
            Image img = (Image)sender;
            if (m_selectedTimeElement == null)
            { 
                if (img.Name.Contains("start"))
                {
                    m_selectedTimeElement = startTime_second;
                }
                else
                {
                    m_selectedTimeElement = endTime_second;
                }
            }
            
            // An empty or unparseable box counts as 0.
            int val;
            if (!int.TryParse(m_selectedTimeElement.Text, out val)) val = 0;
            // Matches exact image names and wraps values: seconds or minutes 59 up gives 60 and
            // then 0, and hour 0 down gives -1 and then 23. An image with any other name leaves
            // the value unchanged apart from re-padding.
            if (img.Name == "starttimeupbutton" || img.Name == "endtimeupbutton")
            { 
                val++;
                if (m_selectedTimeElement.Name.Contains("second") || m_selectedTimeElement.Name.Contains("minute"))
                {
                    if (val > 59) val = 0;
                }
                else if (m_selectedTimeElement.Name.Contains("hour"))
                {
                    if (val > 23) val = 0;
                }
            }
            else if (img.Name == "starttimedownbutton" || img.Name == "endtimedownbutton")
            {
                val--;
                if (m_selectedTimeElement.Name.Contains("second") || m_selectedTimeElement.Name.Contains("minute"))
                {
                    if (val < 0) val = 59;
                }
                else if (m_selectedTimeElement.Name.Contains("hour"))
                {
                    if (val < 0) val = 23;
                }
            }
            m_selectedTimeElement.Text = val.ToString("00");
        }

        /// <summary>
        /// Marks typed input as handled, so it is rejected, whenever it contains a non-digit.
        /// Together with IsTextAllowed, the boxes only ever receive digits this way.
        /// </summary>
        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void cancelbut_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Trace for a range of 10:00:00 to 12:00:00 on one day: choosing 10:30:00 to 11:00:00
        /// stores start 1800 and end 3600. Choosing 11:00:00 to 10:30:00 trips the end &lt;= start
        /// rule and stores 0 and 7200.
        /// </summary>
        private void okbut_Click_1(object sender, RoutedEventArgs e)
        {
            int start=0; //Default is start of data range
            int end=0;
            DateTime starttimeselect = new DateTime(m_starttime_date.Year,m_starttime_date.Month,m_starttime_date.Day, Convert.ToInt32(startTime_hour.Text), Convert.ToInt32(startTime_minute.Text), Convert.ToInt32(startTime_second.Text));
            DateTime endtimeselect = new DateTime(m_endtime_date.Year, m_endtime_date.Month, m_endtime_date.Day, Convert.ToInt32(endTime_hour.Text), Convert.ToInt32(endTime_minute.Text), Convert.ToInt32(endTime_second.Text));
            // A start outside the range snaps to the data start, so from here on starttimeselect
            // lies within [m_starttime, m_endtime].
            if (starttimeselect < m_starttime || starttimeselect > m_endtime) starttimeselect = m_starttime; //Default is start of data range
            // An end past the range snaps to the data end. An end before m_starttime is not caught
            // here but is handled by the end <= start rule below.
            if (endtimeselect > m_endtime || starttimeselect > m_endtime) endtimeselect = m_endtime;
            if (endtimeselect <= starttimeselect)
            {
                 starttimeselect = m_starttime;
                 endtimeselect = m_endtime;       
            }
            // Convert.ToInt32 on the double TotalSeconds rounds to the nearest integer. Both
            // offsets are measured from m_starttime, so start is always at least 0 and end at
            // least start.
            start = Convert.ToInt32((starttimeselect - m_starttime).TotalSeconds);
            end = Convert.ToInt32((endtimeselect - m_starttime).TotalSeconds);
            
            //Save in global properties
            try
            {
                // Hashtable.Add throws when the key already exists, so on any repeat save the
                // catch overwrites the entries through the indexer instead.
                Application.Current.Properties.Add(330, start);
                Application.Current.Properties.Add(331, end);
            }
            catch
            {
                Application.Current.Properties[330] = start;
                Application.Current.Properties[331] = end;
            }
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Runs when a time box loses focus. An empty box is refilled with that unit from the range
        /// bound of its own side, and a value above 23 for hours or 59 otherwise is clamped and
        /// flagged.
        /// </summary>
        private void Time_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtbox = ((TextBox)sender);
            bool dateExceededLimit = false;
            if (txtbox.Name.ToLower().Contains("hour"))
            {
                if (txtbox.Text == "")
                {
                    if (txtbox.Name.ToLower().Contains("start"))
                    {
                        txtbox.Text = m_starttime.Hour.ToString("00");
                    }
                    else
                    {
                        txtbox.Text = m_endtime.Hour.ToString("00");
                    }
                }
                else
                {
                    if (Convert.ToInt16(txtbox.Text) > 23)
                    {
                        txtbox.Text = "23";
                        dateExceededLimit = true;
                    }
                    else if (Convert.ToInt16(txtbox.Text) < 0)
                    {
                        txtbox.Text = "00";
                        dateExceededLimit = true;
                    }
                }
            }
            else if (txtbox.Name.ToLower().Contains("minute"))
            {
                if (txtbox.Text == "")
                {
                    if (txtbox.Name.ToLower().Contains("start"))
                    {
                        txtbox.Text = m_starttime.Minute.ToString("00");
                    }
                    else
                    {
                        txtbox.Text = m_endtime.Minute.ToString("00");
                    }
                }
                else
                {
                    if (Convert.ToInt16(txtbox.Text) > 59)
                    {
                        txtbox.Text = "59";
                        dateExceededLimit = true;
                    }
                    else if (Convert.ToInt16(txtbox.Text) < 0)
                    {
                        txtbox.Text = "00";
                        dateExceededLimit = true;
                    }
                }
            }
            else if (txtbox.Name.ToLower().Contains("second"))
            {
                if (txtbox.Text == "")
                {
                    if (txtbox.Name.ToLower().Contains("start"))
                    {
                        txtbox.Text = m_starttime.Second.ToString("00");
                    }
                    else
                    {
                        txtbox.Text = m_endtime.Second.ToString("00");
                    }
                }
                else
                {
                    if (Convert.ToInt16(txtbox.Text) > 59)
                    {
                        txtbox.Text = "59";
                        dateExceededLimit = true;
                    }
                    else if (Convert.ToInt16(txtbox.Text) < 0)
                    {
                        txtbox.Text = "00";
                        dateExceededLimit = true;
                    }
                }
            }

            // Names containing "start" are checked first; "end" does not occur inside "start", so
            // end boxes fall through to the next branch. The side's full date-time is rebuilt from
            // its date part and all three boxes.
            if (txtbox.Name.ToLower().Contains("start"))
            {
                DateTime starttimeselect = new DateTime(m_starttime_date.Year, m_starttime_date.Month, m_starttime_date.Day, Convert.ToInt32(startTime_hour.Text), Convert.ToInt32(startTime_minute.Text), Convert.ToInt32(startTime_second.Text));
                // Trace for a range of 10:00:00 to 12:00:00 on one day: typing 09 into the start
                // hour gives 09:mm:ss, which is before 10:00:00. All three start boxes then reset
                // to 10:00:00 and the warning is shown.
                if (starttimeselect < m_starttime)
                {
                    dateExceededLimit = true;
                    startTime_hour.Text = origstarttime.Hour.ToString("00");
                    startTime_minute.Text = origstarttime.Minute.ToString("00");
                    startTime_second.Text = origstarttime.Second.ToString("00");
                }
                else if (starttimeselect > m_endtime)
                {
                    dateExceededLimit = true;
                    startTime_hour.Text = origendtime.Hour.ToString("00");
                    startTime_minute.Text = origendtime.Minute.ToString("00");
                    startTime_second.Text = origendtime.Second.ToString("00");
                }
            }
            else if (txtbox.Name.ToLower().Contains("end"))
            {
                DateTime endtimeselect = new DateTime(m_endtime_date.Year, m_endtime_date.Month, m_endtime_date.Day, Convert.ToInt32(endTime_hour.Text), Convert.ToInt32(endTime_minute.Text), Convert.ToInt32(endTime_second.Text));
                if (endtimeselect < m_starttime) 
                {
                    dateExceededLimit = true;
                    endTime_hour.Text = origstarttime.Hour.ToString("00");
                    endTime_minute.Text = origstarttime.Minute.ToString("00");
                    endTime_second.Text = origstarttime.Second.ToString("00");
                }
                else if(endtimeselect > m_endtime) 
                {
                    dateExceededLimit = true;
                    endTime_hour.Text = origendtime.Hour.ToString("00");
                    endTime_minute.Text = origendtime.Minute.ToString("00");
                    endTime_second.Text = origendtime.Second.ToString("00");
                }
             }
            // The warning shows at most once per focus loss, however many adjustments were made
            // above.
            if(dateExceededLimit)
            {
                MessageBox.Show("Date et temps sont hors limite. Ajustement automatique", "Date/temps invalide", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Restores the constructor bounds into the date text, calendar limits, date parts and all
        /// six time boxes. It then runs the OK handler, which saves the full range and closes the
        /// dialog with DialogResult true.
        /// </summary>
        private void resetbut_Click_1(object sender, RoutedEventArgs e)
        {
            startTime.Text = origstarttime.ToShortDateString();
            endTime.Text = origendtime.ToShortDateString();
            // On a one-day range, this disables the startTime and endTime text controls rather
            // than the calendars, unlike the constructor.
            if (origstarttime.Day == origendtime.Day && origstarttime.Month == origendtime.Month && origstarttime.Year == origendtime.Year)
            {
                startTime.IsEnabled = false;
                endTime.IsEnabled = false;
            }
            starttime_calendar.DisplayDate = origstarttime;
            starttime_calendar.DisplayDateStart = origstarttime;
            starttime_calendar.DisplayDateEnd = origendtime;
            endtime_calendar.DisplayDate = origendtime;
            endtime_calendar.DisplayDateStart = origstarttime;
            endtime_calendar.DisplayDateEnd = origendtime;
            // Reads back the display dates just set to the original bounds; only their date part
            // matters for later composition.
            m_starttime_date = starttime_calendar.DisplayDate;
            m_endtime_date = endtime_calendar.DisplayDate;

            startTime_hour.Text = origstarttime.Hour.ToString("00");
            startTime_minute.Text = origstarttime.Minute.ToString("00");
            startTime_second.Text = origstarttime.Second.ToString("00");
            endTime_hour.Text = origendtime.Hour.ToString("00");
            endTime_minute.Text = origendtime.Minute.ToString("00");
            endTime_second.Text = origendtime.Second.ToString("00");
            okbut_Click_1(null, null);
        }

        /// <summary>
        /// Left and Right move focus around the hour, minute and second boxes of the same side and
        /// wrap at the ends. The two if-chains cannot both act because the selected box matches at
        /// most one field.
        /// </summary>
        private void Time_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right)
            {
                if (m_selectedTimeElement == startTime_hour)
                {
                    Keyboard.Focus(startTime_minute);
                }
                else if (m_selectedTimeElement == startTime_minute)
                {
                    Keyboard.Focus(startTime_second);
                }
                else if (m_selectedTimeElement == startTime_second)
                {
                    Keyboard.Focus(startTime_hour);
                }
                if (m_selectedTimeElement == endTime_hour)
                {
                    Keyboard.Focus(endTime_minute);
                }
                else if (m_selectedTimeElement == endTime_minute)
                {
                    Keyboard.Focus(endTime_second);
                }
                else if (m_selectedTimeElement == endTime_second)
                {
                    Keyboard.Focus(endTime_hour);
                }
            }
            else if (e.Key == Key.Left)
            {
                if (m_selectedTimeElement == startTime_hour)
                {
                    Keyboard.Focus(startTime_second);
                }
                else if (m_selectedTimeElement == startTime_minute)
                {
                    Keyboard.Focus(startTime_hour);
                }
                else if (m_selectedTimeElement == startTime_second)
                {
                    Keyboard.Focus(startTime_minute);
                }

                if (m_selectedTimeElement == endTime_hour)
                {
                    Keyboard.Focus(endTime_second);
                }
                else if (m_selectedTimeElement == endTime_minute)
                {
                    Keyboard.Focus(endTime_hour);
                }
                else if (m_selectedTimeElement == endTime_second)
                {
                    Keyboard.Focus(endTime_minute);
                }
            }
            else if (e.Key == Key.Up)
            {
                // If the text cannot be converted, inputval stays 0 and is not stepped, so Up
                // writes "00". Otherwise hours wrap after 23 and other fields after 59, e.g. hour
                // "23" gives 24 and then "00".
                int inputval = 0;
                string outputval = "";
                try
                {
                    inputval = Convert.ToInt32(m_selectedTimeElement.Text);
                    inputval++;
                }
                catch
                {
                }
                if (m_selectedTimeElement.Name.ToLower().Contains("hour"))
                {
                    if (inputval > 23)
                    {
                        outputval = "00";
                    }
                    else
                    {
                        outputval = inputval.ToString("D2");
                    }
                }
                else
                {
                    if (inputval > 59)
                    {
                        outputval = "00";
                    }
                    else
                    {
                        outputval = inputval.ToString("D2");
                    }
                }
                m_selectedTimeElement.Text = outputval;
            }
            else if (e.Key == Key.Down)
            {
                // If conversion fails, the value stays 0 and Down also writes "00", since 0 is not
                // below zero. Otherwise -1 wraps to "23" for hours and "59" for minutes and
                // seconds.
                int inputval = 0;
                string outputval = "";
                try
                {
                    inputval = Convert.ToInt32(m_selectedTimeElement.Text);
                    inputval--;
                }
                catch
                {
                }
                if (m_selectedTimeElement.Name.ToLower().Contains("hour"))
                {
                    if (inputval < 0)
                    {
                        outputval = "23";
                    }
                    else
                    {
                        outputval = inputval.ToString("D2");
                    }
                }
                else
                {
                    if (inputval < 0)
                    {
                        outputval = "59";
                    }
                    else
                    {
                        outputval = inputval.ToString("D2");
                    }
                }
                m_selectedTimeElement.Text = outputval;
            }
        }

        private void startTime_GotFocus_1(object sender, RoutedEventArgs e)
        {
           
        }

        private void endTime_GotFocus_1(object sender, RoutedEventArgs e)
        {
            
        }


    }

    /// <summary>
    /// Hides the template's PART_TextBox so only the calendar drop-down button shows, and records
    /// PART_Button in slot 0 of the shared calbut array.
    /// </summary>
    class MyDateTimePicker : Microsoft.Windows.Controls.DatePicker
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UIElement textBox = this.Template.FindName("PART_TextBox", this) as UIElement;
            if (textBox != null)
            {
                textBox.Visibility = Visibility.Collapsed;
            }
            UIElement buttonDate = this.Template.FindName("PART_Button", this) as UIElement;
            if (buttonDate != null)
            {
                dateRange.calbut[0] = (Button)buttonDate;
            }
        }
    }

    /// <summary>
    /// Does the same as MyDateTimePicker but records its button in calbut slot 1, so each of the
    /// two pickers keeps its own slot.
    /// </summary>
    class MyDateTimePicker2 : Microsoft.Windows.Controls.DatePicker
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UIElement textBox = this.Template.FindName("PART_TextBox", this) as UIElement;
            if (textBox != null)
            {
                textBox.Visibility = Visibility.Collapsed;
            }
            UIElement buttonDate = this.Template.FindName("PART_Button", this) as UIElement;
            if (buttonDate != null)
            {
                dateRange.calbut[1] = (Button)buttonDate;
            }
        }
    }
 
}
