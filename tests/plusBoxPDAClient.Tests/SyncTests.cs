/*
 * Tests the sync screen and phCommSync against the local server processes from Helpers.Server.
 * There is one server process per rights string, shared by all tests, and each process keeps
 * appending to its received file. Start builds a fresh configuration with one unsent document, one
 * item and one EAN link, then opens the form. Tests that need a failing connection use the default
 * port "1" from Conf, where they expect no server. Dialogs are answered through Answer, armed
 * before each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static plusBoxPDAClient.Tests.Helpers;

namespace plusBoxPDAClient.Tests
{
    /// <summary>
    /// Obrazovka synchronizace (FrmOffline) a phCommSync proti zástupci serveru
    /// </summary>
    public class SyncTests
    {
        Configuration conf;
        phCommSync pc;
        FrmOffline frm;

        /// <summary>
        /// Uses a fixed document timestamp so the upload line can be compared literally.
        /// </summary>
        void Start(string port)
        {
            conf = Conf(port);
            pc = new phCommSync(conf);
            // neodeslaný doklad s položkou a EAN vazba
            Exec(conf.dokladyFile, "INSERT INTO D (Datum) VALUES (@p0)", new DateTime(2026, 12, 1, 8, 30, 5));
            Exec(conf.dokladyFile, "INSERT INTO Dpol (RefAG, RefSKz, VCislo, RELID) VALUES (@p0, @p1, @p2, @p3)", 1, 501, "SN1001", 1);
            Exec(conf.dokladyFile, "INSERT INTO EAN (STORECARD_ID, UNITCODE, EAN, USER_ID) VALUES (@p0, @p1, @p2, @p3)", 501, "ks", "8590001", 7);
            frm = new FrmOffline(conf, pc, false);
        }

        string Text(string label)
        {
            return Field<Label>(frm, label).Text;
        }

        [Fact]
        public void FirstStartDownloadsAndDeletesSentDocuments()
        {
            Start(Server());
            // Adds a second document, marked Sent, with its own item; first-start sync should
            // delete both.
            Exec(conf.dokladyFile, "INSERT INTO D (Datum, Sent) VALUES (@p0, @p1)", DateTime.Now, true);
            Exec(conf.dokladyFile, "INSERT INTO Dpol (RefAG, RefSKz, VCislo, RELID) VALUES (@p0, @p1, @p2, @p3)", 2, 502, "SN1002", 2);
            // With true, showing the form runs the first sync, which the asserts below check.
            frm = new FrmOffline(conf, pc, true);
            Assert.Equal("nebylo synchronizováno", Text("lbCommLastFull"));
            frm.Show();
            frm.Close();

            Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d$", Text("lbCommLastFull"));
            // Twelve rows, one per line of Helpers.Orders.
            Assert.Equal("12", pc.oiStatic.execSQLone("SELECT count(*) FROM OBJPOL", ""));
            Assert.Equal(new string[,] { { "1", "SN1001" } }, pc.oiDoklady.execSQL("SELECT RefAG, VCislo FROM Dpol"));
            Assert.Equal("1", pc.oiDoklady.execSQLone("SELECT count(*) FROM D", ""));
        }

        [Fact]
        public void SendUploadsDocumentsAndEanLinks()
        {
            // The received file is shared with the other tests on this server, so it is cleared to
            // hold only this upload.
            File.Delete(Received());
            Start(Server());
            Assert.Equal("1", Text("lbCommQueue"));
            Call(frm, "btnCommSendSlips_Click", null, null);

            // The upload is a header with the document time, one tab-separated line per item, then
            // one EAN line per link.
            Assert.Equal("UPLOAD 01.12.2026 08:30:05\n501\tSN1001\t1\nEAN 501\tks\t8590001\t7\n", File.ReadAllText(Received()));
            Assert.Equal("0", Text("lbCommQueue"));
            Assert.Equal("0", pc.oiDoklady.execSQLone("SELECT count(*) FROM EAN", ""));
        }

        [Fact]
        public void FailuresLeaveRecordsToSendAgain()
        {
            Start(Conf().pdaServerPort);
            List<string> pokusy = new List<string>();
            // Records each attempt caption: three numbered attempts, then a clear.
            Field<Label>(frm, "lbPokus").TextChanged += (s, e) => pokusy.Add(Text("lbPokus"));
            Answer(DialogResult.OK);
            Call(frm, "btnCommUpdateAll_Click", null, null);
            Assert.Equal("Nelze provést synchronizaci, protože není k dispozici připojení k serveru", lastDialog);
            Assert.Equal(new string[] { "1. pokus", "2. pokus", "3. pokus", "" }, pokusy);
            // A failed download never creates the static database.
            Assert.False(File.Exists(conf.staticFile));
            Answer(DialogResult.OK);
            Call(frm, "btnCommSendSlips_Click", null, null);
            Assert.NotNull(lastDialog);
            Assert.Equal("1", Text("lbCommQueue"));

            // server, který záznamy odmítá (soubor přijatých záznamů nelze zapsat)
            Directory.CreateDirectory(Received("REFUSE"));
            Start(Server("REFUSE"));
            Answer(DialogResult.OK);
            Call(frm, "btnCommSendSlips_Click", null, null);
            Assert.Equal("Některé doklady se nepodařilo odeslat.", lastDialog);
            Assert.Equal("1", Text("lbCommQueue"));
            // Refused uploads keep both the document and the EAN link for the next send.
            Assert.Equal("1", pc.oiDoklady.execSQLone("SELECT count(*) FROM EAN", ""));
        }

        [Fact]
        public void LoadConfSetsRights()
        {
            // Both rights are given as separate server arguments; reloading from the server
            // without rights then clears both flags.
            conf = Conf(Server("CHANGEEAN NOMINUS"));
            pc = new phCommSync(conf);
            Assert.True(conf.loadConf(pc, false, new ProgressBar(), new Label(), new Label()));
            Assert.True(conf.changeEANrights && conf.noMinus);
            conf.pdaServerPort = Server();
            Assert.True(conf.loadConf(pc, false, new ProgressBar(), new Label(), new Label()));
            Assert.False(conf.changeEANrights || conf.noMinus);
        }

        [Fact]
        public void ProtocolRules()
        {
            conf = Conf(Server());
            pc = new phCommSync(conf);
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("TASK", "NIC");
            p.Add("A", "<&>");
            XmlDocument request = pc.convertToXml("REQUEST", p);
            // Parameters become child elements in insertion order, with XML special characters
            // escaped.
            Assert.Equal("<REQUEST><TASK>NIC</TASK><A>&lt;&amp;&gt;</A></REQUEST>", request.OuterXml);

            // The server does not accept the task NIC: it sends a failed state and a message that
            // names the task.
            XmlDocument answer = pc.getResponseOnline(request, false, new ProgressBar(), new Label(), new Label());
            Assert.False(pc.getState(answer));
            Assert.Contains("NIC", conf.getValue(answer.DocumentElement, "MESSAGE"));
            answer.LoadXml("<RESPONSE><STATE>OK</STATE></RESPONSE>");
            Assert.True(pc.getState(answer));
            // A response without STATE counts as failure; only STATE OK succeeds.
            answer.LoadXml("<RESPONSE></RESPONSE>");
            Assert.False(pc.getState(answer));
        }
    }
}
