/*
 * Drives the PMain payment form end to end and checks both the dialog result and what the save
 * wrote to Table_tulult and its related tables. Each test builds a form on Example.Sale(), and
 * Ui.ShowDialog runs the steps while the form is shown. Ui.Answering closes any message box or
 * dialog the form opens, and the test records what it saw. Raise calls Control's protected On*
 * handlers so that key presses, clicks and mouse drags can be simulated. Tests change static
 * settings on FormPlugin.DefaultSettings and the staff Actions classes, and Dispose puts some of
 * them back after every test.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginInterface;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    /// <summary>Pay, close without paying, late reason, card check, cancel label, drag.</summary>
    public class PMainPayTests : PluginTest, IDisposable
    {
        public PMainPayTests(Servers servers) : base(servers) { }

        /// <summary>
        /// xUnit disposes the test class instance after each test, so these statics go back to a
        /// known state before the next test runs.
        /// </summary>
        public void Dispose()
        {
            FormPlugin.DefaultSettings.nd_username = string.Empty;
            // The card terminal tests switch the POS API to epos, so it is returned to POSAPI_3
            // here.
            FormPlugin.DefaultSettings.posapi_Version = FormPlugin.DefaultSettings.POSAPI_VERSION.POSAPI_3;
            // The VAT test sets emd_receipt and leaves a vatDataResult holding a bill id, and both
            // are cleared so later saves do not see them.
            EMD_Staffs.Actions.emd_receipt = null;
            EBarimt_Staffs.Actions.vatDataResult = null;
        }

        static CalcEdit Edit(PMain f, string name) { return Ui.Get<CalcEdit>(f, name); }

        /// <summary>Raises a control's event as the user's key or mouse would.</summary>
        static void Raise(Control c, string on, EventArgs e)
        {
            // The lookup matches the exact runtime type of e, so a KeyEventArgs finds
            // OnKeyDown(KeyEventArgs) and EventArgs.Empty finds OnClick(EventArgs). If the type
            // does not match, GetMethod returns null and Invoke throws. Because the MethodInfo
            // call dispatches virtually, the control's own override of the handler is the one that
            // runs.
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// A Return key in a sum editor is what these tests use to trigger payment; a refused or
        /// declined attempt leaves the form open.
        /// </summary>
        static void Enter(Control c) { Raise(c, "OnKeyDown", new KeyEventArgs(Keys.Return)); }

        /// <summary>
        /// This only works after a save, because int.Parse throws on the empty full_id of an
        /// unsaved form. The column name is spliced into the SQL and comes only from the test
        /// constants.
        /// </summary>
        static object Sale(PMain f, string column) { return Scalar("SELECT " + column + " FROM Table_tulult WHERE id=@p0", int.Parse(f.full_id)); }

        [Fact]
        public void SaveMenuSavesTheSale()
        {
            // The example sale is due 30000: paying exactly that is accepted, while 10000 is
            // refused below.
            var form = new PMain { dt_grid = Example.Sale() };
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                Edit(form, "ceCashSum").Value = 30000m;
                Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItem2").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(30000m, Convert.ToDecimal(Sale(form, "cash_sum")));
            // The two rows of the example grid become two Table_tulult_line rows under the new
            // sale id.
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_tulult_line WHERE tulult_id=@p0", int.Parse(form.full_id))));
        }

        [Fact]
        public void BadInputIsRefusedWithItsMessageAndNothingSaved()
        {
            // The highest id is recorded first so that, after all six refusals, the test can show
            // that no sale row was inserted.
            object lastId = Scalar("SELECT MAX(id) FROM Table_tulult");
            var form = new PMain { dt_grid = Example.Sale() };
            Action<string, Action> refused = (msg, input) =>
            {
                // Every case starts from zero sums and today's receipt date, so each refusal comes
                // only from that case's own input.
                foreach (string f in new[] { "ceCashSum", "ceCardSum", "ceTransferSum", "ceCreditSum" }) Edit(form, f).Value = 0m;
                Ui.Get<DateEdit>(form, "dt_receiptdate").EditValue = DateTime.Now;
                messages.Clear();
                input();
                Enter(Edit(form, "ceCashSum"));
                // The captured message text holds the message key with a "q" in front of it.
                Assert.Contains(messages, m => m.Contains("q" + msg));
                // A refusal leaves full_id empty and DialogResult None, which keeps the form open
                // for the next case.
                Assert.Equal("", form.full_id);
                Assert.Equal(DialogResult.None, form.DialogResult);
            };
            Ui.ShowDialog(form, () =>
            {
                refused("2020295464", () => Edit(form, "ceCardSum").Value = 40000m);       // card above the due
                // Here cash minus transfer does reach the due, yet the negative transfer is still
                // refused.
                refused("2020295065", () => { Edit(form, "ceCashSum").Value = 40000m; Edit(form, "ceTransferSum").Value = -10000m; });
                refused("2020294704", () => Edit(form, "ceCashSum").Value = 10000m);       // paid below the due
                // Receipt dates three days ahead, one day ahead, and missing each produce their
                // own message.
                refused("2020295399", () => { Edit(form, "ceCashSum").Value = 30000m; Ui.Get<DateEdit>(form, "dt_receiptdate").EditValue = DateTime.Now.AddDays(3); });
                refused("2020303223", () => { Edit(form, "ceCashSum").Value = 30000m; Ui.Get<DateEdit>(form, "dt_receiptdate").EditValue = DateTime.Now.AddDays(1); });
                refused("2020296323", () => { Edit(form, "ceCashSum").Value = 30000m; Ui.Get<DateEdit>(form, "dt_receiptdate").EditValue = null; });
            });
            Assert.Equal(lastId, Scalar("SELECT MAX(id) FROM Table_tulult"));
        }

        [Fact]
        public void WithVatTheReceiptIsIssuedAndTheDiscountCardUpdated()
        {
            // With VAT on and an nd_username set, saving also issues the receipt into
            // vatDataResult.
            FormPlugin.DefaultSettings.is_enable_VAT = true;
            FormPlugin.DefaultSettings.nd_username = "nd-user";
            EMD_Staffs.Actions.emd_receipt = new EMD_Staffs.EMD_Receipt();
            // The card's niit_used count is read before the sale so the test can check the
            // increment afterwards.
            decimal used = Convert.ToDecimal(Scalar("SELECT niit_used FROM Table_tulult_cart WHERE code='CARD-1001'"));
            var form = new PMain { dt_grid = Example.Sale() };
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                Ui.Get<LookUpEdit>(form, "luContMember").EditValue = 2;
                Ui.Get<TextEdit>(form, "tbDiscountCard").Text = "CARD-1001";
                Ui.Get<SimpleButton>(form, "btnCheckDiscountCode").PerformClick();
                // 28500 is the 30000 due minus the 1500 discount that the card check applies, and
                // that discount is checked as discount_sum.
                Edit(form, "ceCashSum").Value = 28500m;
                Enter(Edit(form, "ceCashSum"));
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1500m, Convert.ToDecimal(Sale(form, "discount_sum")));
            // The issued bill id begins with the new sale's full_id.
            Assert.StartsWith(form.full_id, EBarimt_Staffs.Actions.vatDataResult.billId);
            // The save consumes the emd_receipt that was set up above and leaves it null.
            Assert.Null(EMD_Staffs.Actions.emd_receipt);
            Assert.Equal(used + 1, Convert.ToDecimal(Scalar("SELECT niit_used FROM Table_tulult_cart WHERE code='CARD-1001'")));
        }

        [Fact]
        public void CardTerminalDeclinesUnlessApproved()
        {
            FormPlugin.DefaultSettings.IsEPosConnected = true;
            FormPlugin.DefaultSettings.is_enable_VAT = true;
            FormPlugin.DefaultSettings.posapi_Version = FormPlugin.DefaultSettings.POSAPI_VERSION.epos;
            var form = new PMain { dt_grid = Example.Sale() };
            bool asked = false;
            DialogResult result = DialogResult.None;
            // asked is overwritten for each form the answerer sees, and any message box is
            // answered No. asked ending false shows that the last form answered was not a message
            // box.
            Ui.Answering(f => asked = Ui.IsMessageBox(f) && Ui.Close(f, DialogResult.No), () => result = Ui.ShowDialog(form, () =>
            {
                Edit(form, "ceCardSum").Value = 30000m;
                Enter(Edit(form, "ceCardSum"));
                // With TestApproves still false, the terminal declines, so nothing is saved and
                // full_id stays empty.
                Assert.Contains("Card terminal: declined.", messages);
                Assert.Equal("", form.full_id);
                EPos_Kanb_Staffs.FLoading.TestApproves = true;
                Enter(Edit(form, "ceCardSum"));
            }));
            Assert.False(asked);
            Assert.Equal(DialogResult.OK, result);
            // The sale's pos_row_id points to the terminal's Table_payment_service row, which
            // holds the full card amount.
            Assert.Equal(30000m, Convert.ToDecimal(Scalar("SELECT amount FROM Table_payment_service WHERE id=@p0 AND service='epos'", Sale(form, "pos_row_id"))));
        }

        [Fact]
        public void VoidOfAReusedTerminalRowIsToldAndTheSaleKept()
        {
            FormPlugin.DefaultSettings.IsEPosConnected = true;
            FormPlugin.DefaultSettings.is_enable_VAT = true;
            FormPlugin.DefaultSettings.posapi_Version = FormPlugin.DefaultSettings.POSAPI_VERSION.epos;
            // This adds an earlier unvoided epos row for the same 30000 with an empty full_id,
            // which the form then offers to reuse. SCOPE_IDENTITY returns the new row id.
            object row = Scalar("INSERT INTO Table_payment_service (service, amount, ref_no, full_id, is_void, d) VALUES ('epos', 30000, 'EPOS-EARLIER', '', 0, GETDATE()); SELECT SCOPE_IDENTITY()");
            int boxes = 0;
            var form = new PMain { dt_grid = Example.Sale() };
            DialogResult result = DialogResult.None;
            // Reuse the earlier row (Yes); no VAT bill id, so void it (No); the void is refused.
            Ui.Answering(f => Ui.IsMessageBox(f) && Ui.Close(f, boxes++ == 0 ? DialogResult.Yes : DialogResult.No), () => result = Ui.ShowDialog(form, () =>
            {
                Edit(form, "ceCardSum").Value = 30000m;
                Enter(Edit(form, "ceCardSum"));
            }));
            Assert.Equal(DialogResult.OK, result);
            // Three boxes appear: the reuse question, the void question, and the notice that the
            // void was refused.
            Assert.Equal(3, boxes);
            Assert.Equal(Convert.ToInt64(row), Convert.ToInt64(Sale(form, "pos_row_id")));
            // The reused row stays unvoided, and the sale keeps it as its pos_row_id.
            Assert.False(Convert.ToBoolean(Scalar("SELECT is_void FROM Table_payment_service WHERE id=@p0", row)));
        }

        [Fact]
        public void EHealthSendReachesTheServiceAndFlagsTheLines()
        {
            // The new sale is expected to take MAX(id) + 1, and the assertion on full_id below
            // confirms it.
            string next = Convert.ToString(Scalar("SELECT COALESCE(MAX(id), 0) + 1 FROM Table_tulult"));
            // The patient rows are pointed at that future full_id and every out-list line is
            // marked unsent, so the save finds lines to send.
            Scalar("UPDATE Table_patient_id SET full_id=@p0; UPDATE Table_patient_history SET patient_id=@p0; UPDATE Table_out_list SET is_ehealth_send=0; UPDATE Table_out_list_archive SET is_ehealth_send=0", next);
            // The fake service's request count before the sale is kept so the test can pick out
            // the new requests by index.
            int received = servers.EHealth.Received.Count;
            var form = new PMain { dt_grid = Example.Sale(), ehealth_jor_key = "EJ-77" };
            Ui.ShowDialog(form, () =>
            {
                Edit(form, "ceCashSum").Value = 30000m;
                Enter(Edit(form, "ceCashSum"));
            });
            Assert.Equal(next, form.full_id);
            Assert.Equal(received + 1, servers.EHealth.Received.Count);
            Assert.Contains("EJ-77", servers.EHealth.Received[received]);
            // After the send, no line of patient history 1 is still unflagged.
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_out_list WHERE patient_history_id=1 AND is_ehealth_send=0")));
            Assert.Contains("8650000000035", servers.EHealth.Received[received]);
            // A second send_to_ebarimt(false) call still succeeds, but lines already flagged are
            // not sent again, so no barcode appears in the new request.
            Assert.True((bool)Ui.Call(form, "send_to_ebarimt", false));   // sent again: nothing already sent goes twice
            Assert.DoesNotContain("barcode", servers.EHealth.Received[received + 1]);
            // A wrong stored token makes the service answer 401, and send_to_ebarimt returns
            // false. The finally block restores the token for the other tests.
            Scalar("UPDATE Table_role_3 SET ehealth_get_staffs='wrong' WHERE id=1");
            try
            {
                Assert.False((bool)Ui.Call(form, "send_to_ebarimt", false));
                Assert.Contains(messages, m => m.Contains("401"));
            }
            finally { Scalar("UPDATE Table_role_3 SET ehealth_get_staffs='ehealth-token-1' WHERE id=1"); }
        }

        [Fact]
        public void CloseWithoutPayingIsLogged()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            // With no steps given, the form is closed without paying, and a "cancel" row is logged
            // under its guid_qpay.
            Assert.Equal(DialogResult.None, Ui.ShowDialog(form));   // closed by the user, not made OK
            Assert.Equal("cancel", Scalar("SELECT kind FROM Table_tulult_log WHERE guid=@p0", form.guid_qpay));
        }

        [Fact]
        public void CloseWithAFullIdCountsAsOkAndIsNotLogged()
        {
            // A preset full_id makes a plain close count as OK, and no log row is written for that
            // guid.
            var form = new PMain { dt_grid = Example.Sale(), full_id = "9999", guid_qpay = Guid.NewGuid().ToString() };
            Assert.Equal(DialogResult.OK, Ui.ShowDialog(form));
            Assert.Null(Scalar("SELECT kind FROM Table_tulult_log WHERE guid=@p0", form.guid_qpay));
        }

        [Fact]
        public void LateReceiptReasonShowsOnTheButton()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            string module = null;
            // ModuleAnswer stands in for the external module call: it records the module name and
            // returns success with a reason text.
            FormPlugin.ModuleAnswer = (m, p) => { module = m; return new object[] { true, "traffic" }; };
            Ui.ShowDialog(form, () => Ui.Get<SimpleButton>(form, "btnCalcBarimt").PerformClick());
            Assert.Equal("fqpay.dll", module);
            Assert.Contains("traffic", Ui.Get<SimpleButton>(form, "btnCalcBarimt").Text);

            // When the module returns null, a message box is shown instead, and the answerer
            // records it.
            FormPlugin.ModuleAnswer = (m, p) => null;
            bool told = false;
            form = new PMain { dt_grid = Example.Sale() };
            Ui.Answering(f => told = Ui.IsMessageBox(f) && Ui.Close(f, DialogResult.OK),
                () => Ui.ShowDialog(form, () => Ui.Get<SimpleButton>(form, "btnCalcBarimt").PerformClick()));
            Assert.True(told);
        }

        [Fact]
        public void CardCheckCancelLabelAndDragging()
        {
            FormPlugin.DefaultSettings.IsEPosConnected = true;
            var form = new PMain { dt_grid = Example.Sale() };
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                var check = Ui.Get<SimpleButton>(form, "labelAttention");
                // labelAttention runs the card check, and it contacts the terminal only when the
                // sale has a full_id.
                check.PerformClick();                      // no full_id: the terminal is not opened
                Assert.DoesNotContain("Card terminal: declined.", messages);
                form.full_id = "9999";
                check.PerformClick();
                Assert.Contains("Card terminal: declined.", messages);
                // full_id is cleared again so the cancel below gives Cancel, because a close with
                // a full_id counts as OK.
                form.full_id = "";

                var label = Ui.Get<Label>(form, "label1");
                int left = form.Left, top = form.Top;
                // The press at (10,10) and the move to (30,25) shift the form by (20,15). After
                // the button is released, the move with no button pressed does not shift it.
                Raise(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
                Raise(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));
                Raise(label, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
                Assert.Equal(left + 20, form.Left);
                Assert.Equal(top + 15, form.Top);

                // Clicking labelControl18 sets the form's DialogResult to Cancel.
                Raise(Ui.Get<LabelControl>(form, "labelControl18"), "OnClick", EventArgs.Empty);
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            });
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
