/*
 * Shows Department records as work groups in a grid and lets the user add, edit and delete them
 * through dlgWorkGroup and the Department data methods. The constructor loads the list once into a
 * shared collection. Each handler writes to the database first and only then changes that
 * collection, which keeps the grid in step without a reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwWorkGroups.xaml
    /// </summary>
    public partial class wdwWorkGroups : Window
    {
        /// <summary>
        /// Holds the same instances the grid displays, so handlers locate and replace rows here
        /// rather than in the grid.
        /// </summary>
        private ObservableCollection<Department> _WorkGroups;

        public wdwWorkGroups()
        {
            // Creates dgWorkGroups, which BindData needs, so this call has to come first.
            InitializeComponent();

            BindData();
        }

        private void BindData()
        {
            _WorkGroups = Department.GetList(new DepartmentQuery("department.disabled DESC, department.department"));

            dgWorkGroups.ItemsSource = _WorkGroups;
        }

        private void btnWorkGroupEdit_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the Department bound to its row.
            Department _WorkGroup = (sender as Button).DataContext as Department;

            var dlg = new dlgWorkGroup();
            // Loading by ID gives the dialog its own copy; if the dialog is cancelled nothing is
            // written back and the grid row stays as it was.
            dlg.WorkGroup = Department.Load(_WorkGroup.ID);
            if (dlg.ShowDialog() == true)
            {
                _WorkGroup = Department.Update(dlg.WorkGroup);

                // The updated object takes the slot of the row with the same ID; First throws if
                // that row is gone.
                _WorkGroups[_WorkGroups.IndexOf(_WorkGroups.Where(t => t.ID == _WorkGroup.ID).First())] = _WorkGroup;
            }
        }

        private void btnWorkGroupDelete_Click(object sender, RoutedEventArgs e)
        {
            Department _WorkGroup = (sender as Button).DataContext as Department;

            if (MessageBox.Show("Are you sure you want to delete this work group, " + _WorkGroup.Name + ", from the system?", "Delete Work Group", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    // Only a true result from Delete removes the row; a false result leaves it
                    // shown without any message.
                    if (Department.Delete(_WorkGroup.ID))
                    {
                        _WorkGroups.Remove(_WorkGroup);
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is shown with its own message and the row is kept.
                    if (ex.HResult == -2147467259) //foreign key violation
                    {
                        MessageBox.Show("Time entries exist for work group " + _WorkGroup.Name + ".  To delete a work group you must delete all associated time entries.  You can disable the work group by checking the disable checkbox on the work group record.  This will prevent the work group from showing up in the time clock system as an option, while preserving the time entries.", "Time Entries Exist", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void btnAddWorkGroup_Click(object sender, RoutedEventArgs e)
        {
            Department _WorkGroup;
            var dlg = new dlgWorkGroup();
            dlg.WorkGroup = new Department();
            if (dlg.ShowDialog() == true)
            {
                // Whatever Insert returns is appended to the end of the collection, not sorted
                // into the loaded order.
                _WorkGroup = Department.Insert(dlg.WorkGroup);
                _WorkGroups.Add(_WorkGroup);
            }
        }
    }
}
