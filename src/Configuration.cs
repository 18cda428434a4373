using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsCE.Forms;

namespace plusBoxPDAClient
{
    /// <summary>
    /// Konfigurační parametry programu, načtené ze souboru config.xml vedle programu
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Verze programu
        /// </summary>
        public string version;
        /// <summary>
        /// Adresa a port serveru
        /// </summary>
        public string pdaServerIP, pdaServerPort;
        /// <summary>
        /// Úplné cesty k databázím objednávek a dokladů
        /// </summary>
        public string staticFile, dokladyFile;
        /// <summary>
        /// Poměr DPI displeje k 96 DPI, ve kterých jsou navrženy formuláře
        /// </summary>
        public SizeF ratio;
        /// <summary>
        /// Levý horní roh pracovní plochy displeje
        /// </summary>
        public Point corner;
        /// <summary>
        /// Násobitel velikosti písma
        /// </summary>
        public float fontRatio;
        /// <summary>
        /// Práva nastavená serverem: změna EAN, zákaz množství nad stav
        /// </summary>
        public bool changeEANrights, noMinus;
        /// <summary>
        /// Softwarová klávesnice
        /// </summary>
        private InputPanel inputPanel = new InputPanel();

        /// <summary>
        /// Načte nastavení z config.xml ve složce programu
        /// </summary>
        public Configuration()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "config.xml"));
            XmlNode xn = doc.DocumentElement;
            version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            pdaServerIP = getValue(xn, "SERVERIP");
            pdaServerPort = getValue(xn, "SERVERPORT");
            staticFile = Path.Combine(dir, getValue(xn, "STATICFILE"));
            dokladyFile = Path.Combine(dir, getValue(xn, "DOKLADYFILE"));
            fontRatio = (float)getValueDouble(xn, "FONTRATIO");
            if (fontRatio == 0)
                fontRatio = 1;
            using (Control c = new Control())
            using (Graphics g = c.CreateGraphics())
                ratio = new SizeF(g.DpiX / 96F, g.DpiY / 96F);
            corner = Screen.PrimaryScreen.WorkingArea.Location;
        }

        /// <summary>
        /// Ukončí čekací kurzor zobrazený při sestavování obrazovky
        /// </summary>
        public void StopAnimation(Form f)
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Vynásobí velikost písma ovládacího prvku i všech vnořených prvků poměrem fontRatio
        /// </summary>
        public void resizeFonts(Control c)
        {
            // vnořené prvky dříve než rodič, aby zděděné písmo nebylo násobeno dvakrát
            foreach (Control child in c.Controls)
                resizeFonts(child);
            c.Font = new Font(c.Font.FontFamily, c.Font.Size * fontRatio, c.Font.Style);
        }

        /// <summary>
        /// Text vnořeného elementu, "" když chybí
        /// </summary>
        public string getValue(XmlNode xn, string name)
        {
            XmlNode n = xn[name];
            return n == null ? "" : n.InnerText;
        }

        /// <summary>
        /// Celé číslo vnořeného elementu, 0 když chybí nebo není číslem
        /// </summary>
        public int getValueInt(XmlNode xn, string name)
        {
            return (int)getValueDouble(xn, name);
        }

        /// <summary>
        /// Číslo vnořeného elementu (s desetinnou tečkou či čárkou), 0 když chybí nebo není číslem
        /// </summary>
        public double getValueDouble(XmlNode xn, string name)
        {
            double d;
            return double.TryParse(getValue(xn, name).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Číslo vnořeného elementu jako text v místním formátu s nejvýše decimals desetinnými místy
        /// </summary>
        public string getValueDoubleFormat(XmlNode xn, string name, bool thousands, int decimals)
        {
            return getValueDouble(xn, name).ToString((thousands ? "#,0." : "0.") + new string('#', decimals));
        }

        /// <summary>
        /// Zda je hodnota jednou z vyjmenovaných
        /// </summary>
        public bool isIN(int value, params int[] list)
        {
            return Array.IndexOf(list, value) >= 0;
        }

        /// <summary>
        /// Načte ze serveru nastavení terminálu (práva)
        /// </summary>
        /// <returns>true=pokud server odpověděl OK</returns>
        public bool loadConf(phCommSync pc, bool showError, ProgressBar pb, Label position, Label operation)
        {
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            Parameters.Add("TASK", "CONFIG");
            XmlDocument Result = pc.getResponseOnline(pc.convertToXml("REQUEST", Parameters), showError, pb, position, operation);
            if (Result == null || !pc.getState(Result))
                return false;
            changeEANrights = getValueInt(Result.DocumentElement, "CHANGEEAN") == 1;
            noMinus = getValueInt(Result.DocumentElement, "NOMINUS") == 1;
            return true;
        }

        /// <summary>
        /// Tabulka jako text jednoho XML elementu: buňky oddělené tabulátorem, řádky "\n"
        /// </summary>
        public string Arr2Seq2D_CE_safe(string[,] arr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < arr.GetLength(0); i++)
            {
                if (i > 0)
                    sb.Append('\n');
                for (int j = 0; j < arr.GetLength(1); j++)
                {
                    if (j > 0)
                        sb.Append('\t');
                    if (arr[i, j] != null)
                        sb.Append(arr[i, j].Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Zobrazí nebo skryje softwarovou klávesnici
        /// </summary>
        public void switchKeyb()
        {
            inputPanel.Enabled = !inputPanel.Enabled;
        }
    }
}
