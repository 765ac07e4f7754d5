/*
 * Shows an employee time summary report in a ReportViewer for a date range and an optional
 * employee, work group, job and pay type. The constructor fills the combo boxes. The search button
 * collects the picks into an EmployeeTimeQuery for BindData. BindData fetches the rows, loads the
 * embedded report and sets five header parameters from the same controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch.Reports
{
    public partial class wdwReportEmployeeTimeSummary : Window
    {
        public wdwReportEmployeeTimeSummary()
        {
            InitializeComponent();

            cboJob.ItemsSource = Job.GetLookup();
            cboJob.DisplayMemberPath = "Name";
            cboJob.SelectedValuePath = "ID";
            cboPayType.ItemsSource = PayType.GetLookup();
            cboPayType.DisplayMemberPath = "Name";
            cboPayType.SelectedValuePath = "ID";

            cboWorkGroup.ItemsSource = Department.GetListEnabled();
            cboWorkGroup.DisplayMemberPath = "Name";
            cboWorkGroup.SelectedValuePath = "ID";

            cboEmployee.ItemsSource = Employee.GetListEnabled();
            cboEmployee.DisplayMemberPath = "NameFirstLast";
            // The ID becomes SelectedValue, which the search handler casts to int.
            cboEmployee.SelectedValuePath = "ID";
        }

        #region Methods

        private void BindData(EmployeeTimeQuery query)
        {
            rvReportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource dataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            // This has to equal the dataset name the report definition reads its rows from.
            dataSource.Name = "EmployeeTimePunch_EmployeeTime";
            query.SortExpression = @"EmployeeTime.LastName, EmployeeTime.FirstName, EmployeeTime.EmployeeCompanyID"; ;
            dataSource.Value = EmployeeTime.GetList(query);
            this.rvReportViewer.LocalReport.DataSources.Add(dataSource);
            this.rvReportViewer.LocalReport.ReportEmbeddedResource = "EmployeeTimePunch.Reports.rptEmployeeTimeSummary.rdlc";
            Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[5];
            string period = "";
            if (query.TimeInStart.Year > 1)
                period = query.TimeInStart.ToShortDateString();
            period += " - ";
            if (query.TimeOutEnd.Year > 1)
                period += query.TimeOutEnd.AddSeconds(-1).ToShortDateString();
            // If neither date was picked, only the three-character " - " is left, and it is
            // cleared.
            if (period.Length < 5)
                period = "";
            reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("Period", period, true);
            // This passes the combo box's displayed text, so an unpicked filter gives an empty
            // header value.
            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("Employee", cboEmployee.Text, true);
            reportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("WorkGroup", cboWorkGroup.Text, true);
            reportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("Job", cboJob.Text, true);
            reportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("PayType", cboPayType.Text, true);
            // This follows ReportEmbeddedResource because the parameters are matched by name to
            // the ones declared in that report.
            this.rvReportViewer.LocalReport.SetParameters(reportParameters);
            this.rvReportViewer.RefreshReport();
        }

        #endregion

        #region Events

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            EmployeeTimeQuery query = new EmployeeTimeQuery();
            query.TimeInStart = dpStartDate.SelectedDate.GetValueOrDefault();
            query.TimeOutEnd = dpEndDate.SelectedDate.GetValueOrDefault().AddDays(1);
            // Each filter is set only when its combo box has a pick; a null SelectedValue leaves
            // it untouched.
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
        #endregion

    }
}
