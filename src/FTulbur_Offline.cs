/*
 * Collects payment for a sale held in dt_grid and saves it as two XML files beside the executable.
 * On load the form sums the grid rows into a total and a discount, and Recalculate then keeps the
 * amount due, the amount paid and the change in step as the user edits the payment fields. On
 * saving, SaveToFiles checks the inputs and builds a single row in dt_moves for the sale and one
 * row in dt_move_lines per grid row, with per-line tax amounts. It then writes both tables with
 * their schema. Enter in the date field, the payment fields or the notes starts the save, and a
 * successful save closes the dialog with OK.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using PluginInterface;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FTulult
{
    /// <summary>
    /// A modal dialog on FormPlugin, from which it takes ReviseDateTime, ConvertAsciiToUnicode,
    /// DefaultSettings, IsDBChanged and the error display.
    /// </summary>
    public class FTulbur_Offline : FormPlugin
    {
        /// <summary>
        /// Taken from the clock on load and passed with the chosen date to ReviseDateTime for every
        /// saved date.
        /// </summary>
        public DateTime systemdate;
        /// <summary>
        /// Set by Enter in the date field and cleared by tbTulusunDun_Enter, so that one trip from
        /// the date field into the payment field saves only once.
        /// </summary>
        bool saveOnEnter;
        private System.ComponentModel.IContainer components;
        private LabelControl lbTulbur;
        private CalcEdit tbTulbur;
        private LabelControl lbCity;
        private LabelControl lbTulult;
        private CalcEdit tbCity;
        private CalcEdit tbTulult;
        private LabelControl lbTulusunDun;
        private CalcEdit tbTulusunDun;
        private LabelControl lbHariult;
        private LabelControl lbTulsunDun;
        private LabelControl lbTuluhDun;
        private LabelControl lbCityTax;
        private CalcEdit tbCityTax;
        private LabelControl lbHungulult;
        private CalcEdit tbHungulult;
        private LabelControl lbNiitDun;
        private CalcEdit tbNiitDun;
        private Panel panelTop;
        private Panel panelMenu;
        private MenuStrip menuStrip;
        private ToolStripMenuItem miCancel;
        private ToolStripMenuItem miSave;
        public MemoEdit me1;
        private LabelControl lbNote;
        private LabelControl lbDate;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem miF2;
        private ToolStripMenuItem miF3;
        private ToolStripMenuItem miF4;
        private ToolStripMenuItem miF5;
        private ToolStripMenuItem miF6;
        private ToolStripMenuItem miF8;
        private LabelControl lbF2;
        private Button btnCancel;
        private LabelControl lbF8;
        private LabelControl lbF3;
        private LabelControl lbF4;
        private LabelControl lbF5;
        private LabelControl lbF6;
        private LabelControl lbAmountInfo;
        public CalcEdit tbHariult;
        public CalcEdit tbTulsunDun;
        private CalcEdit tbVAT;
        public MemoEdit meNote2;
        private SimpleButton btnClearCityTax;
        public CalcEdit tbTuluhDun;
        public DateEdit deDate;
        DataSet dataSet = new DataSet();
        /// <summary>
        /// The sale lines this form totals and saves; this class only reads it, so it must be
        /// filled before Load runs.
        /// </summary>
        public DataTable dt_grid = new DataTable();
        /// <summary>
        /// One row per grid line of the sale. Its columns are made in the constructor and refilled
        /// on each save.
        /// </summary>
        public DataTable dt_move_lines = new DataTable(q.bv(2020295831));
        /// <summary>
        /// Holds the one summary row of the sale that SaveToFiles writes.
        /// </summary>
        public DataTable dt_moves = new DataTable(q.bv(2020295931));
        /// <summary>
        /// Stops tbVAT and tbCityTax from updating each other without end when one of them sets the
        /// other.
        /// </summary>
        bool allowRecalc = true;

        /// <summary>
        /// Builds the two table schemas. SaveToFiles sets cells by these column names, so a column
        /// used there but not added here makes the save throw.
        /// </summary>
        public FTulbur_Offline()
        {
            InitializeComponent();

            dt_moves.Columns.Add(q.bv(2020295914), typeof(DateTime));
            dt_moves.Columns.Add(q.bv(2020295905), typeof(Int32));
            dt_moves.Columns.Add(q.bv(2020298912), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020295881), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020299993), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296507), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296490), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296484), typeof(string));
            dt_moves.Columns.Add(q.bv(2020296465), typeof(string));
            dt_moves.Columns.Add(q.bv(2020296460), typeof(string));
            dt_moves.Columns.Add(q.bv(2020296568), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296555), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296548), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296528), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296527), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296634), typeof(Int32));
            dt_moves.Columns.Add(q.bv(2020296628), typeof(decimal));
            dt_moves.Columns.Add(q.bv(2020296615), typeof(string));
            dt_moves.Columns.Add(q.bv(2020296584), typeof(string));

            dt_move_lines.Columns.Add(q.bv(2020295914), typeof(DateTime));
            dt_move_lines.Columns.Add(q.bv(2020296695), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296685), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296507), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296665), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296654), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296241), typeof(string));
            dt_move_lines.Columns.Add(q.bv(2020296224), typeof(string));
            dt_move_lines.Columns.Add(q.bv(2020298827), typeof(string));
            dt_move_lines.Columns.Add(q.bv(2020296208), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296205), typeof(Boolean));
            dt_move_lines.Columns.Add(q.bv(2020296316), typeof(string));
            dt_move_lines.Columns.Add(q.bv(2020296528), typeof(decimal));
            dt_move_lines.Columns.Add(q.bv(2020296527), typeof(decimal));
        }

        /// <summary>
        /// Sums quantity times unit price over all grid rows, and quantity times discount over rows
        /// with a positive discount. An empty cell counts as 0. Example: quantity 2, price 5000,
        /// discount 500 gives a total of 10000 and a discount of 1000.
        /// </summary>
        private void FTulbur_Offline_Load(object sender, EventArgs e)
        {
            systemdate = System.DateTime.Now;
            deDate.EditValue = systemdate;

            decimal total_sum = 0, discount_sum = 0;

            foreach (DataRow row in dt_grid.Rows)
            {
                decimal unitprice = 0, quantity = 0, discount = 0;

                if (!NULL.Contains(row[q.bv(2020296291)]))
                {
                    unitprice = Convert.ToDecimal(row[q.bv(2020296291)]);
                }

                if (!NULL.Contains(row[q.bv(2020296695)]))
                {
                    quantity = Convert.ToDecimal(row[q.bv(2020296695)]);
                }

                if (!NULL.Contains(row[q.bv(2020296628)]))
                {
                    discount = Convert.ToDecimal(row[q.bv(2020296628)]);
                }

                total_sum = total_sum + quantity * unitprice;

                if (discount > 0)
                {
                    discount_sum = discount_sum + quantity * discount;
                }
            }

            
            // These two fields have change handlers, so setting them runs Recalculate and fills
            // the amount due before the form is shown.
            tbNiitDun.Value = total_sum;
            tbHungulult.Value = discount_sum;
            // The label shows discount as a percent of the total. The check on total_sum keeps it
            // from dividing by zero. Example: 1000 / 20000 * 100 = 5.
            if (total_sum!=0) lbAmountInfo.Text = string.Format(q.bv(2020296278), discount_sum / total_sum * 100) + q.bv(2020296259); else lbAmountInfo.Text = q.bv(2020296379);

            tbCityTax.Enabled = true;
            tbVAT.Enabled = true;
            meNote2.Text = q.bv(2020296374);
            // This raises tbTulusunDun_Enter, but saveOnEnter is still false at this point, so
            // nothing is saved.
            tbTulusunDun.Select();
            tbTulusunDun.SelectAll();
            isLoading = false;
        }

        private void FTulbur_Offline_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void miCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Runs when focus enters the first payment field. After Enter is pressed in the date
        /// field, reaching this field saves once.
        /// </summary>
        private void tbTulusunDun_Enter(object sender, EventArgs e)
        {
            this.tbTulusunDun.SelectAll();

            // The flag is cleared before saving because miSave_Click selects this field again, and
            // the save must not start a second time.
            if (saveOnEnter)
            {
                saveOnEnter = false;
                miSave_Click(null, null);
            }
        }

        /// <summary>
        /// Returns false and shows every failed check at once as one joined message, or writes both
        /// files and returns true. No file is written when any check fails.
        /// </summary>
        bool SaveToFiles()
        {
            string errmsg = string.Empty;

            // A null EditValue converts to an empty string, so an empty date fails this check.
            if (Convert.ToString(deDate.EditValue).Length < 10)
            {
                errmsg += q.bv(2020296323);
            }

            // TimeSpan.Days drops the part of a day, so a date 1 day and 23 hours ahead passes,
            // and one 2 days ahead fails.
            if ((deDate.DateTime - System.DateTime.Now).Days > 1)
            {
                errmsg += q.bv(2020294912);
            }

            //Өгөгдлүүд хасах утгатай байж болохгүй!
            if (tbTulusunDun.Value < 0 || tbTulult.Value < 0 || tbCity.Value < 0 || tbCityTax.Value < 0)
            {
                errmsg += q.bv(2020295065);
            }

            //Төлсөн дүн төлөх дүнгээс бага байж болохгүй!
            if (Convert.ToInt32(tbTulsunDun.Value) < Convert.ToInt32(tbTuluhDun.Value))
            {
                errmsg += q.bv(2020294704);
            }

            //Хасагдах дүнгүүдийн нийлбэр нийт дүнгээс ихгүй байх ёстой
            if (Math.Round(tbHungulult.Value, 2) + Math.Round(tbCityTax.Value, 2) + Math.Round(tbTulbur.Value, 2) > Math.Round(tbNiitDun.Value, 2))
            {
                errmsg += q.bv(2020294847);
            }

            //Бэлэн бус мөнгөний нийлбэр төлөх дүнгээс ихгүй байх ёстой
            if (Math.Round(tbCity.Value + tbTulult.Value, 0) > Math.Round(tbTuluhDun.Value, 0))
            {
                errmsg += q.bv(2020295464);
            }

            if (errmsg != string.Empty)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(errmsg);
                return false;
            }

            decimal all_amount;
            // Both files go into the executable's folder, named from the revised sale date.
            // WriteXml replaces a file with the same path.
            var dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            var movesFilePath = dir + q.bv(2020295565) + string.Format(q.bv(2020295670), base.ReviseDateTime(deDate.DateTime, systemdate, false)) + q.bv(2020295644);
            var moveLinesFilePath = dir + q.bv(2020295627) + string.Format(q.bv(2020295670), base.ReviseDateTime(deDate.DateTime, systemdate, false)) + q.bv(2020295644);

            // Rows of an earlier failed write are dropped, so the files hold this sale only once.
            dt_moves.Rows.Clear();
            dt_move_lines.Rows.Clear();
            DataRow moveRow = dt_moves.NewRow();
            moveRow[q.bv(2020295914)] = base.ReviseDateTime(deDate.DateTime, systemdate, false);
            moveRow[q.bv(2020295905)] = PluginInterface.FormPlugin.DefaultSettings.active_warehouse_id;
            // Amount due less the tbTulult and tbCity parts. Example: 19000 - 5000 - 0 = 14000.
            moveRow[q.bv(2020298912)] = tbTuluhDun.Value - tbTulult.Value - tbCity.Value;
            moveRow[q.bv(2020295881)] = tbTulult.Value;
            moveRow[q.bv(2020299993)] = tbCity.Value;
            moveRow[q.bv(2020296507)] = tbCityTax.Value;
            moveRow[q.bv(2020296490)] = tbTulbur.Value;

            // A note that passes the NULL.Contains check is trimmed and converted. Otherwise its
            // cell stays DBNull.
            if (!NULL.Contains(me1.EditValue))
                moveRow[q.bv(2020296465)] = base.ConvertAsciiToUnicode(me1.EditValue.ToString().Trim());

            if (!NULL.Contains(meNote2.EditValue))
                moveRow[q.bv(2020296460)] = base.ConvertAsciiToUnicode(meNote2.EditValue.ToString().Trim());

            moveRow[q.bv(2020296555)] = tbTuluhDun.Value;
            moveRow[q.bv(2020296548)] = tbTulult.Value + tbCity.Value;
            // Starts at 1. The loop below sets it to 2 or 3 for any row with a type, and the last
            // such row decides the value.
            moveRow[q.bv(2020296634)] = 1;

            decimal edt_value_add_tax_amount = 0;
            decimal edt_city_tax_amount = 0;
            decimal edt_nuatguitsar_tulugch_amount = 0;
            all_amount = 0;
            
            foreach (DataRow row in dt_grid.Rows)
            {
                String type;
                decimal quantity = 0, unitprice = 0, newprice = 0, value_add_tax_amount = 0, city_tax_amount = 0;
                type = string.Empty;

                //Тоо ширхэг, үнэ, НӨАТ ын баримт, чиг үүргийн нэр
                if (!NULL.Contains(row[q.bv(2020296695)]))
                {
                    quantity = Convert.ToDecimal(row[q.bv(2020296695)]);
                }

                if (!NULL.Contains(row[q.bv(2020296291)]))
                {
                    unitprice = Convert.ToDecimal(row[q.bv(2020296291)]);
                }

                if (!NULL.Contains(row[q.bv(2020296685)]))
                {
                    newprice = Convert.ToDecimal(row[q.bv(2020296685)]);
                }

                if (!NULL.Contains(row[q.bv(2020296316)]))
                {
                    type = row[q.bv(2020296316)].ToString();
                }

                if (type != string.Empty)
                {
                    // One of the seven listed types gives 3, and any other non-empty type gives 2.
                    if (type == q.bv(2020295222) || type == q.bv(2020295212) || type == q.bv(2020295194) || type == q.bv(2020295184) || type == q.bv(2020295182) || type == q.bv(2020295172) || type == q.bv(2020295282))
                    {
                        moveRow[q.bv(2020296634)] = 3;
                    }
                    else
                    {
                        moveRow[q.bv(2020296634)] = 2;
                    }
                }

                DataRow lineRow = dt_move_lines.NewRow();
                lineRow[q.bv(2020295914)] = base.ReviseDateTime(deDate.DateTime, systemdate, false);
                lineRow[q.bv(2020296695)] = row[q.bv(2020296695)];
                // This cell takes the grid's unit price, while newprice, read from the grid column
                // of the same name, fills the next three cells.
                lineRow[q.bv(2020296685)] = row[q.bv(2020296291)];
                lineRow[q.bv(2020296507)] = newprice;
                lineRow[q.bv(2020296665)] = newprice;
                lineRow[q.bv(2020296654)] = newprice * quantity;
                lineRow[q.bv(2020296241)] = row[q.bv(2020296241)];
                lineRow[q.bv(2020296224)] = row[q.bv(2020296224)];
                lineRow[q.bv(2020298827)] = row[q.bv(2020298827)];
                lineRow[q.bv(2020296208)] = row[q.bv(2020296208)];
                lineRow[q.bv(2020296205)] = row[q.bv(2020296205)];
                lineRow[q.bv(2020296316)] = row[q.bv(2020296316)];

                if (!NULL.Contains(row[q.bv(2020296205)]))
                {
                    if (Convert.ToBoolean(row[q.bv(2020296205)]))
                    {
                        // Only for rows whose flag is true. Example: quantity 1 at newprice 10100
                        // gives 10100 / 101 = 100.
                        value_add_tax_amount = quantity * newprice / Convert.ToDecimal(101);
                    }
                }
                
                edt_value_add_tax_amount = edt_value_add_tax_amount + value_add_tax_amount;
                lineRow[q.bv(2020296527)] = value_add_tax_amount;

                // Only when DefaultSettings.is_VAT_tulugch is set, and only for rows without a
                // type. Example: (10100 - 100) / 11 = 909.09 to 2 places.
                if (DefaultSettings.is_VAT_tulugch)
                {
                    if (type == string.Empty)
                    {
                        city_tax_amount = (quantity * newprice - value_add_tax_amount) / Convert.ToDecimal(11);
                    }
                }

                
                edt_city_tax_amount = edt_city_tax_amount + city_tax_amount;
                lineRow[q.bv(2020296528)] = city_tax_amount;
                // Adds the gap between the unit price and newprice. Example: 3 × (5000 - 4500) =
                // 1500.
                edt_nuatguitsar_tulugch_amount = edt_nuatguitsar_tulugch_amount + quantity * (unitprice - newprice);
                all_amount = all_amount + unitprice * quantity;

                dt_move_lines.Rows.Add(lineRow);
            }

            moveRow[q.bv(2020296527)] = edt_value_add_tax_amount;
            moveRow[q.bv(2020296528)] = edt_city_tax_amount;
            moveRow[q.bv(2020296628)] = edt_nuatguitsar_tulugch_amount;
            moveRow[q.bv(2020296568)] = all_amount;
            moveRow[q.bv(2020296615)] = movesFilePath;
            moveRow[q.bv(2020296584)] = moveLinesFilePath;
            moveRow[q.bv(2020296568)] = all_amount;

            dt_moves.Rows.Add(moveRow);

            // The moves file is written first. A failure in either write shows the message and
            // returns false.
            try
            {
                // WriteSchema stores the column types in the file, so it can be read back with the
                // same types. IOException and a denied access are caught here.
                dt_moves.WriteXml(movesFilePath, XmlWriteMode.WriteSchema);
            }
            catch (Exception ioex) when (ioex is System.IO.IOException || ioex is UnauthorizedAccessException)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(q.bv(2020295272) + ioex.Message);
                return false;
            }

            try
            {
                dt_move_lines.WriteXml(moveLinesFilePath, XmlWriteMode.WriteSchema);
            }
            catch (Exception ioex) when (ioex is System.IO.IOException || ioex is UnauthorizedAccessException)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(q.bv(2020295272) + ioex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example: total 20000, discount 1000, tax 0 and fee 0 give 19000 due. Paying 15000 + 5000
        /// + 0 gives 20000 paid and 1000 change. The three fields set here have no change handlers,
        /// so this method does not call itself again.
        /// </summary>
        void Recalculate()
        {
            tbTuluhDun.Value = tbNiitDun.Value - tbHungulult.Value - tbCityTax.Value - tbTulbur.Value;
            tbTulsunDun.Value = tbTulusunDun.Value + tbTulult.Value + tbCity.Value;
            tbHariult.Value = tbTulsunDun.Value - tbTuluhDun.Value;
        }

        private void tbNiitDun_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        private void tbHungulult_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        /// <summary>
        /// Turns the percent into an amount rounded to 2 places. Example: total 20000 at 10 gives
        /// 2000. The guard stops tbCityTax_EditValueChanged from writing the percent back.
        /// </summary>
        private void tbVAT_EditValueChanged(object sender, EventArgs e)
        {
            if (!allowRecalc)
                return;

            allowRecalc = false;
            tbCityTax.Value = Math.Round((tbNiitDun.Value / 100) * tbVAT.Value, 2);
            allowRecalc = true;

            Recalculate();
        }

        /// <summary>
        /// Turns the amount back into a percent. Example: 2000 of 20000 gives 10. A total of zero
        /// or less gives 0, so there is no division by zero.
        /// </summary>
        private void tbCityTax_EditValueChanged(object sender, EventArgs e)
        {
            if (!allowRecalc)
                return;

            allowRecalc = false;

            if (tbNiitDun.Value > 0)
                tbVAT.Value = tbCityTax.Value / tbNiitDun.Value * 100;
            else
                tbVAT.Value = 0;

            allowRecalc = true;

            Recalculate();
        }

        private void tbTulusunDun_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        private void tbTulult_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        private void tbCity_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        private void tbTulsunDun_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        private void tbTulbur_EditValueChanged(object sender, EventArgs e)
        {
            Recalculate();
        }

        /// <summary>
        /// The date is checked here as well as in SaveToFiles. A null date converts to
        /// DateTime.MinValue, so it passes here and is caught by the length check there.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            tbTulusunDun.Select();
            tbTulusunDun.SelectAll();

            if ((Convert.ToDateTime(deDate.EditValue) - System.DateTime.Now).Days > 1)
            {
                PluginInterface.FormPlugin.SetOrShowErrMsg(q.bv(2020295399));
                return;
            }

            if (SaveToFiles())
            {
                // Marks the data as changed for the caller, and the OK result closes the modal
                // dialog.
                IsDBChanged = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void miF2_Click(object sender, EventArgs e)
        {
            tbTulusunDun.Select();
            tbTulusunDun.SelectAll();
        }

        private void miF3_Click(object sender, EventArgs e)
        {
            tbTulult.Select();
            tbTulult.SelectAll();
        }

        private void miF4_Click(object sender, EventArgs e)
        {
            me1.Select();
            me1.SelectAll();
        }

        private void miF5_Click(object sender, EventArgs e)
        {
            tbVAT.Select();
            tbVAT.SelectAll();
        }

        private void miF6_Click(object sender, EventArgs e)
        {
            tbTulbur.Select();
            tbTulbur.SelectAll();
        }

        private void miF8_Click(object sender, EventArgs e)
        {
            deDate.Select();
            deDate.SelectAll();
        }

        /// <summary>
        /// The flag makes tbTulusunDun_Enter save once focus arrives.
        /// </summary>
        private void deDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                saveOnEnter = true;
                tbTulusunDun.Select();
            }
        }

        private void deDate_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Төлөх дүнг авч байна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTulult_Enter(object sender, EventArgs e)
        {
            // The whole amount due moves into this field and the first payment field goes to zero,
            // so Recalculate shows zero change. Example: due 19000 gives tbTulult 19000 and paid
            // 19000.
            tbTulult.Value = tbTuluhDun.Value;
            tbTulusunDun.Value = 0;
        }

        private void btnClearCityTax_Click(object sender, EventArgs e)
        {
            // This raises tbCityTax_EditValueChanged, which sets the percent to 0 and
            // recalculates.
            tbCityTax.Value = 0;
        }

        /// <summary>
        /// This handler and the four below it all start the same save on Enter, through
        /// miSave_Click.
        /// </summary>
        private void tbTulusunDun_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                miSave_Click(null, null);
            }
        }

        private void tbTulult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                miSave_Click(null, null);
            }
        }

        private void tbCity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                miSave_Click(null, null);
            }
        }

        private void me1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                miSave_Click(null, null);
            }
        }

        private void meNote2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                miSave_Click(null, null);
            }
        }

        /// <summary>
        /// Releases the components container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The due, paid, change, total and discount fields are read-only. F2 to
        /// F8 are shortcut keys of the form's context menu, and Esc triggers btnCancel, which
        /// closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTulbur_Offline));
            this.lbTulbur = new LabelControl();
            this.tbTulbur = new CalcEdit();
            this.lbCity = new LabelControl();
            this.lbTulult = new LabelControl();
            this.tbCity = new CalcEdit();
            this.tbTulult = new CalcEdit();
            this.lbTulusunDun = new LabelControl();
            this.tbTulusunDun = new CalcEdit();
            this.lbHariult = new LabelControl();
            this.tbHariult = new CalcEdit();
            this.lbTulsunDun = new LabelControl();
            this.tbTulsunDun = new CalcEdit();
            this.tbTuluhDun = new CalcEdit();
            this.lbTuluhDun = new LabelControl();
            this.lbCityTax = new LabelControl();
            this.tbCityTax = new CalcEdit();
            this.lbHungulult = new LabelControl();
            this.tbHungulult = new CalcEdit();
            this.lbNiitDun = new LabelControl();
            this.tbNiitDun = new CalcEdit();
            this.panelTop = new Panel();
            this.panelMenu = new Panel();
            this.menuStrip = new MenuStrip();
            this.miCancel = new ToolStripMenuItem();
            this.miSave = new ToolStripMenuItem();
            this.me1 = new MemoEdit();
            this.lbNote = new LabelControl();
            this.lbDate = new LabelControl();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.miF2 = new ToolStripMenuItem();
            this.miF3 = new ToolStripMenuItem();
            this.miF4 = new ToolStripMenuItem();
            this.miF5 = new ToolStripMenuItem();
            this.miF6 = new ToolStripMenuItem();
            this.miF8 = new ToolStripMenuItem();
            this.deDate = new DateEdit();
            this.lbF8 = new LabelControl();
            this.lbF2 = new LabelControl();
            this.btnCancel = new Button();
            this.lbF3 = new LabelControl();
            this.lbF4 = new LabelControl();
            this.lbF5 = new LabelControl();
            this.lbF6 = new LabelControl();
            this.lbAmountInfo = new LabelControl();
            this.tbVAT = new CalcEdit();
            this.meNote2 = new MemoEdit();
            this.btnClearCityTax = new SimpleButton();
            ((ISupportInitialize)(this.tbTulbur.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbCity.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbTulult.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbTulusunDun.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbHariult.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbTulsunDun.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbTuluhDun.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbCityTax.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbHungulult.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbNiitDun.Properties)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((ISupportInitialize)(this.me1.Properties)).BeginInit();
            this.contextMenu.SuspendLayout();
            ((ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbVAT.Properties)).BeginInit();
            ((ISupportInitialize)(this.meNote2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTulbur
            // 
            this.lbTulbur.Appearance.Font = new Font(q.bv(2020302015), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbTulbur.Location = new Point(83, 154);
            this.lbTulbur.Name = q.bv(2020298164);
            this.lbTulbur.Size = new Size(183, 13);
            this.lbTulbur.TabIndex = 47;
            this.lbTulbur.Text = q.bv(2020298137);
            // 
            // tbTulbur
            // 
            this.tbTulbur.Location = new Point(189, 171);
            this.tbTulbur.Name = q.bv(2020298198);
            this.tbTulbur.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbTulbur.Properties.Appearance.Options.UseFont = true;
            this.tbTulbur.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbTulbur.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbTulbur.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbTulbur.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbTulbur.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbTulbur.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbTulbur.Properties.NullText = q.bv(2020298182);
            this.tbTulbur.Size = new Size(143, 22);
            this.tbTulbur.TabIndex = 5;
            this.tbTulbur.EditValueChanged += new EventHandler(this.tbTulbur_EditValueChanged);
            // 
            // lbCity
            // 
            this.lbCity.Location = new Point(83, 267);
            this.lbCity.Name = q.bv(2020297789);
            this.lbCity.Size = new Size(71, 13);
            this.lbCity.TabIndex = 45;
            this.lbCity.Text = q.bv(2020297766);
            // 
            // lbTulult
            // 
            this.lbTulult.Location = new Point(83, 246);
            this.lbTulult.Name = q.bv(2020297729);
            this.lbTulult.Size = new Size(47, 13);
            this.lbTulult.TabIndex = 44;
            this.lbTulult.Text = q.bv(2020297834);
            // 
            // tbCity
            // 
            this.tbCity.Location = new Point(189, 264);
            this.tbCity.Name = q.bv(2020297821);
            this.tbCity.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.tbCity.Properties.Appearance.Font = new Font(q.bv(2020302015), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbCity.Properties.Appearance.Options.UseBackColor = true;
            this.tbCity.Properties.Appearance.Options.UseFont = true;
            this.tbCity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbCity.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbCity.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbCity.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbCity.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbCity.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbCity.Properties.NullText = q.bv(2020298182);
            this.tbCity.Size = new Size(143, 20);
            this.tbCity.TabIndex = 2;
            this.tbCity.EditValueChanged += new EventHandler(this.tbCity_EditValueChanged);
            this.tbCity.KeyDown += new KeyEventHandler(this.tbCity_KeyDown);
            // 
            // tbTulult
            // 
            this.tbTulult.Location = new Point(189, 243);
            this.tbTulult.Name = q.bv(2020301885);
            this.tbTulult.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.tbTulult.Properties.Appearance.Font = new Font(q.bv(2020302015), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbTulult.Properties.Appearance.Options.UseBackColor = true;
            this.tbTulult.Properties.Appearance.Options.UseFont = true;
            this.tbTulult.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbTulult.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbTulult.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbTulult.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbTulult.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbTulult.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbTulult.Properties.NullText = q.bv(2020298182);
            this.tbTulult.Size = new Size(143, 20);
            this.tbTulult.TabIndex = 1;
            this.tbTulult.EditValueChanged += new EventHandler(this.tbTulult_EditValueChanged);
            this.tbTulult.Enter += new EventHandler(this.tbTulult_Enter);
            this.tbTulult.KeyDown += new KeyEventHandler(this.tbTulult_KeyDown);
            // 
            // lbTulusunDun
            // 
            this.lbTulusunDun.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbTulusunDun.Appearance.ForeColor = Color.FromArgb(0, 0, 192);
            this.lbTulusunDun.Location = new Point(83, 222);
            this.lbTulusunDun.Name = q.bv(2020297805);
            this.lbTulusunDun.Size = new Size(68, 16);
            this.lbTulusunDun.TabIndex = 43;
            this.lbTulusunDun.Text = q.bv(2020297910);
            // 
            // tbTulusunDun
            // 
            this.tbTulusunDun.Location = new Point(189, 219);
            this.tbTulusunDun.Name = q.bv(2020297881);
            this.tbTulusunDun.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.tbTulusunDun.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tbTulusunDun.Properties.Appearance.ForeColor = Color.FromArgb(0, 0, 192);
            this.tbTulusunDun.Properties.Appearance.Options.UseBackColor = true;
            this.tbTulusunDun.Properties.Appearance.Options.UseFont = true;
            this.tbTulusunDun.Properties.Appearance.Options.UseForeColor = true;
            this.tbTulusunDun.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbTulusunDun.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbTulusunDun.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbTulusunDun.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbTulusunDun.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbTulusunDun.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbTulusunDun.Properties.NullText = q.bv(2020298182);
            this.tbTulusunDun.Size = new Size(143, 22);
            this.tbTulusunDun.TabIndex = 0;
            this.tbTulusunDun.EditValueChanged += new EventHandler(this.tbTulusunDun_EditValueChanged);
            this.tbTulusunDun.Enter += new EventHandler(this.tbTulusunDun_Enter);
            this.tbTulusunDun.KeyDown += new KeyEventHandler(this.tbTulusunDun_KeyDown);
            // 
            // lbHariult
            // 
            this.lbHariult.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbHariult.Location = new Point(46, 313);
            this.lbHariult.Name = q.bv(2020297865);
            this.lbHariult.Size = new Size(66, 16);
            this.lbHariult.TabIndex = 42;
            this.lbHariult.Text = q.bv(2020297981);
            // 
            // tbHariult
            // 
            this.tbHariult.Location = new Point(141, 310);
            this.tbHariult.Name = q.bv(2020297956);
            this.tbHariult.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tbHariult.Properties.Appearance.Options.UseFont = true;
            this.tbHariult.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbHariult.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbHariult.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbHariult.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbHariult.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbHariult.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbHariult.Properties.NullText = q.bv(2020298182);
            this.tbHariult.Properties.ReadOnly = true;
            this.tbHariult.Size = new Size(161, 22);
            this.tbHariult.TabIndex = 41;
            // 
            // lbTulsunDun
            // 
            this.lbTulsunDun.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbTulsunDun.Location = new Point(46, 289);
            this.lbTulsunDun.Name = q.bv(2020297940);
            this.lbTulsunDun.Size = new Size(89, 16);
            this.lbTulsunDun.TabIndex = 40;
            this.lbTulsunDun.Text = q.bv(2020298552);
            // 
            // tbTulsunDun
            // 
            this.tbTulsunDun.Location = new Point(141, 286);
            this.tbTulsunDun.Name = q.bv(2020298533);
            this.tbTulsunDun.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tbTulsunDun.Properties.Appearance.Options.UseFont = true;
            this.tbTulsunDun.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbTulsunDun.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbTulsunDun.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbTulsunDun.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbTulsunDun.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbTulsunDun.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbTulsunDun.Properties.NullText = q.bv(2020298182);
            this.tbTulsunDun.Properties.ReadOnly = true;
            this.tbTulsunDun.Size = new Size(161, 22);
            this.tbTulsunDun.TabIndex = 39;
            // 
            // tbTuluhDun
            // 
            this.tbTuluhDun.Location = new Point(141, 195);
            this.tbTuluhDun.Name = q.bv(2020298507);
            this.tbTuluhDun.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tbTuluhDun.Properties.Appearance.Options.UseFont = true;
            this.tbTuluhDun.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbTuluhDun.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbTuluhDun.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbTuluhDun.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbTuluhDun.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbTuluhDun.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbTuluhDun.Properties.NullText = q.bv(2020298182);
            this.tbTuluhDun.Properties.ReadOnly = true;
            this.tbTuluhDun.Size = new Size(161, 22);
            this.tbTuluhDun.TabIndex = 38;
            // 
            // lbTuluhDun
            // 
            this.lbTuluhDun.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbTuluhDun.Location = new Point(46, 198);
            this.lbTuluhDun.Name = q.bv(2020298616);
            this.lbTuluhDun.Size = new Size(69, 16);
            this.lbTuluhDun.TabIndex = 36;
            this.lbTuluhDun.Text = q.bv(2020298604);
            // 
            // lbCityTax
            // 
            this.lbCityTax.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbCityTax.Location = new Point(83, 132);
            this.lbCityTax.Name = q.bv(2020298581);
            this.lbCityTax.Size = new Size(72, 16);
            this.lbCityTax.TabIndex = 34;
            this.lbCityTax.Text = q.bv(2020298681);
            // 
            // tbCityTax
            // 
            this.tbCityTax.Location = new Point(189, 129);
            this.tbCityTax.Name = q.bv(2020298660);
            this.tbCityTax.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbCityTax.Properties.Appearance.Options.UseFont = true;
            this.tbCityTax.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbCityTax.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbCityTax.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbCityTax.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbCityTax.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbCityTax.Properties.NullText = q.bv(2020298182);
            this.tbCityTax.Size = new Size(105, 22);
            this.tbCityTax.TabIndex = 4;
            this.tbCityTax.EditValueChanged += new EventHandler(this.tbCityTax_EditValueChanged);
            // 
            // lbHungulult
            // 
            this.lbHungulult.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbHungulult.Location = new Point(83, 108);
            this.lbHungulult.Name = q.bv(2020298634);
            this.lbHungulult.Size = new Size(59, 16);
            this.lbHungulult.TabIndex = 33;
            this.lbHungulult.Text = q.bv(2020298747);
            // 
            // tbHungulult
            // 
            this.tbHungulult.Location = new Point(189, 105);
            this.tbHungulult.Name = q.bv(2020298722);
            this.tbHungulult.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbHungulult.Properties.Appearance.Options.UseFont = true;
            this.tbHungulult.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbHungulult.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbHungulult.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbHungulult.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbHungulult.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbHungulult.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbHungulult.Properties.NullText = q.bv(2020298182);
            this.tbHungulult.Properties.ReadOnly = true;
            this.tbHungulult.Size = new Size(143, 22);
            this.tbHungulult.TabIndex = 37;
            this.tbHungulult.EditValueChanged += new EventHandler(this.tbHungulult_EditValueChanged);
            // 
            // lbNiitDun
            // 
            this.lbNiitDun.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbNiitDun.Location = new Point(46, 84);
            this.lbNiitDun.Name = q.bv(2020302062);
            this.lbNiitDun.Size = new Size(62, 16);
            this.lbNiitDun.TabIndex = 32;
            this.lbNiitDun.Text = q.bv(2020298707);
            // 
            // tbNiitDun
            // 
            this.tbNiitDun.Location = new Point(141, 81);
            this.tbNiitDun.Name = q.bv(2020298296);
            this.tbNiitDun.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbNiitDun.Properties.Appearance.Options.UseFont = true;
            this.tbNiitDun.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.tbNiitDun.Properties.DisplayFormat.FormatString = q.bv(2020296063);
            this.tbNiitDun.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbNiitDun.Properties.EditFormat.FormatString = q.bv(2020296063);
            this.tbNiitDun.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbNiitDun.Properties.Mask.EditMask = q.bv(2020296063);
            this.tbNiitDun.Properties.NullText = q.bv(2020298182);
            this.tbNiitDun.Properties.ReadOnly = true;
            this.tbNiitDun.Size = new Size(161, 22);
            this.tbNiitDun.TabIndex = 35;
            this.tbNiitDun.EditValueChanged += new EventHandler(this.tbNiitDun_EditValueChanged);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.SteelBlue;
            this.panelTop.Controls.Add(this.panelMenu);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = q.bv(2020298287);
            this.panelTop.Size = new Size(396, 40);
            this.panelTop.TabIndex = 48;
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = Color.SteelBlue;
            this.panelMenu.Controls.Add(this.menuStrip);
            this.panelMenu.Dock = DockStyle.Right;
            this.panelMenu.Location = new Point(-4, 0);
            this.panelMenu.Name = q.bv(2020298266);
            this.panelMenu.Size = new Size(400, 40);
            this.panelMenu.TabIndex = 23;
            // 
            // menuStrip
            // 
            this.menuStrip.AllowMerge = false;
            this.menuStrip.BackColor = Color.SteelBlue;
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.miCancel, this.miSave });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = q.bv(2020298263);
            this.menuStrip.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new Size(400, 40);
            this.menuStrip.TabIndex = 20;
            // 
            // miCancel
            // 
            this.miCancel.Alignment = ToolStripItemAlignment.Right;
            this.miCancel.AutoSize = false;
            this.miCancel.Font = new Font(q.bv(2020300111), 9F);
            this.miCancel.ForeColor = Color.White;
            this.miCancel.Name = q.bv(2020298247);
            this.miCancel.Size = new Size(55, 40);
            this.miCancel.Text = q.bv(2020298353);
            this.miCancel.ToolTipText = q.bv(2020298342);
            this.miCancel.Click += new EventHandler(this.miCancel_Click);
            // 
            // miSave
            // 
            this.miSave.Alignment = ToolStripItemAlignment.Right;
            this.miSave.Font = new Font(q.bv(2020300111), 9F);
            this.miSave.ForeColor = Color.White;
            this.miSave.Name = q.bv(2020298319);
            this.miSave.Size = new Size(58, 40);
            this.miSave.Text = q.bv(2020298430);
            this.miSave.ToolTipText = q.bv(2020298415);
            this.miSave.Click += new EventHandler(this.miSave_Click);
            // 
            // me1
            // 
            this.me1.Location = new Point(46, 363);
            this.me1.Name = q.bv(2020298382);
            this.me1.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.me1.Properties.Appearance.Options.UseFont = true;
            this.me1.Size = new Size(286, 47);
            this.me1.TabIndex = 6;
            this.me1.KeyDown += new KeyEventHandler(this.me1_KeyDown);
            // 
            // lbNote
            // 
            this.lbNote.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbNote.Location = new Point(46, 341);
            this.lbNote.Name = q.bv(2020298372);
            this.lbNote.Size = new Size(75, 16);
            this.lbNote.TabIndex = 50;
            this.lbNote.Text = q.bv(2020298472);
            // 
            // lbDate
            // 
            this.lbDate.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbDate.Location = new Point(46, 60);
            this.lbDate.Name = q.bv(2020298455);
            this.lbDate.Size = new Size(120, 16);
            this.lbDate.TabIndex = 52;
            this.lbDate.Text = q.bv(2020297019);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.miF2, this.miF3, this.miF4, this.miF5, this.miF6, this.miF8 });
            this.contextMenu.Name = q.bv(2020296976);
            this.contextMenu.Size = new Size(235, 136);
            // 
            // miF2
            // 
            this.miF2.Name = q.bv(2020297080);
            this.miF2.ShortcutKeys = Keys.F2;
            this.miF2.Size = new Size(234, 22);
            this.miF2.Text = q.bv(2020297059);
            this.miF2.Click += new EventHandler(this.miF2_Click);
            // 
            // miF3
            // 
            this.miF3.Name = q.bv(2020297030);
            this.miF3.ShortcutKeys = Keys.F3;
            this.miF3.Size = new Size(234, 22);
            this.miF3.Text = q.bv(2020297129);
            this.miF3.Click += new EventHandler(this.miF3_Click);
            // 
            // miF4
            // 
            this.miF4.Name = q.bv(2020297100);
            this.miF4.ShortcutKeys = Keys.F4;
            this.miF4.Size = new Size(234, 22);
            this.miF4.Text = q.bv(2020297200);
            this.miF4.Click += new EventHandler(this.miF4_Click);
            // 
            // miF5
            // 
            this.miF5.Name = q.bv(2020297163);
            this.miF5.ShortcutKeys = Keys.F5;
            this.miF5.Size = new Size(234, 22);
            this.miF5.Text = q.bv(2020296752);
            this.miF5.Click += new EventHandler(this.miF5_Click);
            // 
            // miF6
            // 
            this.miF6.Name = q.bv(2020296715);
            this.miF6.ShortcutKeys = Keys.F6;
            this.miF6.Size = new Size(234, 22);
            this.miF6.Text = q.bv(2020296818);
            this.miF6.Click += new EventHandler(this.miF6_Click);
            // 
            // miF8
            // 
            this.miF8.Name = q.bv(2020296779);
            this.miF8.ShortcutKeys = Keys.F8;
            this.miF8.Size = new Size(234, 22);
            this.miF8.Text = q.bv(2020296895);
            this.miF8.Click += new EventHandler(this.miF8_Click);
            // 
            // deDate
            // 
            this.deDate.EditValue = null;
            this.deDate.Location = new Point(189, 57);
            this.deDate.Name = q.bv(2020296832);
            this.deDate.Properties.Appearance.Font = new Font(q.bv(2020302015), 10F);
            this.deDate.Properties.Appearance.Options.UseFont = true;
            this.deDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.deDate.Properties.DisplayFormat.FormatString = q.bv(2020296957);
            this.deDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            this.deDate.Properties.EditFormat.FormatString = q.bv(2020296957);
            this.deDate.Properties.EditFormat.FormatType = FormatType.DateTime;
            this.deDate.Properties.Mask.EditMask = q.bv(2020296932);
            this.deDate.Properties.Mask.MaskType = MaskType.RegEx;
            this.deDate.Size = new Size(143, 22);
            this.deDate.TabIndex = 0;
            this.deDate.EditValueChanged += new EventHandler(this.deDate_EditValueChanged);
            this.deDate.KeyDown += new KeyEventHandler(this.deDate_KeyDown);
            // 
            // lbF8
            // 
            this.lbF8.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF8.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF8.Location = new Point(338, 60);
            this.lbF8.Name = q.bv(2020297493);
            this.lbF8.Size = new Size(23, 16);
            this.lbF8.TabIndex = 59;
            this.lbF8.Text = q.bv(2020297598);
            // 
            // lbF2
            // 
            this.lbF2.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF2.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF2.Location = new Point(338, 222);
            this.lbF2.Name = q.bv(2020297589);
            this.lbF2.Size = new Size(23, 16);
            this.lbF2.TabIndex = 52;
            this.lbF2.Text = q.bv(2020297566);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(275, 387);
            this.btnCancel.Name = q.bv(2020300216);
            this.btnCancel.Size = new Size(27, 23);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = q.bv(2020297557);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbF3
            // 
            this.lbF3.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF3.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF3.Location = new Point(338, 244);
            this.lbF3.Name = q.bv(2020297543);
            this.lbF3.Size = new Size(23, 16);
            this.lbF3.TabIndex = 54;
            this.lbF3.Text = q.bv(2020297640);
            // 
            // lbF4
            // 
            this.lbF4.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF4.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF4.Location = new Point(309, 341);
            this.lbF4.Name = q.bv(2020297639);
            this.lbF4.Size = new Size(23, 16);
            this.lbF4.TabIndex = 55;
            this.lbF4.Text = q.bv(2020297608);
            // 
            // lbF5
            // 
            this.lbF5.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF5.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF5.Location = new Point(338, 132);
            this.lbF5.Name = q.bv(2020297607);
            this.lbF5.Size = new Size(23, 16);
            this.lbF5.TabIndex = 56;
            this.lbF5.Text = q.bv(2020297704);
            // 
            // lbF6
            // 
            this.lbF6.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbF6.Appearance.ForeColor = Color.RoyalBlue;
            this.lbF6.Location = new Point(338, 171);
            this.lbF6.Name = q.bv(2020297703);
            this.lbF6.Size = new Size(23, 16);
            this.lbF6.TabIndex = 57;
            this.lbF6.Text = q.bv(2020297672);
            // 
            // lbAmountInfo
            // 
            this.lbAmountInfo.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbAmountInfo.Location = new Point(338, 108);
            this.lbAmountInfo.Name = q.bv(2020297671);
            this.lbAmountInfo.Size = new Size(12, 16);
            this.lbAmountInfo.TabIndex = 58;
            this.lbAmountInfo.Text = q.bv(2020296259);
            // 
            // tbVAT
            // 
            this.tbVAT.Location = new Point(296, 129);
            this.tbVAT.Name = q.bv(2020297263);
            this.tbVAT.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbVAT.Properties.Appearance.Options.UseFont = true;
            this.tbVAT.Properties.DisplayFormat.FormatString = q.bv(2020297236);
            this.tbVAT.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.tbVAT.Properties.EditFormat.FormatString = q.bv(2020297236);
            this.tbVAT.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.tbVAT.Properties.Mask.EditMask = q.bv(2020297236);
            this.tbVAT.Properties.NullText = q.bv(2020300094);
            this.tbVAT.Size = new Size(36, 22);
            this.tbVAT.TabIndex = 4;
            this.tbVAT.EditValueChanged += new EventHandler(this.tbVAT_EditValueChanged);
            // 
            // meNote2
            // 
            this.meNote2.Location = new Point(46, 412);
            this.meNote2.Name = q.bv(2020297229);
            this.meNote2.Properties.Appearance.Font = new Font(q.bv(2020302015), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.meNote2.Properties.Appearance.Options.UseFont = true;
            this.meNote2.Size = new Size(286, 47);
            this.meNote2.TabIndex = 162;
            this.meNote2.KeyDown += new KeyEventHandler(this.meNote2_KeyDown);
            // 
            // btnClearCityTax
            // 
            this.btnClearCityTax.Appearance.Font = new Font(q.bv(2020300111), 10F);
            this.btnClearCityTax.Appearance.Options.UseFont = true;
            this.btnClearCityTax.ButtonStyle = BorderStyles.Flat;
            this.btnClearCityTax.Image = (Image)resources.GetObject(q.bv(2020297343));
            this.btnClearCityTax.Location = new Point(161, 129);
            this.btnClearCityTax.Name = q.bv(2020297305);
            this.btnClearCityTax.Size = new Size(26, 22);
            this.btnClearCityTax.TabIndex = 163;
            this.btnClearCityTax.ToolTip = q.bv(2020297281);
            this.btnClearCityTax.Click += new EventHandler(this.btnClearCityTax_Click);
            // 
            // FTulbur_Offline
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(396, 487);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.deDate);
            this.Controls.Add(this.lbF8);
            this.Controls.Add(this.lbDate);
            this.Controls.Add(this.btnClearCityTax);
            this.Controls.Add(this.meNote2);
            this.Controls.Add(this.tbVAT);
            this.Controls.Add(this.lbAmountInfo);
            this.Controls.Add(this.me1);
            this.Controls.Add(this.lbF5);
            this.Controls.Add(this.lbF4);
            this.Controls.Add(this.lbF6);
            this.Controls.Add(this.lbF3);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.lbF2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbNote);
            this.Controls.Add(this.tbTuluhDun);
            this.Controls.Add(this.tbTulbur);
            this.Controls.Add(this.lbTulbur);
            this.Controls.Add(this.lbCity);
            this.Controls.Add(this.lbTulult);
            this.Controls.Add(this.tbNiitDun);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.tbTulult);
            this.Controls.Add(this.lbCityTax);
            this.Controls.Add(this.tbTulusunDun);
            this.Controls.Add(this.lbTulusunDun);
            this.Controls.Add(this.lbTulsunDun);
            this.Controls.Add(this.lbHariult);
            this.Controls.Add(this.tbHariult);
            this.Controls.Add(this.tbTulsunDun);
            this.Controls.Add(this.lbTuluhDun);
            this.Controls.Add(this.tbCityTax);
            this.Controls.Add(this.lbNiitDun);
            this.Controls.Add(this.tbHungulult);
            this.Controls.Add(this.lbHungulult);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = q.bv(2020297370);
            this.Text = q.bv(2020297356);
            this.FormClosed += new FormClosedEventHandler(this.FTulbur_Offline_FormClosed);
            this.Load += new EventHandler(this.FTulbur_Offline_Load);
            ((ISupportInitialize)(this.tbTulbur.Properties)).EndInit();
            ((ISupportInitialize)(this.tbCity.Properties)).EndInit();
            ((ISupportInitialize)(this.tbTulult.Properties)).EndInit();
            ((ISupportInitialize)(this.tbTulusunDun.Properties)).EndInit();
            ((ISupportInitialize)(this.tbHariult.Properties)).EndInit();
            ((ISupportInitialize)(this.tbTulsunDun.Properties)).EndInit();
            ((ISupportInitialize)(this.tbTuluhDun.Properties)).EndInit();
            ((ISupportInitialize)(this.tbCityTax.Properties)).EndInit();
            ((ISupportInitialize)(this.tbHungulult.Properties)).EndInit();
            ((ISupportInitialize)(this.tbNiitDun.Properties)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelMenu.ResumeLayout(false);
            this.panelMenu.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((ISupportInitialize)(this.me1.Properties)).EndInit();
            this.contextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((ISupportInitialize)(this.tbVAT.Properties)).EndInit();
            ((ISupportInitialize)(this.meNote2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
