/*
 * Handles PMain's payment-form controls for discount cards, settlement accounts, POS terminals and
 * QPay/DigiPay, and writes a daily text log. A discount card can come from a chooser dialog or
 * from a typed code. Both paths set cart_tulbur1, cart_tulbur2 and cart_id, cap ceDiscountSum at
 * half of ceLogFullSum, and lock the discount controls until btnUnitalchlahBtn_Click resets them.
 * Each account button stores the chosen account id, colours itself and prefills the amount still
 * owed. QPayQrSettingJustified decides which QPay buttons show and wires digipayment, while
 * btnNegTSelectWay_Click picks QPay or DigiPay; a successful payment on either path can end in
 * Pay_Click.
 */
using DevExpress.XtraEditors;
using FQPay_staffs;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using PluginInterface;
using PluginForms;
using Newtonsoft.Json;
using Digipay_Staffs;

namespace FTulult
{
    public partial class PMain : FormPlugin
    {
        /// <summary>
        /// Appends one block to a per-day log file in the LogFiles folder under the startup path,
        /// creating the file on the day's first call. Both branches write the same seven lines;
        /// they differ only in how the file is opened. queryParams must be non-null because
        /// ToString is called on it, and only IOException is caught.
        /// </summary>
        private void doLog(string actionName, string actionDescription, string sqlQuery, object queryParams)
        {
            // now is read once, so the file name and the logged time come from the same instant; a
            // call just before midnight cannot write the next day's file name with the previous
            // day's time.
            DateTime now = DateTime.Now;
            string filePath = Application.StartupPath + "\\LogFiles";

            // The file name holds only the date, so every call on the same day writes to one
            // shared file.
            string path = filePath + "/LOG-" + string.Format("{0:yyyy-MM-dd}", now) + ".log";

            try
            {
                if (!File.Exists(path))
                {
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine("===");
                        sw.WriteLine("Service action: " + actionName + " ===");
                        sw.WriteLine("Action Description: " + actionDescription + " ===");
                        sw.WriteLine(@"Action Time: " + string.Format("{0:HH:mm:ss}", now) + " ===");
                        sw.WriteLine(@"SQL Query: " + sqlQuery + " ===");
                        sw.WriteLine(@"Params: " + queryParams.ToString() + " ===");
                        sw.WriteLine("======");
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine("===");
                        sw.WriteLine("Service action: " + actionName + " ===");
                        sw.WriteLine("Action Description: " + actionDescription + " ===");
                        sw.WriteLine(@"Action Time: " + string.Format("{0:HH:mm:ss}", now) + " ===");
                        sw.WriteLine(@"SQL Query: " + sqlQuery + " ===");
                        sw.WriteLine(@"Params: " + queryParams.ToString() + " ===");
                        sw.WriteLine("======");
                    }
                }
            }
            catch (IOException e)
            {
                // A missing LogFiles folder raises DirectoryNotFoundException, which derives from
                // IOException, so it ends up here as a shown message rather than an unhandled
                // exception.
                FormPlugin.SetOrShowErrMsg("Error caused from writing to Log: " + e.Message);
            }
        }

        /// <summary>
        /// Opens the discount card chooser for the member selected in luContMember, passing the
        /// full sum, and applies the focused card on OK. If no member is chosen, only the error
        /// message is shown.
        /// </summary>
        private void btnDiscountCart_Click(object sender, System.EventArgs e)
        {
            if (FormPlugin.NULL.Contains(this.luContMember.EditValue))
            {
                FormPlugin.SetOrShowErrMsg("Хөнгөлөх хэлбэрээ эхлээд сонгоно уу!");
                return;
            }
            FTulbur_DiscountCart fTulbur_DiscountCart = new FTulbur_DiscountCart();
            fTulbur_DiscountCart.Conn = this.Conn;
            fTulbur_DiscountCart.partner_id = Convert.ToInt32(this.luContMember.EditValue);
            fTulbur_DiscountCart.niit_dun = this.ceLogFullSum.Value;
            if (fTulbur_DiscountCart.ShowDialog() == DialogResult.OK)
            {
                // The table schema is cloned and the focused row's values are copied into it, so
                // dataRow stays usable after the dialog is disposed two lines later.
                DataTable dataTable = fTulbur_DiscountCart.ds.Tables[fTulbur_DiscountCart.tCarts].Clone();
                dataTable.Rows.Add(fTulbur_DiscountCart.gvGrid.GetFocusedDataRow().ItemArray);
                DataRow dataRow = dataTable.Rows[0];
                fTulbur_DiscountCart.Dispose();
                // A card with a non-null, non-empty pass_code needs FCartPassword to return OK
                // before anything is applied.
                if (!FormPlugin.NULL.Contains(dataRow["pass_code"]) && dataRow["pass_code"].ToString() != string.Empty)
                {
                    FCartPassword fCartPassword = new FCartPassword();
                    fCartPassword.pass_code = dataRow["pass_code"].ToString();
                    // Cancelling the password returns before cart_tulbur1, cart_tulbur2, cart_id or
                    // any control is touched, so no discount is applied.
                    if (fCartPassword.ShowDialog() != DialogResult.OK)
                    {
                        fCartPassword.Dispose();
                        return;
                    }
                    fCartPassword.Dispose();
                }
                this.cart_tulbur1 = Convert.ToDecimal(dataRow["tulbur1"]);
                this.cart_tulbur2 = Convert.ToDecimal(dataRow["tulbur2"]);
                this.cart_id = Convert.ToInt32(dataRow["kart_id"]);
                this.tbDiscountCard.Text = dataRow["code"].ToString();
                // The discount is tulbur1 + tulbur2, capped at half of ceLogFullSum. For example,
                // 3000 + 4000 = 7000 against a full sum of 10000 gives 5000, while against 20000
                // it gives 7000.
                this.ceDiscountSum.Value = ((this.cart_tulbur1 + this.cart_tulbur2 > this.ceLogFullSum.Value / 2m) ? (this.ceLogFullSum.Value / 2m) : (this.cart_tulbur1 + this.cart_tulbur2));
                // The amount, percent, card code and check button are locked, so the card stays
                // fixed until btnUnitalchlahBtn_Click clears it.
                this.ceDiscountSum.Properties.ReadOnly = true;
                this.ceDiscountPercent.Properties.ReadOnly = true;
                this.tbDiscountCard.Properties.ReadOnly = true;
                this.btnCheckDiscountCode.Enabled = false;
                // Focus moves to ceCashSum with its text selected, ready for the next amount.
                this.ceCashSum.Select();
                this.ceCashSum.SelectAll();
                return;
            }
            // Reached only when the chooser is not confirmed, so no discount state changes.
            fTulbur_DiscountCart.Dispose();
        }

        /// <summary>
        /// Looks up a discount card from the code in tbDiscountCard and the full sum through
        /// Tulult_check_tulult_cart_by_cart_code_info, then applies it the same way as
        /// btnDiscountCart_Click. It also runs when Enter is pressed in tbDiscountCard.
        /// </summary>
        private void btnCheckDiscountCode_Click(object sender, EventArgs e)
        {
            if (this.tbDiscountCard.Text.Trim() == string.Empty)
            {
                FormPlugin.SetOrShowErrMsg("Хямдралын карт кодоо оруулна уу!");
                return;
            }
            // Both parameters are added to DBRes right before Fill, which runs the named procedure
            // into the dt_check_code table of ds.
            FormPlugin.DBRes.AddParam(new SqlParameter("@code", SqlDbType.NVarChar, 200)).Value = this.tbDiscountCard.Text.Trim();
            FormPlugin.DBRes.AddParam(new SqlParameter("@tulultuluh_niit_dun", SqlDbType.Decimal)).Value = this.ceLogFullSum.Value;
            FormPlugin.DBRes.Fill(this.ds, "Tulult_check_tulult_cart_by_cart_code_info", "dt_check_code");
            // An unknown code leaves the discount state as it was and only shows a message that
            // includes the code.
            if (this.ds.Tables["dt_check_code"].Rows.Count == 0)
            {
                FormPlugin.SetOrShowErrMsg(this.tbDiscountCard.Text.Trim() + " код бүхий хөнгөлөлийн карт олдсонгүй!");
                return;
            }
            DataRow dataRow = this.ds.Tables["dt_check_code"].Rows[0];
            // num stays -1 when the card's partner_id is null, so such a card never matches a
            // selected member.
            int num = -1;
            if (!FormPlugin.NULL.Contains(dataRow["partner_id"]))
            {
                num = Convert.ToInt32(dataRow["partner_id"]);
            }
            // The question is asked only when a member is already selected and differs from the
            // card's partner. Any answer but Yes leaves everything unchanged. With no member
            // selected, the card is applied without asking.
            if (!FormPlugin.NULL.Contains(this.luContMember.EditValue) && num != Convert.ToInt32(this.luContMember.EditValue) && MessageBox.Show("Энэ карт нь өөр хэлбэрт ашиглагддаг ч энэ төлөлтөд хэрэглэх үү?", "Асуултай", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            this.cart_tulbur1 = Convert.ToDecimal(dataRow["tulbur1"]);
            this.cart_tulbur2 = Convert.ToDecimal(dataRow["tulbur2"]);
            this.cart_id = Convert.ToInt32(dataRow["kart_id"]);
            // Same cap as the chooser path: the smaller of tulbur1 + tulbur2 and half of
            // ceLogFullSum.
            this.ceDiscountSum.Value = ((this.cart_tulbur1 + this.cart_tulbur2 > this.ceLogFullSum.Value / 2m) ? (this.ceLogFullSum.Value / 2m) : (this.cart_tulbur1 + this.cart_tulbur2));
            // The member selection switches to the card's partner_id, which can be a null value
            // for a card with no partner.
            this.luContMember.EditValue = dataRow["partner_id"];
            this.ceDiscountSum.Properties.ReadOnly = true;
            this.ceDiscountPercent.Properties.ReadOnly = true;
            this.tbDiscountCard.Properties.ReadOnly = true;
            this.btnCheckDiscountCode.Enabled = false;
            this.ceCashSum.Select();
            this.ceCashSum.SelectAll();
        }

        /// <summary>
        /// Clears the discount state; cart_id = -1 means no card.
        /// </summary>
        private void btnUnitalchlahBtn_Click(object sender, EventArgs e)
        {
            this.cart_tulbur1 = 0m;
            this.cart_tulbur2 = 0m;
            this.cart_id = -1;
            this.tbDiscountCard.EditValue = null;
            this.ceDiscountSum.Value = 0m;
            // The amount and ceDiscountPercent become editable again only when propert_load()
            // returns false.
            if (!this.propert_load())
            {
                this.ceDiscountSum.Properties.ReadOnly = false;
                this.ceDiscountPercent.Properties.ReadOnly = false;
            }
            // The card code and check button are always unlocked, so another card can be typed or
            // chosen again.
            this.tbDiscountCard.Properties.ReadOnly = false;
            this.btnCheckDiscountCode.Enabled = true;
            this.tbDiscountCard.Select();
            this.tbDiscountCard.SelectAll();
        }

        private void tbDiscountCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Sender and args are passed as null; btnCheckDiscountCode_Click does not read
                // them.
                this.btnCheckDiscountCode_Click(null, null);
            }
        }

        /// <summary>
        /// Lets the user pick the Khanbank settlement account, which is kept in bank_account_id.
        /// </summary>
        private void btnAccountTails_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // bank_account_id = -1 means no account yet, so nothing is preselected.
            if (this.bank_account_id > -1)
            {
                fChooseAccount.choose_account_id = this.bank_account_id;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Khanbank";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                // On OK the chosen id is stored and the button turns light green to show that an
                // account is set.
                this.bank_account_id = fChooseAccount.bteAccount._choosed_id;
                this.btnAccountTails.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.btnAccountTails.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.btnAccountTails.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                // The cash amount is prefilled with what is still owed only while it is zero, so a
                // typed amount is kept. For example, tbTuluhDun 50000 and tbTulsunDun 30000 give
                // 20000.
                if (this.ceCashSum.Value == 0m)
                {
                    this.ceCashSum.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.ceCashSum.Select();
                this.ceCashSum.SelectAll();
            }
            else
            {
                // Cancelling only clears the colour; bank_account_id keeps any earlier choice.
                this.btnAccountTails.Appearance.BackColor = Color.Empty;
                this.btnAccountTails.Appearance.BackColor2 = Color.Empty;
                this.btnAccountTails.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        /// <summary>
        /// Lets the user spread the card amount over the active warehouse's POS terminals, which
        /// are held in the st_pos_machines table.
        /// </summary>
        private void btnPOSAccountTails_Click(object sender, EventArgs e)
        {
            FChoosePosMachine fChoosePosMachine = new FChoosePosMachine();
            fChoosePosMachine.Conn = this.Conn;
            fChoosePosMachine.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
            // The dialog edits a copy, so cancelling leaves the form's terminal amounts unchanged.
            // On OK, only amt is written back.
            fChoosePosMachine.dt_pos_values = this.ds.Tables[this.st_pos_machines].Copy();
            if (fChoosePosMachine.ShowDialog() == DialogResult.OK)
            {
                decimal num = 0m;
                foreach (DataRow dataRow in fChoosePosMachine.dt_pos_values.Rows)
                {
                    // Every pos_machine_id coming back from the dialog must already exist in
                    // ds.Tables[st_pos_machines]; Select(...)[0] throws when none matches.
                    this.ds.Tables[this.st_pos_machines].Select("pos_machine_id = " + dataRow["pos_machine_id"].ToString())[0]["amt"] = dataRow["amt"];
                    num += Convert.ToDecimal(dataRow["amt"]);
                }
                // ceCardSum becomes the sum over all terminal rows. For example, 20000 + 15000 gives
                // 35000.
                this.ceCardSum.Value = num;
            }
            fChoosePosMachine.Dispose();
        }

        /// <summary>
        /// Same flow as btnAccountTails_Click, for the Zengin settlement account: the result goes
        /// to zengin_account_id and ceTransferSum is prefilled.
        /// </summary>
        private void btnAccountStyree_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // Until an account is chosen, default_zengin_account_id is offered as the default.
            if (this.zengin_account_id == -1)
            {
                fChooseAccount.choose_account_id = this.default_zengin_account_id;
            }
            else
            {
                fChooseAccount.choose_account_id = this.zengin_account_id;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Zengin";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                this.zengin_account_id = fChooseAccount.bteAccount._choosed_id;
                this.btnAccountStyree.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.btnAccountStyree.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.btnAccountStyree.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                if (this.ceTransferSum.Value == 0m)
                {
                    this.ceTransferSum.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.ceTransferSum.Select();
                this.ceTransferSum.SelectAll();
            }
            else
            {
                // Cancelling clears the colour but keeps zengin_account_id.
                this.btnAccountStyree.Appearance.BackColor = Color.Empty;
                this.btnAccountStyree.Appearance.BackColor2 = Color.Empty;
                this.btnAccountStyree.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        /// <summary>
        /// Same flow for the Discount settlement account: the result goes to discount_account_id
        /// and ceCreditSum is prefilled.
        /// </summary>
        private void btnCardAccountTails_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // discount_account_id = -1 means no account yet, so nothing is preselected.
            if (this.discount_account_id > -1)
            {
                fChooseAccount.choose_account_id = this.discount_account_id;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Discount";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                this.discount_account_id = fChooseAccount.bteAccount._choosed_id;
                this.btnCardAccountTails.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.btnCardAccountTails.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.btnCardAccountTails.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                if (this.ceCreditSum.Value == 0m)
                {
                    this.ceCreditSum.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.ceCreditSum.Select();
                this.ceCreditSum.SelectAll();
            }
            else
            {
                this.btnCardAccountTails.Appearance.BackColor = Color.Empty;
                this.btnCardAccountTails.Appearance.BackColor2 = Color.Empty;
                this.btnCardAccountTails.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        /// <summary>
        /// Decides which QPay buttons this PC can use and prepares digipayment. It first hides and
        /// disables three QPay buttons, then shows one depending on what the database returns.
        /// btnQpayHaaliga_Click calls it again after a merchant is registered.
        /// </summary>
        private void QPayQrSettingJustified()
        {
            this.btnQpayLong.Enabled = false;
            this.btnQpayLong.Visible = false;
            this.btnQpayHaaliga.Enabled = false;
            this.btnQpayHaaliga.Visible = false;
            this.btnQpayAccountBuurtgul.Enabled = false;
            this.btnQpayAccountBuurtgul.Visible = false;

            // The merchant is looked up by the active warehouse and this computer's com_hdd_id.
            FormPlugin.DBRes.AddParam(new SqlParameter("@warehouse_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
            FormPlugin.DBRes.AddParam(new SqlParameter("@which_pc", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_hdd_id;
            FormPlugin.DBRes.Fill(this.ds, "Settings_check_which_merchant_by_pc_id", this.st_merchant);
            // With no merchant for this PC, the Haaliga button is shown if any merchant account
            // exists, and the registration button otherwise. isQPayReady is not changed on this
            // path.
            if (this.ds.Tables[this.st_merchant].Rows.Count == 0)
            {
                FormPlugin.DBRes.Fill(this.ds, "Tulult_check_merchant_account_available", "dtHaveMerhantAccounts");
                if (this.ds.Tables["dtHaveMerhantAccounts"].Rows.Count > 0)
                {
                    this.btnQpayHaaliga.Enabled = true;
                    this.btnQpayHaaliga.Visible = true;
                }
                else
                {
                    this.btnQpayAccountBuurtgul.Enabled = true;
                    this.btnQpayAccountBuurtgul.Visible = true;
                }
                return;
            }

            // The merchant's id is appended to the procedure name, so it reaches DBRes as part of
            // the command text.
            FormPlugin.DBRes.Fill(this.ds, "Tulult_get_merchant_accounts_by_merchant_id " + this.ds.Tables[this.st_merchant].Rows[0]["id"].ToString(), this.st_merchant_accounts);
            // With no accounts, the method returns before the handler and tables are set up. isQPayReady
            // keeps its previous value and the QPay button stays hidden.
            if (this.ds.Tables[this.st_merchant_accounts].Rows.Count == 0)
            {
                return;
            }
            else
            {
                // isQPayReady is what lets btnQpayLong_Click go on and lets btnNegTSelectWay_Click
                // offer QPay.
                this.isQPayReady = true;
                this.btnQpayLong.Enabled = true;
                this.btnQpayLong.Visible = true;
                this.btnDigiPayAccount.Visible = true;
                this.btnQpayAccountAvta.Visible = true;

                // QPayStaffs receives the merchant id, branch code, MCC code and connection as
                // static values for later QPay calls.
                QPayStaffs.local_merchant_id = Convert.ToInt32(this.ds.Tables[this.st_merchant].Rows[0]["merchant_id"]);
                QPayStaffs.branch_code = this.ds.Tables[this.st_merchant].Rows[0]["id"].ToString();
                QPayStaffs.mcc_code = this.ds.Tables[this.st_merchant].Rows[0]["mcc_code"].ToString();
                QPayStaffs.connInner = this.Conn;
                QPayStaffs.is_for_online_zahialga = false;
            }
            // The handler is removed before it is added, so repeat calls keep a single
            // subscription and Qpayhandler_onFinished runs once per result.
            this.digipayment.onFinished -= new UQPay.OnFinished(this.Qpayhandler_onFinished);
            this.digipayment.onFinished += new UQPay.OnFinished(this.Qpayhandler_onFinished);
            // Copies of the merchant and account tables are added to digipayment.ds only when no
            // table with that name is there yet, so repeat calls add no duplicates.
            if (this.digipayment.ds == null || this.digipayment.ds.Tables.IndexOf(this.digipayment.tMerchant) < 0)
            {
                this.digipayment.ds.Tables.Add(this.ds.Tables[this.st_merchant].Copy());
                this.digipayment.ds.Tables[0].TableName = this.digipayment.tMerchant;
            }
            if (this.digipayment.ds == null || this.digipayment.ds.Tables.IndexOf(this.digipayment.tMerchantAccounts) < 0)
            {
                this.digipayment.ds.Tables.Add(this.ds.Tables[this.st_merchant_accounts].Copy());
                this.digipayment.ds.Tables[1].TableName = this.digipayment.tMerchantAccounts;
            }
            this.digipayment.Conn = this.Conn;
            this.digipayment.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
        }

        #region QPay Event Handlers
        /// <summary>
        /// Starts a QPay request for ceQPaySum through digipayment. It returns early when QPay is
        /// not set up, while digipayment's status is Not_Paid, or once the current option is
        /// already paid.
        /// </summary>
        private void btnQpayLong_Click(object sender, EventArgs e)
        {
            if (!this.isQPayReady)
                return;
            if (this.digipayment.Current_Status == UQPay.QPay_Status.Not_Paid)
                return;
            if (this.qPayOption == FQPayOption.QPayOptions.QPay && this.isQPayPaid || this.qPayOption == FQPayOption.QPayOptions.DigiPay && this.digipay_row_id > -1)
                return;

            // A direct click with no option chosen yet counts as choosing QPay.
            if (this.qPayOption == FQPayOption.QPayOptions.None)
            {
                this.qPayOption = FQPayOption.QPayOptions.QPay;
            }

            // A zero or negative amount only moves focus to ceQPaySum, and nothing is sent.
            if (this.ceQPaySum.Value <= 0m)
            {
                this.ceQPaySum.Select();
                this.ceQPaySum.SelectAll();
                //Focus үйлдэл амьдралд хангалтгүй учраас хүлээлгэнэ.
                System.Threading.Thread.Sleep(100);
                return;
            }

            // The QPay button is swapped for the digipayment control before the login check, so
            // that check's early returns leave the control shown.
            this.btnQpayLong.Visible = false;
            this.digipayment.Visible = true;
            // A request needs an orion_token and a suulgats_id other than -1. Without them, one of
            // two messages is shown, chosen by whether an internet connection is found.
            if (FormPlugin.orion_token == string.Empty || FormPlugin.DefaultSettings.suulgats_id == -1)
            {
                if (!FormPlugin.CheckForInternetConnection())
                {
                    MessageBox.Show(this, "И-Бариим системд нэвтрээгүй байгаа тул QPay Хүсэлт ҮҮСГЭХ боломжгүй байна!");
                    return;
                }
                MessageBox.Show(this, "И-Бариим системд нэвтэрсний дараа Qpay хүсэлт үүсгэх боломжтой!");
                return;
            }

            // The request carries full_id, today, the user, guid_qpay and the amount. Start begins
            // it, and the outcome comes back later through Qpayhandler_onFinished.
            this.digipayment.full_id = full_id;
            this.digipayment.systemdate = this.today;
            this.digipayment.UserID = FormPlugin.UserID;
            this.digipayment.guid = this.guid_qpay;
            this.digipayment.qpay_amount = this.ceQPaySum.Value;
            this.digipayment.Start();

        }

        /// <summary>
        /// Receives each outcome raised by digipayment.onFinished; the subscription is made in
        /// QPayQrSettingJustified.
        /// </summary>
        private void Qpayhandler_onFinished(bool which_action, string message, DialogResult e)
        {
            // which_action true marks a paid request: the amount is locked and isQPayPaid blocks any
            // further QPay request.
            if (which_action)
            {
                this.ceQPaySum.Properties.ReadOnly = true;
                this.qpay_row_id = this.digipayment.qpay_row_id;
                this.isQPayPaid = true;
                if (message == string.Empty)
                    //Төлбөр төлөгдсөн.
                    MessageBox.Show(this, "Төлбөр амжилттай төлөгдлөө.");
                else
                    MessageBox.Show(this, message);

                // Pay_Click is called only when the dialog result is OK and isPayRunning is false.
                // A paid result with another dialog result only locks the amount and stores the row
                // id.
                if (e == DialogResult.OK && !this.isPayRunning)
                {
                    this.Pay_Click(null, null);
                }
            }
            else if (message != string.Empty)
            {
                // A failure with an empty message shows nothing.
                MessageBox.Show(this, message);
            }
        }

        /// <summary>
        /// Opens the activation dialog for the active warehouse. A non-empty branch_code afterwards
        /// means a merchant was registered, so the Haaliga button is hidden and QPay setup runs
        /// again.
        /// </summary>
        private void btnQpayHaaliga_Click(object sender, EventArgs e)
        {
            FQPay_staffs.FQPayActivateForSuulgats fQPayActivateForSuulgats = new FQPay_staffs.FQPayActivateForSuulgats();
            fQPayActivateForSuulgats.Owner = this;
            fQPayActivateForSuulgats.Conn = this.Conn;
            fQPayActivateForSuulgats.designed_warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
            fQPayActivateForSuulgats.isEditable = true;
            fQPayActivateForSuulgats.ShowDialog();

            //хэрвээ мерчэнт бүртгэгдсэн бол
            if (fQPayActivateForSuulgats.branch_code != string.Empty)
            {
                this.btnQpayHaaliga.Enabled = false;
                this.btnQpayHaaliga.Visible = false;

                QPayQrSettingJustified();

                // ceQPaySum becomes editable when either QPay or DigiPay ends up ready.
                if (this.isQPayReady || this.isDigiPayReady)
                {
                    this.ceQPaySum.Properties.ReadOnly = false;
                }
            }
            fQPayActivateForSuulgats.Dispose();
        }

        /// <summary>
        /// Shows the account request dialog modally; no form state changes afterwards.
        /// </summary>
        private void btnQpayAccountBuurtgul_Click(object sender, EventArgs e)
        {
            FQPay_staffs.FQPayHolbuulahHuselt fQPayHolbuulahHuselt = new FQPay_staffs.FQPayHolbuulahHuselt();
            fQPayHolbuulahHuselt.Conn = this.Conn;
            fQPayHolbuulahHuselt.Owner = this;
            fQPayHolbuulahHuselt.isEditable = true;
            fQPayHolbuulahHuselt.ShowDialog();
            fQPayHolbuulahHuselt.Dispose();
        }

        /// <summary>
        /// The DigiPay account button and btnQpayAccountAvta both open the same dialog through
        /// btnQpayAccountBuurtgul_Click.
        /// </summary>
        private void btnDigiPayAccount_Click(object sender, EventArgs e)
        {
            this.btnQpayAccountBuurtgul_Click(null, null);
        }

        private void btnQpayAccountAvta_Click(object sender, EventArgs e)
        {
            this.btnQpayAccountBuurtgul_Click(null, null);
        }

        /// <summary>
        /// Chooses between QPay and DigiPay and starts the chosen payment. Nothing happens once the
        /// current option has been paid.
        /// </summary>
        private void btnNegTSelectWay_Click(object sender, EventArgs e)
        {
            if (this.qPayOption == FQPayOption.QPayOptions.QPay && this.isQPayPaid || this.qPayOption == FQPayOption.QPayOptions.DigiPay && this.digipay_row_id > -1)
                return;

            // If only QPay is ready, the option is QPay; if only DigiPay is ready, it is DigiPay;
            // if both are ready, FQPayOption asks the user. If neither is ready, or the dialog is
            // cancelled, the option stays None and the method returns.
            this.qPayOption = FQPayOption.QPayOptions.None;
            if (this.isQPayReady && !this.isDigiPayReady)
            {
                this.qPayOption = FQPayOption.QPayOptions.QPay;
            }
            if (!this.isQPayReady && this.isDigiPayReady)
            {
                this.qPayOption = FQPayOption.QPayOptions.DigiPay;
            }
            if (this.isQPayReady && this.isDigiPayReady)
            {
                FQPayOption fQPayOption = new FQPayOption();
                if (fQPayOption.ShowDialog() == DialogResult.OK)
                {
                    this.qPayOption = fQPayOption.chosen_option;
                }
                fQPayOption.Dispose();
            }
            if (this.qPayOption == FQPayOption.QPayOptions.None)
            {
                return;
            }

            // When DigiPay is chosen while a QPay request is still unpaid, that request is stopped
            // and the QPay button is shown again.
            if (this.qPayOption != FQPayOption.QPayOptions.QPay && this.digipayment.Current_Status == UQPay.QPay_Status.Not_Paid && !this.digipayment.is_paid)
            {
                //Хэрвээ төлбөр төлөх цонх нь нээлттэй бол алдаа өгнө. Тиймээс stop команд сонгов.
                this.digipayment.Stop("Төхөөрөмж зөөж төлөхөөр сонголоо.");
                this.digipayment.Visible = false;
                this.btnQpayLong.Visible = true;
            }

            this.ceQPaySum.Select();
            this.ceQPaySum.SelectAll();
            //Focus үйлдэл амьдралд хангалтгүй учраас хүлээлгэнэ.
            System.Threading.Thread.Sleep(100);

            // The amount is checked only after the option is set, so qPayOption is kept even when
            // the amount is zero.
            if (this.ceQPaySum.Value <= 0m)
            {
                FormPlugin.SetOrShowErrMsg("Эхлээд төлбөр хийх үнийн дүн зөв оруулна уу!");
                return;
            }

            // The QPay path goes through btnQpayLong_Click, which runs its own checks again.
            if (this.qPayOption == FQPayOption.QPayOptions.QPay)
            {
                this.btnQpayLong_Click(null, null);
            }
            else if (this.qPayOption == FQPayOption.QPayOptions.DigiPay)
            {
                // The DigiPay path runs FLoading modally with the Nemegdleh action and the amount.
                FLoading digipay = new FLoading();
                digipay.Conn = this.Conn;
                digipay.systemdate = this.today;
                digipay.which_action = FLoading.EPOS_ACTION.Nemegdleh;
                digipay.amount = this.ceQPaySum.Value;
                digipay.ShowDialog();
                // The payment is recorded only when both the order and the payment succeeded;
                // otherwise digipay_row_id stays as it was.
                if (digipay.resp_is_create_order_succeeded && digipay.resp_is_payment_succeeded)
                {
                    this.digipay_row_id = digipay.digipay_row_id;
                    // IsForcePrint is set before Pay_Click runs so that call sees it.
                    IsForcePrint = true;
                    this.Pay_Click(null, null);
                }
                digipay.Dispose();
            }


        }

        /// <summary>
        /// Forwards to btnNegTSelectWay_Click without its sender or args.
        /// </summary>
        private void btnNegTSelectWaySzyubat_Click(object sender, System.EventArgs e)
        {
            this.btnNegTSelectWay_Click(null, null);
            return;
        }
        #endregion
    }
}
