/*
 * Screen for exchanging offline data with the server. One button downloads a full data set through
 * phCommSync and then removes already-sent documents from the local document database. The other
 * button uploads each unsent document and each stored EAN link, one request at a time. Both
 * actions first call conf.loadConf and show an OK-only FrmDialog when it fails. The progress bar
 * and two status labels are passed into each conf and pc call, and clear resets them afterwards.
 * updateLast fills the last-sync and unsent-count labels; it runs from the constructor and after
 * each action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using System.Xml;

namespace plusBoxPDAClient
{
    /// <summary>
    /// Modul pro synchronizaci dat a odeslání dokladů na Přenosném
    /// terminálu PDA
    /// </summary>
    public class FrmOffline : Form
    {
        /// <summary>
        /// Generátor návrháře formulářů
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.LinkLabel llAbout;
        private System.Windows.Forms.Label lbCaption;
        private System.Windows.Forms.Button btnCommSendSlips;
        /// <summary>
        /// These three controls are passed together, in this order, into every conf.loadConf and pc
        /// call in this form.
        /// </summary>
        internal System.Windows.Forms.Label lbCommPosition;
        internal System.Windows.Forms.Label lbCommOperation;
        internal System.Windows.Forms.ProgressBar pbCommOperation;
        private System.Windows.Forms.Label lbCommQueue;
        private System.Windows.Forms.Label lbCommQueueCaption;
        private System.Windows.Forms.Button btnCommUpdateAll;
        private System.Windows.Forms.Label lbCommLastFull;
        private System.Windows.Forms.Label lbCommLastFullCaption;
        /// <summary>
        /// Shows the text written by setPokus; it is blank when the count given is zero or less.
        /// </summary>
        internal System.Windows.Forms.Label lbPokus;

        /// <summary>
        /// Konfigurační parametry programu
        /// </summary>
        private Configuration conf;

        /// <summary>
        /// Modul pro vykonání synchronizace a komunikaci se serverem
        /// </summary>
        private phCommSync pc;
        /// <summary>
        /// When this is true at load, FrmOffline_Load starts the full download once and then clears
        /// the flag, so a later Load does not repeat it.
        /// </summary>
        private bool isUpdate;
        /// <summary>
        /// Systémove volani - vynuluje časovač nečinnosti zařízení
        /// </summary>
        [DllImport("coredll", EntryPoint = "SystemIdleTimerReset")]
        private static extern void SystemIdleTimerReset();

        /// <summary>
        /// Explicitní uvolnění všech komponent ve formuláři
        /// </summary>
        /// <param name="disposing"></param>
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
        /// Inicializace komponent
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new System.Windows.Forms.Button();
            this.llAbout = new System.Windows.Forms.LinkLabel();
            this.lbCaption = new System.Windows.Forms.Label();
            this.btnCommSendSlips = new System.Windows.Forms.Button();
            this.lbCommPosition = new System.Windows.Forms.Label();
            this.lbCommOperation = new System.Windows.Forms.Label();
            this.pbCommOperation = new System.Windows.Forms.ProgressBar();
            this.lbCommQueue = new System.Windows.Forms.Label();
            this.lbCommQueueCaption = new System.Windows.Forms.Label();
            this.btnCommUpdateAll = new System.Windows.Forms.Button();
            this.lbCommLastFull = new System.Windows.Forms.Label();
            this.lbCommLastFullCaption = new System.Windows.Forms.Label();
            this.lbPokus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.LightCoral;
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(3, 269);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(63, 30);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "< Zpět";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // llAbout
            // 
            this.llAbout.BackColor = System.Drawing.Color.Black;
            this.llAbout.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.llAbout.ForeColor = System.Drawing.Color.White;
            this.llAbout.Location = new System.Drawing.Point(0, 303);
            this.llAbout.Name = "llAbout";
            this.llAbout.Size = new System.Drawing.Size(240, 17);
            this.llAbout.TabIndex = 0;
            this.llAbout.Text = "plusBoxPDAClient - RalleZa s.r.o. (c) 2016";
            this.llAbout.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCaption
            // 
            this.lbCaption.BackColor = System.Drawing.Color.Black;
            this.lbCaption.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCaption.ForeColor = System.Drawing.Color.White;
            this.lbCaption.Location = new System.Drawing.Point(0, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(240, 20);
            this.lbCaption.Text = "Synchronizace";
            this.lbCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCommSendSlips
            // 
            this.btnCommSendSlips.BackColor = System.Drawing.Color.LightGreen;
            this.btnCommSendSlips.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCommSendSlips.Location = new System.Drawing.Point(3, 156);
            this.btnCommSendSlips.Name = "btnCommSendSlips";
            this.btnCommSendSlips.Size = new System.Drawing.Size(232, 25);
            this.btnCommSendSlips.TabIndex = 40;
            this.btnCommSendSlips.Text = "Odeslat záznamy";
            this.btnCommSendSlips.Click += new System.EventHandler(this.btnCommSendSlips_Click);
            // 
            // lbCommPosition
            // 
            this.lbCommPosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbCommPosition.Location = new System.Drawing.Point(110, 236);
            this.lbCommPosition.Name = "lbCommPosition";
            this.lbCommPosition.Size = new System.Drawing.Size(126, 15);
            this.lbCommPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCommOperation
            // 
            this.lbCommOperation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbCommOperation.Location = new System.Drawing.Point(4, 196);
            this.lbCommOperation.Name = "lbCommOperation";
            this.lbCommOperation.Size = new System.Drawing.Size(232, 15);
            this.lbCommOperation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbCommOperation
            // 
            this.pbCommOperation.Location = new System.Drawing.Point(3, 213);
            this.pbCommOperation.Name = "pbCommOperation";
            this.pbCommOperation.Size = new System.Drawing.Size(234, 20);
            // 
            // lbCommQueue
            // 
            this.lbCommQueue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbCommQueue.Location = new System.Drawing.Point(145, 132);
            this.lbCommQueue.Name = "lbCommQueue";
            this.lbCommQueue.Size = new System.Drawing.Size(90, 18);
            this.lbCommQueue.Text = "-";
            this.lbCommQueue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCommQueueCaption
            // 
            this.lbCommQueueCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbCommQueueCaption.Location = new System.Drawing.Point(3, 133);
            this.lbCommQueueCaption.Name = "lbCommQueueCaption";
            this.lbCommQueueCaption.Size = new System.Drawing.Size(172, 20);
            this.lbCommQueueCaption.Text = "Počet dokladů k odeslání:";
            // 
            // btnCommUpdateAll
            // 
            this.btnCommUpdateAll.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnCommUpdateAll.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCommUpdateAll.Location = new System.Drawing.Point(3, 78);
            this.btnCommUpdateAll.Name = "btnCommUpdateAll";
            this.btnCommUpdateAll.Size = new System.Drawing.Size(232, 25);
            this.btnCommUpdateAll.TabIndex = 9;
            this.btnCommUpdateAll.Text = "Stažení vydaných objednávek";
            this.btnCommUpdateAll.Click += new System.EventHandler(this.btnCommUpdateAll_Click);
            // 
            // lbCommLastFull
            // 
            this.lbCommLastFull.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbCommLastFull.Location = new System.Drawing.Point(2, 51);
            this.lbCommLastFull.Name = "lbCommLastFull";
            this.lbCommLastFull.Size = new System.Drawing.Size(172, 15);
            this.lbCommLastFull.Text = "-";
            // 
            // lbCommLastFullCaption
            // 
            this.lbCommLastFullCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbCommLastFullCaption.Location = new System.Drawing.Point(3, 28);
            this.lbCommLastFullCaption.Name = "lbCommLastFullCaption";
            this.lbCommLastFullCaption.Size = new System.Drawing.Size(233, 15);
            this.lbCommLastFullCaption.Text = "Poslední aktualizace dat z Pohody:";
            // 
            // lbPokus
            // 
            this.lbPokus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbPokus.Location = new System.Drawing.Point(4, 236);
            this.lbPokus.Name = "lbPokus";
            this.lbPokus.Size = new System.Drawing.Size(100, 15);
            this.lbPokus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FrmOffline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.lbPokus);
            this.Controls.Add(this.lbCommQueueCaption);
            this.Controls.Add(this.lbCommPosition);
            this.Controls.Add(this.btnCommSendSlips);
            this.Controls.Add(this.lbCommOperation);
            this.Controls.Add(this.lbCommLastFullCaption);
            this.Controls.Add(this.llAbout);
            this.Controls.Add(this.pbCommOperation);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lbCommQueue);
            this.Controls.Add(this.btnCommUpdateAll);
            this.Controls.Add(this.lbCommLastFull);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOffline";
            this.Text = "Tiskové úlohy";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmOffline_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="conf">Konfigurace systému</param>
        /// <param name="pc">Komunikátor a synchronizátor dat</param>
        public FrmOffline(Configuration conf, phCommSync pc, bool isUpdate)
        {
            InitializeComponent();

            conf.StopAnimation(this);
            this.pc = pc;
            this.conf = conf;
            this.isUpdate = isUpdate;
            // updateLast queries pc.oiStatic and pc.oiDoklady, so pc must be stored before this
            // call. Query failures are swallowed inside it.
            updateLast();
            // Runs after all label text is set, so fonts are resized on the final content.
            conf.resizeFonts(this);
        }
        /// <summary>
        /// Pokud čeká hodinu, aplikace nemusí reagovat, tak nám vypne displej a ukončí program
        /// takže se v souboru v Programs Files/plusBoxPDAClient/LatErrorDevMsg.txt
        /// objevují nám pak záznamy typu
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// PLUS PDA Client..........Stisk tlačítka
        /// System Message >>>PCWM_DEVICEERROR
        /// 
        /// proto když se aplikace nestihne dokončit a ukáže nám alerty, tak si s ní v nějaké smyčce popovídáme :D
        /// </summary>
        internal void keepAlive()
        {
            // The check runs before the P/Invoke. On a platform whose version string contains NT,
            // the coredll entry point is never called.
            if (Environment.OSVersion.ToString().Contains("NT"))
            {
                return; //call needed only under wince
            }
            // DoEvents lets queued window messages run during a long operation. The idle timer is
            // then reset so the device's inactivity countdown starts over.
            System.Windows.Forms.Application.DoEvents();
            SystemIdleTimerReset();
        }

        /// <summary>
        /// Provede úplnou synchronizaci dat se serverem a vymaže již odeslané doklady
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnCommUpdateAll_Click(object sender, EventArgs e)
        {
            // A false result is treated as no server connection. The user gets an OK-only dialog
            // (type 2), and the status area is reset before returning.
            if (!conf.loadConf(pc, false, pbCommOperation, lbCommPosition, lbCommOperation))
            {
                FrmDialog Dialog = new FrmDialog(conf, "Není připojení k serveru",
                    "Nelze provést synchronizaci, protože není k dispozici připojení k serveru", 2);
                Dialog.ShowDialog();
                Dialog.Dispose();
                clear();
                return;
            }
            //zkontroluje existenci dll
            pc.checkDll(pbCommOperation, lbCommPosition, lbCommOperation);
            //zavře datová spojení s databázemi
            pc.oiStatic.disconnect();
            // Both databases are disconnected before performFullSync runs. Only oiStatic is
            // reconnected afterwards, inside a try whose failure is ignored.
            pc.oiDoklady.disconnect();
            if (pc.performFullSync(pbCommOperation, lbCommPosition, lbCommOperation))
            {//pokud se synchronizace podařila

                // Refresh repaints the label at once, because the reconnect below runs before the
                // message loop would repaint it.
                lbCommOperation.Text = "Generuji indexy...";
                lbCommOperation.Refresh();
                try
                {
                    pc.oiStatic.disconnect();
                    pc.oiStatic.connect();

                }
                catch { }
                // vymaze dosud odeslané doklady
                pc.oiDoklady.updSQL("DELETE from D where sent=1");
                //vymazani vseho co je v polozkach,ale ne v hlavicce
                pc.oiDoklady.updSQL("DELETE from Dpol where refag not in (select id from d)");

                // At this point, sent document headers and any Dpol rows whose refag matches no
                // remaining D id have been deleted, so only unsent documents stay local.
                pbCommOperation.Value = 0;
                lbCommPosition.Text = "";

                // A null interface is recreated from conf.staticFile or conf.dokladyFile, so
                // updateLast has something to query. The second argument is false for the static
                // database and true for the document database.
                if (pc.oiStatic == null)
                    pc.oiStatic = new ODBCinterface(conf.staticFile,false);
                if (pc.oiDoklady == null)
                    pc.oiDoklady = new ODBCinterface(conf.dokladyFile, true);

                updateLast();
                clear();
            }
            else
            {
                // On a failed sync, nothing is deleted locally, and the status area is cleared
                // after the dialog closes.
                FrmDialog Dialog = new FrmDialog(conf, "Chyba",
                    "Synchronizace se nezdařila, zkontrolujte prosím funkčnost připojení k serveru a jeho správné nastavení.", 2);
                Dialog.ShowDialog();
                Dialog.Dispose();
                clear();
            }

        }

        /// <summary>
        /// Vyprázdní pole s informacemi o synhronizaci
        /// </summary>
        private void clear()
        {
            // Refresh after each text change forces an immediate repaint, because callers keep
            // working on the UI thread.
            lbCommOperation.Text = "";
            lbCommOperation.Refresh();
            lbCommPosition.Text = "";
            lbCommPosition.Refresh();
            pbCommOperation.Value = 0;
        }
        /// <summary>
        /// Zavre formular a vrati se na hlavni spoobrazovku
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown modally and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Aktualizuje údaje o neodeslaných dokladech a poslední aktualizaci
        /// </summary>
        private void updateLast()
        {
            // Starts as a 0×0 array so a failed query falls through to the empty branch instead of
            // leaving null.
            string[,] Arr = new string[0, 0];
            try
            {
                // SQL styles 104 and 108 give dd.mm.yyyy and hh:mi:ss, joined by a space. Only the
                // first skonfig row is shown.
                Arr = pc.oiStatic.execSQL("select convert (nvarchar(32),datum,104)+ ' '+convert (nvarchar(32),datum,108) from skonfig");
            }
            catch{}
            if (Arr.GetLength(0) > 0)
                lbCommLastFull.Text = Arr[0, 0];
            else
                lbCommLastFull.Text = "nebylo synchronizováno";
            // Reset so a row left over from the first query is not reused if the second query
            // throws.
            Arr = new string[0, 0];
            try
            {
                // count(datum) skips rows with a null datum. If the query fails, lbCommQueue keeps
                // its previous text.
                Arr = pc.oiDoklady.execSQL("SELECT count(datum) from d where sent=0 or sent is null");
            }
            catch{ }
            if (Arr.GetLength(0) > 0)
                lbCommQueue.Text = Arr[0, 0];
        }
        /// <summary>
        /// Nastaví počet pokusů o spojení se serverem
        /// </summary>
        /// <param name="p">nastavovaná hodnota, která je větší než 0</param>
        internal void setPokus(int p)
        {
            // For example, p = 3 shows "3. pokus". Refresh repaints the whole form immediately
            // rather than waiting for the message loop.
            if (p > 0)
                lbPokus.Text = p + ". pokus";
            else
                lbPokus.Text = "";
            this.Refresh();
        }
        /// <summary>
        /// odešle na server doklad dle ID dokladu
        /// </summary>
        /// <param name="id">ID dokladu</param>
        /// <returns>true=pokud se doklad odešle</returns>
        private bool sendSlip(string id)
        {
            // Only the first header row is read. The date is parsed with DateTime.Parse and sent
            // as its tick count, in 100-nanosecond intervals from the start of year 1.
            string[,] Hlavicka = pc.oiDoklady.execSQL("SELECT D.Datum from D where id= " + id);
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            Parameters.Add("TASK", "UPLOAD");
            Parameters.Add("DATUM", DateTime.Parse(Hlavicka[0, 0]).Ticks.ToString());
           // Each item row holds refskz, VCislo and relid. All rows are packed into one ITEMS
           // string by Arr2Seq2D_CE_safe.
           string[,] Polozky = pc.oiDoklady.execSQL("SELECT DPOL.refskz, DPol.VCislo, Dpol.relid from Dpol where refag=" + id);
            Parameters.Add("ITEMS", conf.Arr2Seq2D_CE_safe(Polozky));

            // Uses the long-running request variant, unlike sendEAN. A null reply counts as
            // failure and leaves the document marked unsent.
            XmlDocument Result = pc.getResponseOnlineLong(pc.convertToXml("REQUEST", Parameters), false, pbCommOperation, lbCommPosition, lbCommOperation);
            if (Result == null) return false;
            if (pc.getState(Result))
            {//pokud se podařilo odeslat doklad
                // The header is only flagged as sent, not deleted. The next successful full
                // download removes it together with its items.
                pc.oiDoklady.updSQL("UPDATE D SET Sent=1 where ID=" + id);
                return true;
            }
            return false;

        }
        /// <summary>
        /// odešle na server EAN vazbu dle jejího ID
        /// </summary>
        /// <param name="id">ID EAN</param>
        /// <returns>true=pokud se vazba odešle, záznam se pak z databáze smaže</returns>
        private bool sendEAN(string id)
        {
            // Reads the four columns of the first matching row by position. Their order must match
            // the indexes used in the parameter lines below.
            string[,] Vazba =
                pc.oiDoklady.execSQL("SELECT STORECARD_ID, UNITCODE,EAN, USER_ID from EAN where id= " + id);
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            Parameters.Add("TASK", "EAN");
            Parameters.Add("STORECARD_ID", Vazba[0, 0]);
            Parameters.Add("UNITCODE", Vazba[0, 1]);
            Parameters.Add("EAN", Vazba[0, 2]);
            Parameters.Add("USER_ID", Vazba[0, 3]);

            XmlDocument Result = pc.getResponseOnline(pc.convertToXml("REQUEST", Parameters),
                                                      false, pbCommOperation, lbCommPosition, lbCommOperation);
            if (Result == null) return false;
            if (pc.getState(Result))//pokud se podarilo odeslat doklad
            {
                // Unlike documents, an EAN link that has been sent is deleted right away rather
                // than flagged.
                pc.oiDoklady.updSQL("DELETE FROM EAN WHERE id=" + id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Provádí odeslání dokladů uložených na přenosném PDA
        /// Pokud se podaří doklady odeslat na server,
        /// jsou označeny jako odeslané,
        /// pokud se nepodaří doklady odeslat, k přenosnému PDA je vypsáno hlášení
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnCommSendSlips_Click(object sender, EventArgs e)
        {
            // On failure, this path shows the dialog but does not call clear, unlike the download
            // button.
            if (!conf.loadConf(pc, false, pbCommOperation, lbCommPosition, lbCommOperation))
            {
                FrmDialog Dialog = new FrmDialog(conf, "Není připojení k serveru",
                    "Nelze provést synchronizaci, protože není k dispozici připojení k serveru", 2);
                Dialog.ShowDialog();
                Dialog.Dispose();
                return;
            }
            //odeslani dokladu
            lbCommOperation.Text = "Odesílám doklady ...";
            // Ordered by Datum, so the oldest unsent documents are uploaded first.
            string[,] result = pc.oiDoklady.execSQL("SELECT ID FROM D WHERE SENT=0 OR SENT is NULL ORDER BY Datum");
            int maxItems = result.GetLength(0);
            pbCommOperation.Maximum = maxItems;
            int failed = 0;
            for (int i = 0; i < maxItems; i++)
            {
                // Value is set before each send, so with 4 documents it shows 0 to 3 and the label
                // shows "0/4" to "3/4". It never reaches Maximum before being reset to 0.
                pbCommOperation.Value = i;
                lbCommPosition.Text = i + "/" + maxItems;
                lbCommOperation.Text = "Odesílám doklad, č. " + result[i, 0];
                this.Refresh();

                // A failure is counted but does not stop the loop, so later documents are still
                // tried.
                if (sendSlip(result[i, 0]) == false)
                    failed++;
            }
            // EAN vazby se odesílají po dokladech, nepodařená se počítá jako chyba
            string[,] eans = pc.oiDoklady.execSQL("SELECT ID FROM EAN");
            // EAN links are sent after all documents, and their failures add to the same counter.
            for (int i = 0; i < eans.GetLength(0); i++)
                if (sendEAN(eans[i, 0]) == false)
                    failed++;

            // A chained assignment empties both status labels.
            lbCommOperation.Text =
            lbCommPosition.Text = "";

            pbCommOperation.Value = 0;

            if (failed == 0)
            {
                lbCommOperation.Text = "Doklady odeslány...";
                this.Refresh();
            }
            else
            {
                // The return skips the final clear, but the labels were already emptied and the
                // bar reset above.
                FrmDialog Dialog = new FrmDialog(conf, "Chyba při odesílání", "Některé doklady se nepodařilo odeslat.", 2);
                Dialog.ShowDialog();
                Dialog.Dispose();
                updateLast();
                return;
            }

            updateLast();
            clear();
        }

        /// <summary>
        /// Nastaví pozici formuláře na prenosném PDA a zobrazí ho
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void FrmOffline_Load(object sender, EventArgs e)
        {
            // The form is placed at conf.corner and shown. DoEvents then lets it paint before an
            // automatic full download can block the UI thread.
            Location = conf.corner;
            Visible =  true;
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
            if (isUpdate)
            {
                btnCommUpdateAll_Click(null, null);
                isUpdate = false;
            }
        }
    }
}
