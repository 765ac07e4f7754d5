/*
 * Builds the optional filters, their parameters and the ORDER BY text that JobDAO.GetList appends
 * to its select. A filter is added only for a positive Job ID, for a non-empty name, or when
 * QueryDisabled is set. SqlWhereClause and SqlParameters test the same conditions in the same
 * order, which positional binding requires.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Text;

public class JobQuery : BaseQuery
{
	Boolean _QueryDisabled;

	public JobQuery()
	{
	}
	public JobQuery(String sortExpression)
	{
		SortExpression = sortExpression;
	}
	Job _Job = new Job();
	public Job Job
	{
		get { return _Job; }
		set { _Job = value; }
	}

	public Boolean QueryDisabled
	{
		get { return _QueryDisabled; }
		set { _QueryDisabled = value; }
	}



	#region SQL
	public String SqlOrderByClause
	{
		get
		{
			// SortExpression is inserted as it stands, so "Job.Job" gives "ORDER BY Job.Job", and
			// an empty expression gives no ordering.
			if (SortExpression.Length > 0)
			{
				return string.Format("ORDER BY {0}", SortExpression);
			}
			return "";
		}
	}
	public String SqlWhereClause
	{
		get
		{
			StringBuilder sb = new StringBuilder();

			if (Job.ID > 0)
			{
				sb.Append(" AND Job.ID LIKE @JobID ");
			}
			if (Job.Name != null && Job.Name.Length > 0)
			{
				sb.Append(" AND Job.Job LIKE @JobJob ");
			}
			// A Boolean Disabled field has no unset value, so QueryDisabled decides whether
			// Job.Disabled filters at all.
			if (QueryDisabled == true)
			{
				sb.Append(" AND Job.Disabled LIKE @JobDisabled ");
			}
			return sb.ToString();
		}
	}
	public ArrayList SqlParameters
	{
		get
		{
			OleDbParameter p = null;
			ArrayList parameterList = new ArrayList();
			if (Job.ID > 0)
			{
				p = new OleDbParameter("@JobID", Job.ID);
				parameterList.Add(p);
			}
			if (Job.Name != null && Job.Name.Length > 0)
			{
				p = new OleDbParameter("@JobJob", Job.Name);
				parameterList.Add(p);
			}
			if (QueryDisabled == true)
			{
				p = new OleDbParameter("@JobDisabled", Job.Disabled);
				parameterList.Add(p);
			}
			return parameterList;
		}
	}
	#endregion
}
