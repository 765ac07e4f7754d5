/*
 * Edits the shared settings (licence key, admin PIN, clock rounding, daily and weekly overtime)
 * and the local database path in one modal window. The caller sets _Settings and _SettingsLocal
 * first. On Loaded the values are copied into the controls, with the rounding direction and week
 * start stored as ints but shown as fixed strings that both copy steps translate through the
 * enums. Three check boxes each turn their group of fields on or off, and OK parses the controls
 * back into the same two objects once the number boxes hold numbers; Cancel leaves both as they
 * were.
 */
using System;
using Microsoft.Win32;
using System.Windows;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgSettings.xaml
    /// </summary>
    public partial class dlgSettings : Window
    {
        /// <summary>
        /// _Settings may be null; then only the database path is shown and saved, and every shared
        /// setting is skipped. _SettingsLocal has no such check and must be set before the window
        /// loads.
        /// </summary>
        public Settings _Settings;
        public SettingsLocal _SettingsLocal;
        //==============================================================================

        public dlgSettings()
        {
            InitializeComponent();
        }

        //==============================================================================

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            // Without _Settings the database may be unusable, so it is not queried.
            int ComputerUsage = _Settings != null ? License.GetComputerUsage() : 0;
            LoadValuesToForm();
        }

        //==============================================================================

        private void LoadValuesToForm()
        {
            if (_Settings != null)
            {
                 txtLicense.Text = _Settings.LicenseKey;
                 txtAdminPassword.Password = _Settings.AdminPIN;
                 // Cleared first so the list holds exactly these three strings, which the switch
                 // in LoadValuesFromForm matches on; renaming one means changing it in both
                 // places.
                 cboRoundingDirection.Items.Clear();
                 cboRoundingDirection.Items.Add("Nearest");
                 cboRoundingDirection.Items.Add("Up");
                 cboRoundingDirection.Items.Add("Down");

                // Casts each RoundingDirections member to int to match the stored number; a number
                // matching no case leaves no item selected.
                switch (_Settings.RoundingDirection)
                {
                    case (int)Settings.RoundingDirections.Up:
                        cboRoundingDirection.SelectedItem = "Up";
                        break;
                    case (int)Settings.RoundingDirections.Nearest:
                        cboRoundingDirection.SelectedItem = "Nearest";
                        break;
                    case (int)Settings.RoundingDirections.Down:
                        cboRoundingDirection.SelectedItem = "Down";
                        break;
                }
                 txtRoundingMinutes.Text = _Settings.RoundingMinute.ToString();
                 txtOvertimeDailyHours.Text = _Settings.OTDaily.ToString();
                 txtOvertimeWeeklyHours.Text = _Settings.OTWeekly.ToString();
                 dtpOvertimeDailyStart.Value = _Settings.DailyStartTime;

                // SelectedItem is set below to string literals, which select these entries because
                // strings compare by value; the spelling must stay identical here, below and in
                // LoadValuesFromForm.
                cboOvertimeWeeklyStartDay.Items.Clear();
                cboOvertimeWeeklyStartDay.Items.Add("Sunday");
                cboOvertimeWeeklyStartDay.Items.Add("Monday");
                cboOvertimeWeeklyStartDay.Items.Add("Tuesday");
                cboOvertimeWeeklyStartDay.Items.Add("Wednesday");
                cboOvertimeWeeklyStartDay.Items.Add("Thursday");
                cboOvertimeWeeklyStartDay.Items.Add("Friday");
                cboOvertimeWeeklyStartDay.Items.Add("Saturday");

                switch (_Settings.WeeklyStartDay)
                {
                    case (int)Settings.WeekDays.Sunday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Sunday";
                        break;
                    case (int)Settings.WeekDays.Monday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Monday";
                        break;
                    case (int)Settings.WeekDays.Tuesday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Tuesday";
                        break;
                    case (int)Settings.WeekDays.Wednesday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Wednesday";
                        break;
                    case (int)Settings.WeekDays.Thursday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Thursday";
                        break;
                    case (int)Settings.WeekDays.Friday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Friday";
                        break;
                    case (int)Settings.WeekDays.Saturday:
                        cboOvertimeWeeklyStartDay.SelectedItem = "Saturday";
                        break;
                }
                // Setting IsChecked raises Checked or Unchecked only when the value changes, so a
                // setting that stays false would never reach the handler; each SetOrChanged call
                // is made directly so the related fields match their check box on first show.
                chkClockRounding.IsChecked = _Settings.RoundingEnabled;
                chkClockRoundingSetOrChanged();
                chkOvertimeDaily.IsChecked = _Settings.OTDailyEnabled;
                chkOvertimeDailySetOrChanged();
                chkOvertimeWeekly.IsChecked = _Settings.OTWeeklyEnabled;
                chkOvertimeWeeklySetOrChanged();
            }
            txtDatabase.Text = _SettingsLocal.Database;
        }
        //==============================================================================

        private void LoadValuesFromForm()
        {
            if (_Settings != null)
            {
                _Settings.LicenseKey = txtLicense.Text;
                _Settings.AdminPIN = txtAdminPassword.Password;

                // With a plain list of strings and no SelectedValuePath, SelectedValue is the
                // selected string itself, the same text the load step added.
                switch (cboRoundingDirection.SelectedValue.ToString())
                {

                    case "Up":
                        _Settings.RoundingDirection = (int)Settings.RoundingDirections.Up;
                        break;
                    case "Nearest":
                        _Settings.RoundingDirection = (int)Settings.RoundingDirections.Nearest;
                        break;
                    case "Down":
                        _Settings.RoundingDirection = (int)Settings.RoundingDirections.Down;
                        break;
                }
                // These boxes are parsed even while their check box is off and they are disabled,
                // so they must still hold numbers; btnOK_Click checks that before this runs.
                _Settings.RoundingMinute = int.Parse(txtRoundingMinutes.Text);
                _Settings.OTDaily = double.Parse(txtOvertimeDailyHours.Text);
                _Settings.OTWeekly = double.Parse(txtOvertimeWeeklyHours.Text);
                // An empty picker yields the default DateTime value instead of null.
                _Settings.DailyStartTime = dtpOvertimeDailyStart.Value.GetValueOrDefault();

                switch ((cboOvertimeWeeklyStartDay.SelectedItem).ToString())
                {
                    case "Sunday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Sunday;
                        break;
                    case "Monday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Monday;
                        break;
                    case "Tuesday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Tuesday;
                        break;
                    case "Wednesday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Wednesday;
                        break;
                    case "Thursday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Thursday;
                        break;
                    case "Friday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Friday;
                        break;
                    case "Saturday":
                        _Settings.WeeklyStartDay = (int)Settings.WeekDays.Saturday;
                        break;
                }
                // GetValueOrDefault turns a null check state into false.
                _Settings.RoundingEnabled = chkClockRounding.IsChecked.GetValueOrDefault();
                _Settings.OTDailyEnabled = chkOvertimeDaily.IsChecked.GetValueOrDefault();
                _Settings.OTWeeklyEnabled = chkOvertimeWeekly.IsChecked.GetValueOrDefault();
                
            }
            _SettingsLocal.Database = txtDatabase.Text;
        }

        //==============================================================================

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            int minutes;
            double hours;
            if (_Settings != null && (!int.TryParse(txtRoundingMinutes.Text, out minutes)
                || !double.TryParse(txtOvertimeDailyHours.Text, out hours) || !double.TryParse(txtOvertimeWeeklyHours.Text, out hours)))
            {
                MessageBox.Show("You must enter the rounding minutes and overtime hours as numbers.", "Enter Numbers",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            LoadValuesFromForm();
            this.DialogResult = true;
            this.Close();
        }

        //==============================================================================

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Wired to both Checked and Unchecked in the markup, so this one handler covers turning
        /// rounding on and off.
        /// </summary>
        private void chkClockRounding_Checked(object sender, RoutedEventArgs e)
        {
            chkClockRoundingSetOrChanged();
        }
        /// <summary>
        /// Enables the rounding direction and minutes fields only while clock rounding is checked;
        /// a null state counts as unchecked.
        /// </summary>
        private void chkClockRoundingSetOrChanged()
        {
            cboRoundingDirection.IsEnabled = chkClockRounding.IsChecked.GetValueOrDefault();
            txtRoundingMinutes.IsEnabled = chkClockRounding.IsChecked.GetValueOrDefault();
        }
       
        private void chkOvertimeDaily_Checked(object sender, RoutedEventArgs e)
        {
            chkOvertimeDailySetOrChanged();
        }
        /// <summary>
        /// The daily hours box and start time picker follow the daily overtime check box.
        /// </summary>
        private void chkOvertimeDailySetOrChanged()
        {
            txtOvertimeDailyHours.IsEnabled = chkOvertimeDaily.IsChecked.GetValueOrDefault();
            dtpOvertimeDailyStart.IsEnabled = chkOvertimeDaily.IsChecked.GetValueOrDefault();
        }

        private void chkOvertimeWeekly_Checked(object sender, RoutedEventArgs e)
        {
            chkOvertimeWeeklySetOrChanged();
        }
        /// <summary>
        /// Weekly hours and week start day follow the weekly overtime check box.
        /// </summary>
        private void chkOvertimeWeeklySetOrChanged()
        {
            txtOvertimeWeeklyHours.IsEnabled = chkOvertimeWeekly.IsChecked.GetValueOrDefault();
            cboOvertimeWeeklyStartDay.IsEnabled = chkOvertimeWeekly.IsChecked.GetValueOrDefault();
        }

        private void btnDatabaseSelect_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            var dialog = new Microsoft.Win32.OpenFileDialog();
            // The filter text is description|pattern, so the dialog lists only files ending in
            // .etpdb.
            dialog.Filter = "EmployeeTimePunch5DB |*.etpdb";
            dialog.Title = "Employee Time Punch 5 Database";
            // Splits Settings.DatabaseLocation() at its last backslash: for C:\Data\tp.etpdb,
            // LastIndexOf gives 7, so the file name is the 8 characters from index 8, tp.etpdb,
            // and the folder below is the first 7, C:\Data. The path must contain a backslash,
            // since with none Substring(0, -1) below throws. The picker starts from this stored
            // location, not from the text in txtDatabase.
            dialog.FileName = Settings.DatabaseLocation().Substring(Settings.DatabaseLocation().LastIndexOf("\\") + 1, Settings.DatabaseLocation().Length - (Settings.DatabaseLocation().LastIndexOf("\\") + 1)); // Default file name
            dialog.InitialDirectory = Settings.DatabaseLocation().Substring(0, Settings.DatabaseLocation().LastIndexOf("\\"));
            // Show open file dialog box
            bool? result = dialog.ShowDialog();

            // Process open file dialog 
            if (result == true && dialog.FileName.Length > 0)
            {
                // Reached only for a confirmed, non-empty choice; the path stays in the text box
                // until LoadValuesFromForm copies it into _SettingsLocal.
                txtDatabase.Text = dialog.FileName;
            }

        }
    }
}
