/*
 * Exercises FTulbur_Offline, which takes payment for a sale and saves it as two XML files whose
 * paths it records in dt_moves. Offline() builds every form on the same sale, with a 1000-a-unit
 * discount on the first line's two units. The form therefore opens with 30000 total, 2000 discount
 * and 28000 due. Tests type amounts into named CalcEdits, click menu items, and assert on the
 * totals, on the messages the base class collects and on the files read back. The files are
 * deleted afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using Example = FTulultExample.Program;

namespace FTulult.Tests
{
    public class OfflineTests : PluginTest
    {
        public OfflineTests(Servers servers) : base(servers) { }

        static CalcEdit Edit(Form f, string name) { return Ui.Get<CalcEdit>(f, name); }

        static void Click(Form f, string item) { Ui.Get<ToolStripMenuItem>(f, item).PerformClick(); }

        static FTulbur_Offline Offline()
        {
            var grid = Example.Sale();
            grid.Rows[0][q.bv(2020296628)] = 1000m;   // discount 1000 a unit on 2 units
            grid.Rows[0][q.bv(2020296685)] = 11000m;
            return new FTulbur_Offline { dt_grid = grid };
        }

        [Fact]
        public void OpensOnTheSaleAndSavesTheTwoFiles()
        {
            var form = Offline();
            decimal[] opened = null;
            DateTime date = DateTime.MinValue;
            DialogResult result;
            try
            {
                // Ui.ShowDialog runs the action while the modal form is up and returns the
                // DialogResult it closed with; a successful save must set OK to end the dialog.
                result = Ui.ShowDialog(form, () =>
                {
                    opened = new[] { Edit(form, "tbNiitDun").Value, Edit(form, "tbHungulult").Value, form.tbTuluhDun.Value };
                    date = form.deDate.DateTime;
                    Edit(form, "tbTulusunDun").Value = 30000m;
                    Click(form, "miSave");
                });
                Assert.Equal(new[] { 30000m, 2000m, 28000m }, opened);
                Assert.Equal(DateTime.Today, date.Date);
                Assert.Equal(DialogResult.OK, result);
                var moves = new DataTable();
                // The saved row holds file paths, not data, so each file is read back into its own
                // DataTable.
                moves.ReadXml((string)form.dt_moves.Rows[0][q.bv(2020296615)]);
                var lines = new DataTable();
                lines.ReadXml((string)form.dt_moves.Rows[0][q.bv(2020296584)]);
                DataRow m = moves.Rows.Cast<DataRow>().Single();
                // Exactly one move row is expected: 30000 paid against 28000 due after the 2000
                // discount. Values are compared in the order of the column list.
                Assert.Equal(new object[] { 1, 28000m, 30000m, 28000m, 2000m, 1 },
                    new[] { 2020295905, 2020298912, 2020296568, 2020296555, 2020296628, 2020296634 }.Select(c => m[q.bv(c)]));
                // The two line rows are flattened into one sequence of five values each. The
                // fourth value of each line is its third divided by 101, for example 22000 / 101
                // for the first line and 6000 / 101 for the second.
                Assert.Equal(new object[] { 2m, 12000m, 22000m, 22000m / 101m, "1001", 1m, 6000m, 6000m, 6000m / 101m, "1002" },
                    lines.Rows.Cast<DataRow>().SelectMany(r => new[] { 2020296695, 2020296685, 2020296654, 2020296527, 2020296241 }.Select(c => r[q.bv(c)])));
            }
            finally
            {
                // Every recorded path is deleted, so the written files do not outlive the test
                // even when an assertion fails.
                foreach (DataRow r in form.dt_moves.Rows)
                {
                    File.Delete((string)r[q.bv(2020296615)]);
                    File.Delete((string)r[q.bv(2020296584)]);
                }
            }
        }

        [Fact]
        public void LiveTotalsCityTaxAndTheTransferTakingTheDue()
        {
            var form = Offline();
            var seen = new System.Collections.Generic.List<decimal>();
            Ui.ShowDialog(form, () =>
            {
                // look appends city tax, VAT, due, paid and change in that order, five values per
                // call, matching the rows of the expected array.
                Action look = () => seen.AddRange(new[] { Edit(form, "tbCityTax").Value, Edit(form, "tbVAT").Value, form.tbTuluhDun.Value, form.tbTulsunDun.Value, form.tbHariult.Value });
                Edit(form, "tbVAT").Value = 5m;
                Edit(form, "tbTulusunDun").Value = 20000m;
                look();
                // With city tax 3000 and 500 in tbTulbur, the due drops from 26500 to 24500 while
                // paid stays 20000.
                Edit(form, "tbCityTax").Value = 3000m;
                Edit(form, "tbTulbur").Value = 500m;
                look();
                // Clearing the city tax zeroes both the tax and the VAT field, and the due becomes
                // 27500.
                Ui.Get<SimpleButton>(form, "btnClearCityTax").PerformClick();
                look();
                // F3 moves the whole 27500 due into tbTulult and empties tbTulusunDun; DoEvents
                // processes pending messages before the two fields are read.
                Click(form, "miF3");
                Application.DoEvents();
                seen.AddRange(new[] { Edit(form, "tbTulult").Value, Edit(form, "tbTulusunDun").Value });
            });
            // Change is paid minus due in each row: 20000 - 26500 = -6500, 20000 - 24500 = -4500,
            // 20000 - 27500 = -7500.
            Assert.Equal(new[] { 1500m, 5m, 26500m, 20000m, -6500m,
                                 3000m, 10m, 24500m, 20000m, -4500m,
                                 0m, 0m, 27500m, 20000m, -7500m,
                                 27500m, 0m }, seen);
        }

        [Fact]
        public void AFailedWriteIsToldAndTheNextSaveWritesTheSaleOnce()
        {
            var form = Offline();
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            // These are the paths the save writes to next to the executable, so the test can block
            // one of them and later read both back.
            string moves = dir + q.bv(2020295565) + q.bv(2020295670) + q.bv(2020295644);
            string lines = dir + q.bv(2020295627) + q.bv(2020295670) + q.bv(2020295644);
            Directory.CreateDirectory(lines);                             // the lines file cannot be written
            try
            {
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    // The first save fails on the blocked lines file. A message is shown and
                    // DialogResult stays None, so the dialog stays open for a second try.
                    Edit(form, "tbTulusunDun").Value = 30000m;
                    Click(form, "miSave");
                    Assert.Contains(messages, m => m.StartsWith(q.bv(2020295272)));
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    // Removing the blocking directory lets the second save succeed and close the
                    // form with OK.
                    Directory.Delete(lines);
                    Click(form, "miSave");
                });
                Assert.Equal(DialogResult.OK, result);
                var written = new DataSet();
                written.ReadXml(moves);
                // One move row after two saves shows that the failed attempt left nothing for the
                // retry to duplicate; the lines file holds the sale's two lines once.
                Assert.Equal(1, written.Tables[0].Rows.Count);
                written = new DataSet();
                written.ReadXml(lines);
                Assert.Equal(2, written.Tables[0].Rows.Count);
            }
            finally
            {
                // The directory is removed first, because File.Delete cannot delete a directory at
                // the lines path.
                if (Directory.Exists(lines)) Directory.Delete(lines);
                File.Delete(moves);
                File.Delete(lines);
            }
        }

        [Fact]
        public void RefusedSavesWriteNothingAndCancelCloses()
        {
            var form = Offline();
            var told = new System.Collections.Generic.List<string>();
            DialogResult result = Ui.ShowDialog(form, () =>
            {
                // save clears messages, clicks save and stores all messages from that one attempt
                // as a single joined entry of told.
                Action save = () => { messages.Clear(); Click(form, "miSave"); told.Add(string.Join("", messages)); };
                save();                                                   // nothing paid
                messages.Clear();                                         // Enter in the date field saves once
                // The recorded entry must equal one refusal message, so the Enter key together
                // with the following focus change must trigger exactly one save.
                form.deDate.Select();
                Ui.Call(form, "deDate_KeyDown", null, new KeyEventArgs(Keys.Return));
                form.me1.Select();
                Edit(form, "tbTulusunDun").Select();
                Application.DoEvents();
                told.Add(string.Join("", messages));
                // A null date gives one extra message ahead of the refusal the unpaid saves
                // showed, and a date three days ahead gives a message of its own.
                form.deDate.EditValue = null;
                save();
                form.deDate.DateTime = DateTime.Now.AddDays(3);
                save();
                form.deDate.DateTime = DateTime.Now;
                Edit(form, "tbTulult").Value = 29000m;                    // transfer above the due
                Edit(form, "tbCityTax").Value = -100m;
                save();
                // None confirms that all the refused saves left the dialog open. Only miCancel
                // closes it, and dt_moves stays empty.
                told.Add(form.DialogResult.ToString());
                Click(form, "miCancel");
            });
            Assert.Equal(new[] { q.bv(2020294704), q.bv(2020294704), q.bv(2020296323) + q.bv(2020294704), q.bv(2020295399), q.bv(2020295065) + q.bv(2020295464), "None" }, told);
            Assert.Equal(0, form.dt_moves.Rows.Count);
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
