/*
 * Gives data-access subclasses static helpers that each open a new OLE DB connection to the
 * database at Settings.DatabaseLocation(), run one SQL command and close the connection again.
 * Parameter lists are added to the command in list order, and OLE DB binds parameters by position,
 * not by name, so list order must match placeholder order in the SQL. The reader methods return
 * open readers that own their connection, and callers keep them in the shared static DataReader
 * property and must close them.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;


/// <summary>
/// Summary description for BaseDAO
/// </summary>
public abstract class BaseDAO
{
    #region Properties

    /// <summary>
    /// One static slot shared by every subclass, so storing a new reader here replaces the previous
    /// one.
    /// </summary>
    private static OleDbDataReader _DataReader;
    protected static OleDbDataReader DataReader
    {
        get
        {
            return _DataReader;
        }

        set
        {
            _DataReader = value;
        }
    }

    private static string GetConnectionString()
    {
        return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER", Settings.DatabaseLocation());
    }

    /// <summary>
    /// The connection opens before the try, so a failed Open propagates with nothing to close; the
    /// result is the affected row count.
    /// </summary>
    protected static int ExecuteNonQuery(string SQL)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        try
        {
            return cmd.ExecuteNonQuery();
        }
        finally
        {
            conn.Close();
        }
    }
    /// <summary>
    /// Returns the executed command instead of a row count; its connection is already closed when
    /// the caller gets it.
    /// </summary>
    protected static OleDbCommand ExecuteNonQuery(string SQL, ArrayList Params)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        foreach (OleDbParameter p in Params)
        {
            cmd.Parameters.Add(p);
        }
        try
        {
            cmd.ExecuteNonQuery();
        }
        finally
        {
            conn.Close();
        }
        return cmd;
    }
    protected static int ExecuteInsert(string SQL, ArrayList Params)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        foreach (OleDbParameter p in Params)
        {
            cmd.Parameters.Add(p);
        }
        try
        {
            cmd.ExecuteNonQuery();
            // Reuses the same command and still-open connection, because @@Identity reports the
            // last identity created on that connection; closing first would lose it.
            cmd.CommandText = "Select @@Identity";
            return int.Parse(cmd.ExecuteScalar().ToString());
        }
        finally
        {
            conn.Close();
        }
    }
    protected static OleDbDataReader ExecuteReader(string SQL)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        // CloseConnection ties the connection to the reader, so closing the reader closes the
        // connection and the caller owns both.
        return cmd.ExecuteReader(CommandBehavior.CloseConnection);
    }
    protected static OleDbDataReader ExecuteReader(string SQL, ArrayList Params)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        foreach (OleDbParameter p in Params)
        {
            cmd.Parameters.Add(p);
        }
        return cmd.ExecuteReader(CommandBehavior.CloseConnection);
    }
    protected static Object ExecuteScalar(string SQL, ArrayList Params)
    {
        OleDbConnection conn = new OleDbConnection(GetConnectionString());
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(SQL, conn);
        foreach (OleDbParameter p in Params)
        {
            cmd.Parameters.Add(p);
        }
        try
        {
            // Returns the first column of the first row, or null when the query returns no rows.
            return cmd.ExecuteScalar();
        }
        finally
        {
            conn.Close();
        }
    }
    #endregion
}
