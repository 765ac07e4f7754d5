/*
 * Reads, writes and deletes Employee rows in an OLE DB database through the static helpers of
 * BaseDAO. Load and GetList each run one joined query. It returns each employee with its
 * department, its current time entry, and that entry's job and pay type, plus regular hours summed
 * over a given day and a seven-day week. GetFromReader and the other DAOs' GetFromReader methods
 * then map the aliased columns of the same row into one object graph. Both read paths use the
 * shared static BaseDAO.DataReader and close it before returning. Save chooses INSERT or UPDATE
 * from the ID, and Delete removes a row by ID.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;

internal class EmployeeDAO : BaseDAO
{
  /// <summary>
  /// Column list that aliases each Employee column as "Employee" plus the column name, which are
  /// the aliases GetFromReader looks up. It does not contain the EmployeeRegularHoursDaily and
  /// EmployeeRegularHoursWeekly aliases that GetFromReader also reads, so a query built on it must
  /// add those two columns.
  /// </summary>
  public const string sqlSelectList = "Employee.ID As EmployeeID, Employee.CurrentEmployeeTimeID as EmployeeCurrentEmployeeTimeID, Employee.DepartmentID as EmployeeDepartmentID, Employee.FirstName as EmployeeFirstName, Employee.EmployeeCompanyID as EmployeeEmployeeCompanyID, Employee.LastName as EmployeeLastName, Employee.Address as EmployeeAddress, Employee.City as EmployeeCity, Employee.State as EmployeeState, Employee.Zip as EmployeeZip, Employee.MobilePhone as EmployeeMobilePhone, Employee.HomePhone as EmployeeHomePhone, Employee.SSN as EmployeeSSN, Employee.Email as EmployeeEmail, Employee.HireDate as EmployeeHireDate, Employee.BirthDate as EmployeeBirthDate, Employee.Comment as EmployeeComment, Employee.HourlyPayRate as EmployeeHourlyPayRate, Employee.OTHourlyPayRate as EmployeeOTHourlyPayRate, Employee.PIN as EmployeePIN, Employee.Disabled as EmployeeDisabled ";
  /// <summary>
  /// The same Employee columns as sqlSelectList, unaliased and in the same order, so the two lists
  /// stay aligned when used together.
  /// </summary>
  public const string sqlGroupByList = "Employee.ID, Employee.CurrentEmployeeTimeID, Employee.DepartmentID, Employee.FirstName, Employee.EmployeeCompanyID, Employee.LastName, Employee.Address, Employee.City, Employee.State, Employee.Zip, Employee.MobilePhone, Employee.HomePhone, Employee.SSN, Employee.Email, Employee.HireDate, Employee.BirthDate, Employee.Comment, Employee.HourlyPayRate, Employee.OTHourlyPayRate, Employee.PIN, Employee.Disabled ";

  /// <summary>
  /// Maps the current row of an open reader into a new Employee by alias name, so column order in
  /// the query doesn't matter, but every alias read here must be present or GetOrdinal throws. Each
  /// "as" cast yields null for DBNull, and for a boxed value of any other type. GetValueOrDefault
  /// turns that null into 0, false or DateTime.MinValue, while strings stay null.
  /// </summary>
  protected internal static Employee GetFromReader(OleDbDataReader reader)
  {
    Employee employee = new Employee();
    employee.ID = (reader.GetValue(reader.GetOrdinal("EmployeeID")) as int?).GetValueOrDefault();
    employee.CurrentEmployeeTimeID = (reader.GetValue(reader.GetOrdinal("EmployeeCurrentEmployeeTimeID")) as int?).GetValueOrDefault();
    employee.DepartmentID = (reader.GetValue(reader.GetOrdinal("EmployeeDepartmentID")) as int?).GetValueOrDefault();
    employee.FirstName = reader.GetValue(reader.GetOrdinal("EmployeeFirstName")) as string;
    employee.EmployeeCompanyID = reader.GetValue(reader.GetOrdinal("EmployeeEmployeeCompanyID")) as string;
    employee.LastName = reader.GetValue(reader.GetOrdinal("EmployeeLastName")) as string;
    employee.Address = reader.GetValue(reader.GetOrdinal("EmployeeAddress")) as string;
    employee.City = reader.GetValue(reader.GetOrdinal("EmployeeCity")) as string;
    employee.State = reader.GetValue(reader.GetOrdinal("EmployeeState")) as string;
    employee.Zip = reader.GetValue(reader.GetOrdinal("EmployeeZip")) as string;
    employee.MobilePhone = reader.GetValue(reader.GetOrdinal("EmployeeMobilePhone")) as string;
    employee.HomePhone = reader.GetValue(reader.GetOrdinal("EmployeeHomePhone")) as string;
    employee.Email = reader.GetValue(reader.GetOrdinal("EmployeeEmail")) as string;
    employee.HireDate = (reader.GetValue(reader.GetOrdinal("EmployeeHireDate")) as DateTime?).GetValueOrDefault();
    employee.BirthDate = (reader.GetValue(reader.GetOrdinal("EmployeeBirthDate")) as DateTime?).GetValueOrDefault();
    employee.SSN = reader.GetValue(reader.GetOrdinal("EmployeeSSN")) as string;
    employee.Comment = reader.GetValue(reader.GetOrdinal("EmployeeComment")) as string;
    employee.HourlyPayRate = (reader.GetValue(reader.GetOrdinal("EmployeeHourlyPayRate")) as double?).GetValueOrDefault();
    employee.OTHourlyPayRate = (reader.GetValue(reader.GetOrdinal("EmployeeOTHourlyPayRate")) as double?).GetValueOrDefault();
    // The PIN column holds encrypted text. NULL or an empty string skips decryption and leaves PIN
    // at whatever new Employee() set. The key string here must match the one Save passes to
    // EncryptString_Aes, or stored PINs can't be read back.
    string encryptedPin = reader.GetValue(reader.GetOrdinal("EmployeePIN")) as string;
    if (encryptedPin != null && encryptedPin.Length > 0)
      employee.PIN = Encryption.DecryptString_Aes(encryptedPin, "KEY_PLACEHOLDER1");
    // These two columns come from the DayTime and WeekTime subqueries in Load and GetList. An
    // employee with no EmployeeTime rows in the window gets NULL from the LEFT JOIN, which is read
    // here as 0.
    employee.RegularHoursWeekly = (reader.GetValue(reader.GetOrdinal("EmployeeRegularHoursWeekly")) as double?).GetValueOrDefault();
    employee.RegularHoursDaily = (reader.GetValue(reader.GetOrdinal("EmployeeRegularHoursDaily")) as double?).GetValueOrDefault();
    employee.Disabled = (reader.GetValue(reader.GetOrdinal("EmployeeDisabled")) as bool?).GetValueOrDefault();
    return employee;
  }

  /// <summary>
  /// Fetches one employee by ID with its related rows and its regular-hour totals for the day
  /// starting at dayStartTime and the week starting at weekStartTime. Returns null when no row has
  /// that ID.
  /// </summary>
  protected internal static Employee Load(int id, DateTime dayStartTime, DateTime weekStartTime)
  {
    OleDbParameter parameter = null;
    // OleDb binds parameters by position, so they are added in the order their placeholders appear
    // in the SQL: the two day bounds, then the two week bounds, then @ID in the WHERE clause.
    ArrayList arrayList = new ArrayList();
    parameter = new OleDbParameter("@DayTimeTimeINStart", dayStartTime);
    arrayList.Add(parameter);
    // The day window is half-open: [dayStartTime, dayStartTime + 1 day). With dayStartTime at
    // midnight, a TimeIn of 23:59 that day is counted, and a TimeIn at the next midnight is not.
    parameter = new OleDbParameter("@DayTimeTimeINEnd", dayStartTime.AddDays(1.0));
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@WeekTimeTimeINStart", weekStartTime);
    arrayList.Add(parameter);
    // The week window runs seven days from weekStartTime and also excludes its end bound. Only
    // RegularHours are summed, not OTHours.
    parameter = new OleDbParameter("@WeekTimeTimeINEnd", weekStartTime.AddDays(7.0));
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@ID", id);
    arrayList.Add(parameter);
    // Each subquery sums RegularHours per EmployeeID within its window and is LEFT JOINed, so
    // employees without entries still appear. The current EmployeeTime is joined through
    // Employee.CurrentEmployeeTimeID, and Job and PayType through that entry. Department is joined
    // through Employee.DepartmentID, not through the entry's own DepartmentID.
    BaseDAO.DataReader = BaseDAO.ExecuteReader("SELECT Employee.ID As EmployeeID, Employee.CurrentEmployeeTimeID as EmployeeCurrentEmployeeTimeID, Employee.DepartmentID as EmployeeDepartmentID, Employee.FirstName as EmployeeFirstName, Employee.EmployeeCompanyID as EmployeeEmployeeCompanyID, Employee.LastName as EmployeeLastName, Employee.Address as EmployeeAddress, Employee.City as EmployeeCity, Employee.State as EmployeeState, Employee.Zip as EmployeeZip, Employee.MobilePhone as EmployeeMobilePhone, Employee.HomePhone as EmployeeHomePhone, Employee.SSN as EmployeeSSN, Employee.Email as EmployeeEmail, Employee.HireDate as EmployeeHireDate, Employee.BirthDate as EmployeeBirthDate, Employee.Comment as EmployeeComment, Employee.HourlyPayRate as EmployeeHourlyPayRate, Employee.OTHourlyPayRate as EmployeeOTHourlyPayRate, Employee.PIN as EmployeePIN, Employee.Disabled as EmployeeDisabled , DayTime.SumOfRegularHours AS EmployeeRegularHoursDaily, WeekTime.SumOfRegularHours AS EmployeeRegularHoursWeekly , EmployeeTime.ID As EmployeeTimeID, EmployeeTime.EmployeeID As EmployeeTimeEmployeeID, EmployeeTime.JobID As EmployeeTimeJobID, EmployeeTime.PayTypeID As EmployeeTimePayTypeID, EmployeeTime.DepartmentID As EmployeeTimeDepartmentID, EmployeeTime.FirstName as EmployeeTimeFirstName, EmployeeTime.EmployeeCompanyID as EmployeeTimeEmployeeCompanyID, EmployeeTime.LastName as EmployeeTimeLastName, EmployeeTime.HourlyPayRate as EmployeeTimeHourlyPayRate, EmployeeTime.OTHourlyPayRate as EmployeeTimeOTHourlyPayRate, EmployeeTime.Comment as EmployeeTimeComment, EmployeeTime.TimeIn as EmployeeTimeTimeIn, EmployeeTime.TimeOut as EmployeeTimeTimeOut, EmployeeTime.RegularHours as EmployeeTimeRegularHours, EmployeeTime.OTHours as EmployeeTimeOTHours, EmployeeTime.LastComputerEdit as EmployeeTimeLastComputerEdit, EmployeeTime.LastUserEdit as EmployeeTimeLastUserEdit, EmployeeTime.LastEditDateTime as EmployeeTimeLastEditDateTime , Job.ID As JobID, Job.Job as JobJob, Job.Disabled as JobDisabled , PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled , Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled  FROM (((((Employee LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @DayTimeTimeINStart And EmployeeTime.TimeIn < @DayTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS DayTime ON Employee.ID = DayTime.EmployeeID) LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @WeekTimeTimeINStart And EmployeeTime.TimeIn < @WeekTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS WeekTime ON Employee.ID = WeekTime.EmployeeID) LEFT JOIN EmployeeTime ON Employee.CurrentEmployeeTimeID = EmployeeTime.ID) LEFT JOIN Job ON EmployeeTime.JobID = Job.ID) LEFT JOIN PayType ON EmployeeTime.PayTypeID = PayType.ID) LEFT JOIN Department ON Employee.DepartmentID = Department.ID Where Employee.ID = @ID", arrayList);
    Employee employee = null;
    // Employee.ID is matched by equality, so at most the first row is read into the result.
    if (BaseDAO.DataReader.Read())
    {
      // All five mappers read the same row. The aliases keep their fields apart, for example
      // EmployeeID for the employee and EmployeeTimeID for the time entry.
      employee = EmployeeDAO.GetFromReader(BaseDAO.DataReader);
      employee.CurrentEmployeeTime = EmployeeTimeDAO.GetFromReader(BaseDAO.DataReader);
      employee.Department = DepartmentDAO.GetFromReader(BaseDAO.DataReader);
      // Job and PayType are attached to CurrentEmployeeTime, so they are assigned after it. When
      // the employee has no current entry, the LEFT JOINs return NULL columns for the entry, its
      // job and its pay type.
      employee.CurrentEmployeeTime.Job = JobDAO.GetFromReader(BaseDAO.DataReader);
      employee.CurrentEmployeeTime.PayType = PayTypeDAO.GetFromReader(BaseDAO.DataReader);
    }
    // The reader lives in the static BaseDAO.DataReader, so it is closed here before returning.
    // The next ExecuteReader call replaces that field.
    if (BaseDAO.DataReader != null && !BaseDAO.DataReader.IsClosed)
      BaseDAO.DataReader.Close();
    return employee;
  }

  /// <summary>
  /// Runs the same query as Load, filtered by the optional conditions in query and ordered by its
  /// sort expression. Returns an empty collection, not null, when nothing matches.
  /// </summary>
  protected internal static ObservableCollection<Employee> GetList(
    EmployeeQuery query,
    DateTime dayStartTime,
    DateTime weekStartTime)
  {
    ObservableCollection<Employee> observableCollection = new ObservableCollection<Employee>();
    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
    ArrayList arrayList = new ArrayList();
    OleDbParameter parameter = null;
    parameter = new OleDbParameter("@DayTimeTimeINStart", dayStartTime);
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@DayTimeTimeINEnd", dayStartTime.AddDays(1.0));
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@WeekTimeTimeINStart", weekStartTime);
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@WeekTimeTimeINEnd", weekStartTime.AddDays(7.0));
    arrayList.Add(parameter);
    // The query's parameters come after the four window bounds because its WHERE fragments come
    // after both subqueries in the SQL text. SqlParameters emits them in the same order as
    // SqlWhereClause adds their placeholders.
    arrayList.AddRange(query.SqlParameters);
    // "Where 1 =1" is always true, so every fragment from SqlWhereClause can begin with AND, and
    // an empty clause still leaves valid SQL. The trailing space keeps the appended text from
    // running into it.
    stringBuilder.Append("SELECT Employee.ID As EmployeeID, Employee.CurrentEmployeeTimeID as EmployeeCurrentEmployeeTimeID, Employee.DepartmentID as EmployeeDepartmentID, Employee.FirstName as EmployeeFirstName, Employee.EmployeeCompanyID as EmployeeEmployeeCompanyID, Employee.LastName as EmployeeLastName, Employee.Address as EmployeeAddress, Employee.City as EmployeeCity, Employee.State as EmployeeState, Employee.Zip as EmployeeZip, Employee.MobilePhone as EmployeeMobilePhone, Employee.HomePhone as EmployeeHomePhone, Employee.SSN as EmployeeSSN, Employee.Email as EmployeeEmail, Employee.HireDate as EmployeeHireDate, Employee.BirthDate as EmployeeBirthDate, Employee.Comment as EmployeeComment, Employee.HourlyPayRate as EmployeeHourlyPayRate, Employee.OTHourlyPayRate as EmployeeOTHourlyPayRate, Employee.PIN as EmployeePIN, Employee.Disabled as EmployeeDisabled , DayTime.SumOfRegularHours AS EmployeeRegularHoursDaily, WeekTime.SumOfRegularHours AS EmployeeRegularHoursWeekly , EmployeeTime.ID As EmployeeTimeID, EmployeeTime.EmployeeID As EmployeeTimeEmployeeID, EmployeeTime.JobID As EmployeeTimeJobID, EmployeeTime.PayTypeID As EmployeeTimePayTypeID, EmployeeTime.DepartmentID As EmployeeTimeDepartmentID, EmployeeTime.FirstName as EmployeeTimeFirstName, EmployeeTime.EmployeeCompanyID as EmployeeTimeEmployeeCompanyID, EmployeeTime.LastName as EmployeeTimeLastName, EmployeeTime.HourlyPayRate as EmployeeTimeHourlyPayRate, EmployeeTime.OTHourlyPayRate as EmployeeTimeOTHourlyPayRate, EmployeeTime.Comment as EmployeeTimeComment, EmployeeTime.TimeIn as EmployeeTimeTimeIn, EmployeeTime.TimeOut as EmployeeTimeTimeOut, EmployeeTime.RegularHours as EmployeeTimeRegularHours, EmployeeTime.OTHours as EmployeeTimeOTHours, EmployeeTime.LastComputerEdit as EmployeeTimeLastComputerEdit, EmployeeTime.LastUserEdit as EmployeeTimeLastUserEdit, EmployeeTime.LastEditDateTime as EmployeeTimeLastEditDateTime , Job.ID As JobID, Job.Job as JobJob, Job.Disabled as JobDisabled , PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled , Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled  FROM (((((Employee LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @DayTimeTimeINStart And EmployeeTime.TimeIn < @DayTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS DayTime ON Employee.ID = DayTime.EmployeeID) LEFT JOIN (SELECT Sum(EmployeeTime.RegularHours) AS SumOfRegularHours, EmployeeTime.EmployeeID as EmployeeID FROM(EmployeeTime) where(EmployeeTime.TimeIn >= @WeekTimeTimeINStart And EmployeeTime.TimeIn < @WeekTimeTimeINEnd) GROUP BY EmployeeTime.EmployeeID) AS WeekTime ON Employee.ID = WeekTime.EmployeeID) LEFT JOIN EmployeeTime ON Employee.CurrentEmployeeTimeID = EmployeeTime.ID) LEFT JOIN Job ON EmployeeTime.JobID = Job.ID) LEFT JOIN PayType ON EmployeeTime.PayTypeID = PayType.ID) LEFT JOIN Department ON Employee.DepartmentID = Department.ID Where 1 =1 ");
    stringBuilder.Append(query.SqlWhereClause);
    stringBuilder.Append(query.SqlOrderByClause);
    BaseDAO.DataReader = BaseDAO.ExecuteReader(stringBuilder.ToString(), arrayList);
    // Each row becomes one Employee, built the same way as in Load, and is added in reader order.
    // That order follows SqlOrderByClause when a sort is set.
    while (BaseDAO.DataReader.Read())
    {
      Employee employee = EmployeeDAO.GetFromReader(BaseDAO.DataReader);
      employee.CurrentEmployeeTime = EmployeeTimeDAO.GetFromReader(BaseDAO.DataReader);
      employee.Department = DepartmentDAO.GetFromReader(BaseDAO.DataReader);
      employee.CurrentEmployeeTime.Job = JobDAO.GetFromReader(BaseDAO.DataReader);
      employee.CurrentEmployeeTime.PayType = PayTypeDAO.GetFromReader(BaseDAO.DataReader);
      observableCollection.Add(employee);
    }
    // The shared static reader is released before the collection is handed back, as in Load.
    if (BaseDAO.DataReader != null && !BaseDAO.DataReader.IsClosed)
      BaseDAO.DataReader.Close();
    return observableCollection;
  }

  /// <summary>
  /// Writes item to the Employee table and returns the same instance. An ID of -1 inserts a new row
  /// and stores the returned ID in item.ID; any other ID updates the row with that ID.
  /// </summary>
  protected internal static Employee Save(Employee item)
  {
    ArrayList arrayList = new ArrayList();
    OleDbParameter parameter = null;
    // Values that count as unset on the object are written as NULL: IDs of 0 or less, null or
    // empty strings, dates with Year 1 and pay rates of 0 or less. For example,
    // CurrentEmployeeTimeID 0 is stored as NULL, which GetFromReader reads back as 0.
    parameter = new OleDbParameter("@CurrentEmployeeTimeID", OleDbType.Integer);
    if (item.CurrentEmployeeTimeID > 0)
      parameter.Value = item.CurrentEmployeeTimeID;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@DepartmentID", OleDbType.Integer);
    if (item.DepartmentID > 0)
      parameter.Value = item.DepartmentID;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@FirstName", OleDbType.VarWChar, 50);
    if (item.FirstName != null && item.FirstName.Length > 0)
      parameter.Value = item.FirstName;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@EmployeeCompanyID", OleDbType.VarWChar, 50);
    if (item.EmployeeCompanyID != null && item.EmployeeCompanyID.Length > 0)
      parameter.Value = item.EmployeeCompanyID;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@LastName", OleDbType.VarWChar, 50);
    if (item.LastName != null && item.LastName.Length > 0)
      parameter.Value = item.LastName;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@Address", OleDbType.VarWChar, 100);
    if (item.Address != null && item.Address.Length > 0)
      parameter.Value = item.Address;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@City", OleDbType.VarWChar, 50);
    if (item.City != null && item.City.Length > 0)
      parameter.Value = item.City;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@State", OleDbType.VarWChar, 2);
    if (item.State != null && item.State.Length > 0)
      parameter.Value = item.State;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@Zip", OleDbType.VarWChar, 15);
    if (item.Zip != null && item.Zip.Length > 0)
      parameter.Value = item.Zip;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@HomePhone", OleDbType.VarWChar, 15);
    if (item.HomePhone != null && item.HomePhone.Length > 0)
      parameter.Value = item.HomePhone;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@MobilePhone", OleDbType.VarWChar, 15);
    if (item.MobilePhone != null && item.MobilePhone.Length > 0)
      parameter.Value = item.MobilePhone;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@SSN", OleDbType.VarWChar, 12);
    if (item.SSN != null && item.SSN.Length > 0)
      parameter.Value = item.SSN;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@Email", OleDbType.VarWChar, 100);
    if (item.Email != null && item.Email.Length > 0)
      parameter.Value = item.Email;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@BirthDate", OleDbType.Date);
    // Year > 1 rejects only DateTime's default (0001-01-01), which is the value GetFromReader
    // produces for a NULL date. An unset date therefore round-trips as NULL.
    if (item.BirthDate.Year > 1)
      parameter.Value = item.BirthDate;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@HireDate", OleDbType.Date);
    if (item.HireDate.Year > 1)
      parameter.Value = item.HireDate;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@HourlyPayRate", OleDbType.Double);
    // A rate of exactly 0 is stored as NULL rather than 0, and reading it back yields 0 again.
    if (item.HourlyPayRate > 0.0)
      parameter.Value = item.HourlyPayRate;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@OTHourlyPayRate", OleDbType.Double);
    if (item.OTHourlyPayRate > 0.0)
      parameter.Value = item.OTHourlyPayRate;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@PIN", OleDbType.VarWChar, 50);
    // The PIN is encrypted before storage with the same key GetFromReader decrypts with. An empty
    // or null PIN is stored as NULL, which GetFromReader skips.
    if (item.PIN != null && item.PIN.Length > 0)
      parameter.Value = Encryption.EncryptString_Aes(item.PIN, "KEY_PLACEHOLDER1");
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@Disabled", OleDbType.Boolean);
    // Disabled has no unset value, so it is always written, false included.
    parameter.Value = item.Disabled;
    arrayList.Add(parameter);
    parameter = new OleDbParameter("@Comment", OleDbType.VarWChar, 50);
    if (item.Comment != null && item.Comment.Length > 0)
      parameter.Value = item.Comment;
    else
      parameter.Value = DBNull.Value;
    arrayList.Add(parameter);
    // The parameter list so far matches the INSERT column order and the SET order of the UPDATE,
    // which OleDb's positional binding needs. Only -1 selects INSERT; an ID of 0 falls to UPDATE.
    if (item.ID == -1)
    {
      string query = "INSERT INTO Employee (CurrentEmployeeTimeID, DepartmentID, FirstName, EmployeeCompanyID, LastName, Address, City, State, Zip, HomePhone, MobilePhone, SSN, Email, BirthDate, HireDate, HourlyPayRate, OTHourlyPayRate, PIN, Disabled, Comment ) Values(@CurrentEmployeeTimeID, @DepartmentID, @FirstName, @EmployeeCompanyID, @LastName, @Address, @City, @State, @Zip, @HomePhone, @MobilePhone, @SSN, @Email, @BirthDate, @HireDate, @HourlyPayRate, @OTHourlyPayRate, @PIN, @Disabled, @Comment ) ";
      // ExecuteInsert's return value becomes the new ID. item is changed in place as well as
      // returned.
      item.ID = BaseDAO.ExecuteInsert(query, arrayList);
    }
    else
    {
      OleDbParameter idParameter = new OleDbParameter("@ID", OleDbType.Numeric);
      idParameter.Value = item.ID;
      // @ID is added last because it appears last in the UPDATE, in its WHERE clause.
      arrayList.Add(idParameter);
      string query = "Update Employee Set CurrentEmployeeTimeID = @CurrentEmployeeTimeID, DepartmentID = @DepartmentID, FirstName = @FirstName, EmployeeCompanyID = @EmployeeCompanyID, LastName = @LastName, Address = @Address, City = @City, State = @State, Zip = @Zip, HomePhone = @HomePhone, MobilePhone = @MobilePhone, SSN = @SSN, Email = @Email, BirthDate = @BirthDate, HireDate = @HireDate, HourlyPayRate = @HourlyPayRate, OTHourlyPayRate = @OTHourlyPayRate, PIN = @PIN, Disabled = @Disabled, Comment = @Comment Where ID = @ID";
      // The affected-row count isn't checked here, so Save returns item whether or not a row had
      // that ID.
      BaseDAO.ExecuteNonQuery(query, arrayList);
    }
    return item;
  }

  /// <summary>
  /// Deletes the employee row with the given ID. True is returned once ExecuteNonQuery returns,
  /// since its result is not used, so a missing ID still yields true.
  /// </summary>
  protected internal static bool Delete(int id)
  {
    ArrayList arrayList = new ArrayList();
    OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.Numeric);
    parameter.Value = id;
    arrayList.Add(parameter);
    BaseDAO.ExecuteNonQuery("Delete from Employee where ID = @ID", arrayList);
    return true;
  }
}
