/*
 * Runs the payment step of a sale form. Change handlers keep the amount fields, the paired
 * discount amount and percent, and the two customer lookups in step, and they rerun
 * RecalculateTotals. Pay_Click runs the checkout: date and QPay checks, receipt guards, an
 * optional card-terminal charge or reuse, then PaySteps.SaveSale under ShowLoading, which saves
 * the sale in a transaction from BeginTransactionWithRetry. When VAT is enabled, FEMD_loading or
 * VatBillLookup follows, and a failure there leads to keeping the sale, voiding the card charge or
 * undoing the sale. epos_row_id (-1 for no card row), full_id, IsForcePrint and the static
 * Actions.emd_receipt and EBarimt_Staffs.Actions.vatDataResult carry state between these steps.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using EMD_Staffs;
using EPos_Kanb_Staffs;
using FQPay_staffs;
using Newtonsoft.Json;
using PluginForms;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FTulult
{
  public partial class PMain : FormPlugin
  {
    /// <summary>
    /// Returns a Common_Output whose data holds an open SqlTransaction on conn when is_succeeded is
    /// true. A closed connection gets one reconnect try first. BeginTransaction is then tried at
    /// most three times. Only a SqlException with a negative Number, followed by a successful
    /// reconnect, leads to another try. Example: three failures each with Number -2 and a working
    /// reconnect give index 0 and 1 a retry, and index 2 returns the failure message with the last
    /// exception text.
    /// </summary>
    private Common_Output BeginTransactionWithRetry(SqlConnection conn)
    {
      Common_Output result = new Common_Output();
      result.is_succeeded = true;
      result.msg = string.Empty;
      // ReConnectOnConnError runs only when the connection is not already open, because of the
      // short-circuit.
      if (conn.State != ConnectionState.Open && !FormPlugin.ReConnectOnConnError(conn, string.Empty, false, false))
      {
        result.is_succeeded = false;
        result.msg = q.bv(2020333082);
        return result;
      }
      SqlTransaction sqlTransaction = null;
      for (int index = 0; index < 3; index++)
      {
        try
        {
          sqlTransaction = conn.BeginTransaction();
        }
        catch (Exception ex)
        {
          SqlException sqlException = ex as SqlException;
          if (sqlException == null)
          {
            result.is_succeeded = false;
            result.msg = q.bv(2020333139) + ex.Message;
            return result;
          }
          // Any non-negative error number ends the attempt at once with the server's message, so
          // no reconnect is tried.
          if (sqlException.Number >= 0)
          {
            result.is_succeeded = false;
            result.msg = q.bv(2020333139) + sqlException.Message;
            return result;
          }
          // When the reconnect itself fails, the method returns the same message as the
          // closed-connection case, not the exception text.
          if (FormPlugin.ReConnectOnConnError(conn, sqlException.Message, false, false))
          {
            if (index < 2)
              continue;
            result.is_succeeded = false;
            result.msg = q.bv(2020333184) + sqlException.Message;
            return result;
          }
          result.is_succeeded = false;
          result.msg = q.bv(2020333082);
          return result;
        }
        // Reached only after BeginTransaction succeeded. Without the break the loop would open
        // further transactions on the same connection.
        break;
      }
      // Every failing path above has returned, so sqlTransaction is never null here.
      result.data = sqlTransaction;
      return result;
    }

    /// <summary>
    /// Like RecalculateOnChange2 to RecalculateOnChange6, it only reruns RecalculateTotals, so the
    /// handlers differ only in name.
    /// </summary>
    private void RecalculateOnChange1(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    private void RecalculateOnChange2(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    private void DiscountAmount_Changed(object sender, EventArgs ex)
    {
      // allowDiscountRecalc is cleared while the other field is written. Both discount handlers
      // return at once while it is false, so amount and percent do not keep recalculating each
      // other.
      if (!this.allowDiscountRecalc)
        return;
      this.allowDiscountRecalc = false;
      Decimal discountBase = this.ceLogFullSum.Value;
      // With discountAfterLineDiscount set, the base is ceLogFullSum less ceLineDiscountSum.
      if (this.discountAfterLineDiscount)
        discountBase = this.ceLogFullSum.Value - this.ceLineDiscountSum.Value;
      // The percent is left unrounded. Example: base 20000 and discount 1000 give 5. A zero base
      // gives 0 instead of a division by zero.
      this.ceDiscountPercent.Value = (discountBase == Decimal.Zero ? Decimal.Zero : Decimal.Divide(this.ceDiscountSum.Value, discountBase) * Convert.ToDecimal(100.0));
      this.allowDiscountRecalc = true;
      // RecalculateTotals runs after the flag is restored, so it sees the amount and percent
      // already matched.
      this.RecalculateTotals();
    }

    private void DiscountPercent_Changed(object sender, EventArgs ex)
    {
      if (!this.allowDiscountRecalc)
        return;
      this.allowDiscountRecalc = false;
      Decimal discountBase = this.ceLogFullSum.Value;
      if (this.discountAfterLineDiscount)
        discountBase = this.ceLogFullSum.Value - this.ceLineDiscountSum.Value;
      // Example: base 12345 and 10 percent give 1234.5. Math.Round on a decimal rounds a midpoint
      // to the even digit, so 0.125 becomes 0.12.
      this.ceDiscountSum.Value = Math.Round(Decimal.Divide(discountBase, Convert.ToDecimal(100)) * this.ceDiscountPercent.Value, 2);
      this.allowDiscountRecalc = true;
      this.RecalculateTotals();
    }

    private void ShowHint_Click(object sender, EventArgs ex)
    {
      // The hint depends on discountAfterLineDiscount, the same flag that picks the discount base.
      if (!this.discountAfterLineDiscount)
        FormPlugin.SetOrShowErrMsg(q.bv(2020331889));
      else
        FormPlugin.SetOrShowErrMsg(q.bv(2020332014));
    }

    private void RecalculateOnChange3(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    private void RecalculateOnChange4(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    private void QPayAmount_Changed(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
      // Only an unpaid QPay control still in INIT is stopped and swapped for btnQpayLong. A paid
      // one or one past INIT is kept.
      if (this.digipayment.Current_Status != UQPay.QPay_Status.INIT || this.digipayment.is_paid)
        return;
      this.digipayment.Stop(q.bv(2020331605));
      this.digipayment.Visible = false;
      this.btnQpayLong.Visible = true;
    }

    private void RecalculateOnChange5(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    private void CreditAmount_Changed(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
      // Zero or a negative credit leaves the end-date controls as they are. This handler only ever
      // shows them and never hides them again.
      if (!(this.ceCreditSum.Value > Decimal.Zero))
        return;
      this.lblCreditEndDate.Visible = true;
      this.deDateEndAU.Visible = true;
    }

    private void RecalculateOnChange6(object sender, EventArgs ex)
    {
      this.RecalculateTotals();
    }

    /// <summary>
    /// Runs checkout in a fixed order: date check, QPay settlement, EMD group lookup, receipt
    /// guards, chk_valid, an optional card charge, SaveSale, the VAT follow-up, the cart update and
    /// the e-health send, and it ends with DialogResult OK. The sender and arguments are never
    /// read, so key handlers call it with nulls.
    /// </summary>
    private void Pay_Click(object sender, EventArgs ex)
    {
      PaySteps paySteps = new PaySteps();
      paySteps.form = this;
      this.ceCashSum.Select();
      this.ceCashSum.SelectAll();
      // TimeSpan.Days drops the fractional day. A date 1 day and 23 hours ahead gives Days 1 and
      // passes, while 2 full days ahead is refused. Past dates give a negative value and always
      // pass.
      if ((Convert.ToDateTime(this.dt_receiptdate.EditValue) - DateTime.Now).Days > 1)
      {
        FormPlugin.SetOrShowErrMsg(q.bv(2020295399));
      }
      else
      {
        // A QPay amount not yet settled (isQPayPaid false) goes through btnQpayLong_Click first,
        // with isPayRunning true for the duration of the call. Payment continues only if
        // btnQpayLong_Click set isQPayPaid.
        if (this.qPayOption == FQPayOption.QPayOptions.None && (this.ceQPaySum.Value > Decimal.Zero && !this.isQPayPaid))
        {
          this.isPayRunning = true;
          this.btnQpayLong_Click(null, null);
          this.isPayRunning = false;
          if (!this.isQPayPaid)
            return;
        }
        // Convert.ToInt32 rounds a decimal to the nearest whole number, so a shortfall that rounds
        // away is added to ceCashSum. Example: tbTuluhDun 1000.40 and tbTulsunDun 1000.00 both give
        // 1000, so ceCashSum grows by 0.40. At exactly .5 the rounding goes to the even number, so
        // 1000.50 against 1000.00 also passes.
        if (this.tbTuluhDun.Value > this.tbTulsunDun.Value && Convert.ToInt32(this.tbTulsunDun.Value) == Convert.ToInt32(this.tbTuluhDun.Value))
          this.ceCashSum.Value += this.tbTuluhDun.Value - this.tbTulsunDun.Value;
        if (Actions.emd_receipt != null && Actions.is_EMDJOR100_approved && Actions.EMDJOR100_regno != string.Empty)
        {
          // tbltId stays -1 when no detail qualifies, and the database lookup below is then
          // skipped.
          int tbltId = -1;
          foreach (EMD_ReceiptDetail current in Actions.emd_receipt.receiptDetails)
          {
            // Only the first detail with a group_num and deed_une not above daatgal is checked,
            // and any row returned sets emdGroupFound.
            if (current.group_num != null && current.group_num.Length > 0 && (current.deed_une <= current.daatgal))
            {
              tbltId = Convert.ToInt32(current.tbltId);
              break;
            }
          }
          if (tbltId > -1)
          {
            // The result goes into the table named by the third argument, and the row count on the
            // next line is read from that same table.
            FormPlugin.DBRes.Fill(this.ds, q.bv(2020331682) + tbltId.ToString() + q.bv(2020332332), q.bv(2020302289));
            if (this.ds.Tables[q.bv(2020302289)].Rows.Count > 0)
              this.emdGroupFound = true;
          }
        }
        // A receipt with is_turshilt set stops payment here, after the EMD lookup has already run.
        if (Actions.emd_receipt != null && Actions.emd_receipt.is_turshilt)
        {
          FormPlugin.SetOrShowErrMsg(q.bv(2020332049));
        }
        else
        {
          // With VAT on, nd_username set, a receipt present and POS API version vatps, the receipt
          // is dropped and the form cancels with a message, so nothing is saved.
          if (FormPlugin.DefaultSettings.is_enable_VAT && FormPlugin.DefaultSettings.nd_username.Trim().Length > 0 && (Actions.emd_receipt != null && FormPlugin.DefaultSettings.posapi_Version == PluginInterface.FormPlugin.DefaultSettings.POSAPI_VERSION.vatps))
          {
            if (Actions.emd_receipt != null)
            {
              if (Actions.emd_receipt.receiptDetails != null)
                Actions.emd_receipt.receiptDetails.Clear();
              Actions.emd_receipt = null;
            }
            this.DialogResult = DialogResult.Cancel;
            FormPlugin.SetOrShowErrMsg(q.bv(2020332200));
          }
          else
          {
            // When chk_valid returns false, payment stops before any card charge or save.
            if (!this.chk_valid())
              return;
            // epos_row_id above -1 means a card terminal row id is already recorded for this sale,
            // so the receipt must print.
            if (this.epos_row_id > -1)
            {
              this.IsForcePrint = true;
              MessageBox.Show(this, q.bv(2020334933));
            }
            // Cleared so that only a charge made during this click can be voided later.
            paySteps.eposTransaction = null;
            // A new card charge is considered only with no card row yet, the terminal connected, a
            // positive card sum, VAT on, POS API version epos and the transfer type equal to one
            // fixed value.
            if (this.epos_row_id == -1 && FormPlugin.DefaultSettings.IsEPosConnected && (this.ceCardSum.Value > Decimal.Zero && FormPlugin.DefaultSettings.is_enable_VAT) && (FormPlugin.DefaultSettings.posapi_Version == PluginInterface.FormPlugin.DefaultSettings.POSAPI_VERSION.epos && this.luTransferType.EditValue.ToString() == q.bv(2020308811)))
            {
              FormPlugin.DBRes.AddParam(new SqlParameter(q.bv(2020308497), SqlDbType.Int)).Value = FormPlugin.DefaultSettings.active_warehouse_id;
              FormPlugin.DBRes.AddParam(new SqlParameter(q.bv(2020334694), SqlDbType.Decimal)).Value = this.ceCardSum.Value;
              FormPlugin.DBRes.AddParam(new SqlParameter(q.bv(2020308485), SqlDbType.DateTime)).Value = this.dt_receiptdate.EditValue;
              // A failed query stops payment with epos_row_id still -1.
              if (!FormPlugin.DBRes.Fill(this.ds, q.bv(2020334672), q.bv(2020335505)))
                return;
              if (this.ds.Tables[q.bv(2020335505)].Rows.Count > 0)
              {
                DataRow row = this.ds.Tables[q.bv(2020335505)].Rows[0];
                // An existing row for the same warehouse, amount and date can be reused with the
                // user's consent. epos_row_id is then set, so the terminal is not charged a second time.
                if (!FormPlugin.NULL.Contains(row[q.bv(2020298923)]) && MessageBox.Show(this, q.bv(2020335494) + string.Format(q.bv(2020335595), this.ds.Tables[q.bv(2020335505)].Rows[0][q.bv(2020295914)]) + q.bv(2020335579) + string.Format(q.bv(2020335552), this.ceCardSum.Value) + q.bv(2020335158), q.bv(2020335271), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                  this.epos_row_id = Convert.ToInt32(this.ds.Tables[q.bv(2020335505)].Rows[0][q.bv(2020298923)]);
              }
              // Still -1 when no matching row exists or the user answered No, so the terminal is
              // charged now.
              if (this.epos_row_id == -1)
              {
                // The dialog does the terminal work, and its results are read from its fields
                // after ShowDialog returns.
                FLoading floading = new FLoading();
                floading.which_action = FLoading.EPOS_ACTION.PUT;
                floading.Conn = this.Conn;
                floading.amount = this.ceCardSum.Value;
                // Bill type is 1 without a registration number in tbRegno and 3 with one.
                floading.vatps_bill_type = this.tbRegno.Text.Trim() == string.Empty ? 1 : 3;
                floading.warehouse_id = FormPlugin.DefaultSettings.active_warehouse_id;
                floading.ShowDialog();
                // On failure the dialog is disposed and payment stops, with epos_row_id unchanged
                // and nothing saved.
                if (floading.resp_is_transaction_succeeded)
                {
                  this.IsForcePrint = true;
                  this.epos_row_id = floading.epos_row_id;
                  // Kept so a later void can send this charge's db_ref_no. For a reused row it
                  // stays null, and a void then sends an empty reference.
                  paySteps.eposTransaction = (Transaction_Output) floading.ress_transaction.data;
                }
                else
                {
                  floading.Dispose();
                  return;
                }
                floading.Dispose();
              }
            }
            paySteps.saveResult = null;
            FormPlugin.ShowLoading(new FLoadingForm.TheProcess(paySteps.SaveSale), q.bv(2020335246));
            // SaveSale must assign saveResult before returning. A message is shown either way, but only
            // is_succeeded false stops here.
            if (paySteps.saveResult.msg != string.Empty)
            {
              FormPlugin.SetOrShowErrMsg(paySteps.saveResult.msg);
              if (!paySteps.saveResult.is_succeeded)
                return;
            }
            // Everything from here to the cart step runs only with VAT enabled, and only after the
            // sale was saved.
            if (FormPlugin.DefaultSettings.is_enable_VAT)
            {
              // This branch needs nd_username and a receipt. Without either, only the card-row
              // bill check below can run.
              if (FormPlugin.DefaultSettings.nd_username.Trim().Length > 0 && Actions.emd_receipt != null)
              {
                this.is_deleteposmove_grid = true;
                // While a forced send is running, an earlier vatDataResult is dropped so that
                // FEMD_loading runs again for this sale.
                if (EBarimt_Staffs.Actions.vatDataResult != null && Actions.is_forced_jor_sending_running)
                  EBarimt_Staffs.Actions.vatDataResult = null;
                // When a vatDataResult is already present and no forced send is running,
                // FEMD_loading is skipped and the click goes on to the cart step.
                if (EBarimt_Staffs.Actions.vatDataResult == null)
                {
                  FEMD_loading femdLoading = new FEMD_loading();
                  femdLoading.Conn = this.Conn;
                  femdLoading.which_action = q.bv(2020335305);
                  femdLoading.full_id = this.full_id;
                  femdLoading.is_delete_VatDataResult_after_PUTVAT = false;
                  femdLoading.is_from_hucheer_ilgeeh = false;
                  femdLoading.ShowDialog();
                  // The receipt is cleared whatever the dialog reports, so a retry starts without
                  // it.
                  if (Actions.emd_receipt != null)
                  {
                    if (Actions.emd_receipt.receiptDetails != null)
                      Actions.emd_receipt.receiptDetails.Clear();
                    Actions.emd_receipt = null;
                  }
                  if (femdLoading.is_succeeded)
                  {
                    femdLoading.Dispose();
                    this.IsForcePrint = true;
                  }
                  else
                  {
                    femdLoading.Dispose();
                    // A vatDataResult with a non-empty billId still forces printing, but this
                    // branch ends with Cancel either way.
                    if (EBarimt_Staffs.Actions.vatDataResult != null && EBarimt_Staffs.Actions.vatDataResult.billId != string.Empty)
                    {
                      this.IsForcePrint = true;
                    }
                    else
                    {
                      EBarimt_Staffs.Actions.vatDataResult = null;
                      // With a card charge on record, the user chooses between keeping the sale
                      // through RunSecondaryCommand() (Yes) or voiding the card transaction (No).
                      if (this.epos_row_id > -1 && FormPlugin.DefaultSettings.IsEPosConnected && this.ceCardSum.Value > Decimal.Zero)
                      {
                        if (MessageBox.Show(this, q.bv(2020333884), q.bv(2020333670), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                          Common_Output commonOutput = this.RunSecondaryCommand();
                          if (!commonOutput.is_succeeded)
                          {
                            MessageBox.Show(this, commonOutput.msg + q.bv(2020333653));
                          }
                          // Closes with OK whether or not RunSecondaryCommand succeeded. A failure
                          // only adds its message.
                          this.DialogResult = DialogResult.OK;
                          return;
                        }
                        else
                        {
                          FLoading floading = new FLoading();
                          floading.Conn = this.Conn;
                          floading.full_id = this.full_id;
                          floading.which_action = FLoading.EPOS_ACTION.VOID;
                          // Uses the reference of the charge made in this click, or an empty
                          // string when the row was reused.
                          floading.db_ref_no_for_void = paySteps.eposTransaction != null ? paySteps.eposTransaction.response.db_ref_no : string.Empty;
                          floading.ShowDialog();
                          EPos_Kanb_Staffs.Common_Output eposVoid = floading.ress_void;
                          floading.Dispose();
                          // A failed void keeps the sale and closes with OK after a message, so
                          // the card charge stays in place.
                          if (!eposVoid.is_succeeded)
                          {
                            MessageBox.Show(this, q.bv(2020334446));
                            this.DialogResult = DialogResult.OK;
                            return;
                          }
                          else
                          {
                            this.full_id = string.Empty;
                            this.today = DateTime.Now;
                            this.dt_receiptdate.EditValue = this.today;
                          }
                        }
                      }
                      // Reached with no card charge, or after a successful void. full_id is
                      // cleared and the receipt date is reset to now before the Cancel.
                      this.full_id = string.Empty;
                      this.today = DateTime.Now;
                      this.dt_receiptdate.EditValue = this.today;
                    }
                    this.DialogResult = DialogResult.Cancel;
                    return;
                  }
                }
              }
              else if (this.epos_row_id > -1)
              {
                VatBillLookup billLookup = new VatBillLookup();
                billLookup.paySteps = paySteps;
                billLookup.billId = string.Empty;
                // ReadBillId runs under the loading form, and its result is read from
                // billLookup.billId afterwards.
                FormPlugin.ShowLoading(new FLoadingForm.TheProcess(billLookup.ReadBillId), q.bv(2020334177));
                if (billLookup.billId == string.Empty)
                {
                  EBarimt_Staffs.Actions.vatDataResult = null;
                  // Yes keeps the sale and its card charge without a bill id and closes with OK.
                  if (MessageBox.Show(this, q.bv(2020334248), q.bv(2020333670), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                  {
                    this.DialogResult = DialogResult.OK;
                    return;
                  }
                  // On No the card is voided and then RunPrimaryCommand() undoes the sale. A
                  // failure of either closes with OK.
                  FLoading floading = new FLoading();
                  floading.Conn = this.Conn;
                  floading.full_id = this.full_id;
                  floading.which_action = FLoading.EPOS_ACTION.VOID;
                  floading.db_ref_no_for_void = billLookup.paySteps.eposTransaction != null ? billLookup.paySteps.eposTransaction.response.db_ref_no : string.Empty;
                  floading.ShowDialog();
                  EPos_Kanb_Staffs.Common_Output voidResult = floading.ress_void;
                  floading.Dispose();
                  if (!voidResult.is_succeeded)
                  {
                    MessageBox.Show(this, q.bv(2020328956));
                    this.DialogResult = DialogResult.OK;
                    return;
                  }
                  Common_Output commonOutput = this.RunPrimaryCommand();
                  if (!commonOutput.is_succeeded)
                  {
                    MessageBox.Show(this, q.bv(2020328589) + commonOutput.msg + q.bv(2020329240));
                    this.DialogResult = DialogResult.OK;
                    return;
                  }
                  // After the void and the undo succeed, full_id and the receipt date are reset.
                  // The click then goes on to the cart and e-health steps and closes with OK.
                  this.full_id = string.Empty;
                  this.today = DateTime.Now;
                  this.dt_receiptdate.EditValue = this.today;
                }
              }
            }
            // cart_id above -1 marks a sale that came from a cart.
            if (this.cart_id > -1)
            {
              // Either outcome only shows a non-empty message, and a failure does not stop the
              // form closing with OK.
              Common_Output commonOutput = SharedActions.CheckAndUpdateCartBosgo(this.cart_id, this.Conn);
              if (!commonOutput.is_succeeded)
              {
                if (commonOutput.msg != string.Empty)
                  FormPlugin.SetOrShowErrMsg(commonOutput.msg);
              }
              else if (commonOutput.msg != string.Empty)
                FormPlugin.SetOrShowErrMsg(commonOutput.msg);
            }
            // SendToEHealth calls send_to_ebarimt(true) under the loading form, but only when an
            // e-health key is set.
            if (this.ehealth_jor_key != string.Empty)
              FormPlugin.ShowLoading(new FLoadingForm.TheProcess(paySteps.SendToEHealth), q.bv(2020329301));
            this.DialogResult = DialogResult.OK;
          }
        }
      }
    }

    private void SubmitOnEnter1_KeyDown(object sender, KeyEventArgs ex)
    {
      // Enter pays from this field, and every other key is left to the editor.
      if (ex.KeyCode != Keys.Return)
        return;
      this.Pay_Click(null, null);
    }

    private void SubmitOnEnter2_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode != Keys.Return)
        return;
      this.Pay_Click(null, null);
    }

    private void Customer_KeyDown(object sender, KeyEventArgs ex)
    {
      // While the lookup's list is open, Enter is left to the lookup, and focus does not jump to
      // ceCashSum.
      if (ex.KeyCode != Keys.Return || this.luContMember.IsPopupOpen)
        return;
      this.ceCashSum.Select();
    }

    private void SelectReceivedAmount(object sender, EventArgs e)
    {
      this.ceCashSum.Select();
      this.ceCashSum.SelectAll();
    }

    private void FocusAfterLoad(object sender, EventArgs e)
    {
      // One row or fewer focuses ceCardSum, and more rows hand over to btnPOSAccountTails_Click.
      if (this.ds.Tables[this.st_pos_machines].Rows.Count <= 1)
      {
        this.ceCardSum.Select();
        this.ceCardSum.SelectAll();
      }
      else
        this.btnPOSAccountTails_Click(null, null);
    }

    private void SelectNote(object sender, EventArgs e)
    {
      this.me1.Select();
      this.me1.SelectAll();
    }

    private void SelectDiscountPercent(object sender, EventArgs e)
    {
      this.ceDiscountPercent.Select();
      this.ceDiscountPercent.SelectAll();
    }

    private void SelectCustomer(object sender, EventArgs e)
    {
      this.luContMember.Select();
    }

    private void SelectDiscountCard(object sender, EventArgs e)
    {
      this.tbDiscountCard.Select();
      this.tbDiscountCard.SelectAll();
    }

    private void OFAccountCodeEdit_Click(object sender, EventArgs e)
    {
      // Without an OF database the click does nothing, so the OF account fields stay hidden.
      if (!FormPlugin.DefaultSettings.is_OF_DB)
        return;
      this.ShowOFAccountCodes(null, null);
    }

    private void OFOption_Click(object sender, EventArgs e)
    {
      // Without an OF database the click does nothing.
      if (!FormPlugin.DefaultSettings.is_OF_DB)
        return;
      this.SelectOFSum(null, null);
    }

    private void FocusReceivedOnEnter1_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode != Keys.Return)
        return;
      this.ceCashSum.Select();
    }

    private void Customer_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs ex)
    {
      // The Close button opens a customer module for the current customer. The Right button,
      // checked at the end, clears the selection.
      if (ex.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
      {
        int customerId = -1;
        try
        {
          // A null EditValue converts to 0. A value Convert cannot turn into an int leaves -1.
          customerId = Convert.ToInt32(this.luContMember.EditValue);
        }
        catch
        {
        }
        // The query is keyed by the user id, and it must return at least one row before the module
        // opens.
        FormPlugin.DBRes.Fill(this.ds, q.bv(2020329368) + Convert.ToString(FormPlugin.UserID), q.bv(2020329048));
        if (this.ds.Tables[q.bv(2020329048)].Rows.Count == 0)
        {
          FormPlugin.SetOrShowErrMsg(q.bv(2020329032));
        }
        else
        {
          object[] objArray = new object[2]
          {
            customerId,
            FormPlugin.UserID
          };
          // The module gets the customer id and the user id, and it returns a list read by
          // position.
          object[] resultList = FormPlugin.ShowModule(q.bv(2020329205), objArray).resultList;
          if (resultList == null)
          {
            FormPlugin.SetOrShowErrMsg(q.bv(2020329179));
          }
          else
          {
            // A result with fewer than two items is ignored without a message.
            if (resultList.Length > 1)
            {
              // A true second item reloads the customer list from the database before the
              // selection is set.
              if (!FormPlugin.NULL.Contains(resultList[1]) && Convert.ToBoolean(resultList[1]))
              {
                FormPlugin.DBRes.Fill(this.ds, q.bv(2020327686), q.bv(2020310847));
                this.luContMember.Properties.DataSource = this.ds.Tables[q.bv(2020310847)];
              }
              // The first item selects that customer only when it is a positive id.
              if (!FormPlugin.NULL.Contains(resultList[0]) && Convert.ToInt32(resultList[0]) > 0)
                this.luContMember.EditValue = Convert.ToInt32(resultList[0]);
            }
          }
        }
      }
      // The Close branch above also reaches this check, but a button has one Kind, so only the
      // Right button clears the customer.
      if (ex.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Right)
        return;
      this.luContMember.EditValue = null;
    }

    /// <summary>
    /// An empty handler, so any event wired to it does nothing.
    /// </summary>
    private void NoAction(object sender, EventArgs e)
    {
    }

    private void CompanyName_KeyDown(object sender, KeyEventArgs ex)
    {
      // Enter looks up the company only while tbCompanyName is empty, so a typed name is not
      // overwritten.
      if (ex.KeyCode != Keys.Return || !(this.tbCompanyName.Text == string.Empty))
        return;
      this.LookupCompanyName(null, null);
    }

    private void FocusReceivedOnEnter2_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode != Keys.Return)
        return;
      this.ceCashSum.Select();
    }

    private void LookupCompanyName(object sender, EventArgs e)
    {
      // A null or blank registration number skips the dialog.
      if (FormPlugin.NULL.Contains(this.tbRegno.EditValue) || this.tbRegno.EditValue.ToString().Trim() == string.Empty)
        return;
      FGetComnameFromTatvar fgetComnameFromTatvar = new FGetComnameFromTatvar();
      // The number is trimmed and upper-cased before the dialog gets it, while tbRegno keeps its
      // own text.
      fgetComnameFromTatvar.regno = this.tbRegno.EditValue.ToString().Trim().ToUpper();
      fgetComnameFromTatvar.ShowDialog();
      // tbCompanyName and merchantTin take whatever the dialog returns, empty values included.
      this.tbCompanyName.Text = fgetComnameFromTatvar.company_name;
      this.merchantTin = fgetComnameFromTatvar.merchantTin;
      this.tbCompanyName.Select();
      this.tbCompanyName.SelectAll();
      fgetComnameFromTatvar.Dispose();
    }

    private void FocusReceivedOnEnter3_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode != Keys.Return)
        return;
      this.ceCashSum.Select();
    }

    private void SelectAllReceived(object sender, EventArgs ex)
    {
      this.ceCashSum.SelectAll();
    }

    /// <summary>
    /// Puts the whole outstanding amount on the card and overwrites any value typed before.
    /// Example: tbTuluhDun 15000 and tbTulsunDun 10000 set ceCardSum to 5000. With nothing
    /// outstanding the card sum becomes 0.
    /// </summary>
    private void FillCardAmount(object sender, EventArgs ex)
    {
      if (this.ceCardSum.Properties.ReadOnly)
        return;
      if (this.tbTuluhDun.Value > this.tbTulsunDun.Value)
        this.ceCardSum.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
      else
        this.ceCardSum.Value = Decimal.Zero;
    }

    /// <summary>
    /// Unlike the card amount, a QPay amount already entered is never overwritten, and nothing is
    /// outstanding leaves it unchanged.
    /// </summary>
    private void FillQPayAmount(object sender, EventArgs ex)
    {
      if (this.ceQPaySum.Properties.ReadOnly)
        return;
      if (this.ceQPaySum.Value == Decimal.Zero && this.tbTuluhDun.Value > this.tbTulsunDun.Value)
        this.ceQPaySum.Value = this.tbTuluhDun.Value - this.tbTulsunDun.Value;
    }

    private void AmountInput1_KeyDown(object sender, KeyEventArgs ex)
    {
      // Enter pays. Up and Down are marked as handled, so the editor does not act on them.
      if (ex.KeyCode == Keys.Return)
        this.Pay_Click(null, null);
      else if (ex.KeyCode == Keys.Down || ex.KeyCode == Keys.Up)
        ex.SuppressKeyPress = true;
    }

    private void AmountInput2_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode == Keys.Return)
        this.Pay_Click(null, null);
      else if (ex.KeyCode == Keys.Down || ex.KeyCode == Keys.Up)
        ex.SuppressKeyPress = true;
    }

    private void AmountInput3_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode == Keys.Return)
      {
        // Enter runs btnNegTSelectWay_Click instead of paying while isQPayReady is set and
        // isQPayPaid is not, or while isDigiPayReady is set.
        if (this.isQPayReady && !this.isQPayPaid || this.isDigiPayReady)
          this.btnNegTSelectWay_Click(null, null);
        else
          this.Pay_Click(null, null);
      }
      else if (ex.KeyCode == Keys.Down || ex.KeyCode == Keys.Up)
        ex.SuppressKeyPress = true;
    }

    private void AmountInput4_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode == Keys.Return)
        this.Pay_Click(null, null);
      else if (ex.KeyCode == Keys.Down || ex.KeyCode == Keys.Up)
        ex.SuppressKeyPress = true;
    }

    private void AmountInput5_KeyDown(object sender, KeyEventArgs ex)
    {
      if (ex.KeyCode == Keys.Return)
        this.Pay_Click(null, null);
      else if (ex.KeyCode == Keys.Down || ex.KeyCode == Keys.Up)
        ex.SuppressKeyPress = true;
    }

    /// <summary>
    /// The selected customer's discount column sets the percent, and a missing value sets 0. This
    /// runs before the sync guard, so it also happens when the change came from luContMemberPerson.
    /// </summary>
    private void Customer_EditValueChanged(object sender, EventArgs e)
    {
      object columnValue = this.luContMember.GetColumnValue(q.bv(2020327497));
      this.ceDiscountPercent.Value = !FormPlugin.NULL.Contains(columnValue) ? Convert.ToDecimal(columnValue) : Decimal.Zero;
      // allowCustomerSync stops luContMember and luContMemberPerson from echoing changes back to
      // each other.
      if (!this.allowCustomerSync)
        return;
      this.allowCustomerSync = false;
      this.luContMemberPerson.EditValue = this.luContMember.EditValue;
      this.allowCustomerSync = true;
    }

    private void CustomerAlt_EditValueChanged(object sender, EventArgs e)
    {
      if (!this.allowCustomerSync)
        return;
      this.allowCustomerSync = false;
      this.luContMember.EditValue = this.luContMemberPerson.EditValue;
      this.allowCustomerSync = true;
    }

    private void FillCompanyFromCustomer1(object sender, EventArgs e)
    {
      // Runs only for IsPartner1 and an empty tbCompanyName. tbRegno is cleared first, so a
      // customer without a value in that column leaves it blank.
      if (!this.IsPartner1 || !(this.tbCompanyName.Text == string.Empty))
        return;
      this.tbRegno.EditValue = string.Empty;
      if (FormPlugin.NULL.Contains(this.luContMember.GetColumnValue(q.bv(2020327615))) || !(this.luContMember.GetColumnValue(q.bv(2020327615)).ToString().Trim() != string.Empty))
        return;
      // The customer's value in that column becomes the registration number, and LookupCompanyName
      // then fills tbCompanyName from it.
      this.tbRegno.EditValue = this.luContMember.GetColumnValue(q.bv(2020327615));
      this.LookupCompanyName(null, null);
    }

    private void FillCompanyFromCustomer2(object sender, EventArgs e)
    {
      if (!this.IsPartner1 || !(this.tbCompanyName.Text == string.Empty))
        return;
      this.tbRegno.EditValue = string.Empty;
      if (FormPlugin.NULL.Contains(this.luContMember.GetColumnValue(q.bv(2020327615))) || !(this.luContMember.GetColumnValue(q.bv(2020327615)).ToString().Trim() != string.Empty))
        return;
      this.tbRegno.EditValue = this.luContMember.GetColumnValue(q.bv(2020327615));
      this.LookupCompanyName(null, null);
    }

    private void ResetDiscountAmount(object sender, EventArgs ex)
    {
      // Sets only the amount. Whether the percent follows depends on the DiscountAmount_Changed
      // wiring and its guard.
      this.ceDiscountSum.Value = Decimal.Zero;
    }

    /// <summary>
    /// Runs a command with the given name, the current time and suulgats_id on conn. No transaction
    /// is attached, and any exception from execution is discarded, so the caller gets no sign of a
    /// failure.
    /// </summary>
    private void InsertDistrict(string DuuregNer, SqlConnection conn)
    {
      SqlCommand sqlCommand = new SqlCommand(q.bv(2020327595), conn);
      sqlCommand.Parameters.Add(q.bv(2020327618), SqlDbType.NVarChar, 1000).Value = DuuregNer;
      sqlCommand.Parameters.Add(q.bv(2020308485), SqlDbType.DateTime).Value = DateTime.Now;
      sqlCommand.Parameters.Add(q.bv(2020328249), SqlDbType.Int).Value = FormPlugin.DefaultSettings.suulgats_id;
      try
      {
        sqlCommand.ExecuteNonQuery();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Opens the OF account-code pair (the second code stays hidden after load) at the first
    /// code; chk_valid wants both or neither.
    /// </summary>
    private void ShowOFAccountCodes(object sender, EventArgs e)
    {
      this.tbOFAccountCode.Visible = true;
      this.lblClmOFAccountCode.Visible = true;
      this.tbClmOFAccountCode.Visible = true;
      this.tbOFAccountCode.Select();
      this.tbOFAccountCode.SelectAll();
    }

    private void SelectOFSum(object sender, EventArgs e)
    {
      this.ceOFSum.Select();
      this.ceOFSum.SelectAll();
    }

    /// <summary>
    /// What Pay_Click hands to the steps it runs through ShowLoading.
    /// </summary>
    private sealed class PaySteps
    {
      /// <summary>
      /// The form whose fields SaveSale reads and whose full_id it sets.
      /// </summary>
      public PMain form;
      /// <summary>
      /// Set by Pay_Click only when this click charged the terminal. It stays null for a reused
      /// row.
      /// </summary>
      public Transaction_Output eposTransaction;
      /// <summary>
      /// Pay_Click sets this to null before ShowLoading and reads it right after, so SaveSale must
      /// assign it.
      /// </summary>
      public Common_Output saveResult;

      /// <summary>
      /// Saves the sale and the grid's lines in one transaction, runs the full_id command on the
      /// new full_id and commits. saveResult is always set, its msg empty on success; on failure the
      /// transaction is rolled back and full_id is cleared.
      /// </summary>
      public void SaveSale()
      {
        // When no transaction can be started, saveResult already holds is_succeeded false and the
        // message for Pay_Click to show.
        this.saveResult = this.form.BeginTransactionWithRetry(this.form.Conn);
        if (!this.saveResult.is_succeeded)
          return;
        SqlTransaction transaction = (SqlTransaction) this.saveResult.data;
        try
        {
          SqlCommand command = new SqlCommand("Tulult_save_sale", this.form.Conn, transaction);
          command.CommandType = CommandType.StoredProcedure;
          command.Parameters.Add("@receipt_date", SqlDbType.DateTime).Value = this.form.dt_receiptdate.EditValue;
          command.Parameters.Add("@warehouse_id", SqlDbType.Int).Value = FormPlugin.DefaultSettings.active_warehouse_id;
          command.Parameters.Add("@user_id", SqlDbType.Int).Value = FormPlugin.UserID;
          // No selected customer is sent as DBNull instead of a value.
          command.Parameters.Add("@partner_id", SqlDbType.Int).Value = FormPlugin.NULL.Contains(this.form.luContMember.EditValue) ? (object) DBNull.Value : this.form.luContMember.EditValue;
          command.Parameters.Add("@full_sum", SqlDbType.Decimal).Value = this.form.ceLogFullSum.Value;
          command.Parameters.Add("@vat_sum", SqlDbType.Decimal).Value = this.form.ceLineDiscountSum.Value;
          command.Parameters.Add("@discount_sum", SqlDbType.Decimal).Value = this.form.ceDiscountSum.Value;
          command.Parameters.Add("@of_sum", SqlDbType.Decimal).Value = this.form.ceOFSum.Value;
          command.Parameters.Add("@cash_sum", SqlDbType.Decimal).Value = this.form.ceCashSum.Value;
          command.Parameters.Add("@cash_account_id", SqlDbType.Int).Value = this.form.bank_account_id;
          command.Parameters.Add("@card_sum", SqlDbType.Decimal).Value = this.form.ceCardSum.Value;
          // Sent as -1 when the sale has no card row.
          command.Parameters.Add("@pos_row_id", SqlDbType.Int).Value = this.form.epos_row_id;
          command.Parameters.Add("@qpay_sum", SqlDbType.Decimal).Value = this.form.ceQPaySum.Value;
          command.Parameters.Add("@qpay_row_id", SqlDbType.Int).Value = this.form.qpay_row_id;
          command.Parameters.Add("@digipay_row_id", SqlDbType.Int).Value = this.form.digipay_row_id;
          command.Parameters.Add("@transfer_sum", SqlDbType.Decimal).Value = this.form.ceTransferSum.Value;
          command.Parameters.Add("@transfer_account_id", SqlDbType.Int).Value = this.form.zengin_account_id;
          command.Parameters.Add("@credit_sum", SqlDbType.Decimal).Value = this.form.ceCreditSum.Value;
          command.Parameters.Add("@credit_account_id", SqlDbType.Int).Value = this.form.discount_account_id;
          command.Parameters.Add("@note", SqlDbType.NVarChar, 1000).Value = this.form.me1.Text;
          command.Parameters.Add("@note2", SqlDbType.NVarChar, 1000).Value = this.form.meNote2.Text;
          command.Parameters.Add("@regno", SqlDbType.NVarChar, 50).Value = this.form.tbRegno.Text.Trim();
          command.Parameters.Add("@company_name", SqlDbType.NVarChar, 200).Value = this.form.tbCompanyName.Text;
          // The first column of the first row is taken as the new sale id. A value Convert cannot
          // read throws, and the catch below rolls back.
          int newId = Convert.ToInt32(command.ExecuteScalar());
          command.Dispose();
          // Set before the lines are saved, because RunFullIdCommand below needs it inside the
          // same transaction.
          this.form.full_id = newId.ToString();
          // Each grid row is saved with three columns. The parameter names are built from the
          // column names, so the two must match.
          foreach (DataRow row in this.form.dt_grid.Rows)
          {
            command = new SqlCommand("Tulult_save_sale_line", this.form.Conn, transaction);
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.Add("@tulult_id", SqlDbType.Int).Value = newId;
            command.Parameters.Add("@" + q.bv(2020296291), SqlDbType.Decimal).Value = row[q.bv(2020296291)];
            command.Parameters.Add("@" + q.bv(2020296695), SqlDbType.Decimal).Value = row[q.bv(2020296695)];
            command.Parameters.Add("@" + q.bv(2020296628), SqlDbType.Decimal).Value = row[q.bv(2020296628)];
            command.ExecuteNonQuery();
            command.Dispose();
          }
          // On failure RunFullIdCommand has already rolled back and shown its error.
          if (!this.form.RunFullIdCommand(transaction, this.form.full_id))
          {
            this.form.full_id = string.Empty;
            this.saveResult.is_succeeded = false;
            this.saveResult.msg = "Төлбөр хадгалагдсангүй.";
            return;
          }
          // The commit comes only after the header, every line and the full_id command have
          // succeeded.
          transaction.Commit();
        }
        catch (Exception ex)
        {
          // SqlTransaction.Connection is null once the transaction has been committed or rolled
          // back, so a rollback is tried only while it is still pending. Errors from that rollback
          // are ignored.
          if (transaction.Connection != null)
          {
            try
            {
              transaction.Rollback();
            }
            catch
            {
            }
          }
          // Cleared so that no later step in Pay_Click uses the id of a sale that was not saved.
          this.form.full_id = string.Empty;
          this.saveResult.is_succeeded = false;
          this.saveResult.msg = ex.Message;
        }
      }

      public void SendToEHealth()
      {
        // Wraps the call in a parameterless method so it can be passed to ShowLoading as a
        // TheProcess.
        this.form.send_to_ebarimt(true);
      }
    }

    /// <summary>
    /// Carries the PaySteps of the current click into the loading step and carries the bill id back
    /// to Pay_Click.
    /// </summary>
    private sealed class VatBillLookup
    {
      public PaySteps paySteps;
      public string billId;

      /// <summary>
      /// The terminal's sale leaves its VAT data in vatDataResult; pa takes its billId, or stays
      /// empty when there is none.
      /// </summary>
      public void ReadBillId()
      {
        // Reset first, so a missing result or a null billId reads as empty, and Pay_Click treats
        // empty as no bill.
        this.billId = string.Empty;
        EBarimt_Staffs.VatDataResult vatData = EBarimt_Staffs.Actions.vatDataResult;
        if (vatData != null && vatData.billId != null)
          this.billId = vatData.billId;
      }
    }
  }
}
