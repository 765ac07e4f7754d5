/*
 * Job record with ID, name and disabled flag, plus static calls that pass straight to JobDAO;
 * GetLookup is the enabled list with a blank entry first.
 */
using System;
using System.Collections.ObjectModel;

[Serializable]
public class Job : BaseBusinessObject
{
    private int _ID;
    private string _Name;
    private bool _Disabled;

    public Job()
    {
        _ID = -1;
    }

    public int ID
    {
        get
        {
            return _ID;
        }
        set
        {
            _ID = value;
        }
    }
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }
    public bool Disabled
    {
        get
        {
            return _Disabled;
        }
        set
        {
            _Disabled = value;
        }
    }

    public static Job Load(int id)
    {
        return JobDAO.Load(id);
    }

    public static ObservableCollection<Job> GetList()
    {
        JobQuery query = new JobQuery();

        return GetList(query);
    }

    public static ObservableCollection<Job> GetList(JobQuery query)
    {
        return JobDAO.GetList(query);
    }

    public static ObservableCollection<Job> GetListEnabled()
    {
        JobQuery query = new JobQuery("Job.Job");

        // Turning on QueryDisabled makes Disabled = false a filter, so disabled jobs drop out, as
        // the tests check.
        query.QueryDisabled = true;
        query.Job.Disabled = false;

        return GetList(query);
    }

    public static ObservableCollection<Job> GetLookup()
    {
        ObservableCollection<Job> items = GetListEnabled();
        // The blank Job has ID -1 and a null name; with no enabled jobs the lookup holds only it.
        items.Insert(0, new Job());
        return items;
    }

    public static bool Delete(int id)
    {
        return JobDAO.Delete(id);
    }

    public static Job Insert(Job item)
    {
        // Forcing ID -1 makes Save add a new row whatever ID the caller left; the returned Job
        // carries the new ID.
        item.ID = -1;
        item.LastEditDateTime = DateTime.Now;

        return JobDAO.Save(item);
    }

    public static Job Update(Job item)
    {
        item.LastEditDateTime = DateTime.Now;
        return JobDAO.Save(item);
    }
}
