/*
 * Holds an employee record with display helpers, and static clock-in and clock-out operations that
 * split each time entry's hours into regular and overtime. ClockIN opens a new EmployeeTime entry
 * that copies the employee's pay data. It then saves the employee pointing at that entry. ClockOUT
 * closes the current entry and caps its regular hours by the daily and weekly thresholds in
 * Settings. It then calls ResetHourTotals to recount that week's entries from the entry's time in
 * onward. The Load and GetList methods pass the settings' current daily and weekly start to the
 * DAO.
 */
using System;
using System.Collections.ObjectModel;

public class Employee: BaseBusinessObject
{
	private int _ID;
	private int _DepartmentID;
	private bool _ShowDepartmentName;
	private ObservableCollection<Department> _DepartmentLookup;
	private int _CurrentEmployeeTimeID;
	private EmployeeTime _CurrentEmployeeTime;
	private Department _Department;
	private string _FirstName;
	private string _EmployeeCompanyID;
	private string _LastName;
	private string _Address;
	private string _City;
	private string _State;
	private string _Zip;
	private string _HomePhone;
	private string _MobilePhone;
	private string _SSN;
	private string _Email;
	private string _Comment;
	private DateTime _BirthDate;
	private DateTime _HireDate;
	private double _HourlyPayRate;
	private double _OTHourlyPayRate;
	private string _PIN;
	private bool _Disabled;
	private double _RegularHoursDaily;
	private double _RegularHoursWeekly;

	/// <summary>
	/// ID -1 is the same value Insert assigns before saving, so a record built here reads as not
	/// yet stored.
	/// </summary>
	public Employee()
	{
		this._ID = -1;
	}

	public Employee(int ID)
	{
		// Zero and negative IDs are rejected here, so a new unsaved record has to come from the
		// parameterless constructor.
		if (ID < 1) {
			throw new ArgumentException("Invalid ID");
		}

		_ID = ID;
	}
	#region "properties"

	public int ID {
		get { return this._ID; }
		set { this._ID = value; }
	}

	public int DepartmentID {
		get { return this._DepartmentID; }
		set { this._DepartmentID = value; }
	}

	public bool ShowDepartmentName {
		get { return this._ShowDepartmentName; }
		set { this._ShowDepartmentName = value; }
	}

	public string DisplayDepartmentName {
		get {
			if (ShowDepartmentName) {
				return DepartmentDepartment;
			} else {
				return "";
			}
		}
	}

	/// <summary>
	/// Returns an empty string when there is no Department or it has no name, so bound text never
	/// gets null.
	/// </summary>
	public string DepartmentDepartment {
		get {
			if (Department != null && Department.Name != null) {
				return Department.Name;
			} else {
				return "";
			}
		}
	}

	/// <summary>
	/// Built once per instance from the enabled departments, with a blank Department inserted at
	/// index 0 as an empty first choice; later changes to departments are not picked up by this
	/// instance.
	/// </summary>
	public ObservableCollection<Department> DepartmentLookup {
		get {
			if (this._DepartmentLookup == null) {
				this._DepartmentLookup = Department.GetListEnabled();
				this._DepartmentLookup.Insert(0, new Department());
			}
			return this._DepartmentLookup;
		}
	}

	public int CurrentEmployeeTimeID {
		get { return this._CurrentEmployeeTimeID; }
		set { this._CurrentEmployeeTimeID = value; }
	}

	public EmployeeTime CurrentEmployeeTime {
		get { return this._CurrentEmployeeTime; }
		set { this._CurrentEmployeeTime = value; }
	}

	public Department Department {
		get { return this._Department; }
		set { this._Department = value; }
	}

	public string FirstName {
		get { return this._FirstName; }
		set { this._FirstName = value; }
	}
	public string EmployeeCompanyID {
		get { return this._EmployeeCompanyID; }
		set { this._EmployeeCompanyID = value; }
	}

	public string LastName {
		get { return this._LastName; }
		set { this._LastName = value; }
	}
	/// <summary>
	/// Null parts concatenate as empty, so FirstName "Ann" with a null LastName gives "Ann ".
	/// </summary>
	public string NameFirstLast {
		get { return _FirstName + " " + _LastName; }
	}

	/// <summary>
	/// With City "A", State "B" and Zip "1" this gives "A, B 1"; with a null or empty State it
	/// gives "A 1".
	/// </summary>
	public string CityStateZip {
		get {
			if (_State != null && _State.Length > 0) {
				return _City + ", " + _State + " " + _Zip;
			} else {
				return _City + " " + _Zip;
			}
		}
	}
	public string Address {
		get { return this._Address; }
		set { this._Address = value; }
	}

	public string City {
		get { return this._City; }
		set { this._City = value; }
	}

	public string State {
		get { return this._State; }
		set { this._State = value; }
	}

	public string Zip {
		get { return this._Zip; }
		set { this._Zip = value; }
	}

	public string HomePhone {
		get { return this._HomePhone; }
		set { this._HomePhone = value; }
	}

	public string MobilePhone {
		get { return this._MobilePhone; }
		set { this._MobilePhone = value; }
	}

	public string SSN {
		get { return this._SSN; }
		set { this._SSN = value; }
	}

	public string Email {
		get { return this._Email; }
		set { this._Email = value; }
	}

	public string Comment {
		get { return this._Comment; }
		set { this._Comment = value; }
	}

	public DateTime BirthDate {
		get { return this._BirthDate; }
		set { this._BirthDate = value; }
	}

	public DateTime HireDate {
		get { return this._HireDate; }
		set { this._HireDate = value; }
	}

	public double HourlyPayRate {
		get { return this._HourlyPayRate; }
		set { this._HourlyPayRate = value; }
	}

	public double OTHourlyPayRate {
		get { return this._OTHourlyPayRate; }
		set { this._OTHourlyPayRate = value; }
	}

	public string PIN {
		get { return this._PIN; }
		set { this._PIN = value; }
	}

	public bool Disabled {
		get { return this._Disabled; }
		set { this._Disabled = value; }
	}

	public double RegularHoursDaily {
		get { return this._RegularHoursDaily; }
		set { this._RegularHoursDaily = value; }
	}

	public double RegularHoursWeekly {
		get { return this._RegularHoursWeekly; }
		set { this._RegularHoursWeekly = value; }
	}

	public bool EmployeeIn {
		get {
			// A DateTime year of 1 is the default value, so the employee counts as in when the
			// entry has a time in but no time out yet.
			if (_CurrentEmployeeTime != null && _CurrentEmployeeTime.TimeIn.Year > 1 & _CurrentEmployeeTime.TimeOut.Year == 1) {
				return true;
			} else {
				return false;
			}
		}
	}

	public string InOutImage {
		get {
			if (EmployeeIn) {
				return "/Resources/bullet_green.png";
			} else {
				return "/Resources/bullet_red.png";
			}
		}
	}

	public string Image {
		// The file name is the employee ID appended to the configured images location, for example
		// ID 12 gives "12.jpg" after that path.
		get { return Settings.ImagesLocation() + ID.ToString() + ".jpg"; }
	}
	#endregion

	public static Employee ClockIN(int employeeID, int jobID, string comment, DateTime clockInTime)
	{
		// TimeIn below comes from settings.CurrentTime of the settings loaded for clockInTime, not
		// from clockInTime itself.
		Settings settings = Settings.Load(clockInTime);
		Employee objEmployee = Employee.Load(employeeID, settings);
		EmployeeTime objET = new EmployeeTime();
		objET.EmployeeID = objEmployee.ID;
		objET.JobID = jobID;
		objET.Comment = comment;
		objET.DepartmentID = objEmployee.DepartmentID;
		objET.FirstName = objEmployee.FirstName;
		objET.HourlyPayRate = objEmployee.HourlyPayRate;
		objET.LastName = objEmployee.LastName;
		objET.EmployeeCompanyID = objEmployee.EmployeeCompanyID;
		objET.OTHourlyPayRate = objEmployee.OTHourlyPayRate;
		// Both hour fields start at zero; ClockOUT fills them when the entry is closed.
		objET.OTHours = 0;
		objET.RegularHours = 0;
		objET.TimeIn = settings.CurrentTime;
		// Reassigned because the entry's ID, used below, comes from the object Insert returns.
		objET = EmployeeTime.Insert(objET);
		objET.Job = Job.Load(objET.JobID);
		objEmployee.CurrentEmployeeTimeID = objET.ID;
		objEmployee.CurrentEmployeeTime = objET;
		// The employee is saved with the new entry as current, and the saved object is returned.
		return Employee.Update(objEmployee);
	}

	public static Employee ClockOUT(int employeeID, DateTime clockOutTime, string comment)
	{
		Settings settings = Settings.Load(clockOutTime);
		// The loaded employee must have a current time entry, since the next line reads it without
		// a null check.
		Employee objEmployee = Employee.Load(employeeID, settings);

		// Split the shift when it crosses the start of the working day.
		if ((objEmployee.CurrentEmployeeTime.TimeIn < settings.CurrentDailyStart) && (settings.CurrentTime > settings.CurrentDailyStart)) {
			// The entry is closed at the daily start and reopened at that start with the same job,
			// taken from the entry loaded before the split; the reopened entry is then closed at
			// the requested time.
			Employee.ClockOUT(employeeID, settings.CurrentDailyStart, comment);
			Employee.ClockIN(employeeID, objEmployee.CurrentEmployeeTime.JobID, comment, settings.CurrentDailyStart);
			objEmployee = Employee.ClockOUT(employeeID, settings.CurrentTime, comment);
		} else {
			objEmployee.CurrentEmployeeTime.TimeOut = settings.CurrentTime;
			objEmployee.CurrentEmployeeTime.Comment = comment;

			// Daily OT
			if (settings.OTDailyEnabled & (objEmployee.CurrentEmployeeTime.TimeHours + objEmployee.RegularHoursDaily) > settings.OTDaily) {
				//' make it so it does not go over the set daily amount
				objEmployee.CurrentEmployeeTime.RegularHours = settings.OTDaily - objEmployee.RegularHoursDaily;
				// Example: OTDaily 8, RegularHoursDaily 6, entry of 4 hours gives RegularHours 2
				// and OTHours 2.
				objEmployee.CurrentEmployeeTime.OTHours = (objEmployee.CurrentEmployeeTime.TimeHours - objEmployee.CurrentEmployeeTime.RegularHours);
			} else {
				// OTHours is left as stored here, which is 0 for an entry opened by ClockIN.
				objEmployee.CurrentEmployeeTime.RegularHours = objEmployee.CurrentEmployeeTime.TimeHours;
			}

			// Weekly OT
			if (settings.OTWeeklyEnabled & (objEmployee.CurrentEmployeeTime.RegularHours + objEmployee.RegularHoursWeekly) > settings.OTWeekly) {
				// Make it so it does not go over the set weekly amount.
                double originalRegularHours = objEmployee.CurrentEmployeeTime.RegularHours;

				// Example: OTWeekly 40, RegularHoursWeekly 38, RegularHours 4 gives RegularHours 2
				// and adds the other 2 to OTHours, so the daily overtime is kept.
				objEmployee.CurrentEmployeeTime.RegularHours = settings.OTWeekly - objEmployee.RegularHoursWeekly;
				objEmployee.CurrentEmployeeTime.OTHours = (objEmployee.CurrentEmployeeTime.OTHours + (originalRegularHours - objEmployee.CurrentEmployeeTime.RegularHours));
			}

			// The saved entry replaces the in-memory one, so its TimeIn below is the stored value.
			objEmployee.CurrentEmployeeTime = EmployeeTime.Update(objEmployee.CurrentEmployeeTime);

			// The totals above are those of the clock-out's day and week; recount from the entry's
			// time in, so its hours count against the day and week it was worked in.
			Employee.ResetHourTotals(employeeID, objEmployee.CurrentEmployeeTime.TimeIn);
			// Reloaded so the returned employee carries the totals after the recount.
			objEmployee = Employee.Load(employeeID, settings);
		}

		return objEmployee;
	}

	//Sub method to reset the weekly hours and daily hours after an OT change
	public static object ResetHourTotals(int employeeID, DateTime startTime)
	{
		Settings settings = Settings.Load(startTime);
		EmployeeTimeQuery query = new EmployeeTimeQuery();
		query.EmployeeTime.EmployeeID = employeeID;
		// The query covers the week that contains startTime, seven days from its weekly start,
		// sorted by TimeIn so the running totals build in time order.
		query.TimeInStart = settings.WeeklyStart(startTime);
		query.TimeInEnd = query.TimeInStart.AddDays(7);
		query.SortExpression = "EmployeeTime.TimeIn";
		ObservableCollection<EmployeeTime> colEmployeeTime = EmployeeTimeDAO.GetList(query, settings.DailyStart(startTime), settings.WeeklyStart(startTime));

		// Both running totals add up only regular hours; overtime never counts toward either
		// threshold.
		double tempDailyTotal = 0;
		double tempWeeklyTotal = 0;
		// The day index is whole days since the week start, so an entry two days and ten hours
		// after it is day 2; starting at 0 leaves the first day's total at zero.
		int previousDay = 0;
		foreach (EmployeeTime objET in colEmployeeTime) {
			//it's a different day
			if (!(previousDay == objET.TimeIn.Subtract(settings.WeeklyStart(startTime)).Days)) {
				tempDailyTotal = 0;
			}
			// Entries before startTime keep their stored split and only feed the totals; entries
			// from startTime on are recomputed and saved.
			if (objET.TimeIn >= startTime) {
				//Daily OT
				if (settings.OTDailyEnabled & (objET.TimeHours + tempDailyTotal) > settings.OTDaily) {
					//' make it so it does not go over the set daily amount
					objET.RegularHours = settings.OTDaily - tempDailyTotal;
					objET.OTHours = (objET.TimeHours - objET.RegularHours);
				} else {
					objET.RegularHours = objET.TimeHours;
					// Unlike ClockOUT, overtime is cleared explicitly, so an entry that no longer
					// passes the daily limit loses any earlier overtime.
					objET.OTHours = 0;
				}
				//Weekly OT
				if (settings.OTWeeklyEnabled & (objET.RegularHours + tempWeeklyTotal) > settings.OTWeekly) {
					//Make it so it does not go over the set weekly amount.
                    double originalRegularHours = objET.RegularHours;

					objET.RegularHours = settings.OTWeekly - tempWeeklyTotal;
					// Same cap as ClockOUT, but measured against the running weekly total instead
					// of the employee's loaded weekly hours.
					objET.OTHours = (objET.OTHours + (originalRegularHours - objET.RegularHours));
				}
				//log totals
				tempDailyTotal = (tempDailyTotal + objET.RegularHours);
				tempWeeklyTotal = (tempWeeklyTotal + objET.RegularHours);

				// The return value of Update is not used; the next entries rely only on the
				// in-memory totals.
				EmployeeTime.Update(objET);
			} else {
				tempDailyTotal = (tempDailyTotal + objET.RegularHours);
				tempWeeklyTotal = (tempWeeklyTotal + objET.RegularHours);
			}
			previousDay = objET.TimeIn.Subtract(settings.WeeklyStart(startTime)).Days;
		}
		// The result is always true, returned as object.
		return true;
	}

	#region "shared methods"

	public static Employee Load(int id)
	{
		Settings settings;
		// Without a Settings argument the current settings give the day and week starts passed to
		// the DAO.
		settings = Settings.Load();

		return EmployeeDAO.Load(id, settings.CurrentDailyStart, settings.CurrentWeeklyStart);
	}

	public static Employee Load(int id, Settings settings)
	{
		// Lets a caller use settings loaded for a specific time, as ClockIN and ClockOUT do.
		return EmployeeDAO.Load(id, settings.CurrentDailyStart, settings.CurrentWeeklyStart);
	}

	public static ObservableCollection<Employee> GetList()
	{
		EmployeeQuery query = new EmployeeQuery();
		return Employee.GetList(query);
	}

	public static ObservableCollection<Employee> GetList(EmployeeQuery query)
	{
		Settings settings;
		settings = Settings.Load();

		return EmployeeDAO.GetList(query, settings.CurrentDailyStart, settings.CurrentWeeklyStart);
	}

	public static ObservableCollection<Employee> GetListEnabled()
	{
		// Default order is last name, then first name.
		return Employee.GetListEnabled("Employee.LastName, Employee.FirstName");
	}

	public static ObservableCollection<Employee> GetListEnabled(string sortExpression)
	{
		EmployeeQuery query = new EmployeeQuery(sortExpression);
		// QueryDisabled is set together with Disabled = false, and only enabled employees are
		// wanted.
		query.QueryDisabled = true;
		query.Employee.Disabled = false;
		return Employee.GetList(query);
	}

	public static bool Delete(int id)
	{
		return EmployeeDAO.Delete(id);
	}

	public static Employee Insert(Employee item)
	{
		// ID is forced to -1 and the edit time stamped before the same Save that Update uses;
		// callers should use the returned object.
		item.ID = -1;
		item.LastEditDateTime = DateTime.Now;
		return EmployeeDAO.Save(item);
	}

	public static Employee Update(Employee item)
	{
		// Update keeps the item's ID and only refreshes LastEditDateTime before saving.
		item.LastEditDateTime = DateTime.Now;
		return EmployeeDAO.Save(item);
	}
	#endregion
}
