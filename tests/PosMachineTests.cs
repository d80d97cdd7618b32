/*
 * Tests FChoosePosMachine, the dialog that splits a card amount over several payment terminals. It
 * is tested on its own, with terminals loaded for a warehouse through Conn or passed as a JSON
 * paramList, and when opened from PMain's btnSalesTypeValues. Editors named value1, value2 and so
 * on hold one amount per terminal, and value0 shows their total. Split answers an open split
 * dialog by filling the editors in order from value1 and pressing btnOk. It returns false for any
 * other form, so Ui.Answering leaves those forms to the form's own handling.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PluginInterface;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    public class PosMachineTests : PluginTest
    {
        public PosMachineTests(Servers servers) : base(servers) { }

        /// <summary>
        /// Index 0 is the total editor, and indexes from 1 up are the per-terminal amounts.
        /// </summary>
        static CalcEdit Value(Form f, int i) { return Ui.Get<CalcEdit>(f, "value" + i); }

        static CalcEdit Card(PMain f) { return Ui.Get<CalcEdit>(f, "ceCardSum"); }

        static bool Split(Form f, params decimal[] amounts)
        {
            if (!(f is FChoosePosMachine)) return false;
            for (int i = 0; i < amounts.Length; i++) Value(f, i + 1).Value = amounts[i];
            Ui.Get<SimpleButton>(f, "btnOk").PerformClick();
            return true;
        }

        [Fact]
        public void SplitsOverTheWarehouseTerminals()
        {
            // Warehouse 1 has three terminals, with ids 101, 102 and 103.
            var form = new FChoosePosMachine { Conn = FormPlugin.SharedConn, warehouse_id = 1 };
            string names = null;
            string editors = null;
            decimal total = 0;
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                // Each terminal label is rendered as its visibility followed by its text, so the
                // three labels can be compared in one string.
                names = string.Join("|", new[] { "lpos1", "lpos11", "lpos21" }.Select(n => { var l = Ui.Get<LabelControl>(form, n); return l.Visible + l.Text; }));
                // Only as many amount editors are shown as there are terminals, so three terminals
                // give "1110".
                editors = string.Concat(Enumerable.Range(1, 4).Select(i => Value(form, i).Visible ? "1" : "0"));
                Value(form, 1).Value = 10000m;
                Value(form, 3).Value = 2500.50m;
                // The total is the sum of the filled editors: 10000 + 2500.50 = 12500.50.
                total = Value(form, 0).Value;
                Ui.Get<SimpleButton>(form, "btnOk").PerformClick();
            });
            Assert.Equal("TrueХаан банк|TrueГоломт|TrueХХБ", names);
            Assert.Equal("1110", editors);
            Assert.Equal(12500.50m, total);
            Assert.Equal(DialogResult.OK, result);
            // dt_pos_values keeps one row per terminal in order, and the untouched terminal 102
            // gets 0.
            Assert.Equal(new object[] { 101, 10000m, 102, 0m, 103, 2500.50m },
                form.dt_pos_values.Rows.Cast<DataRow>().SelectMany(r => new[] { r["pos_machine_id"], r["amt"] }));
        }

        [Fact]
        public void JsonSplitRefusesANegativeAmountAndComesBackAsJson()
        {
            // A JSON paramList takes the place of the database list. Its two shares are 102 for
            // 5000 and 201 for 0.
            var form = new FChoosePosMachine { Conn = FormPlugin.SharedConn, warehouse_id = 1,
                paramList = new object[] { "{\"shares\":[{\"pos_machine_id\":102,\"name\":\"Голомт\",\"amt\":5000},{\"pos_machine_id\":201,\"name\":\"B\",\"amt\":0}]}" } };
            string shown = null;
            DialogResult refused = DialogResult.None;
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                // The second terminal's name sits in lpos11, value1 starts at the first share's
                // 5000, and value3 is hidden when there are only two shares.
                shown = Ui.Get<LabelControl>(form, "lpos11").Text + Value(form, 1).Value + Value(form, 3).Visible;
                // A negative amount is refused: the dialog stays open with DialogResult None and
                // shows a message.
                Split(form, 5000m, -1m);
                refused = form.DialogResult;
                Split(form, 4000m, 1000m);
            });
            Assert.Equal("B5000False", shown);
            Assert.Equal(DialogResult.None, refused);
            Assert.Contains("Not allowed - Amount < 0", messages);
            Assert.Equal(DialogResult.OK, result);
            // The result comes back as JSON in resultList[0], with the same terminal ids and the
            // new amounts.
            var shares = JObject.Parse((string)form.resultList[0])["shares"];
            Assert.Equal("102:4000,201:1000", string.Join(",", shares.Select(s => s["pos_machine_id"] + ":" + (decimal)s["amt"])));

            // There are seven shares of 1, yet the total is 6, so only the first six shares are
            // taken.
            var seven = new FChoosePosMachine { paramList = new object[] { "{\"shares\":[" + string.Join(",", Enumerable.Range(1, 7).Select(i => "{\"pos_machine_id\":" + i + ",\"name\":\"T" + i + "\",\"amt\":1}")) + "]}" } };
            decimal sixShown = 0;
            Ui.ShowDialog(seven, () => sixShown = Value(seven, 0).Value);
            Assert.Equal(6m, sixShown);

            // Text that is not JSON closes the dialog with Cancel and an "Error - " message, and
            // resultList is left null.
            var bad = new FChoosePosMachine { warehouse_id = 1, paramList = new object[] { "not a split" } };
            Assert.Equal(DialogResult.Cancel, Ui.ShowDialog(bad));
            Assert.StartsWith("Error - ", messages[messages.Count - 1]);
            Assert.Null(bad.resultList);
        }

        [Fact]
        public void CardSplitFromPMainMakesTheCardAmountTheirSum()
        {
            // For the default warehouse, which has terminals, the card editor is read-only and
            // only the split can set it.
            var form = new PMain { dt_grid = Example.Sale() };
            decimal card = 0;
            bool locked = false;
            Ui.ShowDialog(form, () =>
            {
                locked = Card(form).Properties.ReadOnly;
                // The split 20000 + 0 + 7000 sets the card amount to 27000.
                Ui.Answering(f => Split(f, 20000m, 0m, 7000m), () => Ui.Get<SimpleButton>(form, "btnSalesTypeValues").PerformClick());
                card = Card(form).Value;
            });
            Assert.True(locked);
            Assert.Equal(27000m, card);
        }

        [Fact]
        public void CardSplitCancelKeepsTheAmountAndFillFillsOnlyAnEditableField()
        {
            var form = new PMain { dt_grid = Example.Sale() };
            decimal reopened = -1, afterCancel = -1, afterFill = -1;
            Ui.ShowDialog(form, () =>
            {
                var button = Ui.Get<SimpleButton>(form, "btnSalesTypeValues");
                Ui.Answering(f => Split(f, 5000m), () => button.PerformClick());
                // Reopening the dialog shows the earlier 5000 in value1. The assignment sits
                // inside the condition so the value is captured before the dialog is cancelled.
                Ui.Answering(f => f is FChoosePosMachine && (reopened = Value(f, 1).Value) >= 0 && Ui.Close(f, DialogResult.Cancel), () => button.PerformClick());
                afterCancel = Card(form).Value;
                // FillCardAmount leaves the read-only card amount as the split set it.
                Ui.Call(form, "FillCardAmount");
                afterFill = Card(form).Value;
            });
            Assert.Equal(new[] { 5000m, 5000m, 5000m }, new[] { reopened, afterCancel, afterFill });

            // Warehouse 2 has no terminals, so the card editor stays editable and the split button
            // is hidden.
            FormPlugin.DefaultSettings.active_warehouse_id = 2;
            form = new PMain { dt_grid = Example.Sale() };
            bool locked = true, buttonShown = true;
            Ui.ShowDialog(form, () =>
            {
                locked = Card(form).Properties.ReadOnly;
                buttonShown = Ui.Get<SimpleButton>(form, "btnSalesTypeValues").Visible;
                Ui.Get<CalcEdit>(form, "ceCashSum").Value = 10000m;
                // FillCardAmount puts what remains of the due in the editable card field: 30000 -
                // 10000 cash = 20000.
                Ui.Call(form, "FillCardAmount");
                afterFill = Card(form).Value;
            });
            Assert.False(locked || buttonShown);
            Assert.Equal(20000m, afterFill);
        }
    }
}
