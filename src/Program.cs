using System;
using System.IO;
using System.Windows.Forms;

namespace plusBoxPDAClient
{
    static class Program
    {
        /// <summary>
        /// Spuštění programu: argument "sync" nebo chybějící databáze objednávek otevře synchronizaci, jinak příjem položek
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Cursor.Current = Cursors.WaitCursor;
            Configuration conf = new Configuration();
            phCommSync pc = new phCommSync(conf);
            bool isUpdate = !File.Exists(conf.staticFile);
            Form f;
            if (isUpdate || (args.Length > 0 && args[0] == "sync"))
                f = new FrmOffline(conf, pc, isUpdate);
            else
                f = new FrmPriceChecker(conf, pc, 1);
            f.ShowDialog();
        }
    }
}
