/*
 * Edits the name and disabled flag of a Department held in the WorkGroup field, in a modal window.
 * The caller sets WorkGroup and calls ShowDialog. The Loaded event fills the text box and check
 * box from it, and OK copies both controls back into WorkGroup and returns true from ShowDialog
 * through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgWorkGroup.xaml
    /// </summary>
    public partial class dlgWorkGroup : Window
    {
        /// <summary>
        /// Declared as Department; LoadValuesToForm dereferences it directly, so it must be
        /// assigned before the window loads.
        /// </summary>
        public Department WorkGroup;
        //=============================================================================

        public dlgWorkGroup()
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
            txtWorkGroup.Text = WorkGroup.Name;
            chkDisabled.IsChecked = WorkGroup.Disabled;
        }

        //=============================================================================

        private void LoadValuesFromForm()
        {
            WorkGroup.Name = txtWorkGroup.Text;
            WorkGroup.Disabled = chkDisabled.IsChecked.Value;
        }

        //=============================================================================

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            LoadValuesFromForm();
            // Assigning DialogResult requires the window to have been opened with ShowDialog,
            // which then returns this value.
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
