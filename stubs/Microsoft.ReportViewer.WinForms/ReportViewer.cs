/*
 * Stand-in for the report renderer, the ReportViewer for WinForms
 * (Microsoft.ReportingServices.ReportViewerControl.Winforms), which the package registry here does
 * not serve. ReportViewer keeps the local report it is given (data sources, the embedded report
 * definition's name and the parameters) and draws nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
        }

        public LocalReport LocalReport { get; private set; }

        public void Reset()
        {
            LocalReport = new LocalReport();
        }

        public void RefreshReport()
        {
            Invalidate();
        }
    }

    public class LocalReport
    {
        public LocalReport()
        {
            DataSources = new Collection<ReportDataSource>();
            Parameters = new List<ReportParameter>();
        }

        public Collection<ReportDataSource> DataSources { get; private set; }

        public string ReportEmbeddedResource { get; set; }

        public List<ReportParameter> Parameters { get; private set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            Parameters.AddRange(parameters);
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Value = value;
            Visible = visible;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public bool Visible { get; private set; }
    }
}
