/*
 * Reads and writes EmployeeTime rows through static helpers inherited from BaseDAO, and turns
 * column aliases into objects. Load and GetList run one wide joined query. From each row they
 * build the time record and also its Employee, Job, PayType and Department, using each DAO's
 * GetFromReader, so the SQL aliases must match the names those readers look up. Each method stores
 * its reader in the shared static DataReader and closes it before returning, so calls must not
 * overlap. Save turns default values into NULL and inserts or updates depending on whether the ID
 * is -1. OleDb binds parameters by position, so parameter order always follows placeholder order
 * in the SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;

internal class EmployeeTimeDAO : BaseDAO
{

	/// <summary>
	/// Every column gets an EmployeeTime prefix so it stays distinct from the same-named Employee
	/// columns in joined rows. GetFromReader looks up exactly these aliases, so renaming one here
	/// means renaming it there too. GetList repeats this same text inline, so any edit must be made
	/// in both places.
	/// </summary>
	public const String sqlSelectList = "EmployeeTime.ID As EmployeeTimeID, EmployeeTime.EmployeeID As EmployeeTimeEmployeeID, EmployeeTime.JobID As EmployeeTimeJobID, EmployeeTime.PayTypeID As EmployeeTimePayTypeID, EmployeeTime.DepartmentID As EmployeeTimeDepartmentID, EmployeeTime.FirstName as EmployeeTimeFirstName, EmployeeTime.EmployeeCompanyID as EmployeeTimeEmployeeCompanyID, EmployeeTime.LastName as EmployeeTimeLastName, EmployeeTime.HourlyPayRate as EmployeeTimeHourlyPayRate, EmployeeTime.OTHourlyPayRate as EmployeeTimeOTHourlyPayRate, EmployeeTime.Comment as EmployeeTimeComment, EmployeeTime.TimeIn as EmployeeTimeTimeIn, EmployeeTime.TimeOut as EmployeeTimeTimeOut, EmployeeTime.RegularHours as EmployeeTimeRegularHours, EmployeeTime.OTHours as EmployeeTimeOTHours, EmployeeTime.LastComputerEdit as EmployeeTimeLastComputerEdit, EmployeeTime.LastUserEdit as EmployeeTimeLastUserEdit, EmployeeTime.LastEditDateTime as EmployeeTimeLastEditDateTime ";
	public const String sqlGroupByList = "EmployeeTime.ID, EmployeeTime.EmployeeID, EmployeeTime.JobID, EmployeeTime.PayTypeID, EmployeeTime.DepartmentID, EmployeeTime.FirstName, EmployeeTime.EmployeeCompanyID, EmployeeTime.LastName, EmployeeTime.HourlyPayRate, EmployeeTime.OTHourlyPayRate, EmployeeTime.Comment, EmployeeTime.TimeIn, EmployeeTime.TimeOut, EmployeeTime.RegularHours, EmployeeTime.OTHours, Employee.LastComputerEdit, EmployeeTime.LastUserEdit, EmployeeTime.LastEditDateTime ";

	#region Factory Methods

	/// <summary>
	/// Maps one reader row to an EmployeeTime by alias, so it works on any row that includes these
	/// aliases, such as the wide joined rows of Load and GetList. A NULL column arrives as
	/// DBNull.Value, which the as cast turns into null and the ?? operator turns into 0, 0.0 or
	/// DateTime.MinValue, while strings stay null. The as cast also yields null for a boxed value
	/// of another type, so a column returned as Int16 or Decimal would read as 0 as well.
	/// </summary>
	internal protected static EmployeeTime GetFromReader(OleDbDataReader reader)
	{
		EmployeeTime e = new EmployeeTime();
		e.ID = (reader.GetValue(reader.GetOrdinal("EmployeeTimeID")) as int?) ?? default(int);
		e.EmployeeID = (reader.GetValue(reader.GetOrdinal("EmployeeTimeEmployeeID")) as int?) ?? default(int);
		e.JobID = (reader.GetValue(reader.GetOrdinal("EmployeeTimeJobID")) as int?) ?? default(int);
		e.PayTypeID = (reader.GetValue(reader.GetOrdinal("EmployeeTimePayTypeID")) as int?) ?? default(int);
		e.DepartmentID = (reader.GetValue(reader.GetOrdinal("EmployeeTimeDepartmentID")) as int?) ?? default(int);
		e.FirstName = reader.GetValue(reader.GetOrdinal("EmployeeTimeFirstName")) as String;
		e.EmployeeCompanyID = reader.GetValue(reader.GetOrdinal("EmployeeTimeEmployeeCompanyID")) as String;
		e.LastName = reader.GetValue(reader.GetOrdinal("EmployeeTimeLastName")) as String;
		e.HourlyPayRate = (reader.GetValue(reader.GetOrdinal("EmployeeTimeHourlyPayRate")) as Double?) ?? default(Double);
		e.OTHourlyPayRate = (reader.GetValue(reader.GetOrdinal("EmployeeTimeOTHourlyPayRate")) as Double?) ?? default(Double);
		e.Comment = reader.GetValue(reader.GetOrdinal("EmployeeTimeComment")) as String;
		// default(DateTime) has Year 1, and Save's Year > 1 checks write that back as NULL, so a
		// NULL time survives a load-and-save round trip.
		e.TimeIn = (reader.GetValue(reader.GetOrdinal("EmployeeTimeTimeIn")) as DateTime?) ?? default(DateTime);
		e.TimeOut = (reader.GetValue(reader.GetOrdinal("EmployeeTimeTimeOut")) as DateTime?) ?? default(DateTime);
		e.RegularHours = (reader.GetValue(reader.GetOrdinal("EmployeeTimeRegularHours")) as Double?) ?? default(Double);
		e.OTHours = (reader.GetValue(reader.GetOrdinal("EmployeeTimeOTHours")) as Double?) ?? default(Double);
		e.LastComputerEdit = reader.GetValue(reader.GetOrdinal("EmployeeTimeLastComputerEdit")) as String;
		e.LastUserEdit = reader.GetValue(reader.GetOrdinal("EmployeeTimeLastUserEdit")) as String;
		e.LastEditDateTime = (reader.GetValue(reader.GetOrdinal("EmployeeTimeLastEditDateTime")) as DateTime?) ?? default(DateTime);
		return e;
	}


	/// <summary>
	/// Fetches one time record by ID along with its employee, job, pay type and department. It also
	/// returns that employee's summed regular hours for the day starting at dayStartTime and the
	/// week starting at weekStartTime. It returns null when nothing matches, and that includes a
	/// time record whose EmployeeID has no Employee row, because EmployeeTime is joined with INNER
	/// JOIN.
	/// </summary>
	internal protected static EmployeeTime Load(int id, DateTime dayStartTime, DateTime weekStartTime)
	{
		OleDbParameter p = null;
		ArrayList parameterList = new ArrayList();
		// OleDb matches parameters by position, so these five are added in the order their
		// placeholders appear in the SQL: the two day bounds, then the two week bounds, then the
		// ID used in the final WHERE.
		p = new OleDbParameter("@DayTimeTimeINStart", dayStartTime);
		parameterList.Add(p);
		// Both windows are half-open, meaning TimeIn >= start and TimeIn < start plus one day (or
		// seven days). For example, with dayStartTime at Monday 00:00 the window ends at Tuesday
		// 00:00, so a TimeIn of exactly Tuesday 00:00 counts toward Tuesday, not Monday.
		p = new OleDbParameter("@DayTimeTimeINEnd", dayStartTime.AddDays(1));
		parameterList.Add(p);
		p = new OleDbParameter("@WeekTimeTimeINStart", weekStartTime);
		parameterList.Add(p);
		p = new OleDbParameter("@WeekTimeTimeINEnd", weekStartTime.AddDays(7));
		parameterList.Add(p);
		p = new OleDbParameter("@ID", id);
		parameterList.Add(p);
		// The DayTime and WeekTime subqueries sum RegularHours per employee over every
		// EmployeeTime row in each window, not just the row being loaded. They are LEFT JOINed, so
		// an employee with no hours in a window still gets a row, with NULL sums. The row carries
		// those sums as EmployeeRegularHoursDaily and EmployeeRegularHoursWeekly next to the
		// aliases the other DAOs read. A missing or NULL job, pay type or department key gives
		// NULL columns rather than dropping the row.
		DataReader = ExecuteReader("SELECT " + sqlSelectList + ", DayTime.SumOfRegularHours AS EmployeeRegularHoursDaily, WeekTime.SumOfRegularHours AS EmployeeRegularHoursWeekly " + ", Employee.ID As EmployeeID, Employee.CurrentEmployeeTimeID as EmployeeCurrentEmployeeTimeID, Employee.DepartmentID as EmployeeDepartmentID, Employee.FirstName as EmployeeFirstName, Employee.EmployeeCompanyID as EmployeeEmployeeCompanyID, Employee.LastName as EmployeeLastName, Employee.Address as EmployeeAddress, Employee.City as EmployeeCity, Employee.State as EmployeeState, Employee.Zip as EmployeeZip, Employee.MobilePhone as EmployeeMobilePhone, Employee.HomePhone as EmployeeHomePhone, Employee.SSN as EmployeeSSN, Employee.Email as EmployeeEmail, Employee.HireDate as EmployeeHireDate, Employee.BirthDate as EmployeeBirthDate, Employee.Comment as EmployeeComment, Employee.HourlyPayRate as EmployeeHourlyPayRate, Employee.OTHourlyPayRate as EmployeeOTHourlyPayRate, Employee.PIN as EmployeePIN, Employee.Disabled as EmployeeDisabled " + ", Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled " + ", Job.ID As JobID, Job.Job as JobJob, Job.Disabled as JobDisabled " + ", PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled " + " FROM (((((Employee LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @DayTimeTimeINStart And EmployeeTime.TimeIn < @DayTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS DayTime ON Employee.ID = DayTime.EmployeeID) LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @WeekTimeTimeINStart And EmployeeTime.TimeIn < @WeekTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS WeekTime ON Employee.ID = WeekTime.EmployeeID) INNER JOIN EmployeeTime ON Employee.ID = EmployeeTime.EmployeeID) LEFT JOIN Job ON EmployeeTime.JobID = Job.ID) LEFT JOIN PayType ON EmployeeTime.PayTypeID = PayType.ID) LEFT JOIN Department ON EmployeeTime.DepartmentID = Department.ID Where EmployeeTime.ID = @ID", parameterList);

		EmployeeTime item = null;
		// Only the first row is read, and item stays null when the query returns nothing.
		if (DataReader.Read())
		{
			item = GetFromReader(DataReader);

			// All four related objects come from this same row, so their readers must run before
			// the reader advances or is closed.
			item.Employee = EmployeeDAO.GetFromReader(DataReader);

			item.Job = JobDAO.GetFromReader(DataReader);

			item.PayType = PayTypeDAO.GetFromReader(DataReader);

			item.Department = DepartmentDAO.GetFromReader(DataReader);

		}
		// Closing here frees the shared DataReader before the next DAO call assigns it again.
		if (DataReader != null && DataReader.IsClosed == false)
		{
			DataReader.Close();
		}
		return item;
	}

	/// <summary>
	/// Runs the same joined query as Load but filters by the caller's query instead of an ID, and
	/// returns one EmployeeTime per row with its related objects attached. The day and week windows
	/// are the same for every row, so each item carries its employee's totals for the given day and
	/// week, not for the day of its own TimeIn. When nothing matches, it returns an empty
	/// collection.
	/// </summary>
	internal protected static ObservableCollection<EmployeeTime> GetList(EmployeeTimeQuery query, DateTime dayStartTime, DateTime weekStartTime)
	{
		ObservableCollection<EmployeeTime> collection = new ObservableCollection<EmployeeTime>();
		StringBuilder sb = new StringBuilder();
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = null;
		p = new OleDbParameter("@DayTimeTimeINStart", dayStartTime);
		parameterList.Add(p);
		p = new OleDbParameter("@DayTimeTimeINEnd", dayStartTime.AddDays(1));
		parameterList.Add(p);
		p = new OleDbParameter("@WeekTimeTimeINStart", weekStartTime);
		parameterList.Add(p);
		p = new OleDbParameter("@WeekTimeTimeINEnd", weekStartTime.AddDays(7));
		parameterList.Add(p);
		// The query's parameters go after the four window bounds because its WHERE fragments come
		// after the subqueries in the SQL text. For the same reason, the query must return its
		// parameters in the same order as its own fragments.
		parameterList.AddRange(query.SqlParameters);
		// The subqueries alias EmployeeTime as EmployeeTimeDay and EmployeeTimeWeek so their
		// references stay separate from the outer EmployeeTime table. The trailing Where 1=1 lets
		// the query's clause be a series of fragments that each begin with AND, and it still holds
		// when that clause is empty.
		sb.Append("SELECT EmployeeTime.ID As EmployeeTimeID, EmployeeTime.EmployeeID As EmployeeTimeEmployeeID, EmployeeTime.JobID As EmployeeTimeJobID, EmployeeTime.PayTypeID As EmployeeTimePayTypeID, EmployeeTime.DepartmentID As EmployeeTimeDepartmentID, EmployeeTime.FirstName as EmployeeTimeFirstName, EmployeeTime.EmployeeCompanyID as EmployeeTimeEmployeeCompanyID, EmployeeTime.LastName as EmployeeTimeLastName, EmployeeTime.HourlyPayRate as EmployeeTimeHourlyPayRate, EmployeeTime.OTHourlyPayRate as EmployeeTimeOTHourlyPayRate, EmployeeTime.Comment as EmployeeTimeComment, EmployeeTime.TimeIn as EmployeeTimeTimeIn, EmployeeTime.TimeOut as EmployeeTimeTimeOut, EmployeeTime.RegularHours as EmployeeTimeRegularHours, EmployeeTime.OTHours as EmployeeTimeOTHours, EmployeeTime.LastComputerEdit as EmployeeTimeLastComputerEdit, EmployeeTime.LastUserEdit as EmployeeTimeLastUserEdit, EmployeeTime.LastEditDateTime as EmployeeTimeLastEditDateTime , DayTime.SumOfRegularHours AS EmployeeRegularHoursDaily, WeekTime.SumOfRegularHours AS EmployeeRegularHoursWeekly , Employee.ID As EmployeeID, Employee.CurrentEmployeeTimeID as EmployeeCurrentEmployeeTimeID, Employee.DepartmentID as EmployeeDepartmentID, Employee.FirstName as EmployeeFirstName, Employee.EmployeeCompanyID as EmployeeEmployeeCompanyID, Employee.LastName as EmployeeLastName, Employee.Address as EmployeeAddress, Employee.City as EmployeeCity, Employee.State as EmployeeState, Employee.Zip as EmployeeZip, Employee.MobilePhone as EmployeeMobilePhone, Employee.HomePhone as EmployeeHomePhone, Employee.SSN as EmployeeSSN, Employee.Email as EmployeeEmail, Employee.HireDate as EmployeeHireDate, Employee.BirthDate as EmployeeBirthDate, Employee.Comment as EmployeeComment, Employee.HourlyPayRate as EmployeeHourlyPayRate, Employee.OTHourlyPayRate as EmployeeOTHourlyPayRate, Employee.PIN as EmployeePIN, Employee.Disabled as EmployeeDisabled , Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled , Job.ID As JobID, Job.Job as JobJob, Job.Disabled as JobDisabled , PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled  FROM (((((Employee LEFT JOIN (SELECT Sum(EmployeeTimeDay.RegularHours) AS SumOfRegularHours, EmployeeTimeDay.EmployeeID as EmployeeID FROM(EmployeeTime As EmployeeTimeDay) where(EmployeeTimeDay.TimeIn >= @DayTimeTimeINStart And EmployeeTimeDay.TimeIn < @DayTimeTimeINEnd) GROUP BY EmployeeTimeDay.EmployeeID) AS DayTime ON Employee.ID = DayTime.EmployeeID) LEFT JOIN (SELECT Sum(EmployeeTimeWeek.RegularHours) AS SumOfRegularHours, EmployeeTimeWeek.EmployeeID as EmployeeID FROM EmployeeTime as EmployeeTimeWeek where(EmployeeTimeWeek.TimeIn >= @WeekTimeTimeINStart And EmployeeTimeWeek.TimeIn < @WeekTimeTimeINEnd) GROUP BY EmployeeTimeWeek.EmployeeID) AS WeekTime ON Employee.ID = WeekTime.EmployeeID) INNER JOIN EmployeeTime ON Employee.ID = EmployeeTime.EmployeeID) LEFT JOIN Job ON EmployeeTime.JobID = Job.ID) LEFT JOIN PayType ON EmployeeTime.PayTypeID = PayType.ID) LEFT JOIN Department ON EmployeeTime.DepartmentID = Department.ID Where 1=1 ");
		sb.Append(query.SqlWhereClause);
		// The ORDER BY text comes straight from the query and follows the WHERE fragments, so it
		// must name columns or aliases that are valid in this select.
		sb.Append(query.SqlOrderByClause);
		DataReader = ExecuteReader(sb.ToString(), parameterList);
		while (DataReader.Read())
		{
			EmployeeTime item = GetFromReader(DataReader);

			item.Employee = EmployeeDAO.GetFromReader(DataReader);

			item.Job = JobDAO.GetFromReader(DataReader);

			item.PayType = PayTypeDAO.GetFromReader(DataReader);

			item.Department = DepartmentDAO.GetFromReader(DataReader);

			collection.Add(item);
		}
		if (DataReader != null && DataReader.IsClosed == false)
		{
			DataReader.Close();
		}
		return collection;
	}
	#endregion

	/// <summary>
	/// Counts the distinct LastComputerEdit values on time records clocked in at or after
	/// startDate. For example, rows edited from computers A, A and B after startDate give 2. In
	/// standard SQL, DISTINCT keeps a single NULL group, so records with no editing computer add
	/// one to the count.
	/// </summary>
	internal protected static int GetDistinctLastEditComputerCount (DateTime startDate)
	{
		String sql = "";
		sql += "Select count(*) from  (select distinct LastComputerEdit from EmployeeTime Where TimeIn >= @TimeINStart)";

		ArrayList parameterList = new ArrayList();
		OleDbParameter p = null;
		p = new OleDbParameter("@TimeINStart", startDate);
		parameterList.Add(p);
        return (int)ExecuteScalar(sql, parameterList);
    }


	/// <summary>
	/// Writes item back to the database, inserting when its ID is -1 and updating otherwise, and
	/// returns the same object. Parameters are built in the column order of the INSERT, which is
	/// also the SET order of the UPDATE, because binding is positional.
	/// </summary>
	internal protected static EmployeeTime Save(EmployeeTime item)
	{
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = null;
		p = new OleDbParameter("@EmployeeID", OleDbType.Integer);
		// An ID of 0 or less, including the 0 that GetFromReader produces for a NULL column, is
		// written as NULL rather than as a foreign key of 0.
		if (item.EmployeeID > 0)
		{
			p.Value = item.EmployeeID;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@JobID", OleDbType.Integer);
		if (item.JobID > 0)
		{
			p.Value = item.JobID;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@PayTypeID", OleDbType.Integer);
		if (item.PayTypeID > 0)
		{
			p.Value = item.PayTypeID;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@DepartmentID", OleDbType.Integer);
		if (item.DepartmentID > 0)
		{
			p.Value = item.DepartmentID;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@FirstName", OleDbType.VarWChar, 50);
		// Both null and empty strings are stored as NULL, so a blank name reads back as null
		// rather than as an empty string.
		if (item.FirstName != null && item.FirstName.Length > 0)
		{
			p.Value = item.FirstName;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@EmployeeCompanyID", OleDbType.VarWChar, 50);
		if (item.EmployeeCompanyID != null && item.EmployeeCompanyID.Length > 0)
		{
			p.Value = item.EmployeeCompanyID;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@LastName", OleDbType.VarWChar, 50);
		if (item.LastName != null && item.LastName.Length > 0)
		{
			p.Value = item.LastName;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@HourlyPayRate", OleDbType.Double);
		// A rate of 0 or less is sent as NULL, and GetFromReader turns that back into 0 on the
		// next load.
		if (item.HourlyPayRate > 0)
		{
			p.Value = item.HourlyPayRate;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@OTHourlyPayRate", OleDbType.Double);
		if (item.OTHourlyPayRate > 0)
		{
			p.Value = item.OTHourlyPayRate;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@Comment", OleDbType.VarWChar, 255);
		if (item.Comment != null && item.Comment.Length > 0)
		{
			p.Value = item.Comment;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@TimeIn", OleDbType.Date);
		// Year 1 is the year of default(DateTime), so an unset time is saved as NULL instead of as
		// a real date in year 1.
		if (item.TimeIn.Year > 1)
		{
			p.Value = item.TimeIn;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@TimeOut", OleDbType.Date);
		if (item.TimeOut.Year > 1)
		{
			p.Value = item.TimeOut;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@RegularHours", OleDbType.Double);
		// The condition is the constant true, so hours are always sent as values and 0 hours is
		// stored as 0, not NULL.
		if (true)
		{
			p.Value = item.RegularHours;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		p = new OleDbParameter("@OTHours", OleDbType.Double);
		if (true)
		{
			p.Value = item.OTHours;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@LastComputerEdit", OleDbType.VarWChar, 50);
		if (item.LastComputerEdit != null && item.LastComputerEdit.Length > 0)
		{
			p.Value = item.LastComputerEdit;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@LastUserEdit", OleDbType.VarWChar, 50);
		if (item.LastUserEdit != null && item.LastUserEdit.Length > 0)
		{
			p.Value = item.LastUserEdit;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);
		p = new OleDbParameter("@LastEditDateTime", OleDbType.Date);
		if (item.LastEditDateTime.Year > 1)
		{
			p.Value = item.LastEditDateTime;
		}
		else
		{
			p.Value = System.DBNull.Value;
		}
		parameterList.Add(p);

		// Only exactly -1 marks a new record; any other value, including 0, takes the update
		// branch.
		if (item.ID == -1) //new
		{
			const string insertStatement = "INSERT INTO EmployeeTime (EmployeeID, JobID, PayTypeID, DepartmentID, FirstName, EmployeeCompanyID, LastName, HourlyPayRate, OTHourlyPayRate, Comment, TimeIn, TimeOut, RegularHours, OTHours, LastComputerEdit, LastUserEdit, LastEditDateTime ) " +
										  "Values(@EmployeeID, @JobID, @PayTypeID, @DepartmentID, @FirstName, @EmployeeCompanyID, @LastName, @HourlyPayRate, @OTHourlyPayRate, @Comment, @TimeIn, @TimeOut, @RegularHours, @OTHours, @LastComputerEdit, @LastUserEdit, @LastEditDateTime ) ";
			// The value ExecuteInsert returns becomes the item's ID, so afterwards the caller's
			// object holds its new key.
			item.ID = ExecuteInsert(insertStatement, parameterList);
		}
		else // old
		{
			// @ID is added after the seventeen field parameters because Where ID = @ID is the last
			// placeholder in the UPDATE text.
			p = new OleDbParameter("@ID", OleDbType.Numeric);
			p.Value = item.ID;
			parameterList.Add(p);

			const string updateStatement = "Update EmployeeTime Set EmployeeID = @EmployeeID, JobID = @JobID, PayTypeID = @PayTypeID, DepartmentID = @DepartmentID, FirstName = @FirstName, EmployeeCompanyID = @EmployeeCompanyID, LastName = @LastName, HourlyPayRate = @HourlyPayRate, OTHourlyPayRate = @OTHourlyPayRate, Comment = @Comment, TimeIn = @TimeIn, TimeOut = @TimeOut, RegularHours = @RegularHours, OTHours = @OTHours, LastComputerEdit = @LastComputerEdit, LastUserEdit = @LastUserEdit, LastEditDateTime = @LastEditDateTime Where ID = @ID";
			ExecuteNonQuery(updateStatement, parameterList);
		}
		return item;
	}

	/// <summary>
	/// Deletes the time record with this ID and returns true once ExecuteNonQuery returns; it does
	/// not check how many rows were removed.
	/// </summary>
	internal protected static Boolean Delete(int id)
	{
		ArrayList parameterList = new ArrayList();
		OleDbParameter p = new OleDbParameter("@ID", OleDbType.Numeric);
		p.Value = id;
		parameterList.Add(p);

		ExecuteNonQuery("Delete from EmployeeTime where ID = @ID", parameterList);
		return true;
	}

}
