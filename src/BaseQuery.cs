/// <summary>
/// Summary description for BaseQuery
/// </summary>
public abstract class BaseQuery
{
    #region Fields
    /// <summary>
    /// Starts empty rather than null, so derived ORDER BY builders can read its Length directly.
    /// </summary>
    string _SortExpression = "";
    #endregion

    #region Properties
    public string SortExpression
    {
        get
        {
            return _SortExpression;
        }
        set
        {
            _SortExpression = value;
        }
    }
    #endregion
}
