/*
 * Drives clocking in and out, splitting a shift at the day boundary, recounting overtime after an
 * edit, and counting computers in use, each against a fresh test database. The constructor stores
 * a daily overtime limit of 8 hours and a weekly one of 12, so that shifts over just two days
 * cross both. Tests punch through Employee.ClockIN and ClockOUT at fixed times in the test week,
 * then read the stored entries back through Times and check how the hours were split between
 * regular and overtime.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class TimeClockTests : TestDatabase
{
    public TimeClockTests()
    {
        SaveSettings(s =>
        {
            s.OTDailyEnabled = true;
            s.OTDaily = 8;
            s.OTWeeklyEnabled = true;
            // A weekly limit this low means a second working day already spills over it.
            s.OTWeekly = 12;
        });
    }

    static EmployeeTime[] Times(int employeeID)
    {
        // Tests index the result by position, relying on entries coming back in TimeIn order.
        EmployeeTimeQuery query = new EmployeeTimeQuery("EmployeeTime.TimeIn");
        query.EmployeeTime.EmployeeID = employeeID;
        return EmployeeTime.GetList(query).ToArray();
    }

    [Fact]
    public void ClockInAndOutSplitsHoursIntoDailyAndWeeklyOvertime()
    {
        Job job = AddJob("Assembly");
        Employee employee = AddEmployee("Ann", "Lee", "1234");

        Employee clockedIn = Employee.ClockIN(employee.ID, job.ID, "start", Monday.AddHours(8));
        Assert.True(Employee.Load(employee.ID).EmployeeIn);
        Assert.Equal("Assembly", clockedIn.CurrentEmployeeTime.Job.Name);

        Employee.ClockOUT(employee.ID, Monday.AddHours(18), "done");
        Employee loaded = Employee.Load(employee.ID);
        Assert.False(loaded.EmployeeIn);
        // Monday 08:00 to 18:00 is 10 hours: 8 regular up to the daily limit and 2 overtime.
        Assert.Equal(10, loaded.CurrentEmployeeTime.TimeHours);
        Assert.Equal(8, loaded.CurrentEmployeeTime.RegularHours);
        Assert.Equal(2, loaded.CurrentEmployeeTime.OTHours);
        Assert.Equal("done", loaded.CurrentEmployeeTime.Comment);
        Assert.Equal(20, loaded.CurrentEmployeeTime.HourlyPayRate);

        // Tuesday: 6 hours are under the daily limit, but only 4 fit under the weekly 12.
        Employee.ClockIN(employee.ID, job.ID, "", Monday.AddDays(1).AddHours(8));
        Employee.ClockOUT(employee.ID, Monday.AddDays(1).AddHours(14), "");
        // Weekly room is counted from Monday's 8 regular hours; counting its 10 total would have
        // left only 2.
        EmployeeTime tuesday = Times(employee.ID)[1];
        Assert.Equal(4, tuesday.RegularHours);
        Assert.Equal(2, tuesday.OTHours);
    }

    [Fact]
    public void ClockOutAfterTheDaysStartSplitsTheShift()
    {
        Employee employee = AddEmployee("Bo", "Park", "");
        // Job ID 0 is passed and this employee's PIN is empty; neither stops the punch.
        Employee.ClockIN(employee.ID, 0, "day", Monday.AddHours(8));
        Employee.ClockOUT(employee.ID, Monday.AddHours(15), "day");

        Employee.ClockIN(employee.ID, 0, "night", Monday.AddHours(22));
        // The night shift from 22:00 to 02:30 crosses the day start, which the checks below place
        // at midnight.
        Employee returned = Employee.ClockOUT(employee.ID, Monday.AddDays(1).AddHours(2.5), "night");

        // The returned employee is the one the split leaves: out, on the part after midnight.
        Assert.False(returned.EmployeeIn);
        Assert.Equal(Monday.AddDays(1), returned.CurrentEmployeeTime.TimeIn);

        // Monday 22:00-24:00 counts against Monday's 7 hours: 1 regular, 1 over the daily 8.
        EmployeeTime[] times = Times(employee.ID);
        // Three entries: the day shift, then the night shift cut into 22:00 to midnight and
        // midnight to 02:30.
        Assert.Equal(3, times.Length);
        Assert.Equal(Monday.AddDays(1), times[1].TimeOut);
        Assert.Equal(1, times[1].RegularHours);
        Assert.Equal(1, times[1].OTHours);
        Assert.Equal(Monday.AddDays(1), times[2].TimeIn);
        // The 2.5 hours after midnight start a new day's count, so they are all regular.
        Assert.Equal(2.5, times[2].RegularHours);
        Assert.False(Employee.Load(employee.ID).EmployeeIn);

        // A report of Monday holds the part that ends exactly at the period's end.
        EmployeeTimeQuery monday = new EmployeeTimeQuery();
        monday.TimeInStart = Monday;
        monday.TimeOutEnd = Monday.AddDays(1);
        // The end bound is inclusive: the part ending exactly at midnight is counted along with
        // the day shift, while the part starting at midnight is not.
        Assert.Equal(2, EmployeeTime.GetList(monday).Count);
    }

    [Fact]
    public void ResetHourTotalsRecountsOvertimeAfterAnEditedEntry()
    {
        // A weekly limit of 40 leaves only the daily limit of 8 in play.
        SaveSettings(s => s.OTWeekly = 40);
        Employee employee = AddEmployee("Cy", "Dunn", "");
        foreach (int start in new[] { 8, 13 })
        {
            EmployeeTime time = new EmployeeTime();
            time.EmployeeID = employee.ID;
            time.TimeIn = Monday.AddHours(start);
            time.TimeOut = Monday.AddHours(start + 4);
            // Hours are set directly on the inserted rows, bypassing the clock-out path that
            // splits them.
            time.RegularHours = 4;
            EmployeeTime.Insert(time);
        }

        EmployeeTime first = EmployeeTime.Load(Times(employee.ID)[0].ID);
        first.TimeOut = Monday.AddHours(14);
        EmployeeTime.Update(first);
        // Recounting from the edited entry's TimeIn makes it 08:00 to 14:00, 6 regular, which
        // leaves 2 of the daily 8 for the 13:00 to 17:00 entry and turns its other 2 hours into
        // overtime.
        Employee.ResetHourTotals(employee.ID, first.TimeIn);

        EmployeeTime[] times = Times(employee.ID);
        Assert.Equal(6, times[0].RegularHours);
        Assert.Equal(0, times[0].OTHours);
        Assert.Equal(2, times[1].RegularHours);
        Assert.Equal(2, times[1].OTHours);
    }

    [Fact]
    public void ComputerUsageCountsComputersThatEditedTheLastTenDays()
    {
        Employee employee = AddEmployee("Di", "Ng", "");
        Employee.ClockIN(employee.ID, 0, "", DateTime.Now.AddDays(-20));
        // A punch dated twenty days back counts no computer, even though it was written just now.
        Assert.Equal(0, License.GetComputerUsage());

        Employee.ClockOUT(employee.ID, DateTime.Now.AddDays(-20).AddHours(1), "");
        Employee.ClockIN(employee.ID, 0, "", DateTime.Now.AddHours(-1));
        // A punch within the last ten days counts this machine once, and the entry records the
        // machine's name as its last editor.
        Assert.Equal(1, License.GetComputerUsage());
        Assert.Equal(Environment.MachineName, Employee.Load(employee.ID).CurrentEmployeeTime.LastComputerEdit);

        // The count's connection is closed again, so no handle on the database file stays open.
        string database = Path.Combine(Folder, "test.etpdb");
        // Each entry in /proc/self/fd links to a file this process holds open, so the check needs
        // a Linux-style /proc and fails if any link still targets the database file.
        Assert.DoesNotContain(database, Directory.GetFiles("/proc/self/fd").Select(fd => new FileInfo(fd).LinkTarget));
    }
}
