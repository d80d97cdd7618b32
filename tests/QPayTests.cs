/*
 * Tests PMain's QPay payment paths: paying by a request, setting up a merchant for the PC, linking
 * an account, and choosing a wallet. Show opens the form under an answerer that counts and closes
 * message boxes, presses the button named by wallet in FQPayOption, and keeps and cancels the
 * account-linking dialog. boxes, wallet and linking are fields shared by the answerer and the test
 * body, and xUnit creates a fresh instance for each test, so they start at zero and null.
 * WithMerchant optionally adds a merchant row for PC-001 and always deletes the rows for that PC
 * afterwards. UQPay.TestPays and Digipay_Staffs.FLoading.TestPays make the payment paths report
 * paid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using FQPay_staffs;
using PluginInterface;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    public class QPayTests : PluginTest
    {
        public QPayTests(Servers servers) : base(servers) { }

        /// <summary>
        /// This counts every message box the answerer closed with OK, and a test resets it to start
        /// a new count.
        /// </summary>
        int boxes;
        string wallet;   // the FQPayOption button to press; null cancels
        /// <summary>
        /// The linking dialog is kept here so the test can check its isEditable flag after the form
        /// closes.
        /// </summary>
        FQPayHolbuulahHuselt linking;

        /// <summary>Shows PMain on the example sale; message boxes are counted and closed, the
        /// wallet choice is answered with `wallet`, the account-linking dialog is kept and closed.</summary>
        DialogResult Show(PMain form, Action steps)
        {
            DialogResult result = DialogResult.None;
            Ui.Answering(f =>
            {
                if (Ui.IsMessageBox(f)) { boxes++; return Ui.Close(f, DialogResult.OK); }
                if (f is FQPayOption)
                {
                    // A null wallet cancels the choice, and otherwise the named option button is
                    // pressed, which lets FQPayOption close itself.
                    if (wallet == null) return Ui.Close(f, DialogResult.Cancel);
                    Ui.Get<SimpleButton>(f, wallet).PerformClick();
                    return true;
                }
                // Returning false leaves any other form unanswered.
                if (!(f is FQPayHolbuulahHuselt)) return false;
                linking = (FQPayHolbuulahHuselt)f;
                return Ui.Close(f, DialogResult.Cancel);
            }, () => result = Ui.ShowDialog(form, steps));
            return result;
        }

        /// <summary>Runs the body with a QPay merchant for this PC (when asked).</summary>
        static void WithMerchant(bool merchant, Action body)
        {
            if (merchant) Scalar("INSERT INTO Table_qpay_merchant (merchant_id, warehouse_id, which_pc, mcc_code, name) VALUES (1, 1, 'PC-001', '5912', 'td')");
            try { body(); }
            finally { Scalar("DELETE FROM Table_qpay_merchant WHERE which_pc = 'PC-001'"); }
        }

        static decimal Saved(PMain form, string column)
        {
            // int.Parse throws on an empty full_id, so this is used only after the sale has been
            // saved.
            return Convert.ToDecimal(Scalar("SELECT " + column + " FROM Table_tulult WHERE id = @p0", int.Parse(form.full_id)));
        }

        [Fact]
        public void PaidQPayRequestPaysTheSale()
        {
            WithMerchant(true, () =>
            {
                // With TestPays set, the request made by btnQpayLong_Click is reported paid, and
                // the sale is saved with a result of OK.
                UQPay.TestPays = true;
                var form = new PMain { dt_grid = Example.Sale() };
                DialogResult result = Show(form, () =>
                {
                    Assert.True(Ui.Get<SimpleButton>(form, "btnQpayLong").Visible);
                    Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 30000m;
                    Ui.Call(form, "btnQpayLong_Click");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(30000m, Saved(form, "qpay_sum"));
                // Once paid, the QPay amount can no longer be edited.
                Assert.True(Ui.Get<CalcEdit>(form, "ceQPaySum").Properties.ReadOnly);
            });
        }

        [Fact]
        public void MerchantSetUpPerPcAndAccountLinking()
        {
            WithMerchant(false, () =>
            {
                var form = new PMain { dt_grid = Example.Sale() };
                Show(form, () =>
                {
                    Assert.True(Ui.Get<SimpleButton>(form, "btnQpayHaaliga").Visible);
                    // Without a merchant for this PC, only btnQpayHaaliga is offered, and the form
                    // is not ready for QPay.
                    Assert.False(Ui.Get<SimpleButton>(form, "btnQpayAccountBuurtgul").Visible || Ui.Get<bool>(form, "isQPayReady"));
                    Ui.Get<SimpleButton>(form, "btnQpayHaaliga").PerformClick();   // a merchant is activated for this PC
                    Assert.False(Ui.Get<SimpleButton>(form, "btnQpayHaaliga").Visible);
                    Assert.True(Ui.Get<SimpleButton>(form, "btnQpayLong").Visible && Ui.Get<bool>(form, "isQPayReady"));
                    Assert.False(Ui.Get<CalcEdit>(form, "ceQPaySum").Properties.ReadOnly);
                });
            });
            // No merchant and no active account: the account button opens the linking dialog, editable.
            Scalar("UPDATE Table_qpay_merchant_account SET is_active = NULL WHERE is_active = 1");
            try
            {
                var form = new PMain { dt_grid = Example.Sale() };
                Show(form, () =>
                {
                    Assert.True(Ui.Get<SimpleButton>(form, "btnQpayAccountBuurtgul").Visible && !Ui.Get<SimpleButton>(form, "btnQpayHaaliga").Visible);
                    Ui.Get<SimpleButton>(form, "btnQpayAccountBuurtgul").PerformClick();
                });
                // In this case the linking dialog opens with isEditable true.
                Assert.True(linking.isEditable);
            }
            finally { Scalar("UPDATE Table_qpay_merchant_account SET is_active = 1 WHERE is_active IS NULL"); }
        }

        [Fact]
        public void UnpaidRequestSavesNothingAndPayGoesThroughTheRequest()
        {
            WithMerchant(true, () =>
            {
                var form = new PMain { dt_grid = Example.Sale() };
                UQPay qpay = null;
                Show(form, () =>
                {
                    qpay = Ui.Get<UQPay>(form, "digipayment");
                    Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 30000m;
                    string token = FormPlugin.orion_token;
                    // With an empty orion_token, Pay_Click tries QPay first and fails to sign in.
                    // One box is shown, no request is made, and the status stays INIT.
                    FormPlugin.orion_token = string.Empty;
                    Ui.Call(form, "Pay_Click");   // asks QPay first: not signed in, told, no request
                    Assert.Equal(1, boxes);
                    Assert.Equal(UQPay.QPay_Status.INIT, qpay.Current_Status);
                    FormPlugin.orion_token = token;
                    Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 0m;
                    // A zero amount focuses the amount field and makes no request.
                    Ui.Call(form, "btnQpayLong_Click");   // no amount: the field is chosen, no request
                    Assert.Equal(UQPay.QPay_Status.INIT, qpay.Current_Status);
                    Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 30000m;
                    Ui.Call(form, "btnQpayLong_Click");
                    Assert.True(qpay.Visible && !Ui.Get<SimpleButton>(form, "btnQpayLong").Visible);
                    // Without TestPays, the request stays Not_Paid, UQPay is shown in place of
                    // btnQpayLong, and nothing is saved.
                    Assert.Equal(UQPay.QPay_Status.Not_Paid, qpay.Current_Status);
                });
                Assert.False(qpay.is_paid);
                Assert.Equal(string.Empty, form.full_id);

                // Pay with the QPay amount unsettled asks QPay first; paid, the sale is saved once.
                UQPay.TestPays = true;
                boxes = 0;
                form = new PMain { dt_grid = Example.Sale() };
                DialogResult result = Show(form, () =>
                {
                    Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 30000m;
                    // Pay_Click with an unsettled QPay amount asks QPay first, and once paid the
                    // sale is saved.
                    Ui.Call(form, "Pay_Click");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(1, boxes);
                int row = Ui.Get<int>(form, "qpay_row_id");
                // Exactly one sale row refers to the QPay request, so the sale was not saved
                // twice.
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Table_tulult WHERE qpay_row_id = @p0", row)));
            });
        }

        [Fact]
        public void WalletChoiceAndDigiPay()
        {
            // This flag on PC-001's device row is set for this test and cleared in the finally
            // block.
            Scalar("UPDATE Table_device SET q2020309498 = 1 WHERE which_pc = 'PC-001'");
            try
            {
                WithMerchant(true, () =>
                {
                    var form = new PMain { dt_grid = Example.Sale() };
                    DialogResult result = Show(form, () =>
                    {
                        var qpay = Ui.Get<UQPay>(form, "digipayment");
                        Ui.Get<CalcEdit>(form, "ceQPaySum").Value = 30000m;
                        Ui.Get<SimpleButton>(form, "btnWalletChoice").PerformClick();
                        // btnWalletChoice leaves qPayOption at None and UQPay hidden until a
                        // wallet is chosen.
                        Assert.Equal(FQPayOption.QPayOptions.None, Ui.Get<FQPayOption.QPayOptions>(form, "qPayOption"));
                        Assert.False(qpay.Visible);
                        wallet = "btnQPay";
                        // Choosing btnQPay makes a QPay request, which stays Not_Paid.
                        Ui.Call(form, "btnNegTSelectWay_Click");
                        Assert.Equal(UQPay.QPay_Status.Not_Paid, qpay.Current_Status);
                        wallet = "btnDigiPay";   // declined: the open QPay request is stopped, nothing paid
                        Ui.Call(form, "btnNegTSelectWay_Click");
                        Assert.True(!qpay.Visible && qpay.Current_Status == UQPay.QPay_Status.INIT);
                        // digipay_row_id stays -1 while the wallet payment is declined, and no
                        // sale is saved.
                        Assert.Equal(-1, Ui.Get<int>(form, "digipay_row_id"));
                        Assert.Equal(string.Empty, form.full_id);
                        Digipay_Staffs.FLoading.TestPays = true;
                        Ui.Call(form, "btnNegTSelectWay_Click");
                    });
                    Assert.Equal(DialogResult.OK, result);
                    // The saved sale's digipay_row_id matches the row the form recorded.
                    Assert.Equal(Ui.Get<int>(form, "digipay_row_id"), Saved(form, "digipay_row_id"));
                });
            }
            finally { Scalar("UPDATE Table_device SET q2020309498 = 0 WHERE which_pc = 'PC-001'"); }
        }
    }
}
