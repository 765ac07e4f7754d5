/*
 * Creates or edits a shift for an employee picked from the enabled staff list. The caller sets
 * EmployeeTime, and OnLoad fills the combo boxes from lookups and the fields from the record,
 * using the current time for unset clock times. Changing either time picker splits the elapsed
 * hours into regular and overtime hours, using the daily threshold from Settings. Choosing an
 * employee resets the pay rates to that employee's defaults. OK requires an employee and numbers
 * in the rate and hours boxes, then copies the form back into EmployeeTime, including the
 * employee's name and department.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.Primitives;

namespace EmployeeTimePunch
{
    public partial class dlgEmployeeTimeAdd : Window
    {
        /// <summary>
        /// Shift record the dialog shows and fills. Set it before the window loads.
        /// </summary>
        public EmployeeTime EmployeeTime;

        public dlgEmployeeTimeAdd()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            LoadValuesToForm();
        }

        private void LoadValuesToForm()
        {
            chkManualHours.IsChecked = false;
            // The box starts unchecked, so setting it raises no Checked event; the hours boxes are
            // set read-only directly.
            chkManualHours_Checked(chkManualHours, null);

            // Only enabled staff can be chosen, so a record whose EmployeeID is not among them
            // opens with no employee selected. Setting SelectedValue here raises
            // cboEmployee_SelectionChanged, and the employee rates it loads are then overwritten
            // by the record's own rates below.
            cboEmployee.ItemsSource = Employee.GetListEnabled();
            cboEmployee.DisplayMemberPath = "NameFirstLast";
            cboEmployee.SelectedValuePath = "ID";
            cboEmployee.SelectedValue = EmployeeTime.EmployeeID;

            cboJob.ItemsSource = Job.GetLookup();
            cboJob.DisplayMemberPath = "Name";
            cboJob.SelectedValuePath = "ID";
            cboJob.SelectedValue = this.EmployeeTime.JobID;

            cboPayType.ItemsSource = PayType.GetLookup();
            cboPayType.DisplayMemberPath = "Name";
            cboPayType.SelectedValuePath = "ID";
            cboPayType.SelectedValue = this.EmployeeTime.PayTypeID;

            txtHourlyPayRate.Text = this.EmployeeTime.HourlyPayRate.ToString();
            txtOvertime.Text = this.EmployeeTime.OTHourlyPayRate.ToString();
            txtRegularHours.Text = this.EmployeeTime.RegularHours.ToString();
            txtOTHours.Text = this.EmployeeTime.OTHours.ToString();

            // Year 1 is DateTime's default and marks an unset time, so such a time opens as now.
            // Assigning the pickers raises dpTimeIn_ValueChanged, so the hours loaded above are
            // replaced by hours computed from these times.
            if (this.EmployeeTime.TimeIn.Year > 1)
                dpTimeIn.Value = this.EmployeeTime.TimeIn;
            else
                dpTimeIn.Value = DateTime.Now;


            if (this.EmployeeTime.TimeOut.Year > 1)
                dpTimeOut.Value = this.EmployeeTime.TimeOut;
            else
                dpTimeOut.Value = DateTime.Now;

            txtComment.Text = this.EmployeeTime.Comment;
        }

        private void LoadValuesFromForm()
        {
            // Casts SelectedItem without a check, so an employee must be selected before this
            // runs; btnOK_Click tests for that first. The employee's name, department and company
            // ID are copied onto the shift as well.
            Employee employee = (Employee)cboEmployee.SelectedItem; 
            this.EmployeeTime.EmployeeID = employee.ID;
            this.EmployeeTime.DepartmentID = employee.DepartmentID;
            this.EmployeeTime.FirstName = employee.FirstName;
            this.EmployeeTime.LastName = employee.LastName;
            this.EmployeeTime.EmployeeCompanyID = employee.EmployeeCompanyID;

            // An empty job or pay type box keeps the record's previous ID.
            if ( cboJob.SelectedValue != null) this.EmployeeTime.JobID = (int)cboJob.SelectedValue;
            if (cboPayType.SelectedValue != null) this.EmployeeTime.PayTypeID = (int)cboPayType.SelectedValue;
            this.EmployeeTime.HourlyPayRate = Convert.ToDouble(txtHourlyPayRate.Text);
            this.EmployeeTime.OTHourlyPayRate = Convert.ToDouble(txtOvertime.Text);
            this.EmployeeTime.RegularHours = Convert.ToDouble(txtRegularHours.Text);
            this.EmployeeTime.OTHours = Convert.ToDouble(txtOTHours.Text);
            this.EmployeeTime.TimeIn = dpTimeIn.Value.GetValueOrDefault();
            this.EmployeeTime.TimeOut = dpTimeOut.Value.GetValueOrDefault();

            this.EmployeeTime.Comment = txtComment.Text;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            double number;
            if (cboEmployee.SelectedValue == null)
            {
                MessageBox.Show("You must select an Employee.", "Select Employee", 
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);

                cboEmployee.Focus();
            }
            else if (!double.TryParse(txtHourlyPayRate.Text, out number) || !double.TryParse(txtOvertime.Text, out number)
                || !double.TryParse(txtRegularHours.Text, out number) || !double.TryParse(txtOTHours.Text, out number))
            {
                MessageBox.Show("You must enter the pay rates and hours as numbers.", "Enter Numbers",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                LoadValuesFromForm();

                DialogResult = true;
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void chkManualHours_Checked(object sender, RoutedEventArgs e)
        {
            txtRegularHours.IsReadOnly = !chkManualHours.IsChecked.GetValueOrDefault();
            txtOTHours.IsReadOnly      = !chkManualHours.IsChecked.GetValueOrDefault();
        }

        private void txtHourlyPayRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            double rate, hours;
            if (!double.TryParse(txtHourlyPayRate.Text, out rate) || !double.TryParse(txtRegularHours.Text, out hours))
            {
                txtRegularPay.Text = string.Format( "{0:c}", 0);
                return;
            }

            // Regular pay is rate times hours, formatted as current-culture currency. For example,
            // 15 × 8 gives 120, shown as $120.00 under en-US. An empty rate or hours box, or one
            // left holding part of a number such as "-", shows zero instead.
            double regPay = rate * hours;
            txtRegularPay.Text = string.Format( "{0:c}", regPay);
        }

        private void txtOvertime_TextChanged(object sender, TextChangedEventArgs e)
        {
            double rate, hours;
            if (!double.TryParse(txtOvertime.Text, out rate) || !double.TryParse(txtOTHours.Text, out hours))
            {
                txtOTPay.Text = string.Format("{0:c}", 0);
                return;
            }

            double otPay = rate * hours;
            txtOTPay.Text = string.Format( "{0:c}", otPay);
        }

        private void dpTimeIn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Set RegularHours and OTHours automatically
            double hoursDaily;

            // Elapsed hours are rounded to two decimals by formatting and re-parsing. For example,
            // 8:00 to 15:20 is 7.3333 hours, which is formatted as "7.33" and parsed back as 7.33.
            // If either picker has no value, the span is zero.
            hoursDaily = double.Parse(string.Format("{0:n2}", (dpTimeOut.Value - dpTimeIn.Value).GetValueOrDefault().TotalHours));

            Settings settings = Settings.Load();
            // With daily overtime on and OTDaily at 8, a 10.5-hour shift gives 8 regular and 2.5
            // OT hours. A shift at or under the threshold, or any shift when overtime is off, is
            // all regular. A time out earlier than the time in gives negative regular hours.
            if (settings.OTDailyEnabled && hoursDaily > settings.OTDaily)
            {
                txtRegularHours.Text = settings.OTDaily.ToString();
                txtOTHours.Text = (hoursDaily - settings.OTDaily).ToString();
            }
            else
            {
                txtRegularHours.Text = hoursDaily.ToString();
                txtOTHours.Text = "0";
            }
        }

        private void cboEmployee_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reload Payrates to Selected Employee
            Employee employee = (Employee)cboEmployee.SelectedItem;
            // Replaces both rate boxes with the chosen employee's defaults, discarding any rates
            // already typed for this shift.
            txtHourlyPayRate.Text = employee.HourlyPayRate.ToString();
            txtOvertime.Text = employee.OTHourlyPayRate.ToString();
        }
    }
}
