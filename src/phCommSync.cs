/*
 * Sends XML requests to the server and applies its answers. convertToXml builds a request,
 * getResponseOnline or getResponseOnlineLong posts it through getResponse, and getState checks the
 * answer's STATE element. getResponse encrypts the request text with SimplerAES and posts it over
 * HTTP to the configured address, up to three times. It then decrypts and parses the reply,
 * reporting progress to the given progress bar and to an FrmOffline form that hosts it.
 * performFullSync uses the long timeout to fetch the whole order database and writes it over
 * conf.staticFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace plusBoxPDAClient
{
    /// <summary>
    /// Komunikace se serverem a synchronizace dat
    /// </summary>
    public class phCommSync
    {
        /// <summary>
        /// Konfigurační parametry programu
        /// </summary>
        private Configuration conf;
        /// <summary>
        /// Databáze objednávek (stažená ze serveru) a databáze dokladů
        /// </summary>
        public ODBCinterface oiStatic, oiDoklady;

        public phCommSync(Configuration conf)
        {
            this.conf = conf;
            // The order database is not created here, so a missing file fails only at the first
            // query; Program.Main checks for the file and opens the sync form instead.
            oiStatic = new ODBCinterface(conf.staticFile, false);
            // Passing true creates the document file with tables D, Dpol and EAN when it does not
            // exist yet.
            oiDoklady = new ODBCinterface(conf.dokladyFile, true);
        }

        /// <summary>
        /// Sestaví XML &lt;root&gt;&lt;KLÍČ&gt;hodnota&lt;/KLÍČ&gt;…&lt;/root&gt;
        /// </summary>
        public XmlDocument convertToXml(string root, Dictionary<string, string> parameters)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(root));
            // Each key becomes one child element, in dictionary enumeration order, and InnerText
            // escapes the value; for example TASK=CONFIG gives
            // <REQUEST><TASK>CONFIG</TASK></REQUEST>.
            foreach (KeyValuePair<string, string> p in parameters)
                doc.DocumentElement.AppendChild(doc.CreateElement(p.Key)).InnerText = p.Value;
            return doc;
        }

        /// <summary>
        /// Zda odpověď serveru hlásí STATE OK
        /// </summary>
        public bool getState(XmlDocument response)
        {
            // An absent STATE element reads as "" through getValue, so it counts as failure just
            // like ERROR.
            return conf.getValue(response.DocumentElement, "STATE") == "OK";
        }

        /// <summary>
        /// Pošle požadavek na server a vrátí jeho odpověď, null když se to ani na třetí pokus nepodaří
        /// </summary>
        public XmlDocument getResponseOnline(XmlDocument request, bool showError, ProgressBar pb, Label position, Label operation)
        {
            // A 30000 ms timeout, or 30 seconds, for short requests.
            return getResponse(request, showError, pb, 30000);
        }

        /// <summary>
        /// Jako getResponseOnline, s dlouhým časovým limitem pro odesílání a úplné stažení
        /// </summary>
        public XmlDocument getResponseOnlineLong(XmlDocument request, bool showError, ProgressBar pb, Label position, Label operation)
        {
            // A 600000 ms timeout, or ten minutes, for large transfers such as the full sync.
            return getResponse(request, showError, pb, 600000);
        }

        private XmlDocument getResponse(XmlDocument request, bool showError, ProgressBar pb, int timeout)
        {
            // Attempt numbers and keep-alive calls go only to an FrmOffline that hosts the
            // progress bar; under any other form they are skipped.
            FrmOffline frm = pb.FindForm() as FrmOffline;
            SimplerAES aes = new SimplerAES();
            // The body is encrypted once and resent unchanged on each attempt.
            byte[] body = Encoding.UTF8.GetBytes(aes.Encrypt(request.OuterXml));
            XmlDocument result = null;
            // The loop ends after the first reply that parses, or after the third attempt.
            for (int pokus = 1; pokus <= 3 && result == null; pokus++)
            {
                if (frm != null)
                    frm.setPokus(pokus);
                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://" + conf.pdaServerIP + ":" + conf.pdaServerPort + "/");
                    req.Method = "POST";
                    // Timeout covers waiting for the response, and ReadWriteTimeout covers each
                    // read and write on the streams.
                    req.Timeout = req.ReadWriteTimeout = timeout;
                    using (Stream s = req.GetRequestStream())
                        s.Write(body, 0, body.Length);
                    using (WebResponse resp = req.GetResponse())
                    using (Stream s = resp.GetResponseStream())
                    {
                        MemoryStream ms = new MemoryStream();
                        byte[] buffer = new byte[4096];
                        // ContentLength is -1 when the server sends no length, so Maximum becomes
                        // 0 and the bar stays empty.
                        pb.Maximum = (int)Math.Max(resp.ContentLength, 0);
                        int n;
                        while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            ms.Write(buffer, 0, n);
                            // Clamping keeps Value within Maximum when more bytes arrive than were
                            // announced; setting Value above Maximum would throw.
                            pb.Value = (int)Math.Min(ms.Length, pb.Maximum);
                            if (frm != null)
                                frm.keepAlive();
                        }
                        XmlDocument doc = new XmlDocument();
                        // Decryption and XML errors throw into the catch below, so a garbled reply
                        // counts as a failed attempt and is retried.
                        doc.LoadXml(aes.Decrypt(Encoding.UTF8.GetString(ms.ToArray())));
                        result = doc;
                    }
                }
                catch (Exception)
                {
                }
            }
            // After the loop the attempt display is reset to 0.
            if (frm != null)
                frm.setPokus(0);
            // The dialog appears only when the caller asks for it; performFullSync passes false
            // and checks for null itself.
            if (result == null && showError)
            {
                FrmDialog d = new FrmDialog(conf, "Není připojení k serveru", "Server " + conf.pdaServerIP + ":" + conf.pdaServerPort + " neodpovídá.", 2);
                d.ShowDialog();
                d.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Zkontroluje, že vedle programu je knihovna databázového stroje
        /// </summary>
        public void checkDll(ProgressBar pb, Label position, Label operation)
        {
            string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.Data.SqlServerCe.dll");
            // The missing file is only reported on the operation label, and the caller carries on
            // either way.
            if (!File.Exists(dll))
            {
                operation.Text = "Chybí knihovna " + dll;
                operation.Refresh();
            }
        }

        /// <summary>
        /// Stáhne ze serveru celou databázi objednávek a zapíše ji přes staticFile
        /// </summary>
        /// <returns>true=pokud se stažení podařilo</returns>
        public bool performFullSync(ProgressBar pb, Label position, Label operation)
        {
            operation.Text = "Stahuji vydané objednávky...";
            operation.Refresh();
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            Parameters.Add("TASK", "FULLSYNC");
            XmlDocument Result = getResponseOnlineLong(convertToXml("REQUEST", Parameters), false, pb, position, operation);
            // Null means no reply after three attempts. A reply without STATE OK fails the same
            // way, and in both cases staticFile is left untouched.
            if (Result == null || !getState(Result))
                return false;
            // DATA holds the whole database file in Base64, and WriteAllBytes replaces any
            // existing file in full. A missing DATA reads as "", which decodes to an empty array
            // and writes an empty file.
            File.WriteAllBytes(conf.staticFile, Convert.FromBase64String(conf.getValue(Result.DocumentElement, "DATA")));
            return true;
        }
    }
}
