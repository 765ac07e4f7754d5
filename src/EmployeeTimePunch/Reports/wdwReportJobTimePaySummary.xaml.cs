/*
 * A WPF window that fills four filter combo boxes with jobs, pay types, enabled departments and
 * enabled employees, then renders an embedded RDLC job and department time and pay summary. The
 * search handler builds an EmployeeTimeQuery from the date pickers and any selected combo values.
 * BindData then loads the matching rows in a fixed sort order and passes the period and combo
 * captions to the report as parameters.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch.Reports
{
    /// <summary>
    /// Interaction logic for wdwReportJobTimePaySummary.xaml
    /// </summary>
    public partial class wdwReportJobTimePaySummary : Window
    {
        public wdwReportJobTimePaySummary()
        {
            InitializeComponent();

            cboJob.ItemsSource = Job.GetLookup();
            cboJob.DisplayMemberPath = "Name";
            // The search handler casts SelectedValue to int, so each lookup's ID must be an int.
            cboJob.SelectedValuePath = "ID";

            cboPayType.ItemsSource = PayType.GetLookup();
            cboPayType.DisplayMemberPath = "Name";
            cboPayType.SelectedValuePath = "ID";

            cboWorkGroup.ItemsSource = Department.GetListEnabled();
            cboWorkGroup.DisplayMemberPath = "Name";
            cboWorkGroup.SelectedValuePath = "ID";

            cboEmployee.ItemsSource = Employee.GetListEnabled();
            cboEmployee.DisplayMemberPath = "NameFirstLast";
            cboEmployee.SelectedValuePath = "ID";
        }

        private void BindData(EmployeeTimeQuery query)
        {
            // Reset runs before Add so that a repeated search does not leave the previous data
            // source attached.
            rvReportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            // This name must match the dataset name inside the embedded rdlc.
            reportDataSource.Name = "EmployeeTimePunch_EmployeeTime";
            query.SortExpression = "Job.Job, Department.Department, EmployeeTime.LastName, EmployeeTime.FirstName, EmployeeTime.EmployeeCompanyID";
            reportDataSource.Value = EmployeeTime.GetList(query);
            rvReportViewer.LocalReport.DataSources.Add(reportDataSource);
            rvReportViewer.LocalReport.ReportEmbeddedResource = "EmployeeTimePunch.Reports.rptEmployeeJobDepartmentTimePaySummary.rdlc";

            Microsoft.Reporting.WinForms.ReportParameter[] parameterArray = new Microsoft.Reporting.WinForms.ReportParameter[5];
            string period = "";
            // A date picker with no selection yields the default DateTime, year 1, so that bound
            // is left out of the period.
            if (query.TimeInStart.Year > 1)
                period = query.TimeInStart.ToShortDateString();
            period += " - ";
            if (query.TimeOutEnd.Year > 1)
                period = period + query.TimeOutEnd.AddSeconds(-1).ToShortDateString();
            // With neither date set, the period is just " - " (3 characters), so it is blanked.
            if (period.Length < 5)
                period = "";
            parameterArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("Period", period, true);
            // The combo Text is used, so an unselected filter sends an empty caption.
            parameterArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("Employee", cboEmployee.Text, true);
            parameterArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("WorkGroup", cboWorkGroup.Text, true);
            parameterArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("Job", cboJob.Text, true);
            parameterArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("PayType", cboPayType.Text, true);
            rvReportViewer.LocalReport.SetParameters(parameterArray);
            rvReportViewer.RefreshReport();
        }
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            EmployeeTimeQuery query = new EmployeeTimeQuery();
            query.TimeInStart = dpStartDate.SelectedDate.GetValueOrDefault();
            // One day is added so that rows on the chosen end date fall before TimeOutEnd.
            query.TimeOutEnd = dpEndDate.SelectedDate.GetValueOrDefault().AddDays(1);
            // A null selection leaves that filter unset on the query.
            if (cboEmployee.SelectedValue != null)
                query.EmployeeTime.EmployeeID = (int)cboEmployee.SelectedValue;
            if (cboWorkGroup.SelectedValue != null)
                query.EmployeeTime.DepartmentID = (int)cboWorkGroup.SelectedValue;
            if (cboJob.SelectedValue != null)
                query.EmployeeTime.JobID = (int)cboJob.SelectedValue;
            if (cboPayType.SelectedValue != null)
                query.EmployeeTime.PayTypeID = (int)cboPayType.SelectedValue;
            BindData(query);
        }
    }
}
