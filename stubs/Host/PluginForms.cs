// Stands in for the maker's shared forms library (PluginForms): the loading form, the account
// chooser, the company-name look-up by registration number and the discount-card update.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using PluginInterface;

namespace PluginForms
{
    /// <summary>
    /// Dialogs that read and write their own tables over the plug-in's connection: the account
    /// chooser lists Table_account rows, the registration look-up reads Table_company_registry, and
    /// the discount-card check increments niit_used. FLoadingForm here has nothing in it beyond its
    /// delegate type.
    /// </summary>
    public class FLoadingForm : Form
    {
        public delegate void TheProcess();
    }

    /// <summary>Lists the accounts of acc_kind and tulbur_helber; OK hands back the chosen id.</summary>
    public class FChooseAccount : FormPlugin
    {
        public class AccountList : ListBox
        {
            public int _choosed_id = -1;
        }

        public int choose_account_id = -1;
        public string acc_kind = string.Empty;
        public string tulbur_helber = string.Empty;
        public AccountList bteAccount = new AccountList { Dock = DockStyle.Fill };

        public FChooseAccount()
        {
            Text = "Account";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 240);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                var row = bteAccount.SelectedItem as DataRowView;
                if (row == null) return;
                bteAccount._choosed_id = Convert.ToInt32(row["id"]);
                DialogResult = DialogResult.OK;
            };
            bteAccount.DoubleClick += (s, e) => ok.PerformClick();
            Controls.AddRange(new Control[] { bteAccount, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Load += (s, e) =>
            {
                var ds = new DataSet();
                DBRes.AddParam(new SqlParameter("@acc_kind", SqlDbType.NVarChar, 50)).Value = acc_kind;
                DBRes.AddParam(new SqlParameter("@tulbur_helber", SqlDbType.NVarChar, 50)).Value = tulbur_helber;
                DBRes.Fill(ds, "SELECT id, name FROM Table_account WHERE acc_kind=@acc_kind AND tulbur_helber=@tulbur_helber ORDER BY name", "t", CommandType.Text, false, Conn, null);
                DataTable t = ds.Tables["t"];
                bteAccount.DisplayMember = "name";
                bteAccount.DataSource = t;
                bteAccount.SelectedIndex = -1;
                for (int i = 0; i < t.Rows.Count; i++)
                    if (Convert.ToInt32(t.Rows[i]["id"]) == choose_account_id) bteAccount.SelectedIndex = i;
            };
        }
    }

    /// <summary>Company name and TIN of a registration number, from the registry table the host
    /// stand-in holds; an unknown number gives empty values.</summary>
    public class FGetComnameFromTatvar : FormPlugin
    {
        public string regno = string.Empty;
        public string company_name = string.Empty;
        public string merchantTin = string.Empty;

        public FGetComnameFromTatvar()
        {
            StandIn.RunOnShown(this, () => "Registration no. " + regno, () =>
            {
                var ds = new DataSet();
                DBRes.AddParam(new SqlParameter("@regno", SqlDbType.NVarChar, 20)).Value = regno;
                if (DBRes.Fill(ds, "SELECT company_name, tin FROM Table_company_registry WHERE regno=@regno", "t", CommandType.Text, false, Conn, null) && ds.Tables["t"].Rows.Count > 0)
                {
                    company_name = ds.Tables["t"].Rows[0]["company_name"].ToString();
                    merchantTin = ds.Tables["t"].Rows[0]["tin"].ToString();
                }
            });
        }
    }

    public static class SharedActions
    {
        /// <summary>Checks that the discount card exists and is active, then counts the use.</summary>
        public static FormPlugin.Common_Output CheckAndUpdateCartBosgo(int kart_id, SqlConnection conn)
        {
            var result = new FormPlugin.Common_Output();
            try
            {
                var cmd = new SqlCommand("SELECT is_active FROM Table_tulult_cart WHERE kart_id=@kart_id", conn);
                cmd.Parameters.Add("@kart_id", SqlDbType.Int).Value = kart_id;
                object active = cmd.ExecuteScalar();
                if (active == null)
                    result.msg = "Discount card not found.";
                else if (FormPlugin.NULL.Contains(active) || !Convert.ToBoolean(active))
                    result.msg = "Discount card is not active.";
                else
                {
                    cmd.CommandText = "UPDATE Table_tulult_cart SET niit_used = COALESCE(niit_used, 0) + 1 WHERE kart_id=@kart_id";
                    cmd.ExecuteNonQuery();
                    result.is_succeeded = true;
                }
            }
            catch (SqlException ex)
            {
                result.msg = ex.Message;
            }
            return result;
        }
    }

    /// <summary>Helpers of the stand-in dialogs.</summary>
    internal static class StandIn
    {
        /// <summary>The dialog shows a line of text, does its work once shown and closes itself
        /// (OK unless the work set another result).</summary>
        internal static void RunOnShown(Form f, Func<string> text, Action work)
        {
            var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ClientSize = new Size(320, 80);
            f.Controls.Add(label);
            f.Shown += (s, e) =>
            {
                label.Text = text();
                f.Refresh();
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    FormPlugin.SetOrShowErrMsg(ex.Message);
                    f.DialogResult = DialogResult.Cancel;
                }
                if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>Records a row of a payment service (card terminal, QPay, DigiPay); returns its id.</summary>
        internal static int Record(SqlConnection conn, string service, decimal amount, string refNo, string fullId)
        {
            var cmd = new SqlCommand("INSERT INTO Table_payment_service (service, amount, ref_no, full_id, is_void, d) VALUES (@service, @amount, @ref_no, @full_id, 0, GETDATE()); SELECT SCOPE_IDENTITY()", conn ?? FormPlugin.SharedConn);
            cmd.Parameters.Add("@service", SqlDbType.NVarChar, 20).Value = service;
            cmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = amount;
            cmd.Parameters.Add("@ref_no", SqlDbType.NVarChar, 50).Value = refNo ?? string.Empty;
            cmd.Parameters.Add("@full_id", SqlDbType.NVarChar, 50).Value = fullId ?? string.Empty;
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
    }
}
