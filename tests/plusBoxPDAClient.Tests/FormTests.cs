/*
 * Drives FrmItemDetail and FrmDialog without modal display, reading fields and calling handlers
 * through the Field and Call helpers. Detail fills the form from one fixed item with pack size 6
 * and stock 12.5. Type sets the quantity box text and returns its colour. Enter also resets
 * DialogResult and sends a carriage return to the key handler, so each result reflects only that
 * press. The assertions fix the colour and Enter rules for quantity against pack size, stock and
 * conf.noMinus, and which buttons each dialog type shows.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static plusBoxPDAClient.Tests.Helpers;

namespace plusBoxPDAClient.Tests
{
    /// <summary>
    /// Detail položky a dialogy
    /// </summary>
    public class FormTests
    {
        Configuration conf = Conf();

        FrmItemDetail Detail(int typDokladu)
        {
            XmlDocument doc = new XmlDocument();
            // The EAN carries surrounding spaces that the form drops (expected "859"). INDIVISIBLE
            // 6 appears as the pack size, and QUANTITY 12.5 becomes max and the stock label.
            doc.LoadXml("<ITEM><ID>7</ID><NAME>Šroub</NAME><SPECIFICATION>M6</SPECIFICATION><SUPPLIER>Dodavatel</SUPPLIER><CODE>S-6</CODE>" +
                "<MAINUNITCODE>ks</MAINUNITCODE><EAN> 859 </EAN><INDIVISIBLE>6</INDIVISIBLE><QUANTITY>12.5</QUANTITY><CONTAINED>1</CONTAINED><TYPE>3</TYPE></ITEM>");
            FrmItemDetail d = new FrmItemDetail(conf, new phCommSync(conf));
            d.fill(doc.DocumentElement, typDokladu);
            return d;
        }

        static Color Type(FrmItemDetail d, string text)
        {
            TextBox tb = Field<TextBox>(d, "tbNumber");
            tb.Text = text;
            return tb.BackColor;
        }

        static DialogResult Enter(FrmItemDetail d, string text)
        {
            Type(d, text);
            // This reset lets a refused Enter show as None, rather than a result left over from
            // the previous call.
            d.DialogResult = DialogResult.None;
            Call(d, "tbNumber_KeyPress", null, new KeyPressEventArgs('\r'));
            return d.DialogResult;
        }

        [Fact]
        public void ItemDetailFillsFromXml()
        {
            FrmItemDetail d = Detail(3);
            Assert.Equal("7", Field<string>(d, "itemID"));
            Assert.Equal(12.5, Field<double>(d, "max"));
            Assert.Equal(Color.SandyBrown, d.BackColor);
            Assert.Equal("Šroub", Field<Label>(d, "lbName").Text);
            Assert.Equal("859", Field<LinkLabel>(d, "llEAN").Text);
            Assert.Equal("6ks/bal", Field<Label>(d, "lbIndQty").Text);
            Assert.Equal("*" + 12.5.ToString(), Field<LinkLabel>(d, "llStock").Text);
            // "1" není násobkem balení 6
            Assert.Equal(Color.LightCoral, Field<TextBox>(d, "tbNumber").BackColor);
        }

        [Fact]
        public void ItemDetailQuantityRules()
        {
            FrmItemDetail d = Detail(3);
            // 12 is a multiple of 6 within stock, so it is green. 7 is not a multiple, so it is
            // coral. 18 is a multiple above the stock of 12.5, so it is yellow.
            Assert.Equal(Color.LightGreen, Type(d, "12"));
            Assert.Equal(Color.LightCoral, Type(d, "7"));
            Assert.Equal(Color.LightCoral, Type(d, "abc"));
            Assert.Equal(Color.Yellow, Type(d, "18"));
            // Leading zeros become a minus sign, so "006" turns into "-6"; a leading ";" likewise
            // gives qty -12.
            Type(d, "006");
            Assert.Equal("-6", Field<TextBox>(d, "tbNumber").Text);
            Type(d, ";12");
            Assert.Equal(-12, Field<double>(d, "qty"));
            // With document type 1, the same 18 is green, so the over-stock warning depends on the
            // document type.
            Assert.Equal(Color.LightGreen, Type(Detail(1), "18"));
            // tabulátor píše desetinnou čárku, nic jiného
            Type(d, "1");
            // Tab is reported as handled and only appends a decimal comma.
            Assert.True(Call<bool>(d, "ProcessCmdKey", new Message(), Keys.Tab));
            Assert.Equal("1,", Field<TextBox>(d, "tbNumber").Text);

            Assert.Equal(DialogResult.None, Enter(d, "7"));
            Assert.Equal(DialogResult.OK, Enter(d, "18"));
            // With noMinus set, 18 above stock is refused on Enter, while 6 still confirms and 0
            // cancels.
            conf.noMinus = true;
            Assert.Equal(DialogResult.None, Enter(d, "18"));
            // zablokovaný Enter je obsloužen, text zůstane vybraný
            KeyPressEventArgs enter = new KeyPressEventArgs('\r');
            Call(d, "tbNumber_KeyPress", null, enter);
            // Handled is set even when the Enter is refused.
            Assert.True(enter.Handled);
            Assert.Equal(DialogResult.OK, Enter(d, "6"));
            Assert.Equal(DialogResult.Cancel, Enter(d, "0"));
        }

        static string Buttons(FrmDialog d)
        {
            d.Show();
            // Joins the names of the visible buttons, for example "AnoNe" for type 1.
            string s = (Field<Button>(d, "btnAno").Visible ? "Ano" : "") + (Field<Button>(d, "btnNe").Visible ? "Ne" : "") + (Field<Button>(d, "btnOK").Visible ? "OK" : "");
            d.Close();
            return s;
        }

        [Fact]
        public void DialogButtonTypes()
        {
            Assert.Equal("AnoNe", Buttons(new FrmDialog(conf, "Dotaz", "Text", 1)));
            Assert.Equal("OK", Buttons(new FrmDialog(conf, "Chyba", "Text", 2)));
            // Type 12 shows OK just like type 2.
            Assert.Equal("OK", Buttons(new FrmDialog(conf, "Chyba", "Text", 12)));
            // The extra argument 0 leaves no button visible.
            Assert.Equal("", Buttons(new FrmDialog(conf, "Chyba", "Text", 12, 0)));
            // The two-string constructor builds the about box; its server line shows the address
            // from the test configuration.
            FrmDialog about = new FrmDialog(conf, conf.version, conf.pdaServerIP + ":" + conf.pdaServerPort);
            Assert.Contains("Server: localhost:1", Field<Label>(about, "lbText").Text);
            Assert.Equal("OK", Buttons(about));
        }
    }
}
