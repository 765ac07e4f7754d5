/*
 * Edits one Job's name and disabled flag in a modal window. The caller assigns the Job field
 * before showing the dialog. The Loaded event copies its values into the text box and check box,
 * and OK copies them back and reports true through DialogResult, which ShowDialog returns to the
 * caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgJob.xaml
    /// </summary>
    public partial class dlgJob : Window
    {
        /// <summary>
        /// Must be set before the window loads, because LoadValuesToForm reads it with no null
        /// check.
        /// </summary>
        public Job Job;
        //=============================================================================

        public dlgJob()
        {
            InitializeComponent();
        }

        //=============================================================================

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            LoadValuesToForm();
        }

        //=============================================================================

        private void LoadValuesToForm()
        {
            txtJob.Text = Job.Name;
            chkDisabled.IsChecked = Job.Disabled;
        }

        //=============================================================================

        private void LoadValuesFromForm()
        {
            Job.Name = txtJob.Text;
            Job.Disabled = chkDisabled.IsChecked.Value;
        }

        //=============================================================================

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            LoadValuesFromForm();
            // Setting DialogResult works only on a window opened with ShowDialog, and the value
            // becomes that call's return value.
            this.DialogResult = true;
            this.Close();
        }

        //=============================================================================

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
