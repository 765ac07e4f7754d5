/*
 * Runs the main time clock window. It loads settings, checks the license or falls back to trial
 * mode, fills the employee grid, and starts a one-second clock that also reloads the grid about
 * every five minutes. Picking a row sets SelectedEmployee, whose setter shows the name, last
 * punch, job and note, and enables only the punch button that fits the employee's current state.
 * Clocking in or out asks for a PIN that must match the employee's or the admin's, saves the punch
 * through Employee, then reloads the grid. Every admin menu goes through adminPasswordCheck before
 * opening its window, and all of these steps share one settings object, _Settings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

using System.Collections.ObjectModel;

using System.Data.OleDb;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region // Public/Private Varables

        /// <summary>
        /// Settings shared by licensing, PIN checks and the punch dialogs; it is replaced whenever
        /// System Settings saves.
        /// </summary>
        Settings _Settings;
        
        /// <summary>
        /// Time of the last BindData; Timer_Tick compares against it to decide when to reload the
        /// grid.
        /// </summary>
        DateTime _RefreshDateTime = DateTime.Now;

        /// <summary>
        /// Current list bound to the grid, loaded by BindData.
        /// </summary>
        private ObservableCollection<Employee> _Employees;

        /// <summary>
        /// Runs on the UI thread, so Timer_Tick can touch controls directly.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;

        #endregion // Public/Private Varables

        #region // Constructors

        /// <summary>
        /// The order matters: _Settings must be loaded before checkLicense reads it, and the grid
        /// is bound before the timer starts ticking.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // InvalidCastException and database errors are caught here; the finally block always
            // restores the cursor, even if startup fails. A database that cannot be read opens the
            // settings dialog without settings, as System Settings does, so another file can be
            // chosen and startup runs again with it; without a choice the program closes.
            bool retry;
            do
            {
                retry = false;
                try
                {
                    _Settings = Settings.Load();

                    checkLicense();

                    Mouse.OverrideCursor = Cursors.AppStarting;

                    BindData();

                    timer = new System.Windows.Threading.DispatcherTimer();
                    timer.Tick += new EventHandler(Timer_Tick);
                    // A one-second interval keeps the seconds of the displayed time current.
                    timer.Interval = new TimeSpan(0, 0, 1);
                    timer.Start();   
                }
                catch (InvalidCastException e)
                { MessageBox.Show(e.Message); }
                catch (OleDbException)
                {
                    MessageBox.Show("There is a problem with the database, please change the database on the data tab to a valid database file.");

                    dlgSettings dlgSettings = new dlgSettings();
                    dlgSettings._SettingsLocal = SettingsLocal.Load();

                    retry = dlgSettings.ShowDialog() == true;
                    if (retry)
                        SettingsLocal.Update(dlgSettings._SettingsLocal);
                    else
                        Application.Current.Shutdown();
                }
                finally
                { Mouse.OverrideCursor = null; }
            } while (retry);
        }

        /// <summary>
        /// Redraws the clock and date each second and reloads the grid when enough time has passed.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            this.txtTime.Text = System.DateTime.Now.ToString("T");
            this.txtDate.Text = System.DateTime.Now.ToLongDateString();

            // This compares the whole elapsed time in minutes, so a pause of an hour or more still
            // reloads at the next tick. BindData resets _RefreshDateTime before anything else, so
            // in steady running the list reloads about every five minutes, e.g. started at
            // 9:00:00, reloaded at 9:05:00.
            if (System.DateTime.Now.Subtract(_RefreshDateTime).TotalMinutes >= 5)
            {
                BindData();
            }
        }

        #endregion // Constructors

        #region // Licensing

        /// <summary>
        /// Sets the title and menu state from the license. An unlicensed copy shows dlgTrial, where
        /// a key can be entered, and falls back to TrialMode if no valid key is given.
        /// </summary>
        private void checkLicense()
        {
            this.Title = "Employee Time Punch";

            if (_Settings.License.Valid == true)
            {
                this.Title += " - " + _Settings.License.Name + " - " + _Settings.License.Quantity + " Computer";
                // Pluralises the title, e.g. Quantity 1 gives "1 Computer" and Quantity 3 gives "3
                // Computers".
                if (_Settings.License.Quantity > 1) this.Title += "s";

                mnuEmployees.IsEnabled = true;
                mnuEmployeeTimes.IsEnabled = true;
                mnuReports.IsEnabled = true;
                mnuExportExcel.IsEnabled = true;
            }
            else
            {
                dlgTrial dlgTrial = new dlgTrial();

                // Open the dialog box modally
                bool? result = dlgTrial.ShowDialog();

                // A dialog that was cancelled, or accepted with an empty key box, both lead to
                // trial mode.
                if (result == true && dlgTrial.txtLicense.Text.Length > 0)
                {
                    // License is read again after the key is assigned, so Valid reflects the newly
                    // entered key.
                    _Settings.LicenseKey = dlgTrial.txtLicense.Text;
                    if (_Settings.License.Valid == true)
                    {
                        // The key is saved only once it has proved valid.
                        Settings.Update(_Settings);

                        this.Title += " - " + _Settings.License.Name + " - " + _Settings.License.Quantity + " Computer";
                        if (_Settings.License.Quantity > 1) this.Title += "s";
                    }
                    else
                    {
                        MessageBox.Show("Invalid license key.", "License Key Error");

                        // Clears the rejected key so it does not stay in _Settings before
                        // TrialMode runs.
                        _Settings.LicenseKey = "";
                        TrialMode();
                    }
                }
                else
                {
                    TrialMode();
                }
            }
        }

        /// <summary>
        /// Adds "Trial" to the title and shows the buy link with the days left. It may start a new
        /// trial period or switch the app to limited use once the trial has ended.
        /// </summary>
        private void TrialMode()
        {
            this.Title += " - Trial";
            txtLink.Visibility = System.Windows.Visibility.Visible;
            txtLink.Text = "Buy Now (Only " + _Settings.TrialDaysLeft + " days left on your trial)";

            // A trial start more than a year old or later than now is treated as a new start. It
            // is reset to now and saved, and the link text is rebuilt because TrialDaysLeft
            // changes.
            if (_Settings.TrialStart < DateTime.Now.AddYears(-1) || _Settings.TrialStart > DateTime.Now)
            {
                _Settings.TrialStart = DateTime.Now;

                Settings.Update(_Settings);

                txtLink.Text = "Buy Now (Only " + _Settings.TrialDaysLeft + " days left on your trial)";
            }
            else
            {
                // Reached only when TrialStart is within the last year and not in the future, and
                // the trial end has passed.
                if (_Settings.TrialEnd < DateTime.Now)
                {
                    //////////////////////////////
                    // Switch to limited operation
                    ///////////////////////////

                    if (Employee.GetList().Count < 5)
                    {
                        // With fewer than five employees on file, this stores this fixed key in
                        // the settings and saves it.
                        _Settings.LicenseKey = "ArJSpfPIUxif9NoqxE4UBFdGfifYp+vZ4tDhln1eciH890dhnXcMXOCv9BEn8xO4";
                        Settings.Update(_Settings);
                    }
                    else
                    {
                        // With five or more employees, the employee, times, report and export
                        // menus are turned off. System Setup stays available.
                        mnuEmployees.IsEnabled = false;
                        mnuEmployeeTimes.IsEnabled = false;
                        mnuReports.IsEnabled = false;
                        mnuExportExcel.IsEnabled = false;

                        txtLink.Text = "Buy Now (Your trial period is over)";
                    }
                }
            }
        }

        #endregion // Licensing

        #region // Employee Records

        /// <summary>
        /// Reloads enabled employees into the grid, keeps the selection when it can, and records
        /// the refresh time that Timer_Tick checks.
        /// </summary>
        private void BindData()
        {
            try
            {
                // The time is stamped first, so a failing load still delays the next automatic
                // reload.
                _RefreshDateTime = DateTime.Now;

                object previousEmployee = null;
                // The selected item is captured before ItemsSource is replaced, because replacing
                // it clears the grid's selection.
                if (dgEmployees.SelectedItems.Count > 0)
                {
                    previousEmployee = dgEmployees.SelectedItems[0];
                }

                if (chkHideWorkGroups.IsChecked == true)
                {
                    // Sorted by name only, so the Work Group column is collapsed.
                    _Employees = Employee.GetListEnabled("Employee.LastName, Employee.FirstName");

                    dgEmployees.Columns[0].Visibility = System.Windows.Visibility.Collapsed;
                    dgEmployees.ItemsSource = _Employees;
                }
                else
                {
                    // Sorted by work group first, so rows of the same group are next to each other
                    // for the header logic below.
                    _Employees = Employee.GetListEnabled("Department.Department, Employee.LastName, Employee.FirstName");

                    // Starting from an empty string means the first row is shown unless its group
                    // name is also empty.
                    string lastDepartment = "";
                    // Only the first row of each group shows its name. For example, groups Office,
                    // Office, Shop give true, false, true, and the cell template hides the text
                    // where ShowDepartmentName is false.
                    foreach(Employee employee in _Employees)
                    {
                        if (employee.DepartmentDepartment == lastDepartment)
                        {
                            employee.ShowDepartmentName = false;
                        }
                        else
                        {
                            employee.ShowDepartmentName = true;
                            lastDepartment = employee.DepartmentDepartment;
                        }
                    }

                    dgEmployees.Columns[0].Visibility = System.Windows.Visibility.Visible;
                    dgEmployees.ItemsSource = _Employees;
                }

                // Tries to re-select the previous employee, found by ID among the new objects. With
                // no previous selection, the first row is chosen, which fires SelectionChanged and
                // fills the details pane.
                if (previousEmployee != null)
                {
                    dgEmployees.SelectedItem = _Employees.FirstOrDefault(x => x.ID == ((Employee)previousEmployee).ID);
                }
                else
                {
                    dgEmployees.SelectedIndex = 0;
                }
            }
            catch (InvalidCastException)
            { }
        }

        #endregion // Employee Records

        #region // Display Employee Information

        /// <summary>
        /// Backing field. employeePasswordCheck and btnViewTime_Click read it directly.
        /// </summary>
        private Employee _SelectedEmployee;

        public Employee SelectedEmployee
        {
            get { return _SelectedEmployee; }
            // The setter does the display work as well: every assignment repaints the details pane
            // and the punch buttons from the given employee's current time record.
            set
            {
                _SelectedEmployee = value;


                this.txtEmployeeName.Text = _SelectedEmployee.NameFirstLast;
                // The work group is added only when it is not empty, e.g. "Ann Lee - Shop".
                if (_SelectedEmployee.DepartmentDepartment.Length > 0)  this.txtEmployeeName.Text += " - " + _SelectedEmployee.DepartmentDepartment;

                // A clocked-in employee shows the time in, in green. Anyone else shows the time
                // out of the current record, in red.
                if (_SelectedEmployee.EmployeeIn == true)
                {
                    this.txtActionDate.Text = _SelectedEmployee.CurrentEmployeeTime.TimeIn.ToLongDateString();
                    this.txtActionTime.Text = _SelectedEmployee.CurrentEmployeeTime.TimeIn.ToLongTimeString() + " Clocked IN";
                    this.txtActionTime.Foreground = Brushes.Green;
                }
                else
                {
                    this.txtActionDate.Text = _SelectedEmployee.CurrentEmployeeTime.TimeOut.ToLongDateString();
                    this.txtActionTime.Text = _SelectedEmployee.CurrentEmployeeTime.TimeOut.ToLongTimeString() + " Clocked OUT";
                    this.txtActionTime.Foreground = Brushes.Red;
                }
                // The pay type name is appended only when both the pay type and its name are set.
                if (_SelectedEmployee.CurrentEmployeeTime.PayType != null)
                {
                    if (_SelectedEmployee.CurrentEmployeeTime.PayType.Name != null)
                    {
                        this.txtActionTime.Text += " - " + _SelectedEmployee.CurrentEmployeeTime.PayType.Name;
                    }
                }

                if (_SelectedEmployee.CurrentEmployeeTime.Job != null)
                    this.txtJob.Text = _SelectedEmployee.CurrentEmployeeTime.Job.Name;
                else
                    this.txtJob.Text = "";

                this.txtNote.Text = _SelectedEmployee.CurrentEmployeeTime.Comment;

                // Only the action that fits the current state is enabled: an employee who is in
                // can only clock out, and one who is out can only clock in.
                if (_SelectedEmployee.EmployeeIn == true)
                {
                    this.btnClockIn.IsEnabled = false;
                    this.btnClockIn.Foreground = Brushes.Gray;
                    this.btnClockOut.IsEnabled = true;
                    this.btnClockOut.Foreground = Brushes.Black;
                }
                else
                {
                    this.btnClockIn.IsEnabled = true;
                    this.btnClockIn.Foreground = Brushes.Black;
                    this.btnClockOut.IsEnabled = false;
                    this.btnClockOut.Foreground = Brushes.Gray;
                }
            }
        }

        private void dgEmployees_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The count check skips the moment during a reload when the grid has no selection.
                if (dgEmployees.SelectedItems.Count > 0)
                {
                    // Display item at index
                    SelectedEmployee = (Employee)dgEmployees.SelectedItems[0];
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #endregion // Display Employee Information

        #region // Punch In

        /// <summary>
        /// Opens the clock-in dialog, prefilled with the current record's job and note, then
        /// records the punch if the PIN matches.
        /// </summary>
        private void btnClockIn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dlgClockIn dlgClockIn = new dlgClockIn();

                dlgClockIn.txtPIN.Password = "";
                dlgClockIn._Comment = SelectedEmployee.CurrentEmployeeTime.Comment;
                dlgClockIn._JobID = SelectedEmployee.CurrentEmployeeTime.JobID;
                // The dialog receives the shared settings object.
                dlgClockIn._Settings = _Settings;

                // Open the dialog box modally
                bool? result = dlgClockIn.ShowDialog();

                // Process data entered by user if dialog box is accepted
                if (result == true)
                {
                    // Either the employee's own PIN or the admin PIN is accepted. A missing PIN is
                    // compared as an empty string.
                    if (dlgClockIn.txtPIN.Password == (SelectedEmployee.PIN ?? "") || dlgClockIn.txtPIN.Password == (_Settings.AdminPIN ?? ""))
                    {
                        // ClockIN returns the updated employee, which repaints the pane through
                        // the setter. BindData then reloads the grid so the list reflects the new
                        // punch.
                        SelectedEmployee = Employee.ClockIN(SelectedEmployee.ID, dlgClockIn._JobID, dlgClockIn._Comment, dlgClockIn._ClockInTime);
                        BindData();
                    }
                    else
                    {
                        MessageBox.Show("Sorry, you entered an invalid PIN code, please try again.", "Invalid PIN",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #endregion // Punch In

        #region // Punch Out

        /// <summary>
        /// Same flow as clock in, but no job is passed; ClockOUT gets the time out and note from
        /// the dialog.
        /// </summary>
        private void btnClockOut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dlgClockOut dlgClockOut = new dlgClockOut();

                dlgClockOut.txtPIN.Password = "";
                dlgClockOut._Comment = SelectedEmployee.CurrentEmployeeTime.Comment;
                dlgClockOut._Settings = _Settings;

                // Open the dialog box modally
                bool? result = dlgClockOut.ShowDialog();

                // Process data entered by user if dialog box is accepted
                if (result == true)
                {
                    if (dlgClockOut.txtPIN.Password == (SelectedEmployee.PIN ?? "") || dlgClockOut.txtPIN.Password == (_Settings.AdminPIN ?? ""))
                    {
                        // The returned employee repaints the pane before the grid is reloaded.
                        SelectedEmployee = Employee.ClockOUT(SelectedEmployee.ID, dlgClockOut._ClockOutTime, dlgClockOut._Comment);
                        BindData();
                    }
                    else
                    {
                        MessageBox.Show("Sorry, you entered an invalid PIN code, please try again.", "Invalid PIN",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        #endregion // Punch Out

        #region // Settings

        /// <summary>
        /// Returns true only when the dialog is accepted and the entry equals the admin PIN. A
        /// cancelled dialog returns false without a message.
        /// </summary>
        private bool adminPasswordCheck()
        { 
            ///////////////////////
            // Configure password dialog

            dlgPassword dlgPassword = new dlgPassword();

            dlgPassword.txtPassword.Password = "";

            // Open the dialog box modally
            bool? result = dlgPassword.ShowDialog();

            // Process data entered by user if dialog box is accepted
            if (result == true)
            {
                if (dlgPassword.txtPassword.Password == (_Settings.AdminPIN ?? ""))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Invalid Admin PIN!");
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Like adminPasswordCheck, but it also accepts the selected employee's PIN, so staff can
        /// open their own time.
        /// </summary>
        private bool employeePasswordCheck()
        {
            ///////////////////////
            // Configure password dialog

            dlgPassword dlgPassword = new dlgPassword();

            dlgPassword.txtPassword.Password = "";

            // Open the dialog box modally
            bool? result = dlgPassword.ShowDialog();

            // Process data entered by user if dialog box is accepted
            if (result == true)
            {
                if (dlgPassword.txtPassword.Password == (_Settings.AdminPIN ?? "") || dlgPassword.txtPassword.Password == (_SelectedEmployee.PIN ?? ""))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Invalid PIN!");
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// The grid is always reloaded after the employee editor closes, since names, groups or
        /// enabled flags may have changed.
        /// </summary>
        private void MenuEmployees_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwEmployees wdwEmployees = new wdwEmployees();

                wdwEmployees.ShowDialog();

                BindData();
            }
        }

        /// <summary>
        /// The grid is reloaded after the time entry window closes, since entries may have been
        /// added, edited or deleted there.
        /// </summary>
        private void MenuEmployeeTimes_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwEmployeeTimes wdwEmployeeTimes = new wdwEmployeeTimes();

                wdwEmployeeTimes.ShowDialog();

                BindData();
            }
        }

        /// <summary>
        /// Reports open without blocking, so the clock keeps running while they are open.
        /// </summary>
        private void MenuReportsEmployeeTimeDetail_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwReportEmployeeTimeDetail wdwReportEmployeeTimeDetail = new wdwReportEmployeeTimeDetail();

                wdwReportEmployeeTimeDetail.Show();
            }
        }

        /// <summary>
        /// Handles both Checked and Unchecked, switching between the grouped and name-only layouts.
        /// </summary>
        private void chkHideWorkGroups_Checked(object sender, RoutedEventArgs e)
        { BindData(); }

        private void MenuReportsEmployeeList_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwReportEmployeeList wdwReportEmployeeList = new wdwReportEmployeeList();

                wdwReportEmployeeList.Show();
            }
        }

        private void MenuReportsEmployeeTimePayDetail_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                Reports.wdwReportEmployeeTimePayDetail wdwReportEmployeeTimePayDetail = new Reports.wdwReportEmployeeTimePayDetail();

                wdwReportEmployeeTimePayDetail.Show();
            }
        }

        private void MenuReportsEmployeeTimePayDetailWorkGroup_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                Reports.wdwReportEmployeeTimePayDetailByWorkGrp wdwReportEmployeeTimePayDetailByWorkGrp = new Reports.wdwReportEmployeeTimePayDetailByWorkGrp();

                wdwReportEmployeeTimePayDetailByWorkGrp.Show();
            }
        }

        private void MenuReportsEmployeeTimePaySummary_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                Reports.wdwReportEmployeeTimePaySummary wdwReportEmployeeTimePaySummary = new Reports.wdwReportEmployeeTimePaySummary();

                wdwReportEmployeeTimePaySummary.Show();
            }
        }

        private void MenuReportsEmployeeTimeSummary_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                Reports.wdwReportEmployeeTimeSummary wdwReportEmployeeTimeSummary = new Reports.wdwReportEmployeeTimeSummary();

                wdwReportEmployeeTimeSummary.Show();
            }
        }

        private void MenuReportsJobTimePaySummary_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                Reports.wdwReportJobTimePaySummary wdwReportJobTimePaySummary = new Reports.wdwReportJobTimePaySummary();

                wdwReportJobTimePaySummary.Show();
            }
        }

        /// <summary>
        /// The export dialog is modal, and any error it raises is shown as a message.
        /// </summary>
        private void MenuExportDataToExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (adminPasswordCheck() == true)
                {
                    dlgExportExcel dlgExportExcel = new dlgExportExcel();

                    // Open the dialog box modally
                    dlgExportExcel.ShowDialog();
                }
            }
            catch (System.Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Jobs, pay types and work groups open without blocking and do not trigger a grid reload.
        /// </summary>
        private void MenuJobs_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwJobs wdwJobs = new wdwJobs();
                wdwJobs.Show();
            }
        }

        private void MenuPayTypes_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwPayTypes wdwPayTypes = new wdwPayTypes();
                wdwPayTypes.Show();
            }
        }

        private void MenuWorkGroups_Click(object sender, RoutedEventArgs e)
        {
            if (adminPasswordCheck() == true)
            {
                wdwWorkGroups wdwWorkGroups = new wdwWorkGroups();
                wdwWorkGroups.Show();
            }
        }


        /// <summary>
        /// Fresh copies of both settings objects are loaded for the dialog, so cancelling leaves
        /// _Settings untouched. On OK, the value returned by Settings.Update replaces _Settings.
        /// </summary>
        private void MenuSystemSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (adminPasswordCheck() == true)
                {
                    dlgSettings dlgSettings = new dlgSettings();
                    dlgSettings._Settings = Settings.Load();
                    dlgSettings._SettingsLocal = SettingsLocal.Load();

                    bool? result = dlgSettings.ShowDialog();

                    if (result == true)
                    {
                        _Settings = Settings.Update(dlgSettings._Settings);
                        SettingsLocal.Update(dlgSettings._SettingsLocal);

                        BindData();
                    }
                }
            }
            catch (OleDbException exception)
            {
                // For these two OLE DB error codes, the settings dialog is opened again, without
                // settings since the database cannot give them, so a different database file can
                // be chosen. If that is saved, settings and the grid are loaded from it.
                if (exception.ErrorCode == -2147467259 || exception.ErrorCode == -2147217843)
                {
                    System.Windows.MessageBox.Show("There is a problem with the database, please change the database on the data tab to a valid database file.");

                    dlgSettings dlgSettings = new dlgSettings();
                    dlgSettings._SettingsLocal = SettingsLocal.Load();

                    bool? result = dlgSettings.ShowDialog();

                    if (result == true)
                    {
                        SettingsLocal.Update(dlgSettings._SettingsLocal);
                        _Settings = Settings.Load();

                        BindData();
                    }
                }
            }
            catch (System.Exception exception)
            {
                System.Windows.MessageBox.Show(exception.Message);
            }

        }

        #endregion // Settings

        /// <summary>
        /// Opens the time detail report for the selected employee only, after their PIN or the
        /// admin PIN. With no employee selected, as in an empty grid, nothing opens.
        /// </summary>
        private void btnViewTime_Click(object sender, RoutedEventArgs e)
        {
            if (_SelectedEmployee != null && employeePasswordCheck() == true)
            {
                wdwReportEmployeeTimeDetail wdwReportEmployeeTimeDetail = new wdwReportEmployeeTimeDetail(_SelectedEmployee.ID);

                wdwReportEmployeeTimeDetail.Show();
            }
        }

        /// <summary>
        /// Opens the link with the system's default handler. Setting Handled stops WPF from trying
        /// to navigate the window itself.
        /// </summary>
        private void linkBuy_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
