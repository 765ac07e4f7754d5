/*
 * Holds the time clock's configuration and turns it into time boundaries. Load fetches the stored
 * values through SettingsDAO. It then rounds either the present moment or a given time with those
 * values and keeps the result as CurrentTime. CurrentDailyStart and CurrentWeeklyStart come from
 * CurrentTime by pairing a date with DailyStartTime. Update stamps LastEditDateTime and saves
 * through SettingsDAO, while the static path helpers find the database file and the image folder
 * beside it from application settings.
 */
using System;
using EmployeeTimePunch.Properties;

public class Settings : BaseBusinessObject
{
    #region "Variables"
    private string _AdminPIN;
    private string _LicenseKey;
    private bool _RoundingEnabled;
    private int _RoundingMinute;
    /// <summary>
    /// Compared against the RoundingDirections values; any other number makes RoundTime return the
    /// time unchanged.
    /// </summary>
    private int _RoundingDirection;
    private bool _OTDailyEnabled;
    private double _OTDaily;
    private DateTime _TrialStart;
    private DateTime _DailyStartTime;
    private bool _OTWeeklyEnabled;
    private double _OTWeekly;
    /// <summary>
    /// Compared with the numeric DayOfWeek, where Sunday is 0, so WeeklyStart expects a value from
    /// 0 to 6.
    /// </summary>
    private int _WeeklyStartDay;
    /// <summary>
    /// Left at its default of year 1, it means unset, and CurrentTime then falls back to the live
    /// clock.
    /// </summary>
    private DateTime _CurrentTime;
    private string _CompanyName;

    #endregion

    #region "Construction"

    public Settings()
    {
        //leave blank
    }

    public Settings(DateTime currentTime)
    {
        _CurrentTime = currentTime;
    }



    #endregion

    #region "Properties"
    public License License { get; set; }


    public string AdminPIN
    {
        get
        {
            return _AdminPIN;
        }
        set
        {
            _AdminPIN = value;
        }
    }

    public string LicenseKey
    {
        get
        {
            return _LicenseKey;
        }
        set
        {
            _LicenseKey = value;
            // Each assignment replaces License with one built from the new key, so the two stay in
            // step unless License is later set directly.
            License = new License(_LicenseKey);
        }
    }

    public bool RoundingEnabled
    {
        get
        {
            return _RoundingEnabled;
        }
        set
        {
            _RoundingEnabled = value;
        }
    }

    public int RoundingMinute
    {
        get
        {
            return _RoundingMinute;
        }
        set
        {
            _RoundingMinute = value;
        }
    }

    public int RoundingDirection
    {
        get
        {
            return _RoundingDirection;
        }
        set
        {
            _RoundingDirection = value;
        }
    }

    public bool OTDailyEnabled
    {
        get
        {
            return _OTDailyEnabled;
        }
        set
        {
            _OTDailyEnabled = value;
        }
    }

    public double OTDaily
    {
        get
        {
            return _OTDaily;
        }
        set
        {
            _OTDaily = value;
        }
    }

    public DateTime TrialStart
    {
        get
        {
            return _TrialStart;
        }
        set
        {
            _TrialStart = value;
        }
    }

    public DateTime DailyStartTime
    {
        get
        {
            return _DailyStartTime;
        }
        set
        {
            _DailyStartTime = value;
        }
    }

    public bool OTWeeklyEnabled
    {
        get
        {
            return _OTWeeklyEnabled;
        }
        set
        {
            _OTWeeklyEnabled = value;
        }
    }

    public double OTWeekly
    {
        get
        {
            return _OTWeekly;
        }
        set
        {
            _OTWeekly = value;
        }
    }

    public int WeeklyStartDay
    {
        get
        {
            return _WeeklyStartDay;
        }
        set
        {
            _WeeklyStartDay = value;
        }
    }

    public int TrialDaysLeft
    {
        get
        {
            // TimeSpan.Days drops the fractional day toward zero: 29.6 days left gives 29, and
            // half a day past TrialEnd still gives 0, so the count turns negative only after a
            // full day beyond the end.
            return TrialEnd.Subtract(DateTime.Now).Days;
        }
    }

    public DateTime TrialEnd
    {
        get
        {
            // The trial runs 30 days from TrialStart and keeps TrialStart's time of day.
            return TrialStart.AddDays(30);
        }
    }

    public DateTime CurrentTime
    {
        get
        {
            // The parameterless constructor leaves the field at year 1, so Year > 1 tells a set
            // time from an unset one; an unset time returns DateTime.Now, which is not rounded.
            if (_CurrentTime.Year > 1)
            {
                return _CurrentTime;
            }
            else
            {
                return DateTime.Now;
            }
        }
        set
        {
            _CurrentTime = value;
        }
    }

    public DateTime CurrentDailyStart
    {
        get
        {
            return DailyStart(CurrentTime);
        }
    }

    public DateTime CurrentWeeklyStart
    {
        get
        {
            return WeeklyStart(CurrentTime);
        }
    }

    public string CompanyName
    {
        get
        {
            return _CompanyName;
        }
        set
        {
            _CompanyName = value;
        }
    }

    #endregion

    #region "Enumerations"
    public enum RoundingDirections
    {
        Up = 1,
        /// <summary>
        /// Nearest is 0, the default for an int, so a RoundingDirection that was never assigned
        /// rounds to the nearest interval.
        /// </summary>
        Nearest = 0,
        Down = -1,
    }

    /// <summary>
    /// The values of WeeklyStartDay, numbered as DayOfWeek.
    /// </summary>
    public enum WeekDays
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
    }

    #endregion

    #region "Static methods"
    public static string DatabaseLocation()
    {
        string result = null;
        // A value with no backslash is taken as a bare file name: punch.db becomes the
        // CommonDocuments folder plus \EmployeeTimePunch\punch.db, while any value containing a
        // backslash is used exactly as stored.
        if (EmployeeTimePunch.Properties.Settings.Default.database.LastIndexOf("\\") < 0)
        {
            // location not specified, default to public documents folder
            result = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\EmployeeTimePunch\\" + EmployeeTimePunch.Properties.Settings.Default.database;
        }
        else
        {
            result = EmployeeTimePunch.Properties.Settings.Default.database;
        }

        return result;
    }

    public static string ImagesLocation()
    {
        // Cuts the database path at its last backslash and appends ETPImages with a trailing
        // backslash, so C:\Data\punch.db yields C:\Data\ETPImages\; DatabaseLocation is evaluated
        // twice, once for the text and once for the cut position.
        // set images folder to the same location as the database
        return DatabaseLocation().Substring(0, DatabaseLocation().LastIndexOf("\\")) + "\\ETPImages\\";
    }

    public DateTime DailyStart(DateTime time)
    {
        // The result is built from text: the date part of time plus DailyStartTime's short time,
        // parsed back in the current culture, so DailyStartTime's seconds are dropped. A time
        // earlier than the start still gets that same day's start, so 05:00 with a 06:00 start
        // returns 06:00 that day.
        return Convert.ToDateTime(time.ToShortDateString() + " " + DailyStartTime.ToShortTimeString());
    }

    public DateTime WeeklyStart(DateTime time)
    {
        // calc day of week offset forward or backwards
        int offset = (int)time.DayOfWeek - WeeklyStartDay;
        // Wrapping a negative offset makes the result the most recent start day on or before time:
        // Sunday (0) with a Monday start (1) gives -1, then 6, stepping back to the previous
        // Monday, while Wednesday (3) gives 2.
        if (offset < 0)
            offset += 7;

        // Only the date is taken from the shifted time; the time of day comes from DailyStartTime,
        // as in DailyStart.
        return Convert.ToDateTime(time.AddDays(offset * -1).ToShortDateString() + " " + DailyStartTime.ToShortTimeString());


    }

    #endregion

    #region "Factory"
    public static Settings Load()
    {
        Settings result = SettingsDAO.Load();
        // Rounding runs after SettingsDAO.Load because RoundTime reads the loaded rounding fields,
        // which hold only defaults before that.
        result.CurrentTime = result.RoundTime(DateTime.Now);
        return result;

    }

    public static Settings Load(DateTime dateAndTime)
    {
        Settings result = SettingsDAO.Load();
        // Same as Load() but rounds a supplied moment, so boundaries can be worked out for a time
        // other than now.
        result.CurrentTime = result.RoundTime(dateAndTime);
        return result;
    }

    private bool SerialCheck(string serialNo)
    {
        // serial codes are calculated so that all valid numbers less 2009 are evenly divisible by 9002
        var test = (int.Parse(serialNo) - 2009) % 9002;
        // int.Parse throws on empty, non-numeric or out-of-range text, so the input must be digits
        // that fit in an int.
        if ((int.Parse(serialNo) - 2009) % 9002 != 0)
        {
            // not valid
            return false;
        }
        else
        {
            return true;
        }
    }

    public static Settings Update(Settings item)
    {
        // update last update date and save
        item.LastEditDateTime = DateTime.Now;
        // LastEditDateTime is set before saving so the stored record carries it; the returned
        // object is whatever SettingsDAO.Save gives back.
        return SettingsDAO.Save(item);
    }

    #endregion

    #region "Public methods"

    public DateTime RoundTime(DateTime time)
    {
        // Rounding applies only when it is enabled with a positive minute count; otherwise, and
        // for an unknown direction, the input comes back untouched. Boundaries are multiples of
        // the interval counted in ticks from DateTime.MinValue, so they fall on clock marks such
        // as :00 and :15 when RoundingMinute divides 1440.
        if (RoundingEnabled & RoundingMinute > 0)
        {
            TimeSpan interval = new TimeSpan(0, RoundingMinute, 0);
            long calcTimeTicks = 0;
            decimal calcValue = default(decimal);

            switch (RoundingDirection)
            {
                case (int)RoundingDirections.Up:
                    // dates stored as ticks and divided by interval to round up remainder
                    calcValue = Convert.ToDecimal(time.Ticks) / interval.Ticks;
                    // Up takes the ceiling of ticks / interval: with a 15-minute interval,
                    // 08:07 gives 32.47 intervals, raised to 33, which is 08:15, while exactly
                    // 08:00 gives 32 and is kept.
                    if (calcValue != Math.Truncate(calcValue))
                    {
                        // The long division truncates before the +1 is added, which gives the next
                        // whole interval.
                        calcValue = (Math.Truncate(Convert.ToDecimal(time.Ticks / interval.Ticks))) + 1;
                    }
                    // new DateTime(ticks) has Kind Unspecified, so the input's Kind is not carried
                    // over; the same holds in the other branches.
                    time = new DateTime(Convert.ToInt64(calcValue * interval.Ticks));
                    break;
                case (int)RoundingDirections.Nearest:
                    // round nearest is calculated by simply doubling the record time then dividing. The result is that a 5 remainder is rounded up 
                    // while below 5 is rounded down
                    calcTimeTicks = (((time.Ticks + 99) * 2 + interval.Ticks) / (interval.Ticks * 2));
                    // The formula equals floor((ticks + 99) / interval + 0.5): 08:07 gives 32.47 +
                    // 0.5, floored to 32, which is 08:00, while 08:07:30 gives exactly 33, which
                    // is 08:15.
                    time = new DateTime(calcTimeTicks * interval.Ticks);
                    break;
                case (int)RoundingDirections.Down:
                    // dates stored as ticks and divided by interval truncating the remainder
                    calcValue = Math.Truncate(Convert.ToDecimal((time.Ticks + 99) / interval.Ticks));
                    // The long division has already truncated, so 08:14 with a 15-minute interval
                    // gives 32 intervals, which is 08:00.
                    time = new DateTime(Convert.ToInt64(calcValue * interval.Ticks));
                    break;
            }
        }

        return time;

    }
    #endregion




}
