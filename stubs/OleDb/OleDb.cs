// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0): Mono's OleDb
// is not implemented and no Jet engine runs on Linux. Only the members that the forms call; it hands
// on to SQLite through Mono.Data.Sqlite, on the file that the connection string's data source names,
// and creates that file from master.sql (beside the program) when it does not exist yet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { BSTR, Integer, LongVarChar, Boolean }

    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection connection;
        readonly string file;

        public OleDbConnection(string connectionString)
        {
            file = Regex.Match(connectionString, @"data source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            connection = new SqliteConnection("Data Source=" + file + ";Version=3");
        }

        public void Open()
        {
            bool isNew = !File.Exists(file);
            connection.Open();
            if (isNew)
            {
                Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "master.sql")));
            }
            Execute("PRAGMA foreign_keys = ON");
        }

        void Execute(string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            connection.Close();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public class OleDbParameter
    {
        public object Value { get; set; }
    }

    // Jet binds parameters by position, to the "?" marks in the order they were added.
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter parameter = new OleDbParameter();
            Add(parameter);
            return parameter;
        }

        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            return Add(name, type);
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter parameter = Add(name, OleDbType.BSTR);
            parameter.Value = value;
            return parameter;
        }
    }

    public class OleDbCommand : IDisposable
    {
        readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        SqliteCommand Build()
        {
            SqliteCommand command = new SqliteCommand(CommandText, connection.connection);
            foreach (OleDbParameter parameter in Parameters)
            {
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
            }
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Build().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
            {
                return command.ExecuteNonQuery();
            }
        }

        // Jet's "Select @@Identity" is the id that this connection inserted last.
        public object ExecuteScalar()
        {
            bool identity = CommandText.Trim().Equals("Select @@Identity", StringComparison.OrdinalIgnoreCase);
            using (SqliteCommand command = identity ? new SqliteCommand("SELECT last_insert_rowid()", connection.connection) : Build())
            {
                return OleDbDataReader.AsJet(command.ExecuteScalar());
            }
        }

        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        // Jet gives whole numbers as Int32; SQLite gives INTEGER columns as Int64.
        internal static object AsJet(object value)
        {
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        public object this[int index]
        {
            get { return AsJet(reader[index]); }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand InsertCommand { get; set; }

        public OleDbCommand DeleteCommand { get; set; }

        public void Dispose()
        {
        }
    }
}
