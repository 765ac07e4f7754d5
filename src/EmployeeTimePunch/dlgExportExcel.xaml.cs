/*
 * Exports the time entries whose time in falls from the start date through the end date to a CSV
 * file that Excel opens, one row per entry, sorted by employee and time in.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for dlgExportExcel.xaml
    /// </summary>
    public partial class dlgExportExcel : Window
    {
        public dlgExportExcel()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (dpStartDate.SelectedDate == null || dpEndDate.SelectedDate == null)
            {
                MessageBox.Show("You must select a start and an end date.", "Select Dates",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            Microsoft.Win32.SaveFileDialog dlgSave = new Microsoft.Win32.SaveFileDialog();
            dlgSave.FileName = "EmployeeTime.csv";
            dlgSave.Filter = "CSV (Excel) files (*.csv)|*.csv";
            if (dlgSave.ShowDialog() != true) return;

            EmployeeTimeQuery query = new EmployeeTimeQuery("Employee.LastName, Employee.FirstName, EmployeeTime.TimeIn");
            query.TimeInStart = dpStartDate.SelectedDate.Value;
            query.TimeInEnd = dpEndDate.SelectedDate.Value.AddDays(1);

            StringBuilder csv = new StringBuilder();
            csv.AppendLine("Employee ID,Last Name,First Name,Work Group,Job,Pay Type,Time In,Time Out,Regular Hours,OT Hours,Hourly Pay Rate,OT Hourly Pay Rate,Comment");
            foreach (EmployeeTime item in EmployeeTime.GetList(query))
            {
                csv.AppendLine(string.Join(",",
                    Field(item.EmployeeCompanyID),
                    Field(item.LastName),
                    Field(item.FirstName),
                    Field(item.Department.Name),
                    Field(item.Job.Name),
                    Field(item.PayType.Name),
                    Field(item.TimeIn.ToString("yyyy-MM-dd HH:mm")),
                    Field(item.TimeOut.Year > 1 ? item.TimeOut.ToString("yyyy-MM-dd HH:mm") : ""),
                    item.RegularHours.ToString(CultureInfo.InvariantCulture),
                    item.OTHours.ToString(CultureInfo.InvariantCulture),
                    item.HourlyPayRate.ToString(CultureInfo.InvariantCulture),
                    item.OTHourlyPayRate.ToString(CultureInfo.InvariantCulture),
                    Field(item.Comment)));
            }
            File.WriteAllText(dlgSave.FileName, csv.ToString(), Encoding.UTF8);

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Quotes a text field, doubling its quotes, so commas and line breaks stay in the field.
        /// </summary>
        private static string Field(string text)
        {
            return "\"" + (text ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
