/*
 * Pay type record with ID, name and disabled flag; its static calls pass to PayTypeDAO, with
 * Insert and Update stamping LastEditDateTime first.
 */
using System;
using System.Collections.ObjectModel;

[Serializable]
public class PayType : BaseBusinessObject
{
    private int _ID;
    private string _Name;
    private bool _Disabled;

    public PayType()
    {
        // -1 marks a pay type not yet saved.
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

    public static PayType Load(int id)
    {
        return PayTypeDAO.Load(id);
    }

    public static ObservableCollection<PayType> GetList()
    {
        PayTypeQuery query = new PayTypeQuery();

        return GetList(query);
    }

    public static ObservableCollection<PayType> GetList(PayTypeQuery query)
    {
        return PayTypeDAO.GetList(query);
    }

    public static ObservableCollection<PayType> GetListEnabled()
    {
        PayTypeQuery query = new PayTypeQuery("PayType.PayType");

        // With QueryDisabled on, only pay types whose Disabled is false are listed.
        query.QueryDisabled = true;
        query.PayType.Disabled = false;

        return GetList(query);
    }

    public static ObservableCollection<PayType> GetLookup()
    {
        ObservableCollection<PayType> items = GetListEnabled();
        // Index 0 is an unsaved PayType with ID -1 and no name, ahead of the enabled ones.
        items.Insert(0, new PayType());
        return items;
    }

    public static bool Delete(int id)
    {
        return PayTypeDAO.Delete(id);
    }

    public static PayType Insert(PayType item)
    {
        // Any ID on the item is dropped so Save adds a row; callers keep the returned PayType for
        // its new ID.
        item.ID = -1;
        item.LastEditDateTime = DateTime.Now;

        return PayTypeDAO.Save(item);
    }

    public static PayType Update(PayType item)
    {
        // Update keeps the item's ID, so the existing row is saved over.
        item.LastEditDateTime = DateTime.Now;
        return PayTypeDAO.Save(item);
    }
}
