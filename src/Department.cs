using System.Linq;

/// <summary>
/// Contains information about a single department.
/// </summary>
public partial class Department : BaseBusinessObject
{
    #region Fields
    int _id = -1;
    string _department;
    bool _disabled;
    #endregion


    /// <summary>
    /// Gets and sets the ID of this Department. If this Department was not read from
    /// the database, -1 is returned.
    /// </summary>
    public int ID
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    /// <summary>
    /// Gets and sets the Department Name of this Department.
    /// </summary>
    public string Name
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

    /// <summary>
    /// Gets and sets the Disabled Flag of this Department.
    /// </summary>
    public bool Disabled
    {
        get
        {
            return _disabled;
        }
        set
        {
            _disabled = value;
        }
    }
}
