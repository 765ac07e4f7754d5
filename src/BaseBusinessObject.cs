using System;

/// <summary>
/// Summary description for BaseBusinessObject
/// </summary>
// Serializable so that reports can read it as a nested object (Fields!Job.Value.Name).
[Serializable]
public class BaseBusinessObject
{
    public BaseBusinessObject()
    {
    }

    private DateTime _lastEditDateTime;

    public DateTime LastEditDateTime
    {
        get
        {
            return _lastEditDateTime;
        }

        set
        {
            _lastEditDateTime = value;
        }
    }

    protected static string CurrentUserName
    {
        get
        {
            return Environment.UserName;
        }
    }

    protected static string CurrentMachineName
    {
        get
        {
            return Environment.MachineName;
        }
    }

}
