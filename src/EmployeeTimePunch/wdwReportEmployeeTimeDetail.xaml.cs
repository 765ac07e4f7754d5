/*
 * Shows a time detail report for entries that match a date range and optional filters. When an
 * employee ID is passed in, the employee picker is hidden and that ID is always used. Search
 * builds the query and hands it to BindData, which loads the rows, sets the report parameters and
 * refreshes the viewer.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwReportEmployeeTimeDetail.xaml
    /// </summary>
    public partial class wdwReportEmployeeTimeDetail : Window
    {

        #region "Constructor Logic"
        /// <summary>
        /// Zero means no fixed employee, so the employee picker is shown and used.
        /// </summary>
        int _EmployeeID=0;
        public wdwReportEmployeeTimeDetail(int employeeID)
        {
            _EmployeeID = employeeID;
            Initialize();
        }

        public wdwReportEmployeeTimeDetail()
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors call this, so _EmployeeID must already be set when it runs.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            this.cboJob.ItemsSource = Job.GetLookup();
            this.cboJob.DisplayMemberPath = "Name";
            this.cboJob.SelectedValuePath = "ID";

            this.cboPayType.ItemsSource = PayType.GetLookup();
            this.cboPayType.DisplayMemberPath = "Name";
            this.cboPayType.SelectedValuePath = "ID";

            this.cboWorkGroup.ItemsSource = Department.GetListEnabled();
            this.cboWorkGroup.DisplayMemberPath = "Name";
            this.cboWorkGroup.SelectedValuePath = "ID";

            if (_EmployeeID == 0)
            {
                txtLabelEmployee.Visibility = Visibility.Visible;
                cboEmployee.Visibility = Visibility.Visible;

                this.cboEmployee.ItemsSource = Employee.GetListEnabled();
                this.cboEmployee.DisplayMemberPath = "NameFirstLast";
                this.cboEmployee.SelectedValuePath = "ID";
            }
            else
            {
                txtLabelEmployee.Visibility = Visibility.Hidden;
                cboEmployee.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region "Data Methods"

        private void BindData(EmployeeTimeQuery query)
        {
            // Reset runs before each search so the data source and parameters from an earlier run
            // are cleared first.
            rvReportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource dsReportEmployeeTime = new Microsoft.Reporting.WinForms.ReportDataSource();
            dsReportEmployeeTime.Name = "EmployeeTimePunch_EmployeeTime";
            // The sort is set here, so whatever SortExpression the caller gave is overwritten.
            query.SortExpression = "Employee.LastName, Employee.FirstName, EmployeeTime.TimeIN";
            dsReportEmployeeTime.Value = EmployeeTime.GetList(query);
            rvReportViewer.LocalReport.DataSources.Add(dsReportEmployeeTime);
            rvReportViewer.LocalReport.ReportEmbeddedResource = "EmployeeTimePunch.Reports.rptEmployeeTimeDetail.rdlc";

            Microsoft.Reporting.WinForms.ReportParameter[] ReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[6];
            string Period = "";
            // An empty picker gives DateTime.MinValue, whose Year is 1, so an unset start date
            // adds nothing.
            if (query.TimeInStart.Year > 1) Period = query.TimeInStart.ToShortDateString();
            Period += " - ";
            // An unset end date plus one day is still in year 1, so it is skipped. A set date goes
            // back one second, from the next midnight to the chosen day.
            if (query.TimeOutEnd.Year > 1) Period += query.TimeOutEnd.AddSeconds(-1).ToShortDateString();
            // With neither date set, Period is only " - ", which is three characters long, so it
            // is blanked out.
            if (Period.Length<5) Period="";
            ReportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("Period", Period, true);
            // The report shows the combo box text, which is blank when nothing is picked.
            ReportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("Employee", this.cboEmployee.Text, true);
            ReportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("WorkGroup", this.cboWorkGroup.Text, true);
            ReportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("Job", this.cboJob.Text , true);
            ReportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("PayType", this.cboPayType.Text , true);
            if (chkIncludeNotes.IsChecked == true)
            {
                ReportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("IncludeNotes", "false", true); ;
            }
            else 
            {
                ReportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("IncludeNotes", "true", true); ;
            }
            this.rvReportViewer.LocalReport.SetParameters(ReportParameters);
            rvReportViewer.RefreshReport();
        }
        #endregion

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            EmployeeTimeQuery query = new EmployeeTimeQuery();
            query.TimeInStart = this.dpStartDate.SelectedDate.GetValueOrDefault();
            // This is the bound after the last selected day, and BindData turns it back into that
            // day for the heading.
            query.TimeOutEnd = this.dpEndDate.SelectedDate.GetValueOrDefault().AddDays(1);
            // A fixed employee from the constructor takes priority, and the combo box is ignored.
            if (_EmployeeID > 0)
            {
                query.EmployeeTime.EmployeeID = _EmployeeID;
            }
            else
            {
                if (cboEmployee.SelectedValue != null) query.EmployeeTime.EmployeeID = (int)this.cboEmployee.SelectedValue;
            }
            if (cboWorkGroup.SelectedValue != null) query.EmployeeTime.DepartmentID = (int)this.cboWorkGroup.SelectedValue;
            if (cboJob.SelectedValue != null) query.EmployeeTime.JobID = (int)this.cboJob.SelectedValue;
            if (cboPayType.SelectedValue != null) query.EmployeeTime.PayTypeID = (int)this.cboPayType.SelectedValue;
            BindData(query);
        }
    }
}
