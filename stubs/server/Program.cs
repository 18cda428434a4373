// Zástupce (stand-in) serveru, který exportuje vydané objednávky z účetnictví: HTTP na zadaném portu,
// šifrování SimplerAES. Objednávky čte ze souboru (řádek ID;RefAG;RefSKz;SText;VCislo;Popis;Znak),
// doklady a EAN vazby připisuje do souboru přijatých záznamů.
// Spuštění: server.exe PORT OBJEDNAVKY PRIJATE [CHANGEEAN] [NOMINUS]
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace plusBoxPDAClient
{
    public static class Server
    {
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Server naslouchá na portu " + args[0]);
            SimplerAES aes = new SimplerAES();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string answer;
                try
                {
                    XmlDocument request = new XmlDocument();
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream))
                        request.LoadXml(aes.Decrypt(r.ReadToEnd()));
                    answer = "<STATE>OK</STATE>" + handle(request.DocumentElement, args);
                }
                catch (Exception e)
                {
                    answer = "<STATE>ERROR</STATE><MESSAGE>" + System.Security.SecurityElement.Escape(e.Message) + "</MESSAGE>";
                }
                byte[] body = Encoding.UTF8.GetBytes(aes.Encrypt("<RESPONSE>" + answer + "</RESPONSE>"));
                ctx.Response.KeepAlive = false;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        static string value(XmlNode xn, string name)
        {
            XmlNode n = xn[name];
            if (n == null)
                throw new FormatException("Chybí " + name);
            return n.InnerText;
        }

        static string handle(XmlNode request, string[] args)
        {
            switch (value(request, "TASK"))
            {
                case "CONFIG":
                    return "<CHANGEEAN>" + (args.Contains("CHANGEEAN") ? 1 : 0) + "</CHANGEEAN><NOMINUS>" + (args.Contains("NOMINUS") ? 1 : 0) + "</NOMINUS>";
                case "FULLSYNC":
                    return "<DATA>" + Convert.ToBase64String(buildStatic(args[1])) + "</DATA>";
                case "UPLOAD":
                    DateTime datum = new DateTime(long.Parse(value(request, "DATUM")));
                    receive(args[2], "UPLOAD " + datum.ToString("dd.MM.yyyy HH:mm:ss") + "\n" + value(request, "ITEMS"));
                    return "";
                case "EAN":
                    receive(args[2], "EAN " + value(request, "STORECARD_ID") + "\t" + value(request, "UNITCODE") + "\t" + value(request, "EAN") + "\t" + value(request, "USER_ID"));
                    return "";
            }
            throw new FormatException("Neznámá úloha " + value(request, "TASK"));
        }

        static void receive(string file, string text)
        {
            Console.WriteLine(text);
            File.AppendAllText(file, text + "\n");
        }

        /// <summary>
        /// Sestaví novou databázi objednávek ze souboru objednávek
        /// </summary>
        static byte[] buildStatic(string orders)
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            new SqlCeEngine("Data Source=" + file).CreateDatabase();
            using (SqlCeConnection conn = new SqlCeConnection("Data Source=" + file))
            {
                conn.Open();
                new SqlCeCommand("CREATE TABLE OBJPOL (ID int, RefAG int, RefSKz int, SText nvarchar(100), VCislo nvarchar(100), Popis nvarchar(255), Znak nvarchar(10))", conn).ExecuteNonQuery();
                new SqlCeCommand("CREATE TABLE skonfig (datum datetime)", conn).ExecuteNonQuery();
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO skonfig (datum) VALUES (@datum)", conn);
                cmd.Parameters.AddWithValue("@datum", DateTime.Now);
                cmd.ExecuteNonQuery();
                foreach (string line in File.ReadAllLines(orders))
                {
                    if (line.Trim() == "")
                        continue;
                    string[] f = line.Split(';');
                    cmd = new SqlCeCommand("INSERT INTO OBJPOL (ID, RefAG, RefSKz, SText, VCislo, Popis, Znak) VALUES (@id, @refag, @refskz, @stext, @vcislo, @popis, @znak)", conn);
                    cmd.Parameters.AddWithValue("@id", int.Parse(f[0]));
                    cmd.Parameters.AddWithValue("@refag", int.Parse(f[1]));
                    cmd.Parameters.AddWithValue("@refskz", int.Parse(f[2]));
                    cmd.Parameters.AddWithValue("@stext", f[3]);
                    cmd.Parameters.AddWithValue("@vcislo", f[4]);
                    cmd.Parameters.AddWithValue("@popis", f[5]);
                    cmd.Parameters.AddWithValue("@znak", f[6]);
                    cmd.ExecuteNonQuery();
                }
            }
            byte[] data = File.ReadAllBytes(file);
            File.Delete(file);
            return data;
        }
    }
}
