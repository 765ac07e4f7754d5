/*
 * Builds the filter, sort and parameters that PayTypeDAO.GetList appends to its SELECT.
 * SqlWhereClause and SqlParameters test the same three conditions in the same order, so each AND
 * fragment lines up with the parameter that OLE DB binds to it by position.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Text;

public class PayTypeQuery : BaseQuery
{

    private bool _QueryDisabled;
    /// <summary>
    /// Holds the filter values; starts as a fresh PayType.
    /// </summary>
    private PayType _PayType = new PayType();

    public PayTypeQuery()
    {
    }

    public PayTypeQuery(string sortExpression)
    {
        SortExpression = sortExpression;
    }

    public PayType PayType
    {
        get
        {
            return _PayType;
        }
        set
        {
            _PayType = value;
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
            // With SortExpression "PayType.PayType DESC" this returns "ORDER BY PayType.PayType
            // DESC"; an empty expression adds no sort.
            if (SortExpression.Length > 0)
            {
                return String.Format("ORDER BY {0}", SortExpression);
            }
            else
            { return ""; }
        }
    }

    public string SqlWhereClause
    {
        get
        {
            StringBuilder sb = new StringBuilder();

            // Only a positive ID filters, so 0 or -1 adds nothing. Example: Name "Cash" with
            // QueryDisabled false gives one fragment on PayType.PayType and one matching
            // parameter.
            if (PayType.ID > 0)
            {
                sb.Append(" AND PayType.ID LIKE @PayTypeID ");
            }

            if (PayType.Name != null && PayType.Name.Length > 0)
            {
                sb.Append(" AND PayType.PayType LIKE @PayTypePayType ");
            }

            // Disabled is filtered only when QueryDisabled is set; rows must then match
            // PayType.Disabled, including a value of false.
            if (QueryDisabled)
            {
                sb.Append(" AND PayType.Disabled LIKE @PayTypeDisabled ");
            }

            return sb.ToString();
        }
    }

    public ArrayList SqlParameters
    {
        get
        {
            OleDbParameter parameter = null;
            ArrayList list = new ArrayList();

            // These checks must stay identical to SqlWhereClause, or fragments and parameters fall
            // out of step.
            if (PayType.ID > 0)
            {
                parameter = new OleDbParameter("@PayTypeID", PayType.ID);
                list.Add(parameter);
            }

            if (PayType.Name != null && PayType.Name.Length > 0)
            {
                parameter = new OleDbParameter("@PayTypePayType", PayType.Name);
                list.Add(parameter);
            }

            if (QueryDisabled)
            {
                parameter = new OleDbParameter("@PayTypeDisabled", PayType.Disabled);
                list.Add(parameter);
            }

            return list;
        }
    }



}
