/*
 * Holds optional search criteria for employees and turns them into a WHERE fragment, a matching
 * parameter list and an ORDER BY clause for EmployeeDAO.GetList. The criteria are the fields of an
 * Employee template: a field set to a positive number or a non-empty string adds one LIKE
 * condition. Disabled is filtered only when QueryDisabled is true. SqlWhereClause and
 * SqlParameters test the same conditions in the same order, so the nth placeholder pairs with the
 * nth positional parameter.
 */
using System.Collections;
using System.Data.OleDb;
using System.Text;

public class EmployeeQuery : BaseQuery 
{
  /// <summary>
  /// Disabled is a bool with no unset value, so this flag decides whether Employee.Disabled is used
  /// as a filter at all.
  /// </summary>
  private bool _QueryDisabled;
  /// <summary>
  /// Starts as a new Employee, so only fields that its constructor leaves positive or non-empty
  /// filter before the caller sets any.
  /// </summary>
  private Employee _Employee = new Employee();

  public EmployeeQuery()
  {
  }

  public EmployeeQuery(string sortExpression)
  {
    this.SortExpression = sortExpression;
  }

  public Employee Employee
  {
    get
    {
      return this._Employee;
    }
    set
    {
      this._Employee = value;
    }
  }

  public bool QueryDisabled
  {
    get
    {
      return this._QueryDisabled;
    }
    set
    {
      this._QueryDisabled = value;
    }
  }

  public string SqlOrderByClause
  {
    get
    {
      // The sort text is inserted into the SQL as given. An empty expression yields an empty
      // string, so GetList appends nothing after the WHERE clause.
      if (this.SortExpression.Length > 0)
        return string.Format("ORDER BY {0}", this.SortExpression);
      return "";
    }
  }

  public string SqlWhereClause
  {
    get
    {
      StringBuilder stringBuilder = new StringBuilder();
      // Each fragment starts with AND to follow GetList's "Where 1 =1" and ends with a space, so
      // the next fragment or ORDER BY stays separate. No wildcards are added here, so any partial
      // matching depends on wildcard characters inside the value itself.
      if (this.Employee.ID > 0)
        stringBuilder.Append(" AND Employee.ID LIKE @EmployeeID ");
      if (this.Employee.DepartmentID > 0)
        stringBuilder.Append(" AND Employee.DepartmentID LIKE @EmployeeDepartmentID ");
      if (this.Employee.FirstName != null && this.Employee.FirstName.Length > 0)
        stringBuilder.Append(" AND Employee.FirstName LIKE @EmployeeFirstName ");
      if (this.Employee.EmployeeCompanyID != null && this.Employee.EmployeeCompanyID.Length > 0)
        stringBuilder.Append(" AND Employee.EmployeeCompanyID LIKE @EmployeeEmployeeCompanyID ");
      if (this.Employee.LastName != null && this.Employee.LastName.Length > 0)
        stringBuilder.Append(" AND Employee.LastName LIKE @EmployeeLastName ");
      if (this.Employee.HourlyPayRate > 0.0)
        stringBuilder.Append(" AND Employee.HourlyPayRate LIKE @EmployeeHourlyPayRate ");
      if (this.Employee.OTHourlyPayRate > 0.0)
        stringBuilder.Append(" AND Employee.OTHourlyPayRate LIKE @EmployeeOTHourlyPayRate ");
      if (this.Employee.PIN != null && this.Employee.PIN.Length > 0)
        stringBuilder.Append(" AND Employee.PIN LIKE @EmployeePIN ");
      if (this.QueryDisabled)
        stringBuilder.Append(" AND Employee.Disabled LIKE @EmployeeDisabled ");
      return stringBuilder.ToString();
    }
  }

  public ArrayList SqlParameters
  {
    get
    {
      OleDbParameter oleDbParameter = null;
      ArrayList arrayList = new ArrayList();
      // This must stay in step with SqlWhereClause. Adding, removing or reordering a check in one
      // without the other shifts every later positional parameter.
      if (this.Employee.ID > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeID", this.Employee.ID);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.DepartmentID > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeDepartmentID", this.Employee.DepartmentID);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.FirstName != null && this.Employee.FirstName.Length > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeFirstName", this.Employee.FirstName);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.EmployeeCompanyID != null && this.Employee.EmployeeCompanyID.Length > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeEmployeeCompanyID", this.Employee.EmployeeCompanyID);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.LastName != null && this.Employee.LastName.Length > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeLastName", this.Employee.LastName);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.HourlyPayRate > 0.0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeHourlyPayRate", this.Employee.HourlyPayRate);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.OTHourlyPayRate > 0.0)
      {
        oleDbParameter = new OleDbParameter("@EmployeeOTHourlyPayRate", this.Employee.OTHourlyPayRate);
        arrayList.Add(oleDbParameter);
      }
      if (this.Employee.PIN != null && this.Employee.PIN.Length > 0)
      {
        oleDbParameter = new OleDbParameter("@EmployeePIN", this.Employee.PIN);
        arrayList.Add(oleDbParameter);
      }
      if (this.QueryDisabled)
      {
        // The matched value comes from Employee.Disabled, so with QueryDisabled set, that field
        // chooses which Disabled state is selected.
        oleDbParameter = new OleDbParameter("@EmployeeDisabled", this.Employee.Disabled);
        arrayList.Add(oleDbParameter);
      }
      return arrayList;
    }
  }
}
