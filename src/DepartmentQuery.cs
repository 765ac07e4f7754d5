using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Linq;

/// <summary>
/// Contains functionality for querying the system find matching Departments.
/// </summary>
public class DepartmentQuery : BaseQuery
{
    #region Constructors

    public DepartmentQuery()
    {
    }

    /// <summary>
    /// Construct the Department query with its sort expression filled. For example pass
    /// the following 1) Department ASC, Department DESC, Department IN(Sales, Marketing, Engineering) DESC
    /// </summary>
    /// <param name="sortExpression">Comma separated sort expression. See Method summary for more information.</param>
    public DepartmentQuery(string sortExpression)
    {
        SortExpression = sortExpression;
    }

    #endregion

    #region Fields

    private bool _QueryDisabled;

    private Department _department = new Department();
    #endregion

    #region Properties

    public Department Department
    {
        get
        {
            return _department;
        }
        set
        {
            _department = value;
        }
    }
    public bool QueryDisabled
    {
        get
        {
            return _QueryDisabled;
        }
        set
        {
            _QueryDisabled = value;
        }
    }

    public string SqlOrderByClause
    {
        get
        {
            string result;
            if (SortExpression.Length > 0)
            {
                result = string.Format("ORDER BY {0}", SortExpression);
            }
            else
                result = "";
            return result;
        }
    }

    // Used to fill the ... WHERE... section of the query
    public string SqlWhereClause
    {
        get
        {
            StringBuilder sb = new StringBuilder();

            if (Department.ID > 0)
            {
                sb.Append(" AND department.ID LIKE @departmentID ");
            }
            if (Department.Name != null && Department.Name.Length > 0)
            {
                sb.Append(" AND department.department LIKE @departmentdepartment ");
            }
            if (QueryDisabled)
            {
                sb.Append(" AND department.Disabled LIKE @departmentDisabled ");
            }

            return sb.ToString();
        }
    }

    // Create the parameters for the SQL command
    public ArrayList SqlParameters
    {
        get
        {
            OleDbParameter p = null;
            ArrayList result = new ArrayList();

            if (Department.ID > 0)
            {
                p = new OleDbParameter("@departmentID", Department.ID);
                result.Add(p);
            }
            if (Department.Name != null && Department.Name.Length > 0)
            {
                p = new OleDbParameter("@departmentdepartment", Department.Name);
                result.Add(p);
            }
            if (QueryDisabled)
            {
                p = new OleDbParameter("@departmentDisabled", Department.Disabled);
                result.Add(p);
            }

            return result;
        }
    }
    #endregion
}
