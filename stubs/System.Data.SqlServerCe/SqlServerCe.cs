// Zástupce (stand-in) knihovny System.Data.SqlServerCe: SQL Server Compact zde není k dispozici,
// práci odvádí SQLite (Mono.Data.Sqlite). Jen členy, které program volá.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Chyba databázového stroje
    /// </summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Vytváří soubor databáze
    /// </summary>
    public class SqlCeEngine
    {
        private string file;

        public SqlCeEngine(string connectionString)
        {
            this.file = SqlCeConnection.fileOf(connectionString);
        }

        /// <summary>
        /// Vytvoří prázdnou databázi; existující soubor je chyba jako u SQL Server Compact
        /// </summary>
        public void CreateDatabase()
        {
            if (File.Exists(file))
                throw new SqlCeException("Databáze již existuje: " + file, null);
            SqliteConnection.CreateFile(file);
        }
    }

    /// <summary>
    /// Spojení s databázovým souborem
    /// </summary>
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection connection;
        private string file;

        public SqlCeConnection(string connectionString)
        {
            this.file = fileOf(connectionString);
            this.connection = new SqliteConnection("Data Source=" + file);
        }

        internal static string fileOf(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            return (string)b["Data Source"];
        }

        public ConnectionState State { get { return connection.State; } }

        /// <summary>
        /// Otevře databázi; chybějící soubor nevytváří
        /// </summary>
        public void Open()
        {
            if (!File.Exists(file))
                throw new SqlCeException("Databáze neexistuje: " + file, null);
            connection.Open();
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

    /// <summary>
    /// Parametry příkazu
    /// </summary>
    public class SqlCeParameterCollection
    {
        private SqliteParameterCollection parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string name, object value)
        {
            parameters.AddWithValue(name, value);
        }
    }

    /// <summary>
    /// Příkaz SQL; tvary T-SQL, které program používá, přepisuje do SQLite
    /// </summary>
    public class SqlCeCommand : IDisposable
    {
        private SqliteCommand command;

        public SqlCeCommand(string sql, SqlCeConnection connection)
        {
            this.command = new SqliteCommand(rewrite(sql), connection.connection);
        }

        public SqlCeParameterCollection Parameters { get { return new SqlCeParameterCollection(command.Parameters); } }

        internal static string rewrite(string sql)
        {
            sql = Regex.Replace(sql, @"convert\s*\(\s*nvarchar\s*\(\d+\)\s*,\s*([^,()]+?)\s*,\s*(104|108)\s*\)",
                m => "strftime('" + (m.Groups[2].Value == "104" ? "%d.%m.%Y" : "%H:%M:%S") + "', " + m.Groups[1].Value + ")",
                RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"getdate\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@identity", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            // texty se porovnávají bez ohledu na velikost písmen jako ve výchozí collation SQL Server Compact
            sql = Regex.Replace(sql, @"nvarchar\s*\(\d+\)", "$0 COLLATE NOCASE", RegexOptions.IgnoreCase);
            // '+' mimo řetězce spojuje texty
            return Regex.Replace(sql, @"('[^']*')|\+", m => m.Groups[1].Success ? m.Value : "||");
        }

        public int ExecuteNonQuery()
        {
            try { return command.ExecuteNonQuery(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public DbDataReader ExecuteReader()
        {
            try { return command.ExecuteReader(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
