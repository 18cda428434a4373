using System;
using System.Drawing;

using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace plusBoxPDAClient
{
    /// <summary>
    /// Modul pro zobrazení dialogového okna
    /// </summary>
    public class FrmDialog : Form
    {
        
        /// <summary>
        /// Generátor návrháře formulářů
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lbCaption;
        private System.Windows.Forms.Label lbText;
        private System.Windows.Forms.Button btnNe;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// btnOK shares its position with btnNe. The constructors show either OK or Ano/Ne, never
        /// both sets together.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAno;

        /// <summary>
        /// Konfigurační parametry programu
        /// </summary>
        private Configuration conf;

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
            this.lbCaption = new System.Windows.Forms.Label();
            this.lbText = new System.Windows.Forms.Label();
            this.btnNe = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAno = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCaption
            // 
            this.lbCaption.BackColor = System.Drawing.Color.Black;
            this.lbCaption.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCaption.ForeColor = System.Drawing.Color.White;
            this.lbCaption.Location = new System.Drawing.Point(0, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(220, 20);
            this.lbCaption.Text = "Nadpis";
            this.lbCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbText
            // 
            this.lbText.Location = new System.Drawing.Point(3, 25);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(214, 88);
            // 
            // btnNe
            // 
            this.btnNe.BackColor = System.Drawing.Color.LightCoral;
            this.btnNe.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNe.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnNe.ForeColor = System.Drawing.Color.Black;
            this.btnNe.Location = new System.Drawing.Point(143, 120);
            this.btnNe.Name = "btnNe";
            this.btnNe.Size = new System.Drawing.Size(72, 27);
            this.btnNe.TabIndex = 3;
            this.btnNe.Text = "Ne";
            this.btnNe.Click += new System.EventHandler(this.btnNe_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(2, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 1);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(143, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 27);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAno
            // 
            this.btnAno.BackColor = System.Drawing.Color.LightGreen;
            this.btnAno.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnAno.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnAno.ForeColor = System.Drawing.Color.Black;
            this.btnAno.Location = new System.Drawing.Point(65, 120);
            this.btnAno.Name = "btnAno";
            this.btnAno.Size = new System.Drawing.Size(72, 27);
            this.btnAno.TabIndex = 2;
            this.btnAno.Text = "Ano";
            this.btnAno.Click += new System.EventHandler(this.btnAno_Click);
            // 
            // FrmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(220, 150);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnNe);
            this.Controls.Add(this.btnAno);
            this.Controls.Add(this.lbText);
            this.Controls.Add(this.lbCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(10, 97);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmDialog_Load);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Konstruktor objektu Dialog se zadáním konfigurace,
        /// textu o chybě a titulku chyby
        /// </summary>
        /// <param name="conf">Konfigurační soubor programu</param>
        /// <param name="caption">Titulek dialogového okna</param>
        /// <param name="text">Popis dialogového okna</param>
        /// <param name="type">Typ tlačítek: 1-ANO, NE, 2-OK</param>
        public FrmDialog(Configuration conf, string caption, string text, int type, int timeout)
        {
            InitializeComponent();

            conf.StopAnimation(this);

            lbCaption.Text = caption;
            lbText.Text = text;

            // Type 1 shows Ano/Ne and type 2 shows OK. Any other value shows no button.
            btnAno.Visible = btnNe.Visible = (type == 1);
            btnOK.Visible = (type == 2);

            // In a yes/no dialog focus goes to No.
            if (type == 1)
                btnNe.Focus();

            // nastaveni funtu
            conf.resizeFonts(this); this.conf = conf;
            this.Refresh();
        }
        /// <summary>
        /// Konstruktor objektu Dialog se zadáním konfigurace,
        /// textu o chybě a titulku chyby
        /// </summary>
        /// <param name="conf">Konfigurační soubor programu</param>
        public FrmDialog(Configuration conf,
            string verze, string server    // extra info o produktu a serveru
            )
        {
            InitializeComponent();

            conf.StopAnimation(this);

            this.lbCaption.Text = "O aplikaci";
            this.lbText.Text = "plusBox PDA Client " + verze + Environment.NewLine + "Server: " + server + Environment.NewLine +
              "Autor aplikace: http://www.ralleza.example";
            // The about dialog always offers only OK.
            btnAno.Visible = btnNe.Visible = false;
            btnOK.Visible = true;

            // nastaveni funtu
            conf.resizeFonts(this); this.conf = conf;
            this.Refresh();
        }

        /// <summary>
        /// Konstruktor objektu Dialog se zadáním konfigurace,
        /// textu o chybě a titulku chyby
        /// </summary>
        /// <param name="conf">Konfigurační soubor programu</param>
        /// <param name="caption">Titulek dialogového okna</param>
        /// <param name="text">Popis dialogového okna</param>
        /// <param name="type">Typ tlačítek: 1-ANO, NE, 2-OK</param>
        public FrmDialog(Configuration conf, string caption, string text, int type)
        {
            // Only the last decimal digit selects the buttons. Example: 12 becomes 2, giving the
            // OK-only dialog. The five-argument constructor does not reduce type this way.
            type = type % 10;
            InitializeComponent();

            conf.StopAnimation(this);

            lbCaption.Text = caption;
            lbText.Text = text;

            btnAno.Visible = btnNe.Visible = (type == 1);
            btnOK.Visible = (type == 2);

            if (type == 1)
                btnNe.Focus();

            // nastaveni funtu
            conf.resizeFonts(this); this.conf = conf;
            this.Refresh();
        }
        /// <summary>
        /// Vrací uživateli odpověď ANO na dotaz
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnAno_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;

        }

        /// <summary>
        /// Vrací uživateli odpověď NE na dotaz
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnNe_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Vrací uživateli odpověď OK
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Nastaví pozici dialogového okna na prenosném PDA
        /// </summary>
        /// <param name="sender">Zdroj události</param>
        /// <param name="e">Argumenty události</param>
        private void FrmDialog_Load(object sender, EventArgs e)
        {
            // Offsets of 10 and 80 design pixels are scaled to the screen and shifted by the
            // corner of the work area. Example: a ratio of 2 with corner (0, 26) gives the point
            // (20, 186).
            Location = new Point((int)(10 * conf.ratio.Width) + conf.corner.X, (int)(80 * conf.ratio.Height) + conf.corner.Y);
        }

    }
}
