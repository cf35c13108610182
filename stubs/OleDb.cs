// Stand-in for the Access engine behind System.Data.OleDb (Microsoft.ACE.OLEDB.12.0), which exists only on Windows.
// It holds only the members that src/connection.cs calls and hands the work to SQLite through Mono.Data.Sqlite;
// the database is the file that the connection string's Data Source names. The build uses it off Windows alone.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(Exception inner) : base(inner.Message, inner) { }
    }

    public class OleDbConnection
    {
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            string dosya = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value;
            sqlite = new SqliteConnection("Data Source=" + dosya.Replace('\\', Path.DirectorySeparatorChar));
        }

        public void Open() { sqlite.Open(); }

        public void Close() { sqlite.Close(); }
    }

    public class OleDbParameterCollection
    {
        internal readonly SqliteCommand komut;

        internal OleDbParameterCollection(SqliteCommand komut) { this.komut = komut; }

        // Access binds its ? parameters by position: the name is not used.
        public void AddWithValue(string parameterName, object value)
        {
            komut.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbCommand : IDisposable
    {
        readonly SqliteCommand komut;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            // Access's auto-numbered "int identity(seed, step)" column is SQLite's integer primary key.
            string sql = Regex.Replace(cmdText, @"\bint\s+identity\s*\([^)]*\)", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            komut = new SqliteCommand(sql, connection.sqlite);
            Parameters = new OleDbParameterCollection(komut);
        }

        public OleDbParameterCollection Parameters { get; }

        public int ExecuteNonQuery()
        {
            try { return komut.ExecuteNonQuery(); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }

        public OleDbDataReader ExecuteReader()
        {
            try { return new OleDbDataReader(komut.ExecuteReader()); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }

        public void Dispose() { komut.Dispose(); }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader okuyucu;

        internal OleDbDataReader(SqliteDataReader okuyucu) { this.okuyucu = okuyucu; }

        public bool Read() { return okuyucu.Read(); }

        public object this[string name] { get { return okuyucu[name]; } }

        public void Close() { okuyucu.Close(); }
    }
}
