// Příklad: detail položky (FrmItemDetail) vyplněný ze souboru XML položky.
// Spuštění: ItemDetail.exe POLOZKA.xml TYP_DOKLADU [NOMINUS]
using System;
using System.Xml;
using plusBoxPDAClient;

namespace ItemDetail
{
    static class Program
    {
        /// <summary>
        /// Vyplní detail položky ze souboru, zobrazí ho a vypíše výsledek a množství
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Configuration conf = new Configuration();
            conf.noMinus = args.Length > 2 && args[2] == "NOMINUS";
            XmlDocument doc = new XmlDocument();
            doc.Load(args[0]);
            FrmItemDetail d = new FrmItemDetail(conf, new phCommSync(conf));
            d.fill(doc.DocumentElement, int.Parse(args[1]));
            d.ShowDialog();
            Console.WriteLine(d.DialogResult + " " + d.qty);
        }
    }
}
