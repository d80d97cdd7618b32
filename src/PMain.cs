/*
 * Runs the payment step of a sale as a plugin form. On load it reads settings and terminal rows
 * through DBRes into the shared DataSet ds, totals the sale lines in dt_grid, and shows, hides or
 * locks the payment, discount, account code and wallet controls. Before payment, chk_valid
 * collects every input problem into one message and then checks the receipt date against the
 * server date. On close it clears EMD receipt state and stops a QPay wait still pending. If the
 * dialog did not end with OK and full_id is empty, it writes a record of the abandoned attempt
 * with a direct SQL command.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using PluginInterface;
using DevExpress.XtraGrid.Views.Base;
using static EBarimt_Staffs.Actions;
using static EMD_Staffs.Actions;
using FQPay_staffs;
using static PluginInterface.FormPlugin;

namespace FTulult
{
    public partial class PMain : FormPlugin
    {
        /// <summary>
        /// Set once in PMain_Load. It decides the after-midnight receipt date shift, and the close
        /// command sends it as its first parameter.
        /// </summary>
        private DateTime today;
        /// <summary>
        /// Shared store for every DBRes.Fill in this form. Each result lands in a table named by
        /// the last Fill argument, and a later Fill under the same name is read back through that
        /// name.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Sale lines. PMain_Load reads quantity, price and discount columns from it for the
        /// totals, and chk_valid filters it with Select.
        /// </summary>
        public DataTable dt_grid = new DataTable();
        public bool IsForcePrint = false;
        public bool is_deleteposmove_grid = false;
        public bool IsPartner1 = false;
        private bool isFormLoading;
        private decimal cart_tulbur1;
        private decimal cart_tulbur2;
        private decimal sumValue3;
        private bool isQPayReady;
        private bool optionFlag1;
        private bool optionFlag2;
        private bool isDigiPayReady;
        private bool optionFlag3;
        private Color lbl_nought_from_eb_color;
        private int tickCount;
        /// <summary>
        /// A non-empty value at close turns any non-OK DialogResult into OK and skips the close
        /// command.
        /// </summary>
        public string full_id = string.Empty;
        public string guid = string.Empty;
        /// <summary>
        /// Kept if already set before load, otherwise generated in PMain_Load. PMain_FormClosed
        /// sends it as a parameter.
        /// </summary>
        public string guid_qpay = string.Empty;
        /// <summary>
        /// Used as the ds table name for the terminal rows loaded in PMain_Load. Its row count
        /// decides whether the card sum can be typed.
        /// </summary>
        private string st_pos_machines = q.bv(2020308201);
        /// <summary>
        /// The -1 values in this group mark "not set yet". Of these, only distype is assigned here,
        /// from the first cell of the OF discount-type query.
        /// </summary>
        private int vat_000 = -1;
        private int vatpercent = -1;
        private int distype = -1;
        private int distype_000 = -1;
        private bool useMenu = true;
        public string ehealth_jor_key = string.Empty;
        private string stVatExpl = string.Empty;
        /// <summary>
        /// Starts at a default value. PMain_Load overwrites it from the settings row, and the
        /// default value is what shows btnCalcBarimt.
        /// </summary>
        private string vat_type = q.bv(2020308188);
        private int type_of_receipt = -1;
        /// <summary>
        /// Combines the machine name and the MAC address. It is sent with the abandoned-attempt
        /// record on close.
        /// </summary>
        private string cross_check = q.bv(2020308172) + System.Windows.Forms.SystemInformation.ComputerName + q.bv(2020308790) + PluginInterface.FormPlugin.local_macAddress + q.bv(2020308761);
        private bool filedelete = true;
        private bool display_calc_result = true;
        private bool useClipboard = true;
        private int isControlMasterECash = -1;
        private FQPayOption.QPayOptions qPayOption = FQPayOption.QPayOptions.None;
        private string st_merchant = q.bv(2020308753);
        private string st_merchant_accounts = q.bv(2020308863);
        private int suggestedIncomeType = -1;
        private int autoDollarRate = -1;
        private int cont_member_rate = -1;
        private int cont_member_rate_fromdata = -1;
        private int multiRefux = -1;
        /// <summary>
        /// Started only in PMain_Load, and only when the date read there is less than seven days
        /// old.
        /// </summary>
        private System.Windows.Forms.Timer bonusPointMsgBoxTimer = new System.Windows.Forms.Timer();
        private int epos_row_id = -1;
        private int cart_id = -1;
        private int digipay_row_id = -1;
        private int bank_account_id = -1;
        private int zengin_account_id = -1;
        private int discount_account_id = -1;
        private int default_zengin_account_id = -1;
        private int qpay_row_id = -1;
        private bool allowDiscountRecalc = true;
        private bool allowCustomerSync = true;
        private bool emdGroupFound;
        private bool discountAfterLineDiscount;
        private bool isQPayPaid;
        private bool isPayRunning;
        private bool isDragging;
        private int dragX = -1;
        private int dragY = -1;
        private string merchantTin = string.Empty;

        private IContainer components;
        private CalcEdit ceOFSum;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl lb_of_sales_type;
        private CalcEdit ceCreditSum;
        private CalcEdit ceTransferSum;
        private CalcEdit ceCardSum;
        private LabelControl labelControl3;
        private CalcEdit ceCashSum;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private CalcEdit ceDiscountSum;
        private LabelControl lblReceiptTypes;
        private CalcEdit ceLineDiscountSum;
        private LabelControl labelControl8;
        private CalcEdit ceLogFullSum;
        private Panel panel1;
        private Panel panel2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        public MemoEdit me1;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private Panel panel3;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private LabelControl labelControl11;
        private Button button1;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl lbl_calc_result;
        public CalcEdit tbHariult;
        public CalcEdit tbTulsunDun;
        private ToolStripMenuItem toolStripMenuItem7;
        private TextEdit tbOFAccountCode;
        private ComboBoxEdit tbClmOFAccountCode;
        private CalcEdit ceDiscountPercent;
        private DateEdit dt_receiptdate;
        private LookUpEdit luContMember;
        private LabelControl labelControl15;
        public MemoEdit meNote2;
        private LookUpEdit luContMemberPerson;
        private SimpleButton simpleButton1;
        public CalcEdit tbTuluhDun;
        private TextEdit tbRegno;
        private SimpleButton simpleButton2;
        private LabelControl labelControl16;
        private ToolStripMenuItem toolStripMenuItem8;
        private SimpleButton simpleButton3;
        private LabelControl lbl_from_eb;
        private SimpleButton btnSalesTypeValues;
        private SimpleButton btnTakeBarcode;
        private ToolStripMenuItem tmOFOption;
        private SimpleButton btnOFAccountCodeEdit;
        private LabelControl lblOFAccountCode;
        private ToolStripMenuItem tmOFAccountCodeEdit;
        private LabelControl lblClmOFAccountCode;
        public DateEdit deDateEndAU;
        private SimpleButton btnOFConvertionMode;
        private SimpleButton simpleButton4;
        private SimpleButton btnWalletChoice;
        private LabelControl labelControl17;
        private CalcEdit ceQPaySum;
        private LabelControl lbl_wallets;
        private ToolStripMenuItem toolStripMenuItem9;
        private LabelControl labelControl18;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private LabelControl labelControl19;
        private LabelControl labelControl20;
        private UQPay digipayment;
        private PanelControl panelControl1;
        private LabelControl labelControl21;
        private PanelControl panelControl2;
        private LabelControl labelControl22;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private CheckEdit chkBoxUseMenu;
        private SimpleButton btnCalcBarimt;
        private ToolStripMenuItem cmsEBarimtNoughtFeature;
        private Panel panel8;
        private Label label1;
        private Label label2;
        private SimpleButton labelAttention;
        private LookUpEdit luTransferType;

        /// <summary>
        /// Designer controls must exist before the Shown handler is attached. The DevExpress flag
        /// is a static setting, so it applies to every DevExpress data controller in the process,
        /// not only this form.
        /// </summary>
        public PMain()
        {
            InitializeComponent();
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            Shown += new System.EventHandler(PMain_Shown);
        }      

        private void PMain_Load(object sender, EventArgs e)
        {
            isFormLoading = false;
            // Read once, so every later use in load and close sees the same moment.
            today = DateTime.Now;
            if (guid_qpay == string.Empty)
            {
                guid_qpay = Guid.NewGuid().ToString();
            }
            dt_receiptdate.EditValue = today;      

            // Two-row lookup of code and display text for luTransferType. The control is shown
            // only when the ePOS terminal is connected, and then the first row is preselected.
            DataTable dt_vattype = new DataTable();
            dt_vattype.Columns.Add(q.bv(2020308828), typeof(string));
            dt_vattype.Columns.Add(q.bv(2020298827), typeof(string));
            dt_vattype.Rows.Add(new object[] { q.bv(2020308811), q.bv(2020308923) });
            dt_vattype.Rows.Add(new object[] { q.bv(2020296548), q.bv(2020308906) });

            luTransferType.Properties.DataSource = dt_vattype;
            if (DefaultSettings.IsEPosConnected)
            {
                luTransferType.Visible = true;
                luTransferType.EditValue = q.bv(2020308811);
            }

            // Rows[0] of this settings table is read below without a row count check, so the query
            // must return at least one row.
            DBRes.Fill(ds, q.bv(2020308883), q.bv(2020308932));
            // Applies only from 00:00 to 00:29 and only when the setting is true. The date becomes
            // 00:25 of today plus the queried value as seconds and again as milliseconds. For
            // example, 90 gives 00:26:30.090.
            if (today.Hour == 0 && today.Minute < 30)
            {
                if (!NULL.Contains(ds.Tables[q.bv(2020308932)].Rows[0][q.bv(2020308520)]) && Convert.ToBoolean(ds.Tables[q.bv(2020308932)].Rows[0][q.bv(2020308520)]))
                {
                    // Parameters are added just before the Fill that uses them. Keep that pairing
                    // when reordering.
                    DBRes.AddParam(new SqlParameter(q.bv(2020308497), SqlDbType.Int)).Value = DefaultSettings.active_warehouse_id;
                    DBRes.AddParam(new SqlParameter(q.bv(2020308485), SqlDbType.DateTime)).Value = today;
                    DBRes.Fill(ds, q.bv(2020308593), q.bv(2020307311));
                    int duration = 0;
                    if (ds.Tables[q.bv(2020307311)].Rows.Count > 0 && !NULL.Contains(ds.Tables[q.bv(2020307311)].Rows[0][0]))
                    {
                        duration = Convert.ToInt32(ds.Tables[q.bv(2020307311)].Rows[0][0]);
                    }
                    DateTime dt_duration = new DateTime(today.Year, today.Month, today.Day, 0, 25, 0);
                    dt_duration = dt_duration.AddSeconds(duration);
                    dt_receiptdate.EditValue = dt_duration.AddMilliseconds(duration);
                }
            }
            if (!NULL.Contains(ds.Tables[q.bv(2020308932)].Rows[0][q.bv(2020307289)]))
            {
                filedelete = Convert.ToBoolean(ds.Tables[q.bv(2020308932)].Rows[0][q.bv(2020307289)]);
            }
            
            // A true result from propert_load locks both discount editors, the amount and the
            // percent together.
            if (propert_load())
            {
                ceDiscountSum.Properties.ReadOnly = true;
                ceDiscountPercent.Properties.ReadOnly = true;
            }
            else
            {
                ceDiscountSum.Properties.ReadOnly = false;
                ceDiscountPercent.Properties.ReadOnly = false;
            }

            btnOFConvertionMode.Visible = false;

            // The warehouse id is appended to the query text. With more than one terminal the card
            // sum is read-only. With one or none, btnSalesTypeValues is hidden.
            DBRes.Fill(ds, q.bv(2020307384) + DefaultSettings.active_warehouse_id.ToString(), st_pos_machines);
            if (ds.Tables[st_pos_machines].Rows.Count > 1)
            {
                ceCardSum.Properties.ReadOnly = true;
            }
            else
            {
                btnSalesTypeValues.Visible = false;
            }
            // All OF controls start hidden or disabled, and are turned back on only in the
            // is_OF_DB branch below. The barcode and option controls also need at least one
            // discount-type row.
            lbl_from_eb.Visible = false;
            btnTakeBarcode.Visible = false;
            tmOFOption.Enabled = false;
            lblOFAccountCode.Visible = false;
            btnOFAccountCodeEdit.Visible = false;
            tmOFAccountCodeEdit.Enabled = false;
            lblClmOFAccountCode.Visible = false;
            deDateEndAU.Visible = false;
            if (DefaultSettings.is_OF_DB)
            {
                btnOFConvertionMode.Visible = true;
                DBRes.Fill(ds, q.bv(2020306985) + DefaultSettings.active_warehouse_id.ToString(), q.bv(2020307732));
                if (ds.Tables[q.bv(2020307732)].Rows.Count > 0)
                {
                    lbl_from_eb.Visible = true;
                    btnTakeBarcode.Visible = true;
                    tmOFOption.Enabled = true;
                    distype = Convert.ToInt32(ds.Tables[q.bv(2020307732)].Rows[0][0]);
                }
                lblOFAccountCode.Visible = true;
                btnOFAccountCodeEdit.Visible = true;
                tmOFAccountCodeEdit.Enabled = true;
            }
            // One contract-member table feeds both lookups, so they list the same rows.
            DBRes.AddParam(new SqlParameter(q.bv(2020307834), SqlDbType.Int)).Value = DefaultSettings.active_warehouse_id;
            DBRes.Fill(ds, q.bv(2020307817), q.bv(2020310847));
            luContMember.Properties.DataSource = ds.Tables[q.bv(2020310847)];
            luContMemberPerson.Properties.DataSource = ds.Tables[q.bv(2020310847)];
            decimal dec_all_sum = 0;
            decimal dec_all_discount = 0;
            // Null cells count as zero. The full sum is the sum over rows of the quantity column
            // times the unit price column, and the discount total is the quantity column times the
            // discount column.
            foreach (DataRow row in dt_grid.Rows)
            {
                decimal dec_price = 0;
                decimal dec_qty = 0;
                decimal dec_discount = 0;
                if (!NULL.Contains(row[q.bv(2020296291)])) dec_price = Convert.ToDecimal(row[q.bv(2020296291)]);
                if (!NULL.Contains(row[q.bv(2020296695)])) dec_qty = Convert.ToDecimal(row[q.bv(2020296695)]);
                if (!NULL.Contains(row[q.bv(2020296628)])) dec_discount = Convert.ToDecimal(row[q.bv(2020296628)]);

                dec_all_sum += (dec_qty * dec_price);
                dec_all_discount += (dec_qty * dec_discount);
            }
            ceLogFullSum.Value = dec_all_sum;
            ceLineDiscountSum.Value = dec_all_discount;
            // Guards the division. For example, a full sum of 200 and a discount total of 30
            // display as 15 percent. A zero full sum shows the fixed text instead.
            if (dec_all_sum != 0)
            {
                lbl_calc_result.Text = string.Format(q.bv(2020296278), (dec_all_discount / dec_all_sum) * 100) + q.bv(2020296259);
            }
            else
            {
                lbl_calc_result.Text = q.bv(2020296379);
            }
            // With an EMD receipt loaded, both discount editors are disabled and both account code
            // fields become read-only. The else branch re-enables only the discount editors.
            if (emd_receipt != null)
            {
                lblReceiptTypes.Text = q.bv(2020310825);
                ceDiscountSum.Enabled = false;
                ceDiscountPercent.Enabled = false;
                tbClmOFAccountCode.Properties.ReadOnly = true;
                tbOFAccountCode.Properties.ReadOnly = true;
            }
            else
            {
                ceDiscountSum.Enabled = true;
                ceDiscountPercent.Enabled = true;
            }
            if (DefaultSettings.is_OF_DB)
            {
                lb_of_sales_type.Visible = true;
                ceOFSum.Visible = true;
            }

            QPayQrSettingJustified();
            string ps_sql = q.bv(2020310806);
            DBRes.AddParam(new SqlParameter(q.bv(2020310785), SqlDbType.NVarChar, 100)).Value = com_hdd_id;
            // On a failed query the rest of setup is skipped, including the VAT type, DigiPay and
            // timer setup and clearing isLoading.
            if (!DBRes.Fill(ds, q.bv(2020310908) + DefaultSettings.active_warehouse_id.ToString(), ps_sql)) return;
            // A query that runs but returns no row cancels the dialog after the message. The rest
            // of load is skipped.
            if (ds.Tables[ps_sql].Rows.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                MessageBox.Show(q.bv(2020310667));
                return;
            }
            // Each flag is applied only when its cell holds a value and converts to true.
            DataRow row_posapi_app_version = ds.Tables[ps_sql].Rows[0];
            if (!NULL.Contains(row_posapi_app_version[q.bv(2020309364)])) chkBoxUseMenu.Visible = Convert.ToBoolean(row_posapi_app_version[q.bv(2020309364)]);
            // Order matters. A later true flag overwrites vat_type, so when several are true the
            // last one below wins.
            if (!NULL.Contains(row_posapi_app_version[q.bv(2020309337)]) && Convert.ToBoolean(row_posapi_app_version[q.bv(2020309337)])) vat_type = q.bv(2020309326);
            if (!NULL.Contains(row_posapi_app_version[q.bv(2020309432)]) && Convert.ToBoolean(row_posapi_app_version[q.bv(2020309432)])) vat_type = q.bv(2020309423);
            if (!NULL.Contains(row_posapi_app_version[q.bv(2020309404)]) && Convert.ToBoolean(row_posapi_app_version[q.bv(2020309404)])) vat_type = q.bv(2020296548);
            if (!NULL.Contains(row_posapi_app_version[q.bv(2020309498)]) && Convert.ToBoolean(row_posapi_app_version[q.bv(2020309498)]))
            {
                isDigiPayReady = true;
            }
            // Only when vat_type kept its default and no EMD receipt is loaded. The age is in
            // days, rounded by Convert.ToInt32 half to even, so 6.5 days counts as 6 and 6.6 as 7.
            // With no stored date the age is 0, so the timer starts.
            if (vat_type == q.bv(2020308188) && emd_receipt == null) 
            {
                btnCalcBarimt.Visible = true;
                cmsEBarimtNoughtFeature.Enabled = true;
                DateTime dtAutoEbarimtDate = DateTime.Now;

                DBRes.Fill(ds, q.bv(2020309478), q.bv(2020309058));
                if (ds.Tables[q.bv(2020309058)].Rows.Count > 0 && !NULL.Contains(ds.Tables[q.bv(2020309058)].Rows[0][0]))
                {
                    dtAutoEbarimtDate = Convert.ToDateTime(ds.Tables[q.bv(2020309058)].Rows[0][0]);
                }
                int remainedDays = Convert.ToInt32((DateTime.Now - dtAutoEbarimtDate).TotalDays);
                if (remainedDays < 7)
                {
                    // Ticks every 70 ms. bonusPointMsgBoxTimer_Tick uses the saved fore color to restore
                    // the button.
                    bonusPointMsgBoxTimer.Interval = 70;
                    bonusPointMsgBoxTimer.Tick += new EventHandler(bonusPointMsgBoxTimer_Tick);
                    lbl_nought_from_eb_color = btnCalcBarimt.ForeColor;
                    bonusPointMsgBoxTimer.Start();
                }
            }
            // isQPayReady is not assigned in this method. The wallet sum becomes editable when
            // either wallet is on.
            if (isQPayReady || isDigiPayReady)
            {
                ceQPaySum.Properties.ReadOnly = false;
                btnWalletChoice.Visible = true;
                lbl_wallets.Visible = true;
                // Exactly one of the three texts applies, chosen by which of QPay and DigiPay
                // is on.
                if (isQPayReady && !isDigiPayReady)
                {
                    lbl_wallets.Text = q.bv(2020309181);
                }
                if (!isQPayReady && isDigiPayReady)
                {
                    lbl_wallets.Text = q.bv(2020309165);
                }
                if (isQPayReady && isDigiPayReady)
                {
                    lbl_wallets.Text = q.bv(2020309136);
                }
            }
            if (DefaultSettings.IsEPosConnected)
            {
                labelAttention.Visible = true;
            }
            isLoading = false;
        }

        /// <summary>
        /// Runs after load. When is_vat_disabled_by_orion is set, the message is shown first and
        /// then the dialog is cancelled.
        /// </summary>
        private void PMain_Shown(object sender, EventArgs e)
        {
            if (is_vat_disabled_by_orion)
            {
                MessageBox.Show(this, q.bv(2020309127));
                DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// The EMD detail list is cleared before the reference is dropped. is_deleteposmove_grid is
        /// then set true for whoever reads it after close.
        /// </summary>
        private void PMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (emd_receipt != null)
            {
                if (emd_receipt.receiptDetails != null)
                {
                    emd_receipt.receiptDetails.Clear();
                }
                emd_receipt = null;
                is_deleteposmove_grid = true;
            }
            // Stops the QPay wait only when QPay is enabled and still waiting for a response.
            if (isQPayReady && digipayment.Current_Status == UQPay.QPay_Status.WaitingQPayResponse)
            {
                digipayment.Stop(q.bv(2020309842));
            }          

            // A non-OK close with a non-empty full_id is reported as OK. Otherwise the attempt is
            // recorded with today, the user, guid_qpay, the chosen receipt date and cross_check.
            if (DialogResult != DialogResult.OK)
            {
                if (full_id != string.Empty)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    var cmd = new SqlCommand(q.bv(2020309937), Conn);
                    cmd.Parameters.Add(q.bv(2020309738), SqlDbType.DateTime).Value = today;
                    cmd.Parameters.Add(q.bv(2020309720), SqlDbType.Int).Value = UserID;
                    cmd.Parameters.Add(q.bv(2020309707), SqlDbType.NVarChar, 50).Value = guid_qpay;
                    cmd.Parameters.Add(q.bv(2020308485), SqlDbType.DateTime).Value = dt_receiptdate.EditValue;
                    cmd.Parameters.Add(q.bv(2020304184), SqlDbType.NVarChar, 500).Value = cross_check;
                    // Only SqlException is caught and passed to SetOrShowErrMsg. Any other
                    // exception from ExecuteNonQuery leaves the handler.
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        SetOrShowErrMsg(ex.Message);
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Passes null sender and args, so Pay_Click must not depend on them.
            Pay_Click(null, null);
        }

        /// <summary>
        /// Returns true only when every check passes. Most checks append a message to err_text so
        /// that all problems show together. The account-code match and the server-date checks
        /// return false at once and show only their own message.
        /// </summary>
        private bool chk_valid()
        {
            string err_text = string.Empty;

            // An empty or short date text counts as invalid. An empty EditValue converts to an
            // empty string, with length 0.
            if (Convert.ToString(dt_receiptdate.EditValue).Length < 10)
            {
                err_text += q.bv(2020296323);
            }

            if (ceCashSum.Value < 0 || ceCardSum.Value < 0 || ceTransferSum.Value < 0 || ceCreditSum.Value < 0 || ceDiscountSum.Value < 0)
            {
                err_text += q.bv(2020295065);
            }

            // Both values are cut to integers by Convert.ToInt32, which rounds half to even. For
            // example, 99.5 becomes 100, so 99.5 against 100 passes.
            if (Convert.ToInt32(tbTulsunDun.Value) < Convert.ToInt32(tbTuluhDun.Value))
            {
                err_text += q.bv(2020294704);
            }

            // Each part is rounded to two decimals before the sum. For example, a full sum of 200
            // with line discounts of 30 and a discount of 170.004 gives 200, which is not greater,
            // so it passes.
            if (Math.Round(ceLineDiscountSum.Value, 2) + Math.Round(ceDiscountSum.Value, 2) + Math.Round(ceOFSum.Value, 2) > Math.Round(ceLogFullSum.Value, 2))
            {
                err_text += q.bv(2020294847);
            }
            // The setting picks the credit rule. Without it, a credit amount needs text in me1.
            // With it, a credit amount needs a selected contract member.
            if (!DefaultSettings.IsRequirePartnerOnZeeleer)
            {
                if (ceCreditSum.Value > 0 && me1.Text.Trim().Length == 0)
                {
                    err_text += q.bv(2020304163);
                }
            }
            else
            {
                if (ceCreditSum.Value > 0 && NULL.Contains(luContMember.EditValue))
                {
                    err_text += q.bv(2020304292);
                }
            }
            // These two checks together require both account codes or neither.
            if (tbOFAccountCode.Text.Trim().Length > 0 && tbClmOFAccountCode.Text.Trim().Length == 0)
            {
                err_text += q.bv(2020303919);
            }

            if (tbOFAccountCode.Text.Trim().Length == 0 && tbClmOFAccountCode.Text.Trim().Length > 0)
            {
                err_text += q.bv(2020303948);
            }
            // Transfer, card and credit are summed, and the total is rounded to whole units before
            // the comparison. For example, 50.4 plus 49.7 gives 100.1, which rounds to 100, so
            // against 100 it passes.
            if (Math.Round(ceTransferSum.Value + ceCardSum.Value + ceCreditSum.Value, 0) > Math.Round(tbTuluhDun.Value, 0))
            {
                err_text += q.bv(2020295464);
            }
            // The code is compared with the warehouse's own code, or with the fallback query's
            // code when the warehouse has none. Both reads take Rows[0] without a count check. A
            // match returns false at once and drops any messages already collected.
            if (tbOFAccountCode.Text.Trim().Length > 0)
            {
                string accountCodeTemp = string.Empty;
                DBRes.Fill(ds, q.bv(2020304101) + DefaultSettings.active_warehouse_id.ToString(), q.bv(2020302289), System.Data.CommandType.Text, false, Conn, null);
                if (!NULL.Contains(ds.Tables[q.bv(2020302289)].Rows[0][q.bv(2020304684)]))
                {
                    accountCodeTemp = ds.Tables[q.bv(2020302289)].Rows[0][q.bv(2020304684)].ToString();
                }
                else
                {
                    DBRes.Fill(ds, q.bv(2020304671), q.bv(2020302289), System.Data.CommandType.Text, false, Conn, null);
                    accountCodeTemp = ds.Tables[q.bv(2020302289)].Rows[0][q.bv(2020304759)].ToString();
                }
                if (accountCodeTemp == tbOFAccountCode.Text.Trim())
                {
                    SetOrShowErrMsg(q.bv(2020304743));
                    return false;
                }
                if (DefaultSettings.posapi_Version == DefaultSettings.POSAPI_VERSION.POSAPI_3 && stVatExpl == string.Empty)
                {
                    err_text += q.bv(2020304894);
                }
            }
            // Any dt_grid row matching the filter, together with a non-empty account code, adds a
            // message.
            if (dt_grid.Select(q.bv(2020304395)).Length > 0 && tbOFAccountCode.Text.Trim().Length > 0)
            {
                err_text += q.bv(2020304571);
            }

            if (err_text != string.Empty)
            {
                SetOrShowErrMsg(err_text);
                return false;
            }
            // Runs only after all the earlier checks pass. A failed Fill always returns false, but
            // shows the connection message only when CheckForInternetConnection reports no
            // connection.
            if (is_db_online)
            {
                if (!DBRes.Fill(ds, q.bv(2020304606), q.bv(2020302289)))
                {
                    if (!CheckForInternetConnection())
                    {
                        SetOrShowErrMsg(q.bv(2020304580));
                    }
                    return false;
                }
                if (ds.Tables[q.bv(2020302289)].Rows.Count > 0 && !NULL.Contains(ds.Tables[q.bv(2020302289)].Rows[0][0]))
                {
                    // All three dates are cut to midnight, so only calendar days are compared. If
                    // the receipt day differs from the server day, the message depends on the
                    // clock. For example, with the server on the 10th, a local clock on the 10th
                    // gives the first message, and a local clock on the 11th gives the second.
                    DateTime dt = Convert.ToDateTime(ds.Tables[q.bv(2020302289)].Rows[0][0]);
                    DateTime dt_server = new DateTime(dt.Year, dt.Month, dt.Day);
                    DateTime dt_now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    DateTime dt_choosen = new DateTime(dt_receiptdate.DateTime.Year, dt_receiptdate.DateTime.Month, dt_receiptdate.DateTime.Day);
                    TimeSpan diff = dt_choosen - dt_server;
                    if ((int)diff.TotalDays != 0)
                    {
                        diff = dt_server - dt_now;
                        if ((int)diff.TotalDays == 0)
                        {
                            SetOrShowErrMsg(q.bv(2020303223));
                        }
                        else
                        {
                            SetOrShowErrMsg(q.bv(2020303254));
                        }
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
