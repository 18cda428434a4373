/*
 * Runs a handheld receiving screen that matches scanned serial numbers against stored item lines
 * and collects them into a document before saving. A scan looks up every line that shares the
 * scanned serial's RefAG group. It adds the unseen lines to an in-memory map as queued rows and
 * marks the scanned one as read; later scans from the same group just flip their row to read.
 * showList redraws a seven-row window of either queued or read rows and keeps the vertical track
 * bar, counter buttons and send button in step with the map. Saving writes a D header and one Dpol
 * row per read item, then starts afresh by reloading the serials already present in Dpol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Drawing;
using plusBoxLib;

namespace plusBoxPDAClient
{
    /// <summary>
    /// All scan state lives in fields shared by the event handlers, so showList has to run after
    /// any change to items or mode for the rows and counters to match.
    /// </summary>
    public class FrmPriceChecker : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbEAN;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnKeyb;
        private System.Windows.Forms.Label lbCaption;
        private System.Windows.Forms.LinkLabel llAbout;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlQueue;
        private System.Windows.Forms.TrackBar trbList;
        private System.Windows.Forms.Button btnFronta;
        private System.Windows.Forms.Button btnNactene;

        Configuration conf;
        phCommSync pc;
        /// <summary>
        /// 0 shows queued (unread) rows and 1 shows read rows; Tab and the two list buttons switch
        /// it.
        /// </summary>
        int mode;
        /// <summary>
        /// fronta and nactene are recomputed from items on every showList call; btnNext_Click reads
        /// fronta to pick its warning text.
        /// </summary>
        int fronta;
        int nactene;
        /// <summary>
        /// -1 hides the send button.
        /// </summary>
        int dokladType = -1;
        /// <summary>
        /// Keyed by lowercased serial, so the lookups in tbEAN_KeyPress and the keys removed after
        /// a partial save match regardless of input case.
        /// </summary>
        Dictionary<string, itemInfo> items = new Dictionary<string, itemInfo>();
        /// <summary>
        /// Lowercased serials already stored in Dpol or scanned in this session; lookup lines whose
        /// serial is listed here are never added to items.
        /// </summary>
        List<string> usedSerials = new List<string>();

        public FrmPriceChecker(Configuration conf, phCommSync pc, int dokladType)
        {
            InitializeComponent();
            conf.StopAnimation(this);
            this.conf = conf;
            this.pc = pc;

            this.dokladType = dokladType;

            // The send button appears only when a document type was passed in; with -1 nothing can
            // be saved from this form.
            btnNext.Visible = dokladType != -1;
            conf.resizeFonts(this);

            items.Clear();
            // Runs after pc is assigned because NewDoklad queries pc.oiDoklady.
            NewDoklad();
        }

        void NewDoklad()
        {
            // Every serial stored in Dpol, from any document, counts as used; each one is
            // lowercased below so it compares equal to the lowercased scan text.
            string[,] t = pc.oiDoklady.execSQL("SELECT dpol.vcislo from Dpol where vcislo is not null");
            usedSerials.Clear();
            for (int i = 0; i < t.GetLength(0); i++)
            {
                usedSerials.Add(t[i, 0].ToLower());
            }

            items.Clear();
            mode = 0;
            showList(0);
            btnFronta.BackColor = Color.LightCoral;
            btnNactene.BackColor = Color.LightGray;
            tbEAN.Text = "";
            tbEAN.Focus();
        }

        /// <summary>
        /// Builds one 214×28 list row at y = 28·id inside pnlQueue, e.g. id 3 gives top 84, with
        /// the background alternating by the parity of id. Each label gets its own new Font scaled
        /// by conf.fontRatio, and showList disposes these fonts when it removes the row.
        /// </summary>
        internal Panel getPanel(itemInfo info, int id)
        {
            Color pColor = id % 2 == 0 ? Color.WhiteSmoke : Color.Gainsboro;

            Panel p = new Panel();
            Label nazev = new Label();
            Label znak = new Label();
            Label popis = new Label();
            Label serial = new Label();

            Panel bar = new Panel();

            bar.Bounds = new Rectangle(0, 0, 4, 28 );
            // The 4-pixel left strip is green for read items and coral for queued ones.
            bar.BackColor = info.read ? Color.LightGreen : Color.LightCoral;

            p.Bounds = new Rectangle(0, 28 * id, 214, 28 );
            p.BackColor = pColor;

            serial.Font = new Font("Tahoma", 9 * conf.fontRatio, FontStyle.Bold);
            serial.Bounds = new Rectangle(4, 0, 96, 14);
            serial.Text = info.serial;

            nazev.Font = new Font("Tahoma", 9 * conf.fontRatio, FontStyle.Regular);
            nazev.Bounds = new Rectangle(100, 0, 114, 14);
            nazev.Text = info.nazev;

            znak.Font = new Font("Tahoma", 9 * conf.fontRatio, FontStyle.Regular);
            znak.Bounds = new Rectangle(4, 14, 30, 14);
            znak.TextAlign = ContentAlignment.TopCenter;
            znak.Text = info.znak;

            popis.Font = new Font("Tahoma", 9 * conf.fontRatio, FontStyle.Regular);
            popis.Bounds = new Rectangle(34, 14, 180, 14);
            popis.Text = info.popis;

            p.Controls.Add(nazev);
            // showList pads with an empty itemInfo whose id is null, so filler rows get no status
            // strip and stay blank.
            if (info.id != null)
            {
                p.Controls.Add(bar);
            }
            p.Controls.Add(serial);
            p.Controls.Add(popis);
            p.Controls.Add(znak);

            return p;
        }

        /// <summary>
        /// Redraws pnlQueue with up to seven rows of the current mode, skipping the first
        /// startPosition matching entries, and recounts queued and read items. Example: with 10
        /// queued items in mode 0 and startPosition 3, entries 0–2 are skipped, entries 3–9 fill
        /// slots 0–6, and the track bar Maximum becomes 3.
        /// </summary>
        void showList(int startPosition)
        {
            pnlQueue.SuspendLayout();
            // Staré řádky se uvolní i s písmy, která jim vytvořil getPanel
            foreach (Control row in pnlQueue.Controls.Cast<Control>().ToArray())
            {
                foreach (Control l in row.Controls)
                    if (l is Label)
                        l.Font.Dispose();
                row.Dispose();
            }
            pnlQueue.Controls.Clear();

            int currentPosition = 0;

            // Both counts are rebuilt from scratch on each call, whatever the current mode.
            nactene = fronta = 0;
            foreach (var item in items)
            {
                if (item.Value.read)
                {
                    nactene += 1;
                }

                if (!item.Value.read)
                {
                    fronta += 1;
                }
            }

            // Walks the map in the reverse of its enumeration order.
            foreach (var item in items.Reverse())
            {

                if ((mode == 0 && !item.Value.read) || (mode == 1 && item.Value.read))
                {
                    // Skipped entries still advance currentPosition, so the slot index
                    // currentPosition - startPosition starts at 0 for the first drawn row.
                    if (currentPosition < startPosition)
                    {
                        currentPosition += 1;
                    }
                    else
                    {
                        Panel pnl = getPanel(item.Value, currentPosition - startPosition);
                        pnl.Scale(conf.ratio);
                        pnlQueue.Controls.Add(pnl);

                        currentPosition += 1;
                    }
                }

                // Checked for every entry, so once seven rows are drawn the remaining entries are
                // not visited.
                if (currentPosition - startPosition >= 7)
                {
                    break;
                }
            }

            // The track bar range is the number of matching rows beyond the first seven; with
            // seven or fewer the bar is disabled.
            if (mode == 0)
            {
                if (fronta > 7)
                {
                    trbList.Maximum = fronta - 7;
                    trbList.Enabled = true;
                }
                else
                {
                    trbList.Enabled = false;
                }
            }
            else
            {
                if (nactene > 7)
                {
                    trbList.Maximum = nactene - 7;
                    trbList.Enabled = true;
                }
                else
                {
                    trbList.Enabled = false;
                }
            }

            // Pads the window with empty rows so pnlQueue always holds seven; e.g. two matching
            // entries give five fillers.
            while (currentPosition - startPosition < 7)
            {
                Panel pnl = getPanel(new itemInfo(), currentPosition - startPosition);
                pnl.Scale(conf.ratio);
                pnlQueue.Controls.Add(pnl);

                currentPosition += 1;
            }

            pnlQueue.ResumeLayout();

            // Seznam od prvního řádku: posuvník stojí na Maximum (ValueChanged pak vykreslí totéž)
            if (startPosition == 0)
                trbList.Value = trbList.Maximum;

            // Both captions show their counts regardless of which list is displayed.
            btnFronta.Text = "Fronta (" + fronta + ")";
            btnNactene.Text = "Načtené (" + nactene + ")";
            // Sending is possible only when at least one item has been read.
            btnNext.Enabled = nactene > 0;

            if (mode == 0)
            {
                btnFronta.BackColor = Color.LightCoral;
                btnNactene.BackColor = Color.LightGray;
            }
            else
            {
                btnFronta.BackColor = Color.LightGray;
                btnNactene.BackColor = Color.LightGreen;
            }

            

            // Selecting the text lets the next scan overwrite it.
            tbEAN.SelectAll();
            tbEAN.Focus();
        }

        private void trbList_ValueChanged(object sender, EventArgs e)
        {
            // The track bar is inverted: Value = Maximum shows the top of the list. E.g. with
            // Maximum 3 and Value 1, startPosition is 2.
            showList(trbList.Maximum - trbList.Value);
        }

        private void tbEAN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers a lookup; marking it handled keeps the text box from processing
            // it further.
            if (e.KeyChar != '\r') return;
            e.Handled = true;

            string ean = tbEAN.Text.ToLower();
            // -1 means the serial is not in the map, 0 means it was just marked read, 1 means it
            // was already read.
            int addResult = -1;

            if (items.ContainsKey(ean))
            {
                if (items[ean].read)
                {
                    addResult = 1;
                }
                else
                {
                    addResult = 0;
                    itemInfo newInfo = items[ean];
                    newInfo.read = true;
                    // The modified entry is written back into the map.
                    items[ean] = newInfo;
                }
            }

            // Rescanning an already read serial gives an orange warning and leaves the text
            // selected.
            if (addResult == 1)
            {
                SystemSounds.Exclamation.Play();
                tbEAN.BackColor = Color.Orange;
                tbEAN.SelectAll();
                tbEAN.Focus();
                return;
            }

            if (addResult == 0)
            {
                SystemSounds.Beep.Play();
                tbEAN.BackColor = Color.LightGreen;
                tbEAN.Text = "";
                showList(0);
                tbEAN.Focus();
                return;
            }

            if (addResult == -1)
            {
                // Fetches every OBJPOL line in the same RefAG group as any line carrying this
                // serial, with apostrophes doubled so the serial can sit inside an SQL literal.
                // The column order (ID, RefSKz, SText, VCislo, popis, Znak) is what the loop below
                // maps by index.
                string[,] res = pc.oiStatic.execSQL("SELECT objpol.ID, objpol.RefSKz, objpol.SText, OBJpol.VCislo, objpol.popis, OBJpol.Znak FROM OBJPOL WHERE RefAG in (SELECT OBJPOL.REFAG from objpol WHERE VCislo='" + ean.Replace("'", "''") + "')");
                // No line carries this serial: coral warning, nothing is added.
                if (res.GetLength(0) == 0)
                {
                    SystemSounds.Exclamation.Play();
                    tbEAN.BackColor = Color.LightCoral;
                    tbEAN.SelectAll();
                    tbEAN.Focus();
                    return;
                }

                for (int i = 0; i < res.GetLength(0); i++)
                {
                    // Lines whose serial is already in the map or already used are skipped, so a
                    // group is added only partly if some of its serials were stored earlier. Only
                    // the line matching the scanned serial starts as read.
                    if (!items.ContainsKey(res[i, 3].ToLower()) && !usedSerials.Contains(res[i, 3].ToLower()))
                    {
                        itemInfo info = new itemInfo() { id = res[i, 1], nazev = res[i, 2], popis = res[i, 4], radekID = res[i, 0], read = ean.ToLower() == res[i, 3].ToLower(), serial = res[i, 3], znak = res[i, 5] };
                        items.Add(res[i, 3].ToLower(), info);
                    }
                }

                // A scanned serial that is already used was skipped above and stays out of the
                // list, though other lines of its group may have been added.
                if (usedSerials.Contains(ean))
                {
                    SystemSounds.Exclamation.Play();
                    tbEAN.BackColor = Color.Orange;
                    tbEAN.SelectAll();
                }
                else
                {
                    usedSerials.Add(ean);
                    SystemSounds.Beep.Play();
                    tbEAN.BackColor = Color.LightGreen;
                    tbEAN.Text = "";
                }

                // Both branches redraw from the top so the newly added rows are visible.
                showList(0);
                tbEAN.Focus();
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when the list holds something; declining keeps the form
            // open with the scan box focused.
            if (items.Count > 0)
            {
                FrmDialog d = new FrmDialog(conf, "Opustit doklad", "Opuštěním dokladu dojde k vymazání již načtených a neodeslaných položek. Chcete doklad opustit?", 1);
                if (d.ShowDialog() != DialogResult.Yes)
                {
                    d.Dispose();
                    tbEAN.SelectAll();
                    tbEAN.Focus();
                    return;
                }
                d.Dispose();
            }

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnKeyb_Click(object sender, EventArgs e)
        {
            // When the OS version string contains "NT", the on-screen keyboard toggle is skipped.
            if ((Environment.OSVersion).ToString().Contains("NT"))
                return;

            conf.switchKeyb();
            tbEAN.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            FrmDialog d;
            // The warning differs when queued items remain; either way only read items are saved.
            if (fronta == 0)
            {
                d = new FrmDialog(conf, "Odeslat doklad", "Opravdu chcete doklad uložit?", 1);
            }
            else
            {
                d = new FrmDialog(conf, "Odeslat doklad", "Nejsou načteny všechny balíky z fronty, opravdu chcete doklad uložit?", 1);
            }
            if (d.ShowDialog() != DialogResult.Yes)
            {
                d.Dispose();
                tbEAN.BackColor = Color.LightGreen;
                tbEAN.SelectAll();
                tbEAN.Focus();
                return;
            }
            d.Dispose();

            // Each confirmed send inserts a new header row first; headerID then becomes the RefAG
            // of every line inserted below.
            pc.oiDoklady.updSQL("INSERT INTO D (Datum) VALUES (getdate())");

            string headerID = pc.oiDoklady.execSQLone("SELECT @@identity", "-1");

            int errors = 0;
            List<string> saved = new List<string>();

            foreach (var item in items)
            {
                if (item.Value.read)
                {
                    string serial = item.Value.serial == null ? null : item.Value.serial.Replace("'", "''");
                    // Any updSQL result other than 1 counts the item as failed. headerID, id and
                    // radekID go in unquoted, and the serial is quoted with doubled apostrophes.
                    if (pc.oiDoklady.updSQL("INSERT INTO Dpol (RefAG, RefSKz, VCislo, RELID) VALUES (" + headerID + "," + item.Value.id + ",'" + serial + "'," + item.Value.radekID + ")") != 1)
                    {
                        errors += 1;
                    }
                    else
                    {
                        saved.Add(item.Key);
                    }
                    
                }
            }

            // Při chybě odejdou ze seznamu jen uložené položky; neuložené zůstanou načtené k dalšímu uložení
            if (errors > 0)
            {
                foreach (string key in saved)
                {
                    items.Remove(key);
                    // Saved keys join usedSerials, so rescanning them in this session is rejected
                    // just as NewDoklad would reject them after reloading from Dpol.
                    usedSerials.Add(key);
                }
                d = new FrmDialog(conf, "Odeslat doklad", "Některé položky se nepodařilo uložit (" + errors + "), zůstávají v seznamu načtených.", 2);
                d.ShowDialog();
                d.Dispose();
                showList(0);
                return;
            }

            // On full success NewDoklad reloads used serials from Dpol, now including the lines
            // just saved, and empties the list.
            NewDoklad();
            Refresh();
        }

        private void tbList_ValueChanged_1(object sender, EventArgs e)
        {
            // This is the handler the designer wires to the track bar; it uses the same inverted
            // mapping and then returns focus to the scan box.
            showList(trbList.Maximum - trbList.Value);
            tbEAN.SelectAll();
            tbEAN.Focus();
        }

        private void FrmPriceChecker_Load(object sender, EventArgs e)
        {
            Location = conf.corner;
            tbEAN.Focus();
        }

        private void llAbout_Click(object sender, EventArgs e)
        {
            // The dialog shows conf.version as its title and the server address as its text.
            FrmDialog d = new FrmDialog(conf, conf.version, conf.pdaServerIP + ":" + conf.pdaServerPort);
            d.ShowDialog();
            d.Dispose();
        }

        private void btnFronta_Click(object sender, EventArgs e)
        {
            mode = 0;
            showList(0);
        }

        private void btnNactene_Click(object sender, EventArgs e)
        {
            mode = 1;
            showList(0);
        }

        private void FrmPriceChecker_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Down, Up and Tab are handled. KeyPreview lets the form see them
            // before tbEAN.
            if (e.KeyCode != Keys.Down && e.KeyCode != Keys.Up && e.KeyCode != Keys.Tab) return;

            try
            {
                // Down lowers Value by 6, moving the window six rows further down, and clamps at
                // Minimum. E.g. with Maximum 10, Value goes 10 → 4 (start 6) → 0 (start 10).
                if (e.KeyCode == Keys.Down)
                {
                    if (trbList.Value > trbList.Minimum)
                    {
                        if (trbList.Value - 6 >= trbList.Minimum)
                        {
                            trbList.Value = trbList.Value - 6;
                        }
                        else
                        {
                            trbList.Value = trbList.Minimum;
                        }
                    }
                }

                // Up raises Value by 6 toward the top of the list and clamps at Maximum.
                if (e.KeyCode == Keys.Up)
                {
                    if (trbList.Value < trbList.Maximum)
                    {
                        if (trbList.Value + 6 <= trbList.Maximum)
                        {
                            trbList.Value = trbList.Value + 6;
                        }
                        else
                        {
                            trbList.Value = trbList.Maximum;
                        }
                    }
                }

                // Tab flips mode between 0 and 1 and redraws from the first row.
                if (e.KeyCode == Keys.Tab)
                {
                    mode = 1 - mode;
                    showList(0);
                }
            }
            catch { }

            // Reached even if setting Value threw, so the key is always marked handled.
            e.Handled = true;
        }

        /// <summary>
        /// Tabulátor přepíná seznamy; na desktopu by jinak jen přesunul fokus a KeyDown by ho nedostal
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // All other keys keep the default dialog handling.
            if (keyData != Keys.Tab)
                return base.ProcessDialogKey(keyData);
            FrmPriceChecker_KeyDown(this, new KeyEventArgs(keyData));
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// KeyPreview = true sends keys to FrmPriceChecker_KeyDown before tbEAN, and trbList's
        /// ValueChanged is wired to tbList_ValueChanged_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbEAN = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnKeyb = new System.Windows.Forms.Button();
            this.lbCaption = new System.Windows.Forms.Label();
            this.llAbout = new System.Windows.Forms.LinkLabel();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlQueue = new System.Windows.Forms.Panel();
            this.trbList = new System.Windows.Forms.TrackBar();
            this.btnFronta = new System.Windows.Forms.Button();
            this.btnNactene = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbEAN
            // 
            this.tbEAN.BackColor = System.Drawing.Color.LightGreen;
            this.tbEAN.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbEAN.Location = new System.Drawing.Point(4, 22);
            this.tbEAN.Name = "tbEAN";
            this.tbEAN.Size = new System.Drawing.Size(165, 26);
            this.tbEAN.TabIndex = 1;
            this.tbEAN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEAN_KeyPress);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.LightCoral;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(3, 269);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 30);
            this.btnClose.TabIndex = 24;
            this.btnClose.Text = "< Zpět";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnKeyb
            // 
            this.btnKeyb.BackColor = System.Drawing.Color.Black;
            this.btnKeyb.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnKeyb.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnKeyb.Location = new System.Drawing.Point(202, 269);
            this.btnKeyb.Name = "btnKeyb";
            this.btnKeyb.Size = new System.Drawing.Size(35, 30);
            this.btnKeyb.TabIndex = 52;
            this.btnKeyb.Text = "KB";
            this.btnKeyb.Click += new System.EventHandler(this.btnKeyb_Click);
            // 
            // lbCaption
            // 
            this.lbCaption.BackColor = System.Drawing.Color.Black;
            this.lbCaption.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCaption.ForeColor = System.Drawing.Color.White;
            this.lbCaption.Location = new System.Drawing.Point(0, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(240, 20);
            this.lbCaption.Text = "Příjem položek";
            this.lbCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // llAbout
            // 
            this.llAbout.BackColor = System.Drawing.Color.Black;
            this.llAbout.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.llAbout.ForeColor = System.Drawing.Color.White;
            this.llAbout.Location = new System.Drawing.Point(0, 303);
            this.llAbout.Name = "llAbout";
            this.llAbout.Size = new System.Drawing.Size(240, 17);
            this.llAbout.TabIndex = 189;
            this.llAbout.Text = "plusBoxPDAClient - RalleZa s.r.o. (c) 2016";
            this.llAbout.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.llAbout.Click += new System.EventHandler(this.llAbout_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnNext.Location = new System.Drawing.Point(125, 269);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(71, 30);
            this.btnNext.TabIndex = 91;
            this.btnNext.Text = "Odeslat";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlQueue
            // 
            this.pnlQueue.BackColor = System.Drawing.Color.White;
            this.pnlQueue.Location = new System.Drawing.Point(0, 71);
            this.pnlQueue.Name = "pnlQueue";
            this.pnlQueue.Size = new System.Drawing.Size(215, 196);
            // 
            // trbList
            // 
            this.trbList.BackColor = System.Drawing.Color.White;
            this.trbList.LargeChange = 4;
            this.trbList.Location = new System.Drawing.Point(215, 71);
            this.trbList.Name = "trbList";
            this.trbList.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trbList.Size = new System.Drawing.Size(25, 196);
            this.trbList.TabIndex = 40;
            this.trbList.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trbList.ValueChanged += new System.EventHandler(this.tbList_ValueChanged_1);
            // 
            // btnFronta
            // 
            this.btnFronta.BackColor = System.Drawing.Color.LightGray;
            this.btnFronta.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnFronta.Location = new System.Drawing.Point(0, 51);
            this.btnFronta.Name = "btnFronta";
            this.btnFronta.Size = new System.Drawing.Size(107, 20);
            this.btnFronta.TabIndex = 191;
            this.btnFronta.Text = "Fronta";
            this.btnFronta.Click += new System.EventHandler(this.btnFronta_Click);
            // 
            // btnNactene
            // 
            this.btnNactene.BackColor = System.Drawing.Color.LightGray;
            this.btnNactene.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnNactene.Location = new System.Drawing.Point(107, 51);
            this.btnNactene.Name = "btnNactene";
            this.btnNactene.Size = new System.Drawing.Size(107, 20);
            this.btnNactene.TabIndex = 191;
            this.btnNactene.Text = "Načtené";
            this.btnNactene.Click += new System.EventHandler(this.btnNactene_Click);
            // 
            // FrmPriceChecker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.btnNactene);
            this.Controls.Add(this.btnFronta);
            this.Controls.Add(this.trbList);
            this.Controls.Add(this.pnlQueue);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.llAbout);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.btnKeyb);
            this.Controls.Add(this.tbEAN);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPriceChecker";
            this.Text = "Kontrola ceny ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmPriceChecker_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPriceChecker_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
