/*
 * Maps Department rows to Department objects and back through the BaseDAO helpers. Every SELECT
 * aliases its columns with a Department prefix, and GetFromReader looks columns up by those
 * aliases, so any query feeding it must use the same aliases. Load and GetList keep their reader
 * in the inherited static DataReader and close it before returning. Save chooses INSERT or UPDATE
 * from the -1 ID that marks an unsaved object.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;

internal class DepartmentDAO : BaseDAO
{
    protected internal static Department GetFromReader(OleDbDataReader reader)
    {
        Department newDepartment = new Department();
        // A DBNull value gives null from the as cast, so ID falls back to 0; Disabled falls back
        // to false the same way, and Name to null.
        newDepartment.ID = (reader.GetValue(reader.GetOrdinal("DepartmentID")) as int?) ?? default(int);
        newDepartment.Name = reader.GetValue(reader.GetOrdinal("DepartmentDepartment")) as string;
        newDepartment.Disabled = (reader.GetValue(reader.GetOrdinal("DepartmentDisabled")) as bool?) ?? default(bool);
        return newDepartment;
    }

    protected internal static Department Load(int id)
    {
        ArrayList Params = new ArrayList();
        OleDbParameter p = new OleDbParameter("@ID", OleDbType.Numeric);
        p.Value = id;
        Params.Add(p);
        DataReader = ExecuteReader("SELECT Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled FROM Department Where Department.ID = @ID", Params);
        Department newDepartment = null;
        // Reads at most one row; if no row has this id, null is returned.
        if (DataReader.Read())
        {
            newDepartment = GetFromReader(DataReader);
        }
        // Closing the reader also closes its connection because of CloseConnection in
        // ExecuteReader.
        if (DataReader != null && !DataReader.IsClosed)
        {
            DataReader.Close();
        }
        return newDepartment;
    }

    /// <summary>
    /// These repeat the column aliases GetFromReader expects.
    /// </summary>
    public const string sqlSelectList = "Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled ";
    public const string sqlGroupByList = "Department.ID, Department.Department, Department.Disabled ";

    protected internal static ObservableCollection<Department> GetList(DepartmentQuery query)
    {
        ObservableCollection<Department> newDepartments = new ObservableCollection<Department>();

        StringBuilder queryString = new StringBuilder();

        // WHERE 1 = 1 lets the query's clause add each filter with a leading AND, and its
        // parameters come in the same order as those filters, as positional binding needs.
        // Example: ID 0, a name set and QueryDisabled false add one name LIKE filter and one
        // parameter.
        queryString.Append("SELECT Department.ID As DepartmentID, Department.Department as DepartmentDepartment, Department.Disabled as DepartmentDisabled FROM Department Where 1 =1 ");
        queryString.Append(query.SqlWhereClause);
        queryString.Append(query.SqlOrderByClause);

        DataReader = ExecuteReader(queryString.ToString(), query.SqlParameters);
        while (DataReader.Read())
        {
            Department newDepartment = GetFromReader(DataReader);
            newDepartments.Add(newDepartment);

        }
        if (DataReader != null && !DataReader.IsClosed)
        {
            DataReader.Close();
        }
        return newDepartments;
    }
    
    protected internal static Department Save(Department item)
    {
        // Parameters go in as Department, Disabled, then ID (for updates only), matching the
        // placeholder order of both the INSERT and the UPDATE.
        ArrayList Params = new ArrayList();
        OleDbParameter p = null;
        
        p = new OleDbParameter("@Department", OleDbType.VarWChar, 100);
        // A null or empty name is stored as NULL, never as an empty string.
        if (item.Name != null && item.Name.Length >0)
        {
            p.Value = item.Name;
        }
        else
        {
            p.Value = DBNull.Value;
        }
        Params.Add(p);
        p = new OleDbParameter("@Disabled", OleDbType.Boolean);
        if (item.Disabled != null)
        {
            p.Value = item.Disabled;
        }
        else
        {
            p.Value = DBNull.Value;
        }
        Params.Add(p);


        // After the insert the new autonumber is written back onto the same item, so later saves
        // of this object update it instead of inserting again.
        if (item.ID == -1)
        {
            string insertSql = null;

            insertSql = "INSERT INTO Department (Department, Disabled ) Values(@Department, @Disabled ) ";
            item.ID = ExecuteInsert(insertSql, Params);
        }
        else
        {
            // Added last because the WHERE placeholder comes after both SET placeholders in the
            // UPDATE.
            p = new OleDbParameter("@ID", OleDbType.Numeric);
            p.Value = item.ID;
            Params.Add(p);

            string insertSql = null;
            insertSql = "Update Department Set Department = @Department, Disabled = @Disabled Where ID = @ID";

            ExecuteNonQuery(insertSql, Params);
        }

        return item;
    }

    protected internal static bool Delete(int id)
    {
        ArrayList Params = new ArrayList();
        OleDbParameter p = null;


        p = new OleDbParameter("@ID", OleDbType.Numeric);

        p.Value = id;

        Params.Add(p);


        ExecuteNonQuery("Delete from Department where ID = @ID", Params);


        // Returns true once the command runs, whether or not a row matched; a database error
        // propagates as an exception instead.
        return true;
    }

}
