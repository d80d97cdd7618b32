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
        private void doLog(string actionName, string actionDescription, string sqlQuery, object queryParams)
        {
            // The time is read once, so the file name and the logged time agree even across
            // midnight.
            DateTime now = DateTime.Now;
            string filePath = Application.StartupPath + "\\LogFiles";

            // One file per local calendar day, named from the yyyy-MM-dd format.
            string path = filePath + "/LOG-" + string.Format("{0:yyyy-MM-dd}", now) + ".log";

            try
            {
                // The first write of the day creates the file; later writes append. Both write the
                // same block.
                if (!File.Exists(path))
                {
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine("===");
                        sw.WriteLine("Service action: " + actionName + " ===");
                        sw.WriteLine("Action Description: " + actionDescription + " ===");
                        sw.WriteLine(@"Action Time: " + string.Format("{0:HH:mm:ss}", now) + " ===");
                        sw.WriteLine(@"SQL Query: " + sqlQuery + " ===");
                        // queryParams must not be null. ToString() would throw a
                        // NullReferenceException, which the IOException handler does not catch.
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
                FormPlugin.SetOrShowErrMsg("Error caused from writing to Log: " + e.Message);
            }
        }

        private void btnDiscountCart_Click(object sender, System.EventArgs e)
        {
            // A discount type must be chosen first, because its id filters the card list.
            if (FormPlugin.NULL.Contains(this.kz.EditValue))
            {
                FormPlugin.SetOrShowErrMsg("Хөнгөлөх хэлбэрээ эхлээд сонгоно уу!");
                return;
            }
            FTulbur_DiscountCart fTulbur_DiscountCart = new FTulbur_DiscountCart();
            fTulbur_DiscountCart.Conn = this.Conn;
            fTulbur_DiscountCart.partner_id = Convert.ToInt32(this.kz.EditValue);
            fTulbur_DiscountCart.niit_dun = this.ka.Value;
            if (fTulbur_DiscountCart.ShowDialog() == DialogResult.OK)
            {
                // The focused row is copied into a clone of the table's schema before the dialog
                // is disposed, so dataRow no longer depends on the dialog's DataSet.
                DataTable dataTable = fTulbur_DiscountCart.ds.Tables[fTulbur_DiscountCart.tCarts].Clone();
                dataTable.Rows.Add(fTulbur_DiscountCart.gvGrid.GetFocusedDataRow().ItemArray);
                DataRow dataRow = dataTable.Rows[0];
                fTulbur_DiscountCart.Dispose();
                // A password is asked for only when pass_code is neither null nor an empty string.
                if (!FormPlugin.NULL.Contains(dataRow["pass_code"]) && dataRow["pass_code"].ToString() != string.Empty)
                {
                    FCartPassword fCartPassword = new FCartPassword();
                    fCartPassword.pass_code = dataRow["pass_code"].ToString();
                    // Cancelling the password returns before iq, ir, io or any control is touched,
                    // so no discount is applied.
                    if (fCartPassword.ShowDialog() != DialogResult.OK)
                    {
                        fCartPassword.Dispose();
                        return;
                    }
                    fCartPassword.Dispose();
                }
                this.iq = Convert.ToDecimal(dataRow["tulbur1"]);
                this.ir = Convert.ToDecimal(dataRow["tulbur2"]);
                this.io = Convert.ToInt32(dataRow["kart_id"]);
                this.ld.Text = dataRow["code"].ToString();
                // The discount is capped at half of the total. For example, a total of 10000 with
                // tulbur1 + tulbur2 = 7000 gives 5000, while a sum of 3000 stays 3000.
                this.jw.Value = ((this.iq + this.ir > this.ka.Value / 2m) ? (this.ka.Value / 2m) : (this.iq + this.ir));
                this.jw.Properties.ReadOnly = true;
                this.kx.Properties.ReadOnly = true;
                this.ld.Properties.ReadOnly = true;
                this.le.Enabled = false;
                this.jr.Select();
                this.jr.SelectAll();
                return;
            }
            fTulbur_DiscountCart.Dispose();
        }

        private void btnCheckDiscountCode_Click(object sender, EventArgs e)
        {
            if (this.ld.Text.Trim() == string.Empty)
            {
                FormPlugin.SetOrShowErrMsg("Хямдралын карт кодоо оруулна уу!");
                return;
            }
            FormPlugin.DBRes.AddParam(new SqlParameter("@code", SqlDbType.NVarChar, 200)).Value = this.ld.Text.Trim();
            FormPlugin.DBRes.AddParam(new SqlParameter("@tulultuluh_niit_dun", SqlDbType.Decimal)).Value = this.ka.Value;
            FormPlugin.DBRes.Fill(this.hv, "Tulult_check_tulult_cart_by_cart_code_info", "dt_check_code");
            if (this.hv.Tables["dt_check_code"].Rows.Count == 0)
            {
                FormPlugin.SetOrShowErrMsg(this.ld.Text.Trim() + " код бүхий хөнгөлөлийн карт олдсонгүй!");
                return;
            }
            DataRow dataRow = this.hv.Tables["dt_check_code"].Rows[0];
            int num = -1;
            if (!FormPlugin.NULL.Contains(dataRow["partner_id"]))
            {
                num = Convert.ToInt32(dataRow["partner_id"]);
            }
            // A card with no partner gives num = -1, which never matches the selected type, so the
            // user is asked. When no type is selected, the card is taken without asking.
            if (!FormPlugin.NULL.Contains(this.kz.EditValue) && num != Convert.ToInt32(this.kz.EditValue) && MessageBox.Show("Энэ карт нь өөр хэлбэрт ашиглагддаг ч энэ төлөлтөд хэрэглэх үү?", "Асуултай", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            this.iq = Convert.ToDecimal(dataRow["tulbur1"]);
            this.ir = Convert.ToDecimal(dataRow["tulbur2"]);
            this.io = Convert.ToInt32(dataRow["kart_id"]);
            // The same half-of-total cap as the card picker. The values typed in and the values
            // picked from the list must stay in step.
            this.jw.Value = ((this.iq + this.ir > this.ka.Value / 2m) ? (this.ka.Value / 2m) : (this.iq + this.ir));
            // The type is overwritten with the card's partner_id, which may be null for a card
            // with no partner.
            this.kz.EditValue = dataRow["partner_id"];
            this.jw.Properties.ReadOnly = true;
            this.kx.Properties.ReadOnly = true;
            this.ld.Properties.ReadOnly = true;
            this.le.Enabled = false;
            this.jr.Select();
            this.jr.SelectAll();
        }

        /// <summary>
        /// Clears the discount state; io = -1 means no card.
        /// </summary>
        private void btnUnitalchlahBtn_Click(object sender, EventArgs e)
        {
            this.iq = 0m;
            this.ir = 0m;
            this.io = -1;
            this.ld.EditValue = null;
            this.jw.Value = 0m;
            // The amount and kx become editable again only when py() returns false.
            if (!this.py())
            {
                this.jw.Properties.ReadOnly = false;
                this.kx.Properties.ReadOnly = false;
            }
            this.ld.Properties.ReadOnly = false;
            this.le.Enabled = true;
            this.ld.Select();
            this.ld.SelectAll();
        }

        private void tbDiscountCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the code box runs the same check as the button.
                this.btnCheckDiscountCode_Click(null, null);
            }
        }

        private void btnAccountTails_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // hy = -1 means no account yet, so nothing is preselected.
            if (this.hy > -1)
            {
                fChooseAccount.choose_account_id = this.hy;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Khanbank";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                this.hy = fChooseAccount.bteAccount._choosed_id;
                this.lq.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.lq.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.lq.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                // The remaining balance is filled in only when the field is empty. For example,
                // 50000 to pay with 20000 paid gives 30000.
                if (this.jr.Value == 0m)
                {
                    this.jr.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.jr.Select();
                this.jr.SelectAll();
            }
            else
            {
                // Cancelling clears the highlight but keeps the previously chosen account id.
                this.lq.Appearance.BackColor = Color.Empty;
                this.lq.Appearance.BackColor2 = Color.Empty;
                this.lq.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        private void btnPOSAccountTails_Click(object sender, EventArgs e)
        {
            FChoosePosMachine fChoosePosMachine = new FChoosePosMachine();
            fChoosePosMachine.Conn = this.Conn;
            fChoosePosMachine.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
            // The dialog edits a copy, so cancelling leaves the form's terminal amounts unchanged.
            // On OK, only tulult_line_tulbur3 is written back.
            fChoosePosMachine.dt_pos_values = this.hv.Tables[this.hx].Copy();
            if (fChoosePosMachine.ShowDialog() == DialogResult.OK)
            {
                decimal num = 0m;
                foreach (DataRow dataRow in fChoosePosMachine.dt_pos_values.Rows)
                {
                    // Every bank_id coming back from the dialog must already exist in
                    // hv.Tables[hx]; Select(...)[0] throws when none matches.
                    this.hv.Tables[this.hx].Select("bank_id = " + dataRow["bank_id"].ToString())[0]["tulult_line_tulbur3"] = dataRow["tulult_line_tulbur3"];
                    num += Convert.ToDecimal(dataRow["tulult_line_tulbur3"]);
                }
                // jp becomes the sum over all terminal rows. For example, 20000 + 15000 gives
                // 35000.
                this.jp.Value = num;
            }
            fChoosePosMachine.Dispose();
        }

        private void btnAccountStyree_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // Until an account is chosen, ia is offered as the default.
            if (this.hz == -1)
            {
                fChooseAccount.choose_account_id = this.ia;
            }
            else
            {
                fChooseAccount.choose_account_id = this.hz;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Zengin";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                this.hz = fChooseAccount.bteAccount._choosed_id;
                this.lk.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.lk.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.lk.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                if (this.jo.Value == 0m)
                {
                    this.jo.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.jo.Select();
                this.jo.SelectAll();
            }
            else
            {
                this.lk.Appearance.BackColor = Color.Empty;
                this.lk.Appearance.BackColor2 = Color.Empty;
                this.lk.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        private void btnCardAccountTails_Click(object sender, EventArgs e)
        {
            FChooseAccount fChooseAccount = new FChooseAccount();
            fChooseAccount.Conn = this.Conn;
            // ib = -1 means no account yet, so nothing is preselected.
            if (this.ib > -1)
            {
                fChooseAccount.choose_account_id = this.ib;
            }
            fChooseAccount.acc_kind = "Settlement";
            fChooseAccount.tulbur_helber = "Discount";
            if (fChooseAccount.ShowDialog() == DialogResult.OK)
            {
                this.ib = fChooseAccount.bteAccount._choosed_id;
                this.lm.Appearance.BackColor = Color.FromArgb(192, 255, 192);
                this.lm.Appearance.BackColor2 = Color.FromArgb(192, 255, 192);
                this.lm.Appearance.BorderColor = Color.FromArgb(192, 255, 192);
                if (this.jn.Value == 0m)
                {
                    this.jn.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
                }
                this.jn.Select();
                this.jn.SelectAll();
            }
            else
            {
                this.lm.Appearance.BackColor = Color.Empty;
                this.lm.Appearance.BackColor2 = Color.Empty;
                this.lm.Appearance.BorderColor = Color.Empty;
            }
            fChooseAccount.Dispose();
        }

        private void QPayQrSettingJustified()
        {
            // All three QPay buttons start hidden, so at most the one chosen below becomes
            // visible.
            this.mj.Enabled = false;
            this.mj.Visible = false;
            this.mk.Enabled = false;
            this.mk.Visible = false;
            this.mo.Enabled = false;
            this.mo.Visible = false;

            FormPlugin.DBRes.AddParam(new SqlParameter("@warehouse_id", SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
            FormPlugin.DBRes.AddParam(new SqlParameter("@which_pc", SqlDbType.NVarChar, 50)).Value = FormPlugin.com_hdd_id;
            FormPlugin.DBRes.Fill(this.hv, "Settings_check_which_merchant_by_pc_id", this.iu);
            // When no merchant is tied to this PC, only one of the two setup buttons is shown,
            // depending on whether merchant accounts exist at all.
            if (this.hv.Tables[this.iu].Rows.Count == 0)
            {
                FormPlugin.DBRes.Fill(this.hv, "Tulult_check_merchant_account_available", "dtHaveMerhantAccounts");
                if (this.hv.Tables["dtHaveMerhantAccounts"].Rows.Count > 0)
                {
                    this.mk.Enabled = true;
                    this.mk.Visible = true;
                }
                else
                {
                    this.mo.Enabled = true;
                    this.mo.Visible = true;
                }
                return;
            }

            // The merchant id is appended to the command text rather than passed as a parameter.
            FormPlugin.DBRes.Fill(this.hv, "Tulult_get_merchant_accounts_by_merchant_id " + this.hv.Tables[this.iu].Rows[0]["id"].ToString(), this.iv);
            // With no accounts, the method returns before the handler and tables are set up. iw
            // keeps its previous value and the QPay button stays hidden.
            if (this.hv.Tables[this.iv].Rows.Count == 0)
            {
                return;
            }
            else
            {
                this.iw = true;
                this.mj.Enabled = true;
                this.mj.Visible = true;
                this.lv.Visible = true;
                this.ls.Visible = true;

                QPayStaffs.local_merchant_id = Convert.ToInt32(this.hv.Tables[this.iu].Rows[0]["merchant_id"]);
                QPayStaffs.branch_code = this.hv.Tables[this.iu].Rows[0]["id"].ToString();
                QPayStaffs.mcc_code = this.hv.Tables[this.iu].Rows[0]["mcc_code"].ToString();
                QPayStaffs.connInner = this.Conn;
                QPayStaffs.is_for_online_zahialga = false;
            }
            // Removing before adding keeps a single subscription when this setup runs again after
            // merchant activation. Without it, one payment would call the handler twice.
            this.me.onFinished -= new UQPay.OnFinished(this.Qpayhandler_onFinished);
            this.me.onFinished += new UQPay.OnFinished(this.Qpayhandler_onFinished);
            // The tables are added only when missing. The renames by index assume the merchant
            // table lands at position 0 and the accounts table at position 1.
            if (this.me.ds == null || this.me.ds.Tables.IndexOf(this.me.tMerchant) < 0)
            {
                this.me.ds.Tables.Add(this.hv.Tables[this.iu].Copy());
                this.me.ds.Tables[0].TableName = this.me.tMerchant;
            }
            if (this.me.ds == null || this.me.ds.Tables.IndexOf(this.me.tMerchantAccounts) < 0)
            {
                this.me.ds.Tables.Add(this.hv.Tables[this.iv].Copy());
                this.me.ds.Tables[1].TableName = this.me.tMerchantAccounts;
            }
            this.me.Conn = this.Conn;
            this.me.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
        }

        #region QPay Event Handlers
        private void btnQpayLong_Click(object sender, EventArgs e)
        {
            if (!this.iw)
                return;
            // Not_Paid means a request is already open, so a second one is not started.
            if (this.me.Current_Status == UQPay.QPay_Status.Not_Paid)
                return;
            // Once a QPay payment is marked paid, or a DigiPay row id is recorded, no new request
            // is started.
            if (this.it == FQPayOption.QPayOptions.QPay && this.ix || this.it == FQPayOption.QPayOptions.DigiPay && this.jb > -1)
                return;

            // Calling this directly without a choice defaults to QPay.
            if (this.it == FQPayOption.QPayOptions.None)
            {
                this.it = FQPayOption.QPayOptions.QPay;
            }

            if (this.lu.Value <= 0m)
            {
                this.lu.Select();
                this.lu.SelectAll();
                //Focus үйлдэл амьдралд хангалтгүй учраас хүлээлгэнэ.
                System.Threading.Thread.Sleep(100);
            }

            this.mj.Visible = false;
            this.me.Visible = true;
            // A request needs both the token and suulgats_id. Only the message shown differs with
            // internet access.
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

            // full_id is passed as is with the other request values.
            this.me.full_id = full_id;
            this.me.systemdate = this.hw;
            this.me.UserID = FormPlugin.UserID;
            this.me.guid = this.guid_qpay;
            this.me.qpay_amount = this.lu.Value;
            this.me.Start();

        }

        private void Qpayhandler_onFinished(bool which_action, string message, DialogResult e)
        {
            // which_action true marks a paid request: the amount is locked and ix blocks any
            // further QPay request.
            if (which_action)
            {
                this.lu.Properties.ReadOnly = true;
                this.iz = this.me.qpay_row_id;
                this.ix = true;
                if (message == string.Empty)
                    //Төлбөр төлөгдсөн.
                    MessageBox.Show(this, "Төлбөр амжилттай төлөгдлөө.");
                else
                    MessageBox.Show(this, message);

                // nh is called only when the dialog result is OK and iy is false. A paid result
                // with another dialog result only locks the amount and stores the row id.
                if (e == DialogResult.OK && !this.iy)
                {
                    this.nh(null, null);
                }
            }
            else if (message != string.Empty)
            {
                MessageBox.Show(this, message);
            }
        }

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
                this.mk.Enabled = false;
                this.mk.Visible = false;

                QPayQrSettingJustified();

                // The amount field is unlocked only if setup enabled at least one wallet.
                if (this.iw || this.ja)
                {
                    this.lu.Properties.ReadOnly = false;
                }
            }
            fQPayActivateForSuulgats.Dispose();
        }

        private void btnQpayAccountBuurtgul_Click(object sender, EventArgs e)
        {
            FQPay_staffs.FQPayHolbuulahHuselt fQPayHolbuulahHuselt = new FQPay_staffs.FQPayHolbuulahHuselt();
            fQPayHolbuulahHuselt.Conn = this.Conn;
            fQPayHolbuulahHuselt.Owner = this;
            fQPayHolbuulahHuselt.isEditable = true;
            fQPayHolbuulahHuselt.ShowDialog();
            fQPayHolbuulahHuselt.Dispose();
        }

        private void btnDigiPayAccount_Click(object sender, EventArgs e)
        {
            // Both account buttons open the same linking dialog.
            this.btnQpayAccountBuurtgul_Click(null, null);
        }

        private void btnQpayAccountAvta_Click(object sender, EventArgs e)
        {
            this.btnQpayAccountBuurtgul_Click(null, null);
        }

        private void btnNegTSelectWay_Click(object sender, EventArgs e)
        {
            if (this.it == FQPayOption.QPayOptions.QPay && this.ix || this.it == FQPayOption.QPayOptions.DigiPay && this.jb > -1)
                return;

            this.it = FQPayOption.QPayOptions.None;
            // With only one wallet available it is chosen without asking; with both, the user
            // picks, and cancelling leaves None.
            if (this.iw && !this.ja)
            {
                this.it = FQPayOption.QPayOptions.QPay;
            }
            if (!this.iw && this.ja)
            {
                this.it = FQPayOption.QPayOptions.DigiPay;
            }
            if (this.iw && this.ja)
            {
                FQPayOption fQPayOption = new FQPayOption();
                if (fQPayOption.ShowDialog() == DialogResult.OK)
                {
                    this.it = fQPayOption.chosen_option;
                }
                fQPayOption.Dispose();
            }
            if (this.it == FQPayOption.QPayOptions.None)
            {
                return;
            }

            // An open QPay request is stopped when another option is chosen, and the QPay button
            // is restored.
            if (this.it != FQPayOption.QPayOptions.QPay && this.me.Current_Status == UQPay.QPay_Status.Not_Paid && !this.me.is_paid)
            {
                //Хэрвээ төлбөр төлөх цонх нь нээлттэй бол алдаа өгнө. Тиймээс stop команд сонгов.
                this.me.Stop("Төхөөрөмж зөөж төлөхөөр сонголоо.");
                this.me.Visible = false;
                this.mj.Visible = true;
            }

            this.lu.Select();
            this.lu.SelectAll();
            //Focus үйлдэл амьдралд хангалтгүй учраас хүлээлгэнэ.
            System.Threading.Thread.Sleep(100);

            // This check runs after the focus wait, so the value read is the one the user last
            // entered.
            if (this.lu.Value <= 0m)
            {
                FormPlugin.SetOrShowErrMsg("Эхлээд төлбөр хийх үнийн дүн зөв оруулна уу!");
                return;
            }

            if (this.it == FQPayOption.QPayOptions.QPay)
            {
                this.btnQpayLong_Click(null, null);
            }
            else if (this.it == FQPayOption.QPayOptions.DigiPay)
            {
                FLoading digipay = new FLoading();
                digipay.Conn = this.Conn;
                digipay.systemdate = this.hw;
                digipay.which_action = FLoading.EPOS_ACTION.Nemegdleh;
                digipay.amount = this.lu.Value;
                digipay.ShowDialog();
                // The payment is recorded only when both the order and the payment succeeded;
                // otherwise jb stays as it was.
                if (digipay.resp_is_create_order_succeeded && digipay.resp_is_payment_succeeded)
                {
                    this.jb = digipay.digipay_row_id;
                    // IsForcePrint is set before nh runs so that call sees it.
                    IsForcePrint = true;
                    this.nh(null, null);
                }
                digipay.Dispose();
            }


        }

        private void btnNegTSelectWaySzyubat_Click(object sender, System.EventArgs e)
        {
            // Routes to the shared selection logic.
            this.btnNegTSelectWay_Click(null, null);
            return;
        }
        #endregion
    }
}
