/*
 * Keeps the database setting in the application's .NET settings rather than in the database: Load
 * copies it into a new SettingsLocal, and Save writes it back and persists it.
 */
using System.Data.OleDb;



internal class SettingsLocalDAO : BaseDAO
{
    protected internal static SettingsLocal Load()
    {
        SettingsLocal item = new SettingsLocal();
        
        item.Database = EmployeeTimePunch.Properties.Settings.Default.database;

        return item;
    }

    protected internal static SettingsLocal Save(SettingsLocal item)
    {
               
        EmployeeTimePunch.Properties.Settings.Default.database = item.Database;
        // Without this call the new value would last only until the application exits.
        EmployeeTimePunch.Properties.Settings.Default.Save();
        return item;
    }
}
