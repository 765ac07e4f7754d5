using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwEmployees.xaml
    /// </summary>
    public partial class wdwEmployees : Window
    {
        #region "Private Fields"

        /// <summary>
        /// The collection of employee information to display in the UI
        /// </summary>
        ObservableCollection<Employee> _Employees;

        Settings _Settings = null;

        #endregion

        #region "Constructor Logic"

        public wdwEmployees()
        {
            InitializeComponent();
            BindData();
        }

        #endregion

        #region "Data Methods"

        private void BindData()
        {
            _Settings = Settings.Load();

            _Employees = Employee.GetList(new EmployeeQuery("employee.disabled DESC, employee.lastname, employee.firstname"));
            this.dgEmployees.ItemsSource = _Employees;
            CheckFreeEdition();
        }

        private void CheckFreeEdition()
        {
            if (_Settings.License.Name == "Free Edition" && Employee.GetListEnabled().Count >= 5)
            {
                btnAddEmployee.IsEnabled = false;
            }
            else
            {
                btnAddEmployee.IsEnabled = true;
            }
        }

        #endregion
        #region "Control Events"

        private void btnEmployeeEdit_Click(object sender, RoutedEventArgs e)
        {
            Employee _Employee = (sender as FrameworkElement).DataContext as Employee;
            dlgEmployee _DlgEmployee = new dlgEmployee();

            //update the employee CLR object
            _DlgEmployee.Employee = Employee.Load(_Employee.ID);

            //show the form
            if (_DlgEmployee.ShowDialog() == true)
            {
                /* save the entire employee related to interface changes
                 * since we didn't bind the dialog directly to the object, without risking editing data the user doesn't want to 
                 * save at this point, we update the whole object so we don't have to hand write all the updates to relevant fields in the Collection  
                */
                Employee.Update(_DlgEmployee.Employee);
                this.BindData();
                CheckFreeEdition();
            }
        }

        private void btnEmployeeDelete_Click(object sender, RoutedEventArgs e)
        {
            Employee _Employee = (sender as FrameworkElement).DataContext as Employee;

            if (MessageBox.Show("Are you sure you want to delete " + _Employee.NameFirstLast + " from the system?", "Delete Employee", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    if (Employee.Delete(_Employee.ID))
                    {
                        _Employees.Remove(_Employee);
                        CheckFreeEdition();
                    }
                }
                catch (Exception ex)
                {
                    if(ex.HResult==-2147467259) //Child Exception
                    {
                        MessageBox.Show("Time entries exist for " + _Employee.NameFirstLast + ".  To delete an employee " +
                            "you must delete all of their time entries.  You can disable the employee by checking the disable option " +
                            "on the employee record.  This will prevent them from showing up in the time clock system, while preserving their time entries.", 
                            "Time Entries Exist",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void btnAddEmployee_Click(object sender, RoutedEventArgs e)
        {
            //update the employee CLR object
            dlgEmployee _dlgEmployee = new dlgEmployee();
            _dlgEmployee.Employee = new Employee();

            //show the form
            if (_dlgEmployee.ShowDialog() == true)
            {
                //remember the dialog can change ...
                Employee.Insert(_dlgEmployee.Employee);
                BindData();
                CheckFreeEdition();
            }

        }

        #endregion

    }
}
