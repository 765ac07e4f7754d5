/*
 * Holds one time entry: an employee's clock-in and clock-out times with the job, pay type and
 * department IDs, pay rates, hours, comment, the last editing machine and user, and the related
 * records the loader fills. Load and GetList read Settings on each call and pass its current daily
 * and weekly start to EmployeeTimeDAO with the request. Insert resets the ID and goes through
 * Update, which stamps the edit time, machine and user before the save returns the stored entry.
 */
using System;
using System.Collections.ObjectModel;

public class EmployeeTime : BaseBusinessObject
{
    private int _ID;
    private int _EmployeeID;
    private int _JobID;
    private int _PayTypeID;
    private int _DepartmentID;
    private string _FirstName;
    private string _EmployeeCompanyID;
    private string _LastName;
    private double _HourlyPayRate;
    private double _OTHourlyPayRate;
    private string _Comment;
    /// <summary>
    /// A TimeOut left at its default has year 1, which TimeHours and the export read as not yet
    /// clocked out.
    /// </summary>
    private DateTime _TimeIn;
    private DateTime _TimeOut;
    private double _RegularHours;
    private double _OTHours;
    private string _LastComputerEdit;
    private string _LastUserEdit;
    /// <summary>
    /// Related records; the tests set only the ID fields before Insert and read the names back
    /// through these after GetList.
    /// </summary>
    private Employee _Employee;
    private Job _Job;
    private PayType _PayType;
    private Department _Department;

    public EmployeeTime()
    {
        _ID = -1;
    }

    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public int EmployeeID
    {
        get { return _EmployeeID; }
        set { _EmployeeID = value; }
    }
    public int JobID
    {
        get { return _JobID; }
        set { _JobID = value; }
    }
    public int PayTypeID
    {
        get { return _PayTypeID; }
        set { _PayTypeID = value; }
    }
    public int DepartmentID
    {
        get { return _DepartmentID; }
        set { _DepartmentID = value; }
    }
    public string FirstName
    {
        get { return _FirstName; }
        set { _FirstName = value; }
    }
    public string EmployeeCompanyID
    {
        get { return _EmployeeCompanyID; }
        set { _EmployeeCompanyID = value; }
    }
    public string LastName
    {
        get { return _LastName; }
        set { _LastName = value; }
    }
    /// <summary>
    /// A null name part joins as empty, so a missing last name gives "Ann ".
    /// </summary>
    public string NameFirstLast
    {
        get { return _FirstName + " " + _LastName; }
    }
    public double HourlyPayRate
    {
        get { return _HourlyPayRate; }
        set { _HourlyPayRate = value; }
    }
    public double OTHourlyPayRate
    {
        get { return _OTHourlyPayRate; }
        set { _OTHourlyPayRate = value; }
    }
    public string Comment
    {
        get { return _Comment; }
        set { _Comment = value; }
    }
    public DateTime TimeIn
    {
        get { return _TimeIn; }
        set { _TimeIn = value; }
    }
    public DateTime TimeOut
    {
        get { return _TimeOut; }
        set { _TimeOut = value; }
    }
    /// <summary>
    /// Hours from TimeIn to TimeOut, rounded to two decimals; 0 while TimeOut is unset (year 1).
    /// </summary>
    public double TimeHours
    {
        get
        {
            if (_TimeOut.Year == 1) return 0;
            // The hours are formatted and parsed in the current culture, so group separators
            // round-trip; for example 8:00 to 12:20 gives 4.333..., formatted "4.33" and parsed
            // back to 4.33. A TimeOut before TimeIn gives a negative result.
            return double.Parse(string.Format("{0:n2}", _TimeOut.Subtract(_TimeIn).TotalHours));
        }
    }
    public double RegularHours
    {
        get { return _RegularHours; }
        set { _RegularHours = value; }
    }
    public double OTHours
    {
        get { return _OTHours; }
        set { _OTHours = value; }
    }
    public string LastComputerEdit
    {
        get { return _LastComputerEdit; }
        set { _LastComputerEdit = value; }
    }
    public string LastUserEdit
    {
        get { return _LastUserEdit; }
        set { _LastUserEdit = value; }
    }
    public Employee Employee
    {
        get { return _Employee; }
        set { _Employee = value; }
    }
    public Job Job
    {
        get { return _Job; }
        set { _Job = value; }
    }
    public PayType PayType
    {
        get { return _PayType; }
        set { _PayType = value; }
    }
    public Department Department
    {
        get { return _Department; }
        set { _Department = value; }
    }

    public static EmployeeTime Load(int id)
    {
        // Settings are read again on each call, so the daily and weekly start passed to the DAO
        // follow the latest saved values.
        Settings settings = Settings.Load();

        return EmployeeTimeDAO.Load(id, settings.CurrentDailyStart, settings.CurrentWeeklyStart);
    }

    public static ObservableCollection<EmployeeTime> GetList(EmployeeTimeQuery query)
    {
        Settings settings = Settings.Load();

        return EmployeeTimeDAO.GetList(query, settings.CurrentDailyStart, settings.CurrentWeeklyStart);
    }

    public static bool Delete(int id)
    {
        return EmployeeTimeDAO.Delete(id);
    }

    public static EmployeeTime Insert(EmployeeTime item)
    {
        item.ID = -1;
        // Insert reuses Update so a new entry gets the same edit time, machine and user stamps; ID
        // -1 marks it as new.
        return Update(item);
    }

    public static EmployeeTime Update(EmployeeTime item)
    {
        item.LastEditDateTime = DateTime.Now;
        item.LastComputerEdit = CurrentMachineName;
        item.LastUserEdit = CurrentUserName;
        return EmployeeTimeDAO.Save(item);
    }
}
