/*
 * Opens an employee list report in a report viewer, filled with all employees sorted by department
 * and then by last and first name.
 */
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwReportEmployeeList.xaml
    /// </summary>
    public partial class wdwReportEmployeeList : Window
    {

        #region "Constructor Logic"

        public wdwReportEmployeeList()
        {
            InitializeComponent();
            BindData();
        }

        #endregion

        #region "Data Methods"

        private void BindData()
        {
            // Reset clears any earlier report state before the data source is added again.
            rvReportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource dsReportEmployee = new Microsoft.Reporting.WinForms.ReportDataSource();
            // The report reads its rows from the data source with this name.
            dsReportEmployee.Name = "EmployeeTimePunch_Employee";
            dsReportEmployee.Value = Employee.GetList(new EmployeeQuery("department.department, employee.lastname, employee.firstname"));
            rvReportViewer.LocalReport.DataSources.Add(dsReportEmployee);
            rvReportViewer.LocalReport.ReportEmbeddedResource = "EmployeeTimePunch.Reports.rptEmployeeList.rdlc";
            rvReportViewer.RefreshReport();
        }

        #endregion
    }
}
