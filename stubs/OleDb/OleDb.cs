// Stand-in for System.Data.OleDb with the Access (ACE) provider, which Mono cannot open. The
// connection string's Data Source is opened as a SQLite database through Mono.Data.Sqlite.
// Opening a missing file raises OleDbException, as the provider does, and SQLite errors in
// Fill come out as OleDbException.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : DbException
    {
        public OleDbException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public string Errors { get { return Message; } }
    }

    public class OleDbConnection
    {
        private readonly string dataSource = "";

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                if (part.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                    dataSource = part.Substring(part.IndexOf('=') + 1).Trim().Replace('\\', '/');
            }
            Sqlite = new SqliteConnection("Data Source=" + dataSource + ";FailIfMissing=True");
        }

        internal SqliteConnection Sqlite { get; private set; }

        public void Open()
        {
            if (!File.Exists(dataSource))
                throw new OleDbException("Could not find file '" + dataSource + "'.", null);
            try
            {
                Sqlite.Open();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            ((IDbDataAdapter)this).SelectCommand = new SqliteCommand(selectCommandText, selectConnection.Sqlite);
        }

        public new DbCommand SelectCommand
        {
            get { return (DbCommand)((IDbDataAdapter)this).SelectCommand; }
        }

        public override int Fill(DataSet dataSet)
        {
            try
            {
                return base.Fill(dataSet);
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }
    }
}
