// The host's part, and no more: starts the SQL Server and e-health stand-ins, sets the settings
// the forms read, opens the shared connection, builds a sale and shows the chosen form.
// Usage: mono FTulultExample.exe [pmain|offline|posmachine] [e-health prescription key for pmain | json split for posmachine]
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using FTulult;
using PluginInterface;
using StandIns;

namespace FTulultExample
{
    public static class Program
    {
        public const int SqlPort = 14330;
        public const int EHealthPort = 18080;

        /// <summary>The schema, then the seed data, found upward from the program's folder.</summary>
        public static string[] SqlFiles()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "db", "schema.sql")))
                dir = dir.Parent;
            return new[] { Path.Combine(dir.FullName, "db", "schema.sql"), Path.Combine(dir.FullName, "stubs", "seed.sql") };
        }

        /// <summary>The host's settings and the shared connection.</summary>
        public static void SetUpHost()
        {
            FormPlugin.UserID = 1;
            FormPlugin.com_hdd_id = "PC-001";
            FormPlugin.local_macAddress = "00-00-00-00-00-01";
            FormPlugin.is_db_online = true;
            FormPlugin.orion_token = "orion-token-1";   // signed in, as the host is before it opens the plug-in
            FormPlugin.DefaultSettings.suulgats_id = 1;
            FormPlugin.DefaultSettings.active_warehouse_id = 1;
            FormPlugin.DefaultSettings.ehealth_address = "http://127.0.0.1:" + EHealthPort;
            FormPlugin.DefaultSettings.internet_check_address = "http://127.0.0.1:" + EHealthPort + "/";
            FormPlugin.connection_string = "Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=ftulult;User ID=sa;Password=sa;Encrypt=False;Pooling=False";
            FormPlugin.SharedConn = new SqlConnection(FormPlugin.connection_string);
            FormPlugin.SharedConn.Open();
        }

        /// <summary>A sale of two lines in the columns the forms read.</summary>
        public static DataTable Sale()
        {
            var grid = new DataTable();
            grid.Columns.Add(q.bv(2020296291), typeof(decimal));   // unit price
            grid.Columns.Add(q.bv(2020296695), typeof(decimal));   // quantity
            grid.Columns.Add(q.bv(2020296628), typeof(decimal));   // discount
            grid.Columns.Add(q.bv(2020296685), typeof(decimal));   // new price
            grid.Columns.Add(q.bv(2020296241), typeof(string));
            grid.Columns.Add(q.bv(2020296224), typeof(string));
            grid.Columns.Add(q.bv(2020298827), typeof(string));
            grid.Columns.Add(q.bv(2020296208), typeof(decimal));
            grid.Columns.Add(q.bv(2020296205), typeof(bool));
            grid.Columns.Add(q.bv(2020296316), typeof(string));
            grid.Columns.Add(q.bv(2020304395), typeof(bool));
            grid.Rows.Add(12000m, 2m, 0m, 12000m, "1001", "8650000000011", "Талх", 1m, true, null, false);
            grid.Rows.Add(6000m, 1m, 0m, 6000m, "1002", "8650000000028", "Сүү", 2m, true, null, false);
            return grid;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            string which = args.Length > 0 ? args[0] : "pmain";
            using (var sql = new SqlServerStandIn(SqlPort, SqlFiles()))
            using (var ehealth = new EHealthStandIn(EHealthPort, "ehealth-token-1"))
            {
                sql.Start();
                ehealth.Start();
                SetUpHost();
                Application.EnableVisualStyles();
                DialogResult result;
                if (which == "offline")
                {
                    var form = new FTulbur_Offline();
                    form.dt_grid = Sale();
                    result = form.ShowDialog();
                }
                else if (which == "posmachine")
                {
                    var form = new FChoosePosMachine();
                    form.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
                    if (args.Length > 1) form.paramList = new object[] { args[1] };
                    result = form.ShowDialog();
                    if (form.resultList != null) Console.WriteLine("result: " + form.resultList[0]);
                }
                else
                {
                    var form = new PMain();
                    form.dt_grid = Sale();
                    if (args.Length > 1) form.ehealth_jor_key = args[1];
                    result = form.ShowDialog();
                    Console.WriteLine("full_id: " + form.full_id);
                }
                Console.WriteLine("dialog result: " + result);
                FormPlugin.SharedConn.Close();
            }
            return 0;
        }
    }
}
