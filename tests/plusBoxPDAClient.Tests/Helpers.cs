using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using plusBoxPDAClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace plusBoxPDAClient.Tests
{
    /// <summary>
    /// Konfigurace s databázemi v nové složce, zástupce serveru na volném portu, volání soukromých členů formulářů
    /// </summary>
    static class Helpers
    {
        public const string Orders =
            "1;100;501;Pračka;SN1001;Bílá;A\n2;100;502;Sušička;SN1002;Kondenzační;A\n3;100;503;Podstavec;SN1003;Pro pračku;B\n" +
            "4;200;601;Lednice;LX2001;;A\n5;200;602;Mraznička;LX2002;;A\n6;200;603;Police;LX2003;;A\n7;200;604;Police;LX2004;;A\n" +
            "8;200;605;Police;LX2005;;A\n9;200;606;Police;LX2006;;A\n10;200;607;Police;LX2007;;A\n11;200;608;Police;LX2008;;A\n12;200;609;Police;LX2009;;A\n";

        static Dictionary<string, string[]> servers = new Dictionary<string, string[]>();

        /// <summary>
        /// Port zástupce serveru s objednávkami Orders a zadanými právy; spustí ho při prvním dotazu
        /// </summary>
        public static string Server(string rights = "")
        {
            if (!servers.ContainsKey(rights))
            {
                string dir = NewDir();
                File.WriteAllText(Path.Combine(dir, "orders.txt"), Orders);
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                string port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
                l.Stop();
                string[] args = (port + " " + Path.Combine(dir, "orders.txt") + " " + Path.Combine(dir, "received.txt") + " " + rights).Trim().Split(' ');
                new Thread(() => plusBoxPDAClient.Server.Main(args)) { IsBackground = true }.Start();
                for (int i = 0; i < 50 && !Listening(port); i++)
                    Thread.Sleep(100);
                servers[rights] = new string[] { port, Path.Combine(dir, "received.txt") };
            }
            return servers[rights][0];
        }

        static bool Listening(string port)
        {
            try
            {
                new TcpClient("localhost", int.Parse(port)).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Soubor přijatých záznamů zástupce serveru
        /// </summary>
        public static string Received(string rights = "")
        {
            Server(rights);
            return servers[rights][1];
        }

        /// <summary>
        /// Provede příkaz nad databází s hodnotami jako parametry @p0, @p1, …
        /// </summary>
        public static void Exec(string file, string sql, params object[] values)
        {
            using (SqlCeConnection c = new SqlCeConnection("Data Source=" + file))
            {
                c.Open();
                SqlCeCommand cmd = new SqlCeCommand(sql, c);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pbtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Konfigurace programu s databázemi v nové složce a serverem na port
        /// </summary>
        public static Configuration Conf(string port = "1")
        {
            // Mono bez zvukového zařízení drží každým zvukem (SystemSounds) jedno vlákno poolu napořád;
            // dotaz na server potřebuje volná vlákna poolu
            ThreadPool.SetMinThreads(100, 100);
            Configuration conf = new Configuration();
            string dir = NewDir();
            conf.staticFile = Path.Combine(dir, "static.sdf");
            conf.dokladyFile = Path.Combine(dir, "doklady.sdf");
            conf.pdaServerPort = port;
            return conf;
        }

        /// <summary>
        /// Konfigurace a phCommSync jako v Program.Main, s databází objednávek staženou ze zástupce serveru
        /// </summary>
        public static phCommSync Synced(out Configuration conf)
        {
            conf = Conf(Server());
            phCommSync pc = new phCommSync(conf);
            Assert.True(pc.performFullSync(new ProgressBar(), new Label(), new Label()));
            return pc;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static T Call<T>(object o, string name, params object[] args)
        {
            return (T)o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        public static void Call(object o, string name, params object[] args)
        {
            Call<object>(o, name, args);
        }

        /// <summary>
        /// Text posledního dialogu, na který odpověděl Answer
        /// </summary>
        public static string lastDialog;

        /// <summary>
        /// Příští zobrazené FrmDialogy zavře po řadě s odpověďmi answers
        /// </summary>
        public static void Answer(params DialogResult[] answers)
        {
            lastDialog = null;
            int n = 0;
            Form answered = null;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is FrmDialog && f.Visible && f != answered)
                    {
                        answered = f;
                        lastDialog = Field<Label>(f, "lbText").Text;
                        f.DialogResult = answers[n++];
                        if (n == answers.Length)
                            t.Stop();
                        return;
                    }
            };
            t.Start();
        }
    }
}
