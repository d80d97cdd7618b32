// Stands in for the point-of-sale host program's plug-in interface (PluginInterface): the base form
// of every plug-in form, the host's settings and statics, its database helper and its dialogs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PluginForms;

namespace PluginInterface
{
    public class FormPlugin : DevExpress.XtraEditors.XtraForm
    {
        public static string connection_string = "Data Source=127.0.0.1,14330;Initial Catalog=ftulult;User ID=sa;Password=sa;Encrypt=False;Pooling=False";
        public static SqlConnection SharedConn;
        public static int UserID;
        public static string com_hdd_id = string.Empty;
        public static string local_macAddress = string.Empty;
        public static string orion_token = string.Empty;
        public static bool is_db_online = true;
        public static bool is_internet_has_problem;
        /// <summary>Non-null: SetOrShowErrMsg adds the message here instead of showing it.</summary>
        public static List<string> CollectedMessages;
        /// <summary>Non-null: ShowModule answers with this (null = cancelled) instead of asking.</summary>
        public static Func<string, object[], object[]> ModuleAnswer;

        public static readonly ReadOnlyCollection<object> NULL = new ReadOnlyCollection<object>(new object[] { null, DBNull.Value });

        private SqlConnection conn;
        public SqlConnection Conn { get { return conn ?? SharedConn; } set { conn = value; } }
        public object[] paramList;
        public object[] resultList;
        public bool isLoading = true;
        public bool IsDBChanged;

        public static class DefaultSettings
        {
            public enum POSAPI_VERSION { POSAPI_3, vatps, epos }
            public static int active_warehouse_id = 1;
            public static bool is_OF_DB;
            public static bool IsEPosConnected;
            public static bool is_enable_VAT;
            public static bool is_VAT_tulugch;
            public static string nd_username = string.Empty;
            public static POSAPI_VERSION posapi_Version = POSAPI_VERSION.POSAPI_3;
            public static bool IsRequirePartnerOnZeeleer;
            public static int suulgats_id = -1;
            public static string ehealth_address = "http://127.0.0.1:18080";
            public static string internet_check_address = "http://127.0.0.1:18080/";
        }

        public class Common_Output
        {
            public bool is_succeeded;
            public string msg = string.Empty;
            public object data;
        }

        public static class DBRes
        {
            private static readonly List<SqlParameter> pending = new List<SqlParameter>();

            public static SqlParameter AddParam(SqlParameter p)
            {
                pending.Add(p);
                return p;
            }

            /// <summary>A bare name (one identifier) runs as a stored procedure, anything else as text.</summary>
            public static bool Fill(DataSet ds, string sql, string table)
            {
                bool bare = Regex.IsMatch(sql.Trim(), @"^[\w.]+$");
                return Fill(ds, sql, table, bare ? CommandType.StoredProcedure : CommandType.Text, false, null, null);
            }

            /// <summary>Runs sql with the parameters added since the last Fill into table, which replaces
            /// any table of that name in ds. Shows an error and returns false on failure.</summary>
            public static bool Fill(DataSet ds, string sql, string table, CommandType type, bool unused, SqlConnection connection, SqlTransaction transaction)
            {
                SqlParameter[] ps = pending.ToArray();
                pending.Clear();
                if (ds.Tables.Contains(table)) ds.Tables.Remove(table);
                try
                {
                    using (var cmd = new SqlCommand(sql, connection ?? SharedConn, transaction) { CommandType = type })
                    {
                        cmd.Parameters.AddRange(ps);
                        new SqlDataAdapter(cmd).Fill(ds, table);
                        cmd.Parameters.Clear();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    SetOrShowErrMsg(ex.Message);
                    return false;
                }
                finally
                {
                    if (!ds.Tables.Contains(table)) ds.Tables.Add(table);
                }
            }
        }

        public static void SetOrShowErrMsg(string msg)
        {
            if (CollectedMessages != null) CollectedMessages.Add(msg);
            else MessageBox.Show(msg);
        }

        /// <summary>Runs the process while a small loading form shows; its exception reaches the caller.</summary>
        public static void ShowLoading(FLoadingForm.TheProcess process, string text)
        {
            Exception error = null;
            using (var f = new FLoadingForm())
            {
                StandIn.RunOnShown(f, () => text, () => { try { process(); } catch (Exception ex) { error = ex; } });
                f.ShowDialog();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Opens a host module: a plain dialog naming it and its parameters; the typed text,
        /// split at ';', is the result list (null on cancel).</summary>
        public static FormPlugin ShowModule(string module, object[] prms)
        {
            var f = new FormPlugin { Text = module, paramList = prms, StartPosition = FormStartPosition.CenterScreen };
            if (ModuleAnswer != null)
            {
                f.resultList = ModuleAnswer(module, prms);
                return f;
            }
            var box = new TextBox { Dock = DockStyle.Top };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            f.Controls.AddRange(new Control[] { box, new Label { Dock = DockStyle.Top, Text = module + ": " + string.Join("; ", prms ?? new object[0]) + " (answer: values separated by ;)" }, ok, cancel });
            f.AcceptButton = ok;
            f.CancelButton = cancel;
            f.ClientSize = new Size(420, 120);
            if (f.ShowDialog() == DialogResult.OK)
                f.resultList = box.Text == string.Empty ? new object[0] : box.Text.Split(';');
            return f;
        }

        /// <summary>Reopens a closed or broken connection; true when it is open.</summary>
        public static bool ReConnectOnConnError(SqlConnection connection, string message, bool showMessage, bool unused)
        {
            try
            {
                if (connection.State == ConnectionState.Broken) connection.Close();
                if (connection.State == ConnectionState.Closed) connection.Open();
            }
            catch (Exception ex)
            {
                if (showMessage) SetOrShowErrMsg(message + ex.Message);
            }
            return connection.State == ConnectionState.Open;
        }

        /// <summary>Tries a TCP connection to DefaultSettings.internet_check_address (URL or host:port).</summary>
        public static bool CheckForInternetConnection()
        {
            string host = DefaultSettings.internet_check_address;
            int port = 80;
            Uri uri;
            try
            {
                if (Uri.TryCreate(host, UriKind.Absolute, out uri) && uri.Scheme.StartsWith("http"))
                {
                    host = uri.Host;
                    port = uri.Port;
                }
                else if (host.Contains(":"))
                {
                    port = int.Parse(host.Substring(host.LastIndexOf(':') + 1));
                    host = host.Substring(0, host.LastIndexOf(':'));
                }
                using (var client = new TcpClient())
                    return client.ConnectAsync(host, port).Wait(3000) && client.Connected;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Sign-in stand-in: succeeds with the current token once the user has signed in.</summary>
        public static Common_Output GetOrionSuulgatsToken()
        {
            var result = new Common_Output();
            result.is_succeeded = !string.IsNullOrEmpty(orion_token);
            if (!result.is_succeeded) result.msg = "Not signed in.";
            return result;
        }

        /// <summary>The chosen day at the time of saving: now when it is the day the form opened.</summary>
        public DateTime ReviseDateTime(DateTime chosen, DateTime systemdate, bool keepChosenTime)
        {
            if (keepChosenTime) return chosen;
            return chosen.Date == systemdate.Date ? DateTime.Now : chosen.Date + DateTime.Now.TimeOfDay;
        }

        /// <summary>Text typed into these editors is already Unicode, so it comes back unchanged.</summary>
        public string ConvertAsciiToUnicode(string text)
        {
            return text;
        }
    }

    public static class _static
    {
        public static readonly Images rm = new Images();

        /// <summary>Every image of the host's resources is a blank placeholder.</summary>
        public class Images
        {
            public object GetObject(string name)
            {
                return new Bitmap(16, 16);
            }
        }
    }
}
