/*
 * Checks how the PMain sale form totals what is due, paid and returned as amounts, deductions,
 * discount cards and accounts are entered. Every test opens the form on Example.Sale(), whose due
 * starts at 30000, and sets named CalcEdits or clicks buttons inside Ui.ShowDialog. It reads
 * tbTuluhDun, tbTulsunDun and tbHariult back through Totals. Dialogs the form opens are answered
 * by callbacks given to Ui.Answering: PickCard handles the card list and password, and
 * ChooseAccount handles FChooseAccount. Card ids are looked up by code, so the tests do not depend
 * on identity values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginForms;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    public class PMainAmountsTests : PluginTest
    {
        public PMainAmountsTests(Servers servers) : base(servers) { }

        static CalcEdit E(PMain f, string name) { return Ui.Get<CalcEdit>(f, name); }
        static SimpleButton B(Form f, string name) { return Ui.Get<SimpleButton>(f, name); }

        /// <summary>
        /// Compares the three totals as one array, so a failure shows all of them; change is paid
        /// minus due, for example 35000 - 30000 = 5000.
        /// </summary>
        static void Totals(PMain f, decimal due, decimal paid, decimal change)
        {
            Assert.Equal(new[] { due, paid, change }, new[] { f.tbTuluhDun.Value, f.tbTulsunDun.Value, f.tbHariult.Value });
        }

        /// <summary>
        /// Reads the card's database id by its code, so assertions compare against the same id the
        /// form stores in cart_id.
        /// </summary>
        static int CardId(string code)
        {
            return Convert.ToInt32(Scalar("SELECT kart_id FROM Table_tulult_cart WHERE code=@p0", code));
        }

        /// <summary>CARD-1001 focused in the card list and OK, then the password typed and OK; a
        /// refused password is cancelled.</summary>
        static bool PickCard(Form f, string password)
        {
            // Returning true marks the form as answered; any form other than the card list or the
            // password dialog returns false.
            if (f is FTulbur_DiscountCart)
            {
                var grid = Ui.Get<DataGridView>(f, "gcCarts");
                foreach (DataGridViewRow r in grid.Rows)
                    if (Equals(((DataRowView)r.DataBoundItem)["code"], "CARD-1001")) grid.CurrentCell = r.Cells[0];
                B(f, "btnOk").PerformClick();
                return true;
            }
            if (!(f is FCartPassword)) return false;
            Ui.Get<TextEdit>(f, "tePassword").Text = password;
            B(f, "btnOk").PerformClick();
            // A refused password leaves the dialog open, so it is closed with Cancel to let the
            // test continue.
            if (f.DialogResult != DialogResult.OK) Ui.Close(f, DialogResult.Cancel);
            return true;
        }

        [Fact]
        public void TypedCashRecomputesDuePaidAndChange()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                // Setting Text rather than Value checks that typed input also recomputes the
                // totals.
                E(form, "ceCashSum").Text = "35000";
                Totals(form, 30000m, 35000m, 5000m);
            });
        }

        [Fact]
        public void EveryAmountAndDeductionCountsAndTheHintShows()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                // field, value typed, then due and paid
                var steps = new[]
                {
                    Tuple.Create("ceLineDiscountSum", 1000m, 29000m, 0m), Tuple.Create("ceDiscountSum", 2000m, 27000m, 0m),
                    Tuple.Create("ceOFSum", 500m, 26500m, 0m), Tuple.Create("ceCardSum", 5000m, 26500m, 5000m),
                    Tuple.Create("ceQPaySum", 3000m, 26500m, 8000m), Tuple.Create("ceTransferSum", 4000m, 26500m, 12000m),
                    Tuple.Create("ceCreditSum", 5000m, 26500m, 17000m), Tuple.Create("ceLogFullSum", 31000m, 27500m, 17000m),
                };
                // Each step keeps the earlier values, so the totals build up. The deductions of
                // 1000, 2000 and 500 bring the due to 26500, and the four payments add up to 17000
                // paid. Setting ceLogFullSum to 31000 makes the due 31000 - 3500 = 27500.
                foreach (var s in steps)
                {
                    E(form, s.Item1).Value = s.Item2;
                    Totals(form, s.Item3, s.Item4, s.Item4 - s.Item3);
                }
                // simpleButton1 shows exactly one message, which also proves the earlier steps
                // showed none.
                B(form, "simpleButton1").PerformClick();
                Assert.Single(messages);
            });
        }

        [Fact]
        public void DiscountAmountAndPercentFollowEachOther()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                CalcEdit amount = E(form, "ceDiscountSum"), percent = E(form, "ceDiscountPercent");
                // 10 percent of 30000 gives 3000 off and 27000 due. Typing 4500 back gives 4500 /
                // 30000 = 15 percent and 25500 due.
                percent.Value = 10m;
                Assert.Equal(3000m, amount.Value);
                Assert.Equal(27000m, form.tbTuluhDun.Value);
                amount.Value = 4500m;
                Assert.Equal(15m, percent.Value);
                Assert.Equal(25500m, form.tbTuluhDun.Value);
                percent.Value = 0.00375m;                      // 1.125: rounds to even
                Assert.Equal(1.12m, amount.Value);
                E(form, "ceLogFullSum").Value = 0m;            // no base: percent 0, no division
                amount.Value = 100m;
                Assert.Equal(0m, percent.Value);
                // With no base, the 100 discount alone makes the due -100 and the change 100.
                Totals(form, -100m, 0m, 100m);
            });
        }

        [Fact]
        public void PickedCardWithItsPasswordGivesItsDiscount()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                // A customer is set first, because without one the card button only shows a
                // message.
                Ui.Get<LookUpEdit>(form, "luContMember").EditValue = 2;
                // simpleButton3 opens the card list and then the password dialog; PickCard answers
                // both, choosing CARD-1001 with password 1234.
                Ui.Answering(f => PickCard(f, "1234"), () => B(form, "simpleButton3").PerformClick());
                Assert.Equal(CardId("CARD-1001"), Ui.Get<int>(form, "cart_id"));
                Assert.Equal("CARD-1001", Ui.Get<TextEdit>(form, "tbDiscountCard").Text);
                // The card takes 1500 off 30000, leaving 28500 due, and shows no message.
                Assert.Equal(1500m, E(form, "ceDiscountSum").Value);
                Assert.Equal(28500m, form.tbTuluhDun.Value);
                Assert.Empty(messages);
            });
        }

        [Fact]
        public void CardNeedsACustomerAndItsPasswordChecksByCodeCapsAndClears()
        {
            DataTable sale = Example.Sale();
            // Removing the second line and setting the first to 2000 by 1 leaves a one-line sale,
            // small enough for the card's 1500 to hit the cap.
            sale.Rows.RemoveAt(1);
            sale.Rows[0][0] = 2000m;
            sale.Rows[0][1] = 1m;                              // total 2000: half is 1000
            var form = new PMain { dt_grid = sale };
            Ui.ShowDialog(form, () =>
            {
                var customer = Ui.Get<LookUpEdit>(form, "luContMember");
                var code = Ui.Get<TextEdit>(form, "tbDiscountCard");
                CalcEdit amount = E(form, "ceDiscountSum");
                SimpleButton pick = B(form, "simpleButton3"), check = B(form, "btnCheckDiscountCode");

                pick.PerformClick();                           // no customer: a message, no list
                Assert.Single(messages);

                customer.EditValue = 2;                        // 10 %: 200
                Ui.Answering(f => PickCard(f, "9999"), () => pick.PerformClick());
                Assert.Equal(2, messages.Count);               // wrong password: no card
                // cart_id stays -1 when no card is taken, while the customer's own 200 remains in
                // the amount.
                Assert.Equal(-1, Ui.Get<int>(form, "cart_id"));
                Assert.Equal(200m, amount.Value);

                code.Text = "NO-SUCH";
                // Enter in the code field looks the code up; an unknown code adds a message that
                // names it.
                Ui.Call(code, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Contains("NO-SUCH", messages.Last());

                code.Text = "CARD-2002";                       // another customer's card: asks
                int asked = 0;
                // The handler counts message boxes and answers No, so the other customer's card is
                // refused and cart_id stays -1.
                Ui.Answering(f => Ui.IsMessageBox(f) && ++asked > 0 && Ui.Close(f, DialogResult.No), () => check.PerformClick());
                Assert.Equal(1, asked);
                Assert.Equal(-1, Ui.Get<int>(form, "cart_id"));
                // Answering Yes takes the card and locks the code field, the amount and the check
                // button.
                Ui.Answering(f => Ui.IsMessageBox(f) && ++asked > 0 && Ui.Close(f, DialogResult.Yes), () => check.PerformClick());
                Assert.Equal(2, asked);
                Assert.Equal(CardId("CARD-2002"), Ui.Get<int>(form, "cart_id"));
                Assert.True(code.Properties.ReadOnly && amount.Properties.ReadOnly && !check.Enabled);

                B(form, "simpleButton4").PerformClick();       // clear
                Assert.Equal(-1, Ui.Get<int>(form, "cart_id"));
                Assert.Equal(0m, amount.Value);
                Assert.Equal("", code.Text);
                // Clearing undoes the lock as well as the card, the amount and the code.
                Assert.False(code.Properties.ReadOnly || amount.Properties.ReadOnly || !check.Enabled);

                customer.EditValue = 2;                        // own card by code: 1500 capped at 1000
                code.Text = "CARD-1001";
                check.PerformClick();
                Assert.Equal(CardId("CARD-1001"), Ui.Get<int>(form, "cart_id"));
                Assert.Equal(1000m, amount.Value);
                Assert.Equal(1000m, form.tbTuluhDun.Value);
                // The count is still 3 from the earlier steps, so the two confirmations and the
                // capped own-card check add no message.
                Assert.Equal(3, messages.Count);
            });
        }

        /// <summary>Clicks the account button, answering FChooseAccount with its first account (or
        /// Cancel); returns the id the dialog preselected and the id it handed back.</summary>
        static int[] ChooseAccount(PMain form, string button, bool ok)
        {
            int[] ids = { 0, 0 };
            Ui.Answering(f =>
            {
                var a = f as FChooseAccount;
                if (a == null) return false;
                // ids[0] is the account the dialog offers on opening, read before anything is
                // chosen.
                ids[0] = a.choose_account_id;
                // The first account is selected only on OK; Cancel leaves the selection as the
                // dialog offered it.
                if (ok) a.bteAccount.SelectedIndex = 0;
                (ok ? a.AcceptButton : a.CancelButton).PerformClick();
                // _choosed_id is read after the click, so it reports what the dialog handed back.
                ids[1] = a.bteAccount._choosed_id;
                return true;
            }, () => B(form, button).PerformClick());
            return ids;
        }

        /// <summary>
        /// The light green an account button takes once an account is chosen; cancelling the dialog
        /// returns it to Color.Empty.
        /// </summary>
        static readonly Color Green = Color.FromArgb(192, 255, 192);

        [Fact]
        public void ChosenAccountIsKeptAndTakesTheRemainder()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                // On a fresh form ceCashSum is empty, so choosing the account moves the full 30000
                // into it.
                int id = ChooseAccount(form, "btnAccountTails", true)[1];
                Assert.True(id > 0);
                Assert.Equal(id, Ui.Get<int>(form, "bank_account_id"));
                Assert.Equal(30000m, E(form, "ceCashSum").Value);
                Assert.Equal(Green, B(form, "btnAccountTails").Appearance.BackColor);
            });
        }

        [Fact]
        public void EachAccountButtonChoosesOrCancels()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            Ui.ShowDialog(form, () =>
            {
                // Cash and credit are filled first, so two buttons meet a filled field and one
                // meets an empty field.
                E(form, "ceCashSum").Value = 5000m;
                E(form, "ceCreditSum").Value = 1000m;
                // button, its account id, its amount field and the amount after the choice
                var buttons = new[]
                {
                    Tuple.Create("btnAccountTails", "bank_account_id", "ceCashSum", 5000m),      // not empty: kept
                    Tuple.Create("btnAccountStyree", "zengin_account_id", "ceTransferSum", 24000m), // empty: the remainder
                    Tuple.Create("btnCardAccountTails", "discount_account_id", "ceCreditSum", 1000m),
                };
                // The empty transfer field takes the rest: 30000 - 5000 - 1000 = 24000. The filled
                // fields keep their amounts.
                foreach (var b in buttons)
                {
                    int id = ChooseAccount(form, b.Item1, true)[1];
                    Assert.True(id > 0, b.Item1);
                    Assert.Equal(id, Ui.Get<int>(form, b.Item2));
                    Assert.Equal(b.Item4, E(form, b.Item3).Value);
                    Assert.Equal(Green, B(form, b.Item1).Appearance.BackColor);

                    // Cancel reopens the dialog on the kept account and keeps the id, but the
                    // button loses its green.
                    int[] again = ChooseAccount(form, b.Item1, false);
                    Assert.Equal(id, again[0]);                    // offered the kept account
                    Assert.Equal(id, Ui.Get<int>(form, b.Item2));
                    Assert.Equal(Color.Empty, B(form, b.Item1).Appearance.BackColor);
                }
                // 5000 + 24000 + 1000 covers the 30000 due exactly, so the change is 0.
                Totals(form, 30000m, 30000m, 0m);
            });
        }
    }
}
