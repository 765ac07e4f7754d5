/*
 * Reads and writes the application settings kept in the Settings table, handled as a single row.
 * Load selects the columns under the aliases GetFromReader expects, maps the first row to a
 * Settings object and closes the shared DataReader in a finally block. Save turns each property
 * into an OLE DB parameter, using NULL for values it treats as unset, and runs one UPDATE. The
 * admin PIN is stored encrypted: Save encrypts it and GetFromReader decrypts it through the
 * Encryption class with the same key string, so those two calls must stay paired.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

internal class SettingsDAO : BaseDAO
{
    /// <summary>
    /// Alias list matching the names GetFromReader reads; Load repeats the same text inline.
    /// </summary>
    public const string sqlSelectList = "Settings.AdminPIN as SettingsAdminPIN, Settings.LicenseKey as SettingsLicenseKey, Settings.RoundingEnabled as SettingsRoundingEnabled, Settings.RoundingMinute as SettingsRoundingMinute, Settings.RoundingDirection as SettingsRoundingDirection, Settings.OTWeeklyEnabled as SettingsOTWeeklyEnabled, Settings.OTDailyEnabled as SettingsOTDailyEnabled, Settings.OTWeekly as SettingsOTWeekly, Settings.OTDaily as SettingsOTDaily, Settings.DailyStartTime as SettingsDailyStartTime, Settings.WeeklyStartDay as SettingsWeeklyStartDay, Settings.CompanyName as SettingsCompanyName, Settings.TrialStart as SettingsTrialStart ";
    protected internal static Settings GetFromReader(OleDbDataReader reader)
    {
        Settings item = new Settings();
        string encryptedAdminPin = reader.GetValue(reader.GetOrdinal("SettingsAdminPIN")) as string;
        // A null or empty stored PIN skips decryption and becomes an empty string, the same value
        // Save writes as NULL, so an unset PIN round-trips as empty.
        if(encryptedAdminPin != null && encryptedAdminPin.Length > 0)
        {
            // The key string must equal the one Save uses, or PINs already stored cannot be
            // decrypted.
            item.AdminPIN = Encryption.DecryptString_Aes(encryptedAdminPin, "SETTINGS_KEY_016");
        }
        else
        {
            item.AdminPIN = "";
        }
        
        item.LicenseKey = reader.GetValue(reader.GetOrdinal("SettingsLicenseKey")) as string;
        // Each as cast gives null for DBNull or a value of another boxed type, and the default is
        // used instead: a NULL RoundingMinute loads as 0, a NULL date as default(DateTime).
        item.RoundingEnabled = (reader.GetValue(reader.GetOrdinal("SettingsRoundingEnabled")) as bool?) ?? default(bool);
        item.RoundingMinute = (reader.GetValue(reader.GetOrdinal("SettingsRoundingMinute")) as int?) ?? default(int);
        item.RoundingDirection = (reader.GetValue(reader.GetOrdinal("SettingsRoundingDirection")) as int?) ?? default(int);
        item.OTWeeklyEnabled = (reader.GetValue(reader.GetOrdinal("SettingsOTWeeklyEnabled")) as bool?) ?? default(bool);
        item.OTDailyEnabled = (reader.GetValue(reader.GetOrdinal("SettingsOTDailyEnabled")) as bool?) ?? default(bool);
        item.OTWeekly = (reader.GetValue(reader.GetOrdinal("SettingsOTWeekly")) as double?) ?? default(double);
        item.OTDaily = (reader.GetValue(reader.GetOrdinal("SettingsOTDaily")) as double?) ?? default(double);
        item.DailyStartTime = (reader.GetValue(reader.GetOrdinal("SettingsDailyStartTime")) as DateTime?) ?? default(DateTime);
        item.WeeklyStartDay = (reader.GetValue(reader.GetOrdinal("SettingsWeeklyStartDay")) as int?) ?? default(int);
        item.CompanyName = reader.GetValue(reader.GetOrdinal("SettingsCompanyName")) as string;
        item.TrialStart = (reader.GetValue(reader.GetOrdinal("SettingsTrialStart")) as DateTime?) ?? default(DateTime);

        return item;
    }    
    protected internal static Settings Load()
    {
        DataReader = ExecuteReader("SELECT Settings.AdminPIN as SettingsAdminPIN, Settings.LicenseKey as SettingsLicenseKey, Settings.RoundingEnabled as SettingsRoundingEnabled, Settings.RoundingMinute as SettingsRoundingMinute, Settings.RoundingDirection as SettingsRoundingDirection, Settings.OTWeeklyEnabled as SettingsOTWeeklyEnabled, Settings.OTDailyEnabled as SettingsOTDailyEnabled, Settings.OTWeekly as SettingsOTWeekly, Settings.OTDaily as SettingsOTDaily, Settings.DailyStartTime as SettingsDailyStartTime, Settings.WeeklyStartDay as SettingsWeeklyStartDay, Settings.CompanyName as SettingsCompanyName, Settings.TrialStart as SettingsTrialStart FROM Settings ");

        Settings item = null;

        // The finally block closes the reader even when GetFromReader throws, so a failed mapping
        // does not leave DataReader open.
        try
        {
            // Only the first row is used; an empty table makes Load return null.
            if (DataReader.Read())
            {
                item = GetFromReader(DataReader);
            }
        }
        finally
        {
            if (DataReader != null && !DataReader.IsClosed)
            {
                DataReader.Close();
            }
        }
        return item;
    }
    protected internal static Settings Save(Settings item)
    {
        ArrayList parameters = new ArrayList();
        OleDbParameter parameter = null;
        parameter = new OleDbParameter("@AdminPIN", OleDbType.VarWChar); ;
        // An empty PIN is written as NULL instead of being encrypted.
        if(item.AdminPIN != null && item.AdminPIN.Length > 0)
        {
            parameter.Value = Encryption.EncryptString_Aes(item.AdminPIN, "SETTINGS_KEY_016");
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@LicenseKey", OleDbType.VarWChar);
        if (item.LicenseKey != null && item.LicenseKey.Length > 0)
        {
            parameter.Value = item.LicenseKey;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@RoundingEnabled", OleDbType.Boolean);
        if (item.RoundingEnabled != null)
        {
            parameter.Value = item.RoundingEnabled;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@RoundingMinute", OleDbType.Double);
        // Zero or negative minutes are written as NULL; for example, -5 is stored as NULL and
        // loads back as 0.
        if (item.RoundingMinute > 0)
        {
            parameter.Value = item.RoundingMinute;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@RoundingDirection", OleDbType.Double);
        if (item.RoundingDirection != null)
        {
            parameter.Value = item.RoundingDirection;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@OTWeeklyEnabled", OleDbType.Boolean);
        if (item.OTWeeklyEnabled != null)
        {
            parameter.Value = item.OTWeeklyEnabled;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@OTDailyEnabled", OleDbType.Boolean);
        if (item.OTDailyEnabled != null)
        {
            parameter.Value = item.OTDailyEnabled;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@OTWeekly", OleDbType.Double);
        // The overtime limits follow the same rule: only a positive value is stored, so 0 becomes
        // NULL and reads back as 0.
        if (item.OTWeekly > 0)
        {
            parameter.Value = item.OTWeekly;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@OTDaily", OleDbType.Double);
        if (item.OTDaily > 0)
        {
            parameter.Value = item.OTDaily;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@DailyStartTime", OleDbType.Date);
        // default(DateTime) has year 1, so an unset time is written as NULL, which GetFromReader
        // maps back to default(DateTime).
        if (item.DailyStartTime.Year > 1)
        {
            parameter.Value = item.DailyStartTime;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@WeeklyStartDay", OleDbType.Integer);
        if (item.WeeklyStartDay != null)
        {
            parameter.Value = item.WeeklyStartDay;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@CompanyName", OleDbType.VarWChar, 50);
        if (item.CompanyName != null && item.CompanyName.Length > 0)
        {
            parameter.Value = item.CompanyName;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@TrialStart", OleDbType.Date);
        // Same unset-date rule as DailyStartTime.
        if (item.TrialStart.Year > 1)
        {
            parameter.Value = item.TrialStart;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
       
        String sql = null;
        // The UPDATE has no WHERE clause, so it writes these values to every row of Settings, and
        // with an empty table nothing is stored because Save never inserts. Parameters were added
        // in the order their placeholders appear here, as OLE DB binds them by position.
        sql = "Update Settings Set AdminPIN = @AdminPIN, LicenseKey = @LicenseKey, RoundingEnabled = @RoundingEnabled, RoundingMinute = @RoundingMinute, RoundingDirection = @RoundingDirection, OTWeeklyEnabled = @OTWeeklyEnabled, OTDailyEnabled = @OTDailyEnabled, OTWeekly = @OTWeekly, OTDaily = @OTDaily, DailyStartTime = @DailyStartTime, WeeklyStartDay = @WeeklyStartDay, CompanyName = @CompanyName, TrialStart = @TrialStart";
        ExecuteNonQuery(sql , parameters);

        // Returns the object it was given unchanged; the encrypted PIN exists only in the
        // parameter.
        return item;
    }
    
}
