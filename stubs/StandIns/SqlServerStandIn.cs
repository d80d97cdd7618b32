// Stands in for Microsoft SQL Server: a TDS listener on 127.0.0.1 that System.Data.SqlClient talks to
// unencrypted, running the T-SQL of db/*.sql and of the plug-in on SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIns
{
    /// <summary>
    /// Each Start makes a new temporary SQLite file and runs the .sql files in order, split on
    /// lines that hold only GO, so no data survives a restart. Stored procedures live in Procs in
    /// memory rather than in the database, unlike SQL Server. Dispose deletes the file and its WAL
    /// files.
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        readonly int port;
        readonly string[] sqlFiles;
        readonly List<TcpClient> clients = new List<TcpClient>();
        TcpListener listener;
        string dbPath;
        internal string ConnectionString;
        internal readonly ConcurrentDictionary<string, TdsSession.Proc> Procs =
            new ConcurrentDictionary<string, TdsSession.Proc>(StringComparer.OrdinalIgnoreCase);

        public SqlServerStandIn(int port, params string[] sqlFiles)
        {
            this.port = port;
            this.sqlFiles = sqlFiles;
        }

        /// <summary>Creates a fresh database, runs the .sql files in order and starts listening.</summary>
        public void Start()
        {
            Procs.Clear();
            dbPath = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N") + ".db");
            ConnectionString = "Data Source=" + dbPath + ";Version=3;Default Timeout=30";
            using (var s = new TdsSession(this, null))
            {
                s.Load("PRAGMA journal_mode=WAL");
                foreach (var file in sqlFiles)
                    foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        try { s.Load(batch); }
                        catch (Exception e) { throw new InvalidOperationException(file + ": " + e.Message + "\n" + batch, e); }
                    }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { } // listener stopped
        }

        void Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                using (var s = new TdsSession(this, client.GetStream())) s.Run();
            }
            catch (Exception) { } // connection closed
            finally
            {
                client.Close();
                lock (clients) clients.Remove(client);
            }
        }

        public void Dispose()
        {
            try { listener?.Stop(); } catch (Exception) { }
            lock (clients) foreach (var c in clients.ToArray()) c.Close();
            if (dbPath != null)
                foreach (var f in new[] { dbPath, dbPath + "-wal", dbPath + "-shm" })
                    try { File.Delete(f); } catch (Exception) { }
        }
    }
}
