/*
 * Tests for the item receipt form, each run against a fresh form over an order database that
 * Synced downloads from the shared local server. The tests drive the form the way a scanner and
 * keypad would, by setting its private fields and calling its private handlers through reflection.
 * They then check field colours, list captions, the visible rows and the document database.
 * Confirmation dialogs are closed by Answer, so it has to be armed before the call that opens
 * them. In the served orders, order 100 has three items (SN1001–SN1003) and order 200 has nine
 * (LX2001–LX2009).
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static plusBoxPDAClient.Tests.Helpers;

namespace plusBoxPDAClient.Tests
{
    /// <summary>
    /// Obrazovka příjmu položek (FrmPriceChecker) nad databází objednávek staženou ze zástupce serveru
    /// </summary>
    public class ReceiptTests
    {
        FrmPriceChecker frm;
        phCommSync pc;

        public ReceiptTests()
        {
            Configuration conf;
            pc = Synced(out conf);
            frm = new FrmPriceChecker(conf, pc, 1);
        }

        /// <summary>
        /// Types the serial and simulates Enter, then returns the field colour. In these tests
        /// LightGreen means accepted, Orange means already loaded or already saved, and LightCoral
        /// means unknown.
        /// </summary>
        Color Scan(string serial)
        {
            Field<TextBox>(frm, "tbEAN").Text = serial;
            Call(frm, "tbEAN_KeyPress", null, new KeyPressEventArgs('\r'));
            return Field<TextBox>(frm, "tbEAN").BackColor;
        }

        string Lists()
        {
            return Field<Button>(frm, "btnFronta").Text + " " + Field<Button>(frm, "btnNactene").Text;
        }

        string Rows()
        {
            // Flattens the texts of every child control of every queue row into one string, so
            // Contains checks search all visible rows.
            return string.Join(" ", Field<Panel>(frm, "pnlQueue").Controls.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>()).Select(l => l.Text));
        }

        [Fact]
        public void ScanFillsListsAndColoursField()
        {
            // Takes the first queue row before scanning so the test can check that the rebuild
            // disposes it; the lowercase serial still matches SN1002.
            Control row = Field<Panel>(frm, "pnlQueue").Controls[0];
            Assert.Equal(Color.LightGreen, Scan("sn1002"));
            Assert.True(row.IsDisposed);
            Assert.Equal("", Field<TextBox>(frm, "tbEAN").Text);
            Assert.Equal("Fronta (2) Načtené (1)", Lists());
            Assert.Contains("SN1001", Rows());
            Assert.DoesNotContain("SN1002", Rows());

            Assert.Equal(Color.Orange, Scan("SN1002"));
            Assert.Equal(Color.LightCoral, Scan("xyz"));
            Assert.Equal("Fronta (2) Načtené (1)", Lists());

            // další položka téže objednávky jen přejde z fronty do načtených
            Assert.Equal(Color.LightGreen, Scan("sn1003"));
            // Order 100 has three items: after two scans, one is left in the queue and two are
            // loaded.
            Assert.Equal("Fronta (1) Načtené (2)", Lists());
        }

        [Fact]
        public void LongListPagesAndTabsSwitch()
        {
            // Scanning one item of order 200 queues its other eight, which need two pages, so the
            // trackbar is enabled with Maximum 1.
            Scan("lx2001");
            TrackBar trb = Field<TrackBar>(frm, "trbList");
            Assert.True(trb.Enabled);
            Assert.Equal(1, trb.Maximum);
            Assert.Equal(trb.Maximum, trb.Value);
            Assert.DoesNotContain("LX2002", Rows());
            // první Down po načtení hned posune seznam
            Call(frm, "FrmPriceChecker_KeyDown", null, new KeyEventArgs(Keys.Down));
            Assert.Contains("LX2002", Rows());
            Assert.DoesNotContain("LX2009", Rows());
            // Up returns to the other page, where LX2009 shows.
            Call(frm, "FrmPriceChecker_KeyDown", null, new KeyEventArgs(Keys.Up));
            Assert.Contains("LX2009", Rows());

            // Tab switches to the loaded list; its single item fits on one page, so paging is
            // disabled.
            Call<bool>(frm, "ProcessDialogKey", Keys.Tab);
            Assert.Equal(Color.LightGreen, Field<Button>(frm, "btnNactene").BackColor);
            Assert.Contains("LX2001", Rows());
            Assert.False(trb.Enabled);
            Call(frm, "btnFronta_Click", null, null);
            Assert.DoesNotContain("LX2001", Rows());
            Call(frm, "btnNactene_Click", null, null);
            Assert.Contains("LX2001", Rows());
        }

        [Fact]
        public void SaveWritesReceiptAndStartsNewOne()
        {
            Scan("sn1001");
            Scan("sn1002");
            // Answering No refuses the save, so the document table stays empty.
            Answer(DialogResult.No);
            Call(frm, "btnNext_Click", null, null);
            Assert.Equal("Nejsou načteny všechny balíky z fronty, opravdu chcete doklad uložit?", lastDialog);
            Assert.Equal("0", pc.oiDoklady.execSQLone("SELECT count(*) FROM D", ""));

            Scan("sn1003");
            Answer(DialogResult.Yes);
            Call(frm, "btnNext_Click", null, null);
            Assert.Equal("Opravdu chcete doklad uložit?", lastDialog);
            string id = pc.oiDoklady.execSQLone("SELECT ID FROM D", "");
            string[,] pol = pc.oiDoklady.execSQL("SELECT RefAG, RefSKz, VCislo, RELID FROM Dpol ORDER BY RELID");
            // Each Dpol row stores the new document ID in RefAG, the stock card in RefSKz and the
            // order item ID in RELID, saved in RELID order.
            Assert.Equal(new string[,] { { id, "501", "SN1001", "1" }, { id, "502", "SN1002", "2" }, { id, "503", "SN1003", "3" } }, pol);
            Assert.Equal("Fronta (0) Načtené (0)", Lists());

            // After a save, a serial already saved is still reported as known.
            Assert.Equal(Color.Orange, Scan("sn1002"));

            // položka bez skladové karty se neuloží: zůstane načtená, uložená ze seznamu odejde
            Exec(Field<Configuration>(frm, "conf").staticFile, "INSERT INTO OBJPOL (ID, RefAG, RefSKz, VCislo) VALUES (20, 300, NULL, @p0), (21, 300, 701, @p1)", "KB3001", "KB3002");
            Scan("kb3001");
            Scan("kb3002");
            // Yes confirms the save and OK dismisses the partial-failure message that follows.
            Answer(DialogResult.Yes, DialogResult.OK);
            Call(frm, "btnNext_Click", null, null);
            Assert.Equal("Některé položky se nepodařilo uložit (1), zůstávají v seznamu načtených.", lastDialog);
            Assert.Equal("Fronta (0) Načtené (1)", Lists());
            Assert.Equal("KB3002", pc.oiDoklady.execSQLone("SELECT VCislo FROM Dpol WHERE RefSKz = 701", ""));
            Assert.Equal(Color.Orange, Scan("kb3002"));
        }

        [Fact]
        public void LeaveAsksOnlyWithItems()
        {
            // With nothing scanned, closing asks nothing and returns Cancel at once.
            Call(frm, "btnClose_Click", null, null);
            Assert.Equal(DialogResult.Cancel, frm.DialogResult);

            // Resets the result so the next checks can tell whether closing happened.
            frm.DialogResult = DialogResult.None;
            Scan("sn1001");
            Answer(DialogResult.No);
            Call(frm, "btnClose_Click", null, null);
            Assert.NotNull(lastDialog);
            Assert.Equal(DialogResult.None, frm.DialogResult);
            Answer(DialogResult.Yes);
            Call(frm, "btnClose_Click", null, null);
            Assert.Equal(DialogResult.Cancel, frm.DialogResult);
        }
    }
}
