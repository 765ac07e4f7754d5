/*
 * Tells that this copy runs as a trial and takes a license key. The caller reads txtLicense after
 * ShowDialog returns true and checks the key.
 */
using System.Windows;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgTrial.xaml
    /// </summary>
    public partial class dlgTrial : Window
    {
        public dlgTrial()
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
