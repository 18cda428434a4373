/*
 * Checks Configuration's XML and table helpers and the ODBCinterface database layer. One test
 * creates the document database on first use and shows that a missing order database fails only
 * when it is queried. Another runs the T-SQL shapes the program uses, such as convert with styles
 * 104 and 108, getdate and @@identity, on the phCommSync returned by Synced.
 */
using System.Data.SqlServerCe;
using System.IO;
using System.Xml;
using Xunit;
using static plusBoxPDAClient.Tests.Helpers;

namespace plusBoxPDAClient.Tests
{
    /// <summary>
    /// Pomocné metody konfigurace a databázová vrstva
    /// </summary>
    public class DataTests
    {
        Configuration conf = Conf();

        [Fact]
        public void XmlHelpersReadValues()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<R><A>1,5</A><B>2.25</B><C>x</C><N>1234.5678</N></R>");
            XmlNode xn = doc.DocumentElement;
            Assert.Equal("", conf.getValue(xn, "Z"));
            // The comma is turned into a dot before invariant parsing, so "1,5" reads as 1.5.
            Assert.Equal(1.5, conf.getValueDouble(xn, "A"));
            Assert.Equal(2.25, conf.getValueDouble(xn, "B"));
            Assert.Equal(0, conf.getValueDouble(xn, "C"));
            Assert.Equal(0, conf.getValueInt(xn, "Z"));
            // The expected text is built in the current culture, as the method formats it, so the
            // test holds under any locale; 1234.5678 rounds to two places.
            Assert.Equal(1234.57.ToString("#,0.##"), conf.getValueDoubleFormat(xn, "N", true, 2));
            Assert.Equal(1234.568.ToString(), conf.getValueDoubleFormat(xn, "N", false, 3));
            // Zero decimals leaves the pattern "0.", so 2.25 rounds to 2.
            Assert.Equal("2", conf.getValueDoubleFormat(xn, "B", false, 0));
            Assert.True(conf.isIN(3, 2, 3));
            Assert.False(conf.isIN(1, 2, 3));
        }

        [Fact]
        public void TableBecomesSafeText()
        {
            // Tab, CR and LF inside cells become spaces, so "c\r\nd" gives two spaces; a null cell
            // adds nothing but keeps its tab separator.
            Assert.Equal("a b\t\nc  d\te", conf.Arr2Seq2D_CE_safe(new string[,] { { "a\tb", null }, { "c\r\nd", "e" } }));
            // A table with no rows gives an empty string, whatever its column count.
            Assert.Equal("", conf.Arr2Seq2D_CE_safe(new string[0, 3]));
        }

        [Fact]
        public void DocumentDatabaseIsMadeOnFirstUse()
        {
            ODBCinterface oi = new ODBCinterface(conf.dokladyFile, true);
            foreach (string table in new string[] { "D", "Dpol", "EAN" })
                Assert.Equal("0", oi.execSQLone("SELECT count(*) FROM " + table, "x"));
            // With no row, the default is returned. max over an empty table gives NULL, which
            // reads as "" and also falls back to the default.
            Assert.Equal("-1", oi.execSQLone("SELECT ID FROM D", "-1"));
            Assert.Equal("-1", oi.execSQLone("SELECT max(ID) FROM D", "-1"));
            // The unknown table throws SqlCeException, which updSQL turns into -1.
            Assert.Equal(-1, oi.updSQL("INSERT INTO Nic (A) VALUES (1)"));

            // chybějící databáze objednávek nebrání startu, chyba až při dotazu
            ODBCinterface missing = new ODBCinterface(conf.staticFile, false);
            Assert.False(File.Exists(conf.staticFile));
            // Opening the missing file throws, and execSQL does not catch it.
            Assert.Throws<SqlCeException>(() => missing.execSQL("SELECT * FROM OBJPOL"));
        }

        [Fact]
        public void ProgramQueriesRunOnTheDatabase()
        {
            Configuration c;
            phCommSync pc = Synced(out c);
            string last = pc.oiStatic.execSQL("select convert (nvarchar(32),datum,104)+ ' '+convert (nvarchar(32),datum,108) from skonfig")[0, 0];
            Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d$", last);

            Assert.Equal(1, pc.oiDoklady.updSQL("INSERT INTO D (Datum) VALUES (getdate())"));
            Assert.Equal(1, pc.oiDoklady.updSQL("INSERT INTO D (Datum) VALUES (getdate())"));
            // Two inserts into a fresh table give identity 2.
            Assert.Equal("2", pc.oiDoklady.execSQLone("SELECT @@identity", "-1"));
            Assert.Equal("2", pc.oiDoklady.execSQLone("SELECT count(datum) from d where sent=0 or sent is null", ""));
        }
    }
}
