/*
 * Edits one PayType's name and disabled flag in a modal window. The caller fills the PayType field
 * and calls ShowDialog. On Loaded the name and flag are shown in the text box and check box, and
 * OK writes the control values back into PayType before returning true through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgPayType.xaml
    /// </summary>
    public partial class dlgPayType : Window
    {
        /// <summary>
        /// Read unguarded when the window loads, so it has to be assigned before the window is
        /// shown.
        /// </summary>
        public PayType PayType;
        //=============================================================================

        public dlgPayType()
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
            txtPayType.Text = PayType.Name;
            chkDisabled.IsChecked = PayType.Disabled;
        }

        //=============================================================================

        private void LoadValuesFromForm()
        {
            PayType.Name = txtPayType.Text;
            PayType.Disabled = chkDisabled.IsChecked.Value;
        }

        //=============================================================================

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            LoadValuesFromForm();
            // Only valid for a window shown with ShowDialog; the true here is what ShowDialog
            // hands back to the caller.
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
