/*
 * Department's constructors and static data calls, each handing off to DepartmentDAO; Insert and
 * Update stamp LastEditDateTime before saving, and GetLookup builds on GetListEnabled.
 */
using System;
using System.Collections.ObjectModel;

[Serializable]
public partial class Department : BaseBusinessObject
{
    public Department()
    {
        _id = -1;
    }

    /// <summary>
    /// Only positive IDs are accepted here; -1, set by the other constructor, marks a record not
    /// yet saved.
    /// </summary>
    public Department(int ID)
    {
        if (ID < 1) throw new ArgumentException("Invalid ID");
        _id = ID;
    }
    

    public static Department Load(int id)
    {        
        return DepartmentDAO.Load(id);        
    }

    public static ObservableCollection<Department> GetList()
    {
        DepartmentQuery query = new DepartmentQuery();
        
        return GetList(query);        
    }

    public static ObservableCollection<Department> GetList(DepartmentQuery query)
    {
        
        return DepartmentDAO.GetList(query);
    }

    public static ObservableCollection<Department> GetListEnabled()
    {        
        DepartmentQuery query = new DepartmentQuery("Department.Department");
        
        // QueryDisabled makes the Disabled value below a filter, so only enabled departments come
        // back.
        query.QueryDisabled = true;
        query.Department.Disabled = false;

        return GetList(query);
    }

    public static ObservableCollection<Department> GetLookup()
    {
        ObservableCollection<Department> items = GetListEnabled();
        // An unsaved blank Department with ID -1 goes first, so a lookup is never empty.
        items.Insert(0, new Department());
        return items;
    }

    public static bool Delete(int id)
    {
        return DepartmentDAO.Delete(id);
    }

    public static Department Insert(Department item)
    {
        item.ID = -1;
        item.LastEditDateTime = DateTime.Now;

        return DepartmentDAO.Save(item);
    }

    public static Department Update(Department item)
    {
        item.LastEditDateTime = DateTime.Now;
        return DepartmentDAO.Save(item);
    }
}
