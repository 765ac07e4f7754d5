/*
 * Clock-out dialog: the caller sets _Comment and _Settings, shows it, and after a true
 * DialogResult reads back _Comment and _ClockOutTime. The time starts at the present moment,
 * unrounded, and can be edited only while the PIN box matches the admin PIN held in _Settings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgClockOut.xaml
    /// </summary>
    public partial class dlgClockOut : Window
    {
        #region "Variables"
        protected internal string _Comment;
        protected internal DateTime _ClockOutTime;
        protected internal Settings _Settings;
        #endregion

        #region "Construction"

        public dlgClockOut()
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
            txtComment.Text = _Comment;

            // time
            dpTimeOut.Value = DateTime.Now;

            // Focus starts in the PIN box, so the time stays locked unless the admin PIN is typed
            // first.
            txtPIN.Focus();
        }



        #endregion

        #region "Buttons"
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // set public variables
            _Comment = txtComment.Text;
            // A cleared picker gives DateTime.MinValue here.
            _ClockOutTime = dpTimeOut.Value.GetValueOrDefault();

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
            // _Settings must be assigned before any PIN is typed, or this line throws
            // NullReferenceException; a later mismatch disables the picker again.
            if (txtPIN.Password == _Settings.AdminPIN)
            {
                // can edit date out time
                dpTimeOut.IsEnabled = true;

            }
            else
            {
                // no date edit
                dpTimeOut.IsEnabled = false;
            }

        }
    }
}
