/*
 * Lists all jobs in a grid, sorted with the disabled flag descending and then by name. The user
 * can add, edit and delete jobs through a dialog. Unlike the other windows, it updates the bound
 * collection in place after each change instead of querying again.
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
    /// Interaction logic for wdwJobs.xaml
    /// </summary>
    public partial class wdwJobs : Window
    {
        #region "Private Fields"

        /// <summary>
        /// The collection of Job information to display in the UI
        /// </summary>
        ObservableCollection<Job> _Jobs;

        #endregion

        #region "Constructor Logic"

        public wdwJobs()
        {
            InitializeComponent();
            BindData();
        }
        #endregion

        #region "Data Methods"

        private void BindData()
        {
            // The query string is the sort order that is passed to JobQuery.
            _Jobs = Job.GetList(new JobQuery("Job.disabled DESC, Job.Job"));
            this.dgJobs.ItemsSource = _Jobs;
        }
        #endregion

        #region "Control Events"

        private void btnJobEdit_Click(object sender, RoutedEventArgs e)
        {
            Job _Job = (sender as FrameworkElement).DataContext as Job;
            dlgJob _dlgJob = new dlgJob();

            //update the Job CLR object
            _dlgJob.Job = Job.Load(_Job.ID);

            //show the form
            if (_dlgJob.ShowDialog() == true)
            {
                //remember the dialog can change ...
                _Job = Job.Update(_dlgJob.Job);
                // The updated job replaces the first grid item with the same ID, so the change
                // notification redraws that row. First throws if no item has that ID.
                this._Jobs[_Jobs.IndexOf(this._Jobs.Where(t => t.ID == _Job.ID).First())] = _Job;
            }

        }

        private void btnJobDelete_Click(object sender, RoutedEventArgs e)
        {
            Job _Job = (sender as FrameworkElement).DataContext as Job;

            if (MessageBox.Show("Are you sure you want to delete this job, " + _Job.Name  + ", from the system?", "Delete Job", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    // Nothing changes in the grid unless Delete returns true.
                    if (Job.Delete(_Job.ID))
                    {
                        _Jobs.Remove(_Job);
                    }
                }
                catch (Exception ex)
                {
                    // This HResult is treated as the case where time entries still use the job.
                    // The user is told to disable the job instead of deleting it.
                    if (ex.HResult == -2147467259) //Child Exception
                    {
                        MessageBox.Show("Time entries exist for job " + _Job.Name + ".  To delete a job " +
                            "you must delete all associated time entries.  You can disable the job by checking the disable checkbox " +
                            "on the job record.  This will prevent the job from showing up in the time clock system as an option, while preserving the time entries.",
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

        private void btnAddJob_Click(object sender, RoutedEventArgs e)
        {
            //update the Job CLR object
            dlgJob _dlgJob = new dlgJob();
            _dlgJob.Job = new Job();

            //show the form
            if (_dlgJob.ShowDialog() == true)
            {
                //remember the dialog can change ...
                Job _Job = Job.Insert(_dlgJob.Job);
                // The inserted job is added at the end of the list. It stays out of sort order
                // until the window is reopened.
                _Jobs.Add(_Job);
            }

        }
        #endregion
    }
}
