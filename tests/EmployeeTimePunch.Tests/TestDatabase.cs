using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh database file made from the schema, chosen through the program's
/// database setting in the Windows form the program keeps it in.
/// </summary>
public abstract class TestDatabase : IDisposable
{
    protected static readonly DateTime Monday = new DateTime(2026, 12, 7);

    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "etp-" + Guid.NewGuid().ToString("N"));

    protected TestDatabase()
    {
        Directory.CreateDirectory(Folder);
        EmployeeTimePunch.Properties.Settings.Default.database = CreateDatabase("test.etpdb");
    }

    /// <summary>Makes a database file and returns its path with backslashes, as the setting holds it.</summary>
    protected string CreateDatabase(string name)
    {
        string file = Path.Combine(Folder, name);
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "EmployeeTimePunch.sql"));
            command.ExecuteNonQuery();
        }
        SqliteConnection.ClearAllPools();
        return file.Replace('/', '\\');
    }

    protected static void SaveSettings(Action<Settings> change)
    {
        Settings settings = Settings.Load();
        change(settings);
        Settings.Update(settings);
    }

    protected static Employee AddEmployee(string firstName, string lastName, string pin)
    {
        Employee employee = new Employee();
        employee.FirstName = firstName;
        employee.LastName = lastName;
        employee.PIN = pin;
        employee.HourlyPayRate = 20;
        employee.OTHourlyPayRate = 30;
        return Employee.Insert(employee);
    }

    protected static Job AddJob(string name)
    {
        Job job = new Job();
        job.Name = name;
        return Job.Insert(job);
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}
