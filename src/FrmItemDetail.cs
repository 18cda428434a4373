/*
 * A detail dialog for one item read from an XML node. fill copies the node's fields into the
 * labels and sets the limits. tbNumber_TextChanged re-checks every edit and shows the result only
 * as the entry box's colour. tbNumber_KeyPress reads that colour on Enter to close with OK or
 * Cancel. fill must run first, because it sets indi and max, which the check divides and compares
 * by.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace plusBoxPDAClient
{
    public partial class FrmItemDetail : Form
    {
        Configuration conf;
        /// <summary>
        /// qty is the last value that parsed; max is the item's QUANTITY, the upper limit for
        /// typDokladu 2 and 3; indi is the pack size the entry must be a multiple of.
        /// </summary>
        internal double qty, max, indi;
        /// <summary>
        /// -1 means no document type, which makes fill hide the entry controls.
        /// </summary>
        internal int typDokladu = -1;
        phCommSync pc;
        internal string itemID = "", unitcode;

        public FrmItemDetail(Configuration conf, phCommSync pc)
        {
            InitializeComponent();
            this.conf = conf;
            this.pc = pc;
            conf.StopAnimation(this);
            conf.resizeFonts(this);
        }

        public void fill(XmlNode xn, int typDokladu)
        {
            this.typDokladu = typDokladu;
            this.llEAN.Enabled = conf.changeEANrights;
            max = conf.getValueDouble(xn, "QUANTITY");
            itemID = conf.getValue(xn, "ID");
            int itemType = conf.getValueInt(xn, "TYPE"); 
            this.BackColor = (itemType == 3) ? System.Drawing.Color.SandyBrown : System.Drawing.Color.Gainsboro;
            // Entry controls show only when a document type is set, and are hidden for item type 3
            // on document type 2.
            this.tbNumber.Visible = this.lbVlozit.Visible = this.lbMJ.Visible = this.btnStornoInsert.Visible = typDokladu != -1 && !(typDokladu == 2 && (itemType == 3));
            lbName.Text = conf.getValue(xn, "NAME");
            lbDescription.Text = conf.getValue(xn, "SPECIFICATION");
            lbSupplier.Text = conf.getValue(xn, "SUPPLIER");
            lbCode.Text = conf.getValue(xn, "CODE");
            unitcode = conf.getValue(xn, "MAINUNITCODE");
            lbUnit.Text = unitcode;
            lbMJ.Text = unitcode;
            llEAN.Text = conf.getValue(xn, "EAN").Trim();
            llEAN.Tag = conf.getValue(xn, "EAN").Trim();
            indi = conf.getValueDouble(xn, "INDIVISIBLE");
            // A pack size of 1 shows no hint; otherwise, e.g., indi 6 with unit "ks" shows
            // "6ks/bal".
            if(indi == 1)
                this.lbIndQty.Text = "";
            else
                this.lbIndQty.Text = indi + unitcode + "/bal";
            if (this.llEAN.Text == "")
                this.llEAN.Text = "NEDEFINOVÁN";
            // A leading asterisk marks a nonzero CONTAINED value.
            this.llStock.Text = (conf.getValueDouble(xn, "CONTAINED")!=0?"*":"") + conf.getValueDoubleFormat(xn, "QUANTITY", false, 3);
            this.tbNumber.Text = "1";
            // Called directly because assigning "1" when the text is already "1" raises no
            // TextChanged, yet the colour must reflect the new indi and max.
            tbNumber_TextChanged(tbNumber, null);
            this.tbNumber.SelectAll();
            this.tbNumber.Focus();
            Refresh();
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmItemDetail_Load(object sender, EventArgs e)
        {
            // Scales a 3,50 offset by conf.ratio and adds conf.corner; with ratio 2×2 and corner
            // (0,0) the form sits at (6,100).
            this.Location = new Point((int)(3 * conf.ratio.Width) + conf.corner.X, (int)(50 * conf.ratio.Height) + conf.corner.Y);            
        }

        private void tbNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\t')
            {
                tbNumber.Text += ',';
                tbNumber.Select(tbNumber.Text.Length, 0);
                e.Handled = true;
            }
            if (e.KeyChar == '\r')
            {
                // Red (unparsable or not a pack multiple) always blocks Enter; yellow (over max)
                // blocks only when conf.noMinus is set.
                if (this.tbNumber.BackColor == Color.LightCoral || (this.tbNumber.BackColor == System.Drawing.Color.Yellow && conf.noMinus))
                {
                    this.tbNumber.SelectAll();
                    e.Handled = true;
                    return;
                }
                // Only the exact text "0" cancels; "0,0" closes with OK and qty 0.
                if (this.tbNumber.Text == "0")
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Tabulátor píše desetinnou čárku; na desktopu by ho jinak pole (AcceptsTab) vložilo dřív, než ho dostane KeyPress
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Tab)
                return base.ProcessCmdKey(ref msg, keyData);
            tbNumber_KeyPress(tbNumber, new KeyPressEventArgs('\t'));
            return true;
        }

        private void tbNumber_TextChanged(object sender, EventArgs e)
        {
            // A leading "00" or ";" stands for a minus sign, so "005" becomes "-5"; assigning Text
            // raises TextChanged again, which then parses the rewritten value.
            if (tbNumber.Text.StartsWith("00"))
            {
                tbNumber.Text = "-" + tbNumber.Text.Substring(2);
                tbNumber.SelectionStart = 1;
            }
            if (tbNumber.Text.StartsWith(";"))
            {
                tbNumber.Text = tbNumber.Text.Replace(";", "-");
                tbNumber.SelectionStart = 1;
            }

            try
            {
                // Periods become commas, so parsing relies on the current culture taking a comma
                // as the decimal separator.
                qty = double.Parse(this.tbNumber.Text.Replace('.', ','));
                // With indi 6, 12 stays green but 8 leaves remainder 2 and turns red; with indi 0
                // the remainder is NaN, which never equals 0, so every value turns red.
                if (qty % indi != 0)
                    this.tbNumber.BackColor = System.Drawing.Color.LightCoral;
                else if (conf.isIN(typDokladu, 2, 3) && qty > max)
                    this.tbNumber.BackColor = System.Drawing.Color.Yellow;
                else
                    this.tbNumber.BackColor = System.Drawing.Color.LightGreen;
            }
            catch
            {
                // Any parse failure, including empty text, turns the box red and leaves qty at its
                // previous value.
                this.tbNumber.BackColor = System.Drawing.Color.LightCoral;
            }
        }

        private void llEAN_Click(object sender, EventArgs e)
        {
        }

        private void btnStornoInsert_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        Panel panel6;
        LinkLabel llEAN;
        Label lbName;
        Label lbDescription;
        Panel panel1;
        Label lbCode;
        LinkLabel llStock;
        Button btnStornoInsert;
        Label lbVlozit;
        TextBox tbNumber;
        Label lbMJ;
        Label lbUnit;
        Label lbIndQty;
        Label lbSupplier;

    }
}
