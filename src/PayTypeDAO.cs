/*
 * Maps rows of the PayType table to PayType objects and back over OLE DB. Load and GetList run a
 * SELECT through ExecuteReader, keep the reader in the inherited static DataReader, turn each row
 * into an item with GetFromReader and close the reader before returning. Save picks INSERT or
 * UPDATE from the item's ID, and Delete removes a row by ID. DataReader is one static member, so
 * every read call overwrites whatever reader it held before.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
internal class PayTypeDAO : BaseDAO
{
    /// <summary>
    /// The aliases here are the names GetFromReader looks up, so any SELECT that feeds
    /// GetFromReader must use them; Load and GetList repeat this same text inline.
    /// </summary>
    public const string sqlSelectList = "PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled ";
    public const string sqlGroupByList = "PayType.ID, PayType.PayType, PayType.Disabled ";
    protected internal static PayType GetFromReader(OleDbDataReader reader)
    {
        PayType item = new PayType();
        // The as cast gives null when the value is DBNull or not a boxed int, so such a row yields
        // ID 0 instead of throwing; Disabled below falls back to false the same way.
        item.ID = (reader.GetValue(reader.GetOrdinal("PayTypeID")) as int?) ?? default(int);
        item.Name = reader.GetValue(reader.GetOrdinal("PayTypePayType")) as string;
        item.Disabled = (reader.GetValue(reader.GetOrdinal("PayTypeDisabled")) as bool?) ?? default(bool);

        return item;
    }
    protected internal static PayType Load(int id)
    {
        DataReader = ExecuteReader("SELECT PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled FROM PayType Where PayType.ID = " + id);

        PayType item = null;

        // Only the first row is read; when no row has this ID the method returns null.
        if (DataReader.Read())
        {
            item = GetFromReader(DataReader);
        }

        // The reader is closed here so the shared DataReader is not left open for the next call.
        if (DataReader != null && !DataReader.IsClosed)
        {
            DataReader.Close();
        }
        return item;
    }
    protected internal static ObservableCollection<PayType> GetList(PayTypeQuery query)
    {
        ObservableCollection<PayType> items = new ObservableCollection<PayType>();

        StringBuilder sbSql = new StringBuilder();
        // The always-true 1 =1 lets every fragment from the query start with AND, and the trailing
        // space keeps ORDER BY separate when no filter is added.
        sbSql.Append("SELECT PayType.ID As PayTypeID, PayType.PayType as PayTypePayType, PayType.Disabled as PayTypeDisabled FROM PayType Where 1 =1 ");
        sbSql.Append(query.SqlWhereClause);
        sbSql.Append(query.SqlOrderByClause);
        // The query supplies its parameters in the same order as its where fragments, which
        // matters because OLE DB binds parameters by position.
        DataReader = ExecuteReader(sbSql.ToString(), query.SqlParameters);

        while (DataReader.Read())
        {
            PayType item = GetFromReader(DataReader);
            items.Add(item);
        }
        if (DataReader != null && !DataReader.IsClosed)
        {
            DataReader.Close();
        }
        return items;
    }
    protected internal static PayType Save(PayType item)
    {
        ArrayList parameters = new ArrayList();
        OleDbParameter parameter = null;
        parameter = new OleDbParameter("@PayType", OleDbType.VarWChar, 100);
        // A null or empty name is stored as NULL rather than as an empty string.
        if (item.Name != null && item.Name.Length > 0)
        {
            parameter.Value = item.Name;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        parameter = new OleDbParameter("@Disabled", OleDbType.Boolean);
        if (item.Disabled != null)
        {
            parameter.Value = item.Disabled;
        }
        else
        {
            parameter.Value = DBNull.Value;
        }
        parameters.Add(parameter);
        // An ID of -1 marks an item not yet stored: the INSERT's result becomes its ID, and the
        // same object is returned with that ID set.
        if (item.ID == -1)
        {
            String sqlInsert = null;
            sqlInsert = "INSERT INTO PayType (PayType, Disabled ) Values(@PayType, @Disabled ) ";
            item.ID = ExecuteInsert(sqlInsert, parameters);
        }
        else
        {
            // @ID is added last because it is the last placeholder in the UPDATE, and OLE DB
            // matches parameters by position, not by name.
            parameter = new OleDbParameter("@ID", OleDbType.Numeric);
            parameter.Value = item.ID;
            parameters.Add(parameter);
            String sqlUpdate = null;
            sqlUpdate = "Update PayType Set PayType = @PayType, Disabled = @Disabled Where ID = @ID";
            ExecuteNonQuery(sqlUpdate, parameters);
        }
        return item;
    }
    protected internal static bool Delete(int id)
    {
        ArrayList parameters = new ArrayList();
        OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.Numeric);
        parameter.Value = id;
        parameters.Add(parameter);
        ExecuteNonQuery("Delete from PayType where ID = @ID", parameters);

        // Returns true in every case, also when no row had this ID.
        return true;
    }
}
