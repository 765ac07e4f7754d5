/*
 * Edits one Employee record in a modal dialog. The caller sets the Employee field and shows the
 * window, and OnLoad copies the record into the controls. OK copies the controls back into the
 * same object once both pay rates hold numbers, and closes with DialogResult true. Cancel closes
 * with false and leaves the record as it was.
 */
using System;
using System.Windows;

namespace EmployeeTimePunch
{
    public partial class dlgEmployee : Window
    {
        /// <summary>
        /// Record the dialog reads and writes. It must be set before the window loads, because
        /// OnLoad reads it without a null check.
        /// </summary>
        public Employee Employee;

        public dlgEmployee()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            LoadValuesToForm();
        }

        private void LoadValuesToForm()
        {
            // The department list comes from the record itself, and selection works by ID.
            // SelectedValue picks the item whose ID equals DepartmentID, so an ID that is not in
            // the list leaves the box empty.
            cboWorkGroup.ItemsSource    = Employee.DepartmentLookup;
            cboWorkGroup.DisplayMemberPath = "Name";
            cboWorkGroup.SelectedValuePath = "ID";
            cboWorkGroup.SelectedValue  = Employee.DepartmentID;

            txtFirstName.Text   = Employee.FirstName;
            txtLastName.Text    = Employee.LastName;
            txtEmployeeID.Text  = Employee.EmployeeCompanyID;
            txtPIN.Text         = Employee.PIN;
            chkDisabled.IsChecked = Employee.Disabled;
            txtHourlyPayRate.Text= Employee.HourlyPayRate.ToString();
            txtOvertime.Text= Employee.OTHourlyPayRate.ToString();
            txtComment.Text     = Employee.Comment;

            txtAddress.Text     = Employee.Address;
            txtCity.Text        = Employee.City;
            txtState.Text       = Employee.State;
            txtZip.Text         = Employee.Zip;

            txtPhoneHome.Text   = Employee.HomePhone;
            txtPhoneMobile.Text = Employee.MobilePhone;
            txtEmail.Text       = Employee.Email;

            dpBirthday.SelectedDate = Employee.BirthDate;
            dpHireDate.SelectedDate = Employee.HireDate;
        }

        private void LoadValuesFromForm()
        {
            // An empty department box is stored as 0.
            if ( cboWorkGroup.SelectedValue == null)
                Employee.DepartmentID = 0;
            else
                Employee.DepartmentID = (int)cboWorkGroup.SelectedValue;

            Employee.FirstName  = txtFirstName.Text;
            Employee.LastName   = txtLastName.Text;
            Employee.EmployeeCompanyID = txtEmployeeID.Text;
            Employee.PIN        = txtPIN.Text;
            Employee.Disabled   = (bool)chkDisabled.IsChecked;

            Employee.Comment    = txtComment.Text;
            Employee.HourlyPayRate  = Convert.ToDouble(txtHourlyPayRate.Text);
            Employee.OTHourlyPayRate= Convert.ToDouble(txtOvertime.Text);

            Employee.Address    = txtAddress.Text;
            Employee.City       = txtCity.Text;
            Employee.State      = txtState.Text;
            Employee.Zip        = txtZip.Text;

            Employee.HomePhone  = txtPhoneHome.Text;
            Employee.MobilePhone= txtPhoneMobile.Text;
            Employee.Email      = txtEmail.Text;

            // A cleared date picker is stored as DateTime.MinValue (year 1), not null, because the
            // value is written through GetValueOrDefault.
            Employee.BirthDate  = dpBirthday.SelectedDate.GetValueOrDefault();
            Employee.HireDate   = dpHireDate.SelectedDate.GetValueOrDefault();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            double number;
            if (!double.TryParse(txtHourlyPayRate.Text, out number) || !double.TryParse(txtOvertime.Text, out number))
            {
                MessageBox.Show("You must enter the pay rates as numbers.", "Enter Numbers",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            LoadValuesFromForm();

            // DialogResult true tells the caller that Employee now holds the edited values.
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
