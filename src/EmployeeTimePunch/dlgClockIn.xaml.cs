/*
 * Clock-in dialog whose fields the caller sets before showing it and reads back after it closes
 * with DialogResult true. On load, _JobID and _Comment fill the form, and the time shows the
 * present moment unrounded. Typing the admin PIN held in _Settings unlocks the time for editing,
 * and OK copies the job, comment and time back into the fields.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgClockIn.xaml
    /// </summary>
    public partial class dlgClockIn : System.Windows.Window
    {
        #region "Variables"
        protected internal int _JobID;
        protected internal string _Comment;
        protected internal DateTime _ClockInTime;
        protected internal Settings _Settings;
        #endregion

        #region "Construction"

        public dlgClockIn()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            LoadValuesToForm();
        }

        #endregion

        #region "Form methods"
        private void LoadValuesToForm()
        {
            cboJob.ItemsSource = Job.GetLookup();
            cboJob.DisplayMemberPath = "Name";
            cboJob.SelectedValuePath = "ID";
            // If no job has this ID, nothing is selected, and _JobID keeps its incoming value when
            // OK is pressed.
            cboJob.SelectedValue = _JobID;

            txtComment.Text = _Comment;

            // time
            dpTimeIn.Value = DateTime.Now;

            txtPIN.Focus();
        }



        #endregion

        #region "Buttons"
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // set public variables
            if (cboJob.SelectedValue != null)
            {
                // The unboxing cast requires Job IDs to be int values.
                _JobID = (int)cboJob.SelectedValue;
            }

            _Comment = txtComment.Text;
            // A cleared picker gives DateTime.MinValue here.
            _ClockInTime = dpTimeIn.Value.GetValueOrDefault();

            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }


        #endregion

        private void txtPIN_TextChanged(object sender, RoutedEventArgs e)
        {
            // _Settings must be assigned before the user types a PIN, or this throws
            // NullReferenceException; any later mismatch locks the time again.
            if (txtPIN.Password == _Settings.AdminPIN)
            {
                // can edit date in time
                dpTimeIn.IsEnabled = true;

            }
            else
            {
                // no date edit
                dpTimeIn.IsEnabled = false;
            }

        }
    }
}
