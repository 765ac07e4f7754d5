/*
 * Stand-in for System.Data.OleDb with the Jet provider, which exists only on Windows. It offers the
 * members this project calls and hands the work to SQLite (Microsoft.Data.Sqlite), behaving as Jet
 * does for this code: "Data Source" names an existing database file (a backslash is read as the
 * directory separator), parameters are positional, "@@Identity" gives the id of the last INSERT,
 * values come back as Jet types them (Int32, Boolean for BIT, DateTime for DATETIME) and every
 * database error is an OleDbException with Jet's ErrorCode.
 */
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Boolean = 11,
        Integer = 3,
        Double = 5,
        Date = 7,
        Numeric = 131,
        VarWChar = 202,
    }

    public class OleDbException : DbException
    {
        // The code Jet gives a missing file and a record that other records depend on.
        internal const int JetError = -2147467259;

        internal OleDbException(Exception inner) : base(inner.Message, inner)
        {
            HResult = JetError;
        }

        /// <summary>
        /// Every error gets the same code in this stub, so ErrorCode is one fixed value; the real
        /// OleDbException reports the HRESULT of the error it wraps.
        /// </summary>
        public override int ErrorCode
        {
            get { return JetError; }
        }
    }

    public class OleDbConnection
    {
        readonly string _file;
        internal SqliteConnection Connection;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            _file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Open()
        {
            try
            {
                if (!File.Exists(_file))
                {
                    throw new FileNotFoundException("Could not find file '" + _file + "'.");
                }
                SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                builder.DataSource = _file;
                builder.Mode = SqliteOpenMode.ReadWrite;
                builder.ForeignKeys = true;
                builder.Pooling = false;
                Connection = new SqliteConnection(builder.ToString());
                Connection.Open();
            }
            catch (Exception e) when (e is SqliteException || e is FileNotFoundException)
            {
                throw new OleDbException(e);
            }
        }

        public void Close()
        {
            if (Connection != null)
            {
                Connection.Close();
            }
        }
    }

    public class OleDbParameter
    {
        /// <summary>
        /// Name and type are ignored in this stub, unlike System.Data.OleDb, where OleDbParameter
        /// keeps them as ParameterName and OleDbType; only Value is used.
        /// </summary>
        public OleDbParameter(string name, OleDbType dataType)
        {
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
        {
        }

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal readonly ArrayList Items = new ArrayList();

        public OleDbParameter Add(OleDbParameter value)
        {
            Items.Add(value);
            return value;
        }
    }

    public class OleDbCommand
    {
        static readonly Regex Placeholder = new Regex(@"@@Identity|@\w+", RegexOptions.IgnoreCase);
        readonly OleDbConnection _connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            _connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        // Jet binds parameters by position: the n-th @name takes the n-th parameter.
        SqliteCommand Prepare()
        {
            SqliteCommand command = _connection.Connection.CreateCommand();
            int position = 0;
            command.CommandText = Placeholder.Replace(CommandText, match =>
            {
                if (match.Value.StartsWith("@@"))
                {
                    return "last_insert_rowid()";
                }
                string name = "@p" + position;
                object value = position < Parameters.Items.Count ? ((OleDbParameter)Parameters.Items[position]).Value : null;
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                position++;
                return name;
            });
            return command;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return Prepare().ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }

        public object ExecuteScalar()
        {
            try
            {
                using (SqliteDataReader reader = Prepare().ExecuteReader())
                {
                    return reader.Read() ? OleDbDataReader.JetValue(reader, 0) : null;
                }
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }

        /// <summary>
        /// Only CloseConnection is honoured in this stub; other CommandBehavior flags are ignored,
        /// while the real OleDbCommand applies them.
        /// </summary>
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            try
            {
                SqliteDataReader reader = Prepare().ExecuteReader();
                return new OleDbDataReader(reader, behavior == CommandBehavior.CloseConnection ? _connection : null);
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader _reader;
        readonly OleDbConnection _connection;

        internal OleDbDataReader(SqliteDataReader reader, OleDbConnection connection)
        {
            _reader = reader;
            _connection = connection;
        }

        public bool IsClosed
        {
            get { return _reader.IsClosed; }
        }

        public bool Read()
        {
            try
            {
                return _reader.Read();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e);
            }
        }

        public int GetOrdinal(string name)
        {
            return _reader.GetOrdinal(name);
        }

        public object GetValue(int ordinal)
        {
            return JetValue(_reader, ordinal);
        }

        public void Close()
        {
            _reader.Close();
            if (_connection != null)
            {
                _connection.Close();
            }
        }

        // SQLite keeps whole numbers as Int64 and dates as text; Jet gives Int32, Boolean for a BIT
        // column and DateTime for a DATETIME column.
        internal static object JetValue(SqliteDataReader reader, int ordinal)
        {
            object value = reader.GetValue(ordinal);
            string declaredType = reader.GetDataTypeName(ordinal).ToUpperInvariant();
            if (value is long)
            {
                if (declaredType == "BIT")
                {
                    return (long)value != 0;
                }
                return Convert.ToInt32(value);
            }
            if (value is string && declaredType == "DATETIME")
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
