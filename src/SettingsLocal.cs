/// <summary>
/// Settings kept on this computer rather than in the database: the database file to use.
/// </summary>
public class SettingsLocal
{
    private string _Database;

    public string Database
    {
        get
        {
            return _Database;
        }
        set
        {
            _Database = value;
        }
    }

    public static SettingsLocal Load()
    {
        return SettingsLocalDAO.Load();
    }

    public static SettingsLocal Update(SettingsLocal item)
    {
        return SettingsLocalDAO.Save(item);
    }
}
