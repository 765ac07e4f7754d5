using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The report definitions (src/EmployeeTimePunch/Reports/*.rdlc, copied to Reports/ in the output) against
/// what their windows hand the ReportViewer: the data set name, the parameters, and the class of the rows.
/// </summary>
public class ReportDefinitionTests
{
    private static readonly XNamespace Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";
    private static readonly XNamespace Rd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";
    private const string Five = "Period,Employee,WorkGroup,Job,PayType";
    private const string Six = Five + ",IncludeNotes";

    [Theory]
    [InlineData("rptEmployeeList.rdlc", "EmployeeTimePunch_Employee", "", typeof(Employee))]
    [InlineData("rptEmployeeTimeDetail.rdlc", "EmployeeTimePunch_EmployeeTime", Six, typeof(EmployeeTime))]
    [InlineData("rptEmployeeTimeSummary.rdlc", "EmployeeTimePunch_EmployeeTime", Five, typeof(EmployeeTime))]
    [InlineData("rptEmployeeTimePayDetail.rdlc", "EmployeeTimePunch_EmployeeTime", Six, typeof(EmployeeTime))]
    [InlineData("rptEmployeeTimePayDetailByWrkGrpJob.rdlc", "EmployeeTimePunch_EmployeeTime", Six, typeof(EmployeeTime))]
    [InlineData("rptEmployeeTimePaySummary.rdlc", "EmployeeTimePunch_EmployeeTime", Five, typeof(EmployeeTime))]
    [InlineData("rptEmployeeJobDepartmentTimePaySummary.rdlc", "EmployeeTimePunch_EmployeeTime", Five, typeof(EmployeeTime))]
    public void ReportDefinitionMatchesItsWindowAndRowClass(string file, string dataSetName, string parameters, Type rowClass)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Reports", file);
        string text = File.ReadAllText(path);
        XDocument report = XDocument.Parse(text); // throws unless well-formed
        Assert.Equal(Rdl + "Report", report.Root.Name);

        // The data set the window fills, and every data region bound to it.
        XElement dataSet = Assert.Single(report.Descendants(Rdl + "DataSet"));
        Assert.Equal(dataSetName, (string)dataSet.Attribute("Name"));
        Assert.All(report.Descendants(Rdl + "DataSetName"), e => Assert.Equal(dataSetName, e.Value));

        // Exactly the parameters the window sets, each shown somewhere (the header).
        string[] passed = parameters.Split(',', StringSplitOptions.RemoveEmptyEntries);
        IEnumerable<string> declared = report.Descendants(Rdl + "ReportParameter").Select(p => (string)p.Attribute("Name"));
        Assert.Equal(passed.OrderBy(n => n), declared.OrderBy(n => n));
        Assert.All(passed, p => Assert.Contains("Parameters!" + p + ".Value", text));
        // The viewer takes a parameter with no prompt as read-only and refuses SetParameters on it.
        Assert.All(report.Descendants(Rdl + "ReportParameter"),
            p => Assert.False(string.IsNullOrWhiteSpace((string)p.Element(Rdl + "Prompt")), file + ": " + (string)p.Attribute("Name") + " has no Prompt"));

        // Each field reads a public property of the row class, of the type it declares.
        var fieldTypes = new Dictionary<string, Type>();
        foreach (XElement field in dataSet.Descendants(Rdl + "Field"))
        {
            string name = (string)field.Attribute("Name");
            string dataField = (string)field.Element(Rdl + "DataField");
            PropertyInfo property = dataField == null ? null : rowClass.GetProperty(dataField);
            Assert.True(property != null, $"{file}: field {name} reads {rowClass.Name}.{dataField}, which does not exist");
            Assert.Equal(property.PropertyType.FullName, (string)field.Element(Rd + "TypeName"));
            fieldTypes[name] = property.PropertyType;
        }

        // Expressions name declared fields, and Fields!X.Value.Y a property of field X's type.
        foreach (Match m in Regex.Matches(text, @"Fields!(\w+)\.Value(?:\.(\w+))?"))
        {
            string name = m.Groups[1].Value;
            Assert.True(fieldTypes.ContainsKey(name), $"{file}: {m.Value} names no declared field");
            if (m.Groups[2].Success)
            {
                Assert.True(fieldTypes[name].GetProperty(m.Groups[2].Value) != null,
                    $"{file}: {m.Value}: {fieldTypes[name].Name} has no property {m.Groups[2].Value}");
            }
        }
    }
}
