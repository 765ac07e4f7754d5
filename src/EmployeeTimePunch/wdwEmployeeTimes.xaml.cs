/*
 * Lists employee time entries matching a date range and optional employee, department, job and pay
 * type filters, and lets the user add, edit and delete them. The constructor fills the filter
 * combo boxes. BindData builds a query from those controls and gives the grid a fresh collection.
 * Add and edit open a dialog, save its result, reset hour totals unless manual hours are checked,
 * and then query again. Delete removes the row from the current collection instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwEmployeeTimes.xaml
    /// </summary>
    public partial class wdwEmployeeTimes : Window
    {
        #region "Private Fields"

        /// <summary>
        /// The collection of employee time information to display in the UI
        /// </summary>
        ObservableCollection<EmployeeTime> _EmployeeTimes;

        #endregion

        #region "Constructor Logic"

        /// <summary>
        /// Populates the filter lookups on the window.
        /// </summary>
        public wdwEmployeeTimes()
        {
            // Each combo box shows a name but yields the record ID, which BindData later casts to
            // int.
            InitializeComponent();
            //populate controls
            this.cboJob.ItemsSource = Job.GetLookup();
            this.cboJob.DisplayMemberPath = "Name";
            this.cboJob.SelectedValuePath = "ID";

            this.cboPayType.ItemsSource = PayType.GetLookup();
            this.cboPayType.DisplayMemberPath = "Name";
            this.cboPayType.SelectedValuePath = "ID";

            this.cboWorkGroup.ItemsSource = Department.GetListEnabled();
            this.cboWorkGroup.DisplayMemberPath = "Name";
            this.cboWorkGroup.SelectedValuePath = "ID";

            this.cboEmployee.ItemsSource = Employee.GetListEnabled();
            this.cboEmployee.DisplayMemberPath = "NameFirstLast";
            this.cboEmployee.SelectedValuePath = "ID";
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Rebuilds the grid from scratch on each call, so added and edited entries appear only if
        /// they still match the current filters.
        /// </summary>
        private void BindData()
        {
            EmployeeTimeQuery query = new EmployeeTimeQuery();
            // An empty date picker yields DateTime.MinValue here, not null.
            query.TimeInStart = this.dpStartDate.SelectedDate.GetValueOrDefault();
            // One day is added so that punches made on the chosen end day fall before this bound,
            // for example the whole of the fifth when the fifth is picked.
            query.TimeInEnd = this.dpEndDate.SelectedDate.GetValueOrDefault().AddDays(1);
            // A null SelectedValue means nothing is picked in that combo box, so the query is not
            // narrowed on that field.
            if (cboEmployee.SelectedValue != null) query.EmployeeTime.EmployeeID = (int)this.cboEmployee.SelectedValue;
            if (cboWorkGroup.SelectedValue != null) query.EmployeeTime.DepartmentID = (int)this.cboWorkGroup.SelectedValue;
            if (cboJob.SelectedValue != null) query.EmployeeTime.JobID = (int)this.cboJob.SelectedValue;
            if (cboPayType.SelectedValue != null) query.EmployeeTime.PayTypeID = (int)this.cboPayType.SelectedValue;
            query.SortExpression = "Employee.LastName, Employee.FirstName, EmployeeTime.TimeIn";
            // The field holds the list the grid shows, which lets the delete handler remove a row
            // from it directly.
            _EmployeeTimes = EmployeeTime.GetList(query);
            this.dgEmployeeTimes.ItemsSource = _EmployeeTimes;
        }
        #endregion

        #region "Control Events"

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            this.BindData();
        }

        private void btnEmployeeTimeEdit_Click(object sender, RoutedEventArgs e)
        {            
            try
            {
                // The button sits in a grid row, so its DataContext is that row's entry.
                EmployeeTime _EmployeeTime = (sender as FrameworkElement).DataContext as EmployeeTime;
                dlgEmployeeTime _DlgEmployeeTime = new dlgEmployeeTime();

                //update the employee CLR object
                _DlgEmployeeTime.EmployeeTime = EmployeeTime.Load(_EmployeeTime.ID);

                //show the form
                if (_DlgEmployeeTime.ShowDialog() == true)
                {
                    // The entry is loaded fresh by ID. The grid row is therefore untouched until
                    // the dialog is confirmed and this update runs.
                    EmployeeTime.Update(_DlgEmployeeTime.EmployeeTime);
                    // Unless manual hours were chosen in the dialog, the employee's hour totals
                    // are recalculated from this entry's TimeIn.
                    if (_DlgEmployeeTime.chkManualHours.IsChecked != true)
                    {
                        Employee.ResetHourTotals(_DlgEmployeeTime.EmployeeTime.EmployeeID, _DlgEmployeeTime.EmployeeTime.TimeIn);
                    }
                    this.BindData();
                }

            }
            catch (Exception ex)
            {
                // Any failure while loading, updating or resetting totals is shown as a message,
                // and the grid keeps its old data.
                MessageBox.Show(ex.Message);
            }
        }

        private void btnEmployeeTimeDelete_Click(object sender, RoutedEventArgs e)
        {
            EmployeeTime _EmployeeTime = (sender as FrameworkElement).DataContext as EmployeeTime;

            if (MessageBox.Show("Are you sure you want to delete this time entry from the system?", "Delete Employee", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    // The row is removed from the grid only when Delete reports success.
                    if (EmployeeTime.Delete(_EmployeeTime.ID))
                    {
                        _EmployeeTimes.Remove(_EmployeeTime);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnAddEmployeeTime_Click(object sender, RoutedEventArgs e)
        {
            //update the employee CLR object
            dlgEmployeeTimeAdd _DlgEmployeeTime = new dlgEmployeeTimeAdd();
            _DlgEmployeeTime.EmployeeTime = new EmployeeTime();

            //show the form
            if (_DlgEmployeeTime.ShowDialog() == true)
            {
                //remember the dialog can change ...
                EmployeeTime.Insert(_DlgEmployeeTime.EmployeeTime);
                // Same rule as in edit: totals are recalculated from TimeIn unless manual hours
                // are checked.
                if (_DlgEmployeeTime.chkManualHours.IsChecked != true)
                {
                    Employee.ResetHourTotals(_DlgEmployeeTime.EmployeeTime.EmployeeID, _DlgEmployeeTime.EmployeeTime.TimeIn);
                }
                this.BindData();
            }

        }

        #endregion
    }
}
