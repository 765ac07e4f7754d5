/*
 * Asks for a PIN. The caller reads txtPassword after ShowDialog returns true and compares it with
 * the admin's or the employee's PIN.
 */
using System.Windows;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgPassword.xaml
    /// </summary>
    public partial class dlgPassword : Window
    {
        public dlgPassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
