using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;

namespace plusBoxPDAClient
{
    /// <summary>
    /// Přístup k databázi SQL Server Compact
    /// </summary>
    public class ODBCinterface
    {
        /// <summary>
        /// Spojení s databází
        /// </summary>
        private SqlCeConnection conn;

        /// <summary>
        /// Konstruktor; spojení neotevírá
        /// </summary>
        /// <param name="file">Soubor databáze</param>
        /// <param name="create">true=chybějící soubor vytvoří s tabulkami dokladů</param>
        public ODBCinterface(string file, bool create)
        {
            conn = new SqlCeConnection("Data Source=" + file);
            if (create && !File.Exists(file))
            {
                new SqlCeEngine("Data Source=" + file).CreateDatabase();
                updSQL("CREATE TABLE D (ID int IDENTITY(1,1) PRIMARY KEY, Datum datetime, Sent bit)");
                updSQL("CREATE TABLE Dpol (ID int IDENTITY(1,1) PRIMARY KEY, RefAG int, RefSKz int, VCislo nvarchar(100), RELID int)");
                updSQL("CREATE TABLE EAN (ID int IDENTITY(1,1) PRIMARY KEY, STORECARD_ID int, UNITCODE nvarchar(10), EAN nvarchar(50), USER_ID int)");
            }
        }

        /// <summary>
        /// Otevře spojení, je-li zavřené
        /// </summary>
        public void connect()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
        }

        /// <summary>
        /// Zavře spojení
        /// </summary>
        public void disconnect()
        {
            conn.Close();
        }

        /// <summary>
        /// Provede dotaz a vrátí řádky × sloupce jako texty (NULL dává "")
        /// </summary>
        public string[,] execSQL(string sql)
        {
            connect();
            List<string[]> rows = new List<string[]>();
            int columns;
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
            using (DbDataReader r = cmd.ExecuteReader())
            {
                columns = r.FieldCount;
                while (r.Read())
                {
                    string[] row = new string[columns];
                    for (int j = 0; j < columns; j++)
                        row[j] = r.GetValue(j).ToString();
                    rows.Add(row);
                }
            }
            string[,] result = new string[rows.Count, columns];
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < columns; j++)
                    result[i, j] = rows[i][j];
            return result;
        }

        /// <summary>
        /// První buňka prvního řádku dotazu, def když řádek chybí nebo je prázdná
        /// </summary>
        public string execSQLone(string sql, string def)
        {
            string[,] t = execSQL(sql);
            return t.GetLength(0) > 0 && t[0, 0] != "" ? t[0, 0] : def;
        }

        /// <summary>
        /// Provede příkaz a vrátí počet dotčených řádků, -1 při chybě
        /// </summary>
        public int updSQL(string sql)
        {
            try
            {
                connect();
                using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
                    return cmd.ExecuteNonQuery();
            }
            catch (SqlCeException)
            {
                return -1;
            }
        }
    }
}
