/*
 * Edits an existing shift whose employee is fixed and shown read-only. The caller sets
 * EmployeeTime before showing the window, and OnLoad copies it into the controls. OK copies the
 * controls back into the record once the rates and hours hold numbers, Cancel leaves it as it
 * was, and DialogResult tells the caller which button was pressed. Hours are shown as stored and
 * are not recomputed from the times.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    public partial class dlgEmployeeTime : Window
    {
        /// <summary>
        /// Shift being edited. It must be set before the window loads.
        /// </summary>
        public EmployeeTime EmployeeTime;

        public dlgEmployeeTime()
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

            // The employee cannot be changed here; only the name is shown.
            txtName.Text = this.EmployeeTime.NameFirstLast;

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

            // Times are shown as stored, including a year-1 default if the record has none.
            dpTimeIn.Value = this.EmployeeTime.TimeIn;
            dpTimeOut.Value = this.EmployeeTime.TimeOut;
            txtComment.Text = this.EmployeeTime.Comment;
        }

        private void LoadValuesFromForm()
        {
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
            if (!double.TryParse(txtHourlyPayRate.Text, out number) || !double.TryParse(txtOvertime.Text, out number)
                || !double.TryParse(txtRegularHours.Text, out number) || !double.TryParse(txtOTHours.Text, out number))
            {
                MessageBox.Show("You must enter the pay rates and hours as numbers.", "Enter Numbers",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            LoadValuesFromForm();

            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void chkManualHours_Checked(object sender, RoutedEventArgs e)
        {
            // Both hour boxes are editable only while the box is checked. An indeterminate state
            // counts as unchecked.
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

            // Overtime pay works the same way with the overtime rate and OT hours; for example,
            // 22.5 × 2.5 gives 56.25.
            double otPay = rate * hours;
            txtOTPay.Text = string.Format( "{0:c}", otPay);
        }
    }
}
