/*
 * Reads and writes Job rows through BaseDAO's static helpers and maps the JobID, JobJob and
 * JobDisabled aliases to Job objects. EmployeeTimeDAO also calls GetFromReader on its joined rows,
 * so these aliases must stay in step with that SQL. Load and GetList keep their reader in the
 * shared DataReader and close it before returning. Save inserts when the ID is -1 and updates
 * otherwise.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;

internal class JobDAO : BaseDAO
{

	public const String sqlSelectList = "Job.ID As JobID, Job.Job as JobJob, Job.Disabled as JobDisabled ";
	public const String sqlGroupByList = "Job.ID, Job.Job, Job.Disabled ";

	#region Factory Methods

	/// <summary>
	/// A NULL ID or Disabled value, such as a LEFT JOIN with no matching job produces, becomes 0
	/// and false, and a NULL name stays null.
	/// </summary>
	internal protected static Job GetFromReader(OleDbDataReader reader)
	{
		Job j = new Job();
		j.ID = (reader.GetValue(reader.GetOrdinal("JobID")) as int?) ?? default(int);
		j.Name = reader.GetValue(reader.GetOrdinal("JobJob")) as String;
		j.Disabled = (reader.GetValue(reader.GetOrdinal("JobDisabled")) as Boolean?) ?? default(Boolean);
		return j;
	}


	internal protected static Job Load(int id)
	{
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = new OleDbParameter("@ID", id);
		parameterList.Add(p);
		DataReader = ExecuteReader("SELECT " + sqlSelectList + "FROM Job Where Job.ID = @ID", parameterList);

		Job item = null;
		// Only the first row is read, and the method returns null when no job has this ID.
		if (DataReader.Read())
		{
			item = GetFromReader(DataReader);
		}
		if (DataReader != null && DataReader.IsClosed == false)
		{
			DataReader.Close();
		}
		return item;
	}

	internal protected static ObservableCollection<Job> GetList(JobQuery query)
	{
		ObservableCollection<Job> collection = new ObservableCollection<Job>();
		StringBuilder sb = new StringBuilder();
		// The Where 1 =1 lets JobQuery's fragments, each starting with AND, be appended whether or
		// not any are present.
		sb.Append("SELECT " + sqlSelectList + "FROM Job Where 1 =1 ");
		sb.Append(query.SqlWhereClause);
		sb.Append(query.SqlOrderByClause);
		// The query supplies both the fragments and their parameters, and OleDb binds by position,
		// so both must come in the same order.
		DataReader = ExecuteReader(sb.ToString(), query.SqlParameters);
		while (DataReader.Read())
		{
			Job item = GetFromReader(DataReader);
			collection.Add(item);
		}
		if (DataReader != null && DataReader.IsClosed == false)
		{
			DataReader.Close();
		}
		return collection;
	}
	#endregion

	internal protected static Job Save(Job item)
	{
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = null;
		p = new OleDbParameter("@Job", OleDbType.VarWChar, 100);
		if (item.Name != null && item.Name.Length > 0)
		{
			p.Value = item.Name;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@Disabled", OleDbType.Boolean);
		// Disabled is always sent as a value, so false is stored as false rather than NULL.
		if (true)
		{
			p.Value = item.Disabled;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		if (item.ID == -1) //new
		{
			const string insertStatement = "INSERT INTO Job (Job, Disabled ) " +
										  "Values(@Job, @Disabled ) ";
			item.ID = ExecuteInsert(insertStatement, parameterList);
		}
		else // old
		{
			// @ID is added last because it is the last placeholder in the UPDATE text.
			p = new OleDbParameter("@ID", OleDbType.Numeric);
			p.Value = item.ID;
			parameterList.Add(p);

			const string updateStatement = "Update Job Set Job = @Job, Disabled = @Disabled Where ID = @ID";
			ExecuteNonQuery(updateStatement, parameterList);
		}
		return item;
	}

	internal protected static Boolean Delete(int id)
	{
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = new OleDbParameter("@ID", OleDbType.Numeric);
		p.Value = id;
		parameterList.Add(p);

		ExecuteNonQuery("Delete from Job where ID = @ID", parameterList);
		return true;
	}

}
