/*
 * Round-trips the program's settings through the test database and checks the values derived from
 * them: punch rounding, daily and weekly period starts, trial days left, licence state, and which
 * database file is used. Each test starts from the fresh file TestDatabase makes, changes stored
 * settings through SaveSettings, then reads them back with Settings.Load, which can also take the
 * time that rounding and period starts are computed from.
 */
using System;
using System.Data.OleDb;
using Xunit;

public class SettingsTests : TestDatabase
{
    [Fact]
    public void SettingsAreSavedAndLoadedWithTheAdminPin()
    {
        SaveSettings(s =>
        {
            s.AdminPIN = "9876";
            s.CompanyName = "Acme";
            s.OTDailyEnabled = true;
            s.OTDaily = 7.5;
            s.WeeklyStartDay = (int)Settings.WeekDays.Wednesday;
            s.DailyStartTime = new DateTime(1899, 12, 30, 6, 0, 0);
        });

        Settings loaded = Settings.Load();
        Assert.Equal("9876", loaded.AdminPIN);
        Assert.Equal("Acme", loaded.CompanyName);
        Assert.True(loaded.OTDailyEnabled);
        Assert.Equal(7.5, loaded.OTDaily);
        Assert.Equal((int)Settings.WeekDays.Wednesday, loaded.WeeklyStartDay);
        // Only the hour is compared, so the date part of the stored start time is not pinned down
        // here.
        Assert.Equal(6, loaded.DailyStartTime.Hour);
    }

    [Fact]
    public void RoundingGoesUpToNearestOrDownToTheInterval()
    {
        DateTime punch = new DateTime(2026, 12, 7, 8, 7, 0);
        // A punch at 08:07 with a 15-minute interval rounding up gives 08:15, while a punch
        // already on 08:00 stays there rather than moving to the next interval.
        SaveSettings(s => { s.RoundingEnabled = true; s.RoundingMinute = 15; s.RoundingDirection = (int)Settings.RoundingDirections.Up; });
        Assert.Equal(punch.Date.AddHours(8.25), Settings.Load(punch).CurrentTime);
        Assert.Equal(punch.Date.AddHours(8), Settings.Load(punch.Date.AddHours(8)).CurrentTime);

        SaveSettings(s => s.RoundingDirection = (int)Settings.RoundingDirections.Nearest);
        Assert.Equal(punch.Date.AddHours(8), Settings.Load(punch).CurrentTime);
        // Nearest sends 08:07 down to 08:00, but 08:07:30, exactly half of the 15 minutes, goes up
        // to 08:15, so a tie rounds up.
        Assert.Equal(punch.Date.AddHours(8.25), Settings.Load(punch.AddSeconds(30)).CurrentTime);

        // RoundingEnabled and the interval carry over from before, since SaveSettings loads the
        // stored settings and changes only what the lambda sets; down with a 10-minute interval
        // takes 08:07 to 08:00.
        SaveSettings(s => { s.RoundingDirection = (int)Settings.RoundingDirections.Down; s.RoundingMinute = 10; });
        Assert.Equal(punch.Date.AddHours(8), Settings.Load(punch).CurrentTime);

        SaveSettings(s => s.RoundingEnabled = false);
        Assert.Equal(punch, Settings.Load(punch).CurrentTime);
    }

    [Fact]
    public void DailyAndWeeklyStartFollowTheStartTimeAndDay()
    {
        SaveSettings(s => { s.DailyStartTime = new DateTime(1899, 12, 30, 6, 0, 0); s.WeeklyStartDay = (int)DayOfWeek.Monday; });

        // Wednesday at 05:00, an hour before the 06:00 daily start, still reports that same day's
        // 06:00 as its daily start.
        Settings settings = Settings.Load(new DateTime(2026, 12, 9, 5, 0, 0));
        Assert.Equal(new DateTime(2026, 12, 9, 6, 0, 0), settings.CurrentDailyStart);
        Assert.Equal(new DateTime(2026, 12, 7, 6, 0, 0), settings.CurrentWeeklyStart);
        Assert.Equal(new DateTime(2026, 12, 7, 6, 0, 0), settings.WeeklyStart(new DateTime(2026, 12, 13, 12, 0, 0)));
        // Sunday noon falls in the week begun the Monday before at 06:00, while the next Monday at
        // midnight already maps to its own 06:00, six hours after the time passed in.
        Assert.Equal(new DateTime(2026, 12, 14, 6, 0, 0), settings.WeeklyStart(new DateTime(2026, 12, 14, 0, 0, 0)));
    }

    [Fact]
    public void TrialRunsThirtyDaysFromItsStart()
    {
        SaveSettings(s => s.TrialStart = DateTime.Now.AddDays(-10));
        Settings settings = Settings.Load();
        // Ten days back gives 19 rather than 20, and 32 days back gives -2, so the count goes on
        // below zero once the thirty days are over.
        Assert.Equal(19, settings.TrialDaysLeft);

        SaveSettings(s => s.TrialStart = DateTime.Now.AddDays(-32));
        Assert.Equal(-2, Settings.Load().TrialDaysLeft);
        Assert.True(Settings.Load().TrialEnd < DateTime.Now);
    }

    [Fact]
    public void AnInvalidLicenceKeyLeavesTheCopyUnlicensed()
    {
        Assert.False(Settings.Load().License.Valid);

        // A well-formed 32-byte Base64 key is stored and read back as given, yet it does not
        // validate, leaving Name null and Quantity zero.
        SaveSettings(s => s.LicenseKey = Convert.ToBase64String(new byte[32]));
        Settings settings = Settings.Load();
        Assert.Equal(Convert.ToBase64String(new byte[32]), settings.LicenseKey);
        Assert.False(settings.License.Valid);
        Assert.Null(settings.License.Name);
        Assert.Equal(0, settings.License.Quantity);
    }

    [Fact]
    public void ChoosingAnotherDatabaseFileIsKeptAndUsed()
    {
        AddJob("Paint");
        string other = CreateDatabase("other.etpdb");

        SettingsLocal local = SettingsLocal.Load();
        local.Database = other;
        SettingsLocal.Update(local);
        // Reloads the program's Properties settings from their stored values, so the checks below
        // see the saved choice rather than what was held in memory.
        EmployeeTimePunch.Properties.Settings.Default.Reload();

        Assert.Equal(other, SettingsLocal.Load().Database);
        Assert.Equal(other, Settings.DatabaseLocation());
        // The job went into the first file, so an empty list shows that queries now go to the
        // other one.
        Assert.Empty(Job.GetList());
    }

    [Fact]
    public void AMissingDatabaseFileFailsAsJetDoes()
    {
        // Appending a character gives a path beside a real database that does not exist; the
        // setting is assigned directly, without SettingsLocal.
        EmployeeTimePunch.Properties.Settings.Default.database = CreateDatabase("gone.etpdb") + "x";

        OleDbException error = Assert.Throws<OleDbException>(() => Settings.Load());
        Assert.Equal(-2147467259, error.ErrorCode);
    }
}
