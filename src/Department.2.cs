using System;
using System.Collections.ObjectModel;

public class Department : BaseBusinessObject
{
    private int _ID;
    private string _Name;
    private bool _Disabled;

    public Department()
    {
        _ID = -1;
    }

    public Department(int ID)
    {
        if (ID < 1) throw new ArgumentException("Invalid ID");
        _ID = ID;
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
        
        query.QueryDisabled = true;
        query.department.Disabled = false;

        return GetList(query);
    }

    public static ObservableCollection<Department> GetLookup()
    {
        ObservableCollection<Department> items = GetListEnabled();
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
