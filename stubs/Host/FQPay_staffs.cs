// Stands in for the maker's QPay library (FQPay_staffs): the QPay request control, the merchant
// settings, merchant activation for this PC and merchant-account linking. QPay is a billing
// service: a request stays unpaid unless a test sets UQPay.TestPays.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using PluginForms;
using PluginInterface;

namespace FQPay_staffs
{
    public static class QPayStaffs
    {
        public static int local_merchant_id;
        public static string branch_code = string.Empty;
        public static string mcc_code = string.Empty;
        public static SqlConnection connInner;
        public static bool is_for_online_zahialga;
    }

    /// <summary>The QPay request: Start opens it (unpaid, checked every second); it is paid only
    /// once TestPays is set, then recorded and reported through onFinished.</summary>
    public class UQPay : UserControl
    {
        public enum QPay_Status { INIT, WaitingQPayResponse, Not_Paid, Paid }
        public delegate void OnFinished(bool which_action, string message, DialogResult e);
        public event OnFinished onFinished;

        /// <summary>Set only by a test: an open request is then paid.</summary>
        public static bool TestPays;

        public QPay_Status Current_Status = QPay_Status.INIT;
        public bool is_paid;
        public int qpay_row_id = -1;
        public DataSet ds = new DataSet();
        public string tMerchant = "tMerchant";
        public string tMerchantAccounts = "tMerchantAccounts";
        public SqlConnection Conn;
        public int warehouse_id;
        public string full_id = string.Empty;
        public DateTime systemdate;
        public int UserID;
        public string guid = string.Empty;
        public decimal qpay_amount;

        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Timer timer = new Timer { Interval = 1000 };

        public UQPay()
        {
            Controls.Add(label);
            timer.Tick += (s, e) => Check();
        }

        public void Start()
        {
            Current_Status = QPay_Status.Not_Paid;
            label.Text = "QPay " + qpay_amount.ToString("N2") + ": waiting for payment (unpaid)";
            Check();
            if (!is_paid) timer.Start();
        }

        public void Stop(string message)
        {
            timer.Stop();
            if (!is_paid) Current_Status = QPay_Status.INIT;
            label.Text = message;
        }

        private void Check()
        {
            Form form = FindForm();
            if (Current_Status != QPay_Status.Not_Paid || (timer.Enabled && (form == null || !form.Visible)))
            {
                timer.Stop();
                return;
            }
            if (!TestPays) return;
            timer.Stop();
            qpay_row_id = StandIn.Record(Conn, "qpay", qpay_amount, guid, full_id);
            is_paid = true;
            Current_Status = QPay_Status.Paid;
            label.Text = "QPay " + qpay_amount.ToString("N2") + ": paid";
            if (onFinished != null) onFinished(true, string.Empty, DialogResult.OK);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Registers a merchant that has active accounts for this PC and warehouse once shown;
    /// branch_code is the new row's id ("" when nothing was registered).</summary>
    public class FQPayActivateForSuulgats : FormPlugin
    {
        public int designed_warehouse_id;
        public bool isEditable;
        public string branch_code = string.Empty;

        public FQPayActivateForSuulgats()
        {
            StandIn.RunOnShown(this, () => "QPay merchant for " + com_hdd_id, () =>
            {
                if (!isEditable) return;
                var cmd = new SqlCommand("SELECT MIN(merchant_id) FROM Table_qpay_merchant_account WHERE is_active=1", Conn);
                object merchant = cmd.ExecuteScalar();
                if (NULL.Contains(merchant))
                {
                    SetOrShowErrMsg("QPay: no merchant account to activate.");
                    return;
                }
                cmd.CommandText = "INSERT INTO Table_qpay_merchant (merchant_id, warehouse_id, which_pc, mcc_code, name) VALUES (@merchant_id, @warehouse_id, @which_pc, @mcc_code, @which_pc); SELECT SCOPE_IDENTITY()";
                cmd.Parameters.Add("@merchant_id", SqlDbType.Int).Value = Convert.ToInt32(merchant);
                cmd.Parameters.Add("@warehouse_id", SqlDbType.Int).Value = designed_warehouse_id;
                cmd.Parameters.Add("@which_pc", SqlDbType.NVarChar, 50).Value = com_hdd_id;
                cmd.Parameters.Add("@mcc_code", SqlDbType.NVarChar, 20).Value = "5912";
                branch_code = Convert.ToInt32(cmd.ExecuteScalar()).ToString();
            });
        }
    }

    /// <summary>Links a bank account to a QPay merchant (Table_qpay_merchant_account).</summary>
    public class FQPayHolbuulahHuselt : FormPlugin
    {
        public bool isEditable;

        public FQPayHolbuulahHuselt()
        {
            Text = "QPay merchant account";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 150);
            var merchant = new TextBox { Dock = DockStyle.Top };
            var bank = new TextBox { Dock = DockStyle.Top };
            var account = new TextBox { Dock = DockStyle.Top };
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { account, new Label { Text = "Bank account", Dock = DockStyle.Top }, bank, new Label { Text = "Bank", Dock = DockStyle.Top },
                merchant, new Label { Text = "Merchant id", Dock = DockStyle.Top }, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Load += (s, e) =>
            {
                merchant.ReadOnly = bank.ReadOnly = account.ReadOnly = !isEditable;
                object id = new SqlCommand("SELECT COALESCE(MAX(merchant_id), 0) + 1 FROM Table_qpay_merchant_account", Conn).ExecuteScalar();
                merchant.Text = Convert.ToString(id);
            };
            ok.Click += (s, e) =>
            {
                int merchant_id;
                if (!isEditable || !int.TryParse(merchant.Text, out merchant_id) || account.Text.Trim() == string.Empty)
                {
                    SetOrShowErrMsg("Enter the merchant id and the bank account.");
                    return;
                }
                var cmd = new SqlCommand("INSERT INTO Table_qpay_merchant_account (merchant_id, bank_account, bank_name, is_active) VALUES (@merchant_id, @bank_account, @bank_name, 1)", Conn);
                cmd.Parameters.Add("@merchant_id", SqlDbType.Int).Value = merchant_id;
                cmd.Parameters.Add("@bank_account", SqlDbType.NVarChar, 50).Value = account.Text.Trim();
                cmd.Parameters.Add("@bank_name", SqlDbType.NVarChar, 100).Value = bank.Text.Trim();
                try
                {
                    cmd.ExecuteNonQuery();
                    DialogResult = DialogResult.OK;
                }
                catch (SqlException ex)
                {
                    SetOrShowErrMsg(ex.Message);
                }
            };
        }
    }
}
