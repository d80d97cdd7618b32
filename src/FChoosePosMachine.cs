/*
 * Lets the operator split an amount across up to six POS terminals and hands the split back. On
 * load, the terminal rows come from a JSON payload in paramList[0]. If that gives no rows, they
 * come from the where_pos table for warehouse_id instead. Each row fills one label and one
 * calculator editor, and any editor change recomputes the read-only total in value0. OK rebuilds
 * dt_pos_values from the visible editors and, when a payload was passed in, also serializes those
 * rows back into resultList as JSON.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json;
using PluginInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace FTulult
{
    public class FChoosePosMachine : FormPlugin
    {
        IContainer components = null;
        Panel panel1;
        SimpleButton btnOk;
        SimpleButton btnCancel;
        LabelControl labelControl1;
        LabelControl lpos51;
        LabelControl lpos41;
        LabelControl lpos31;
        LabelControl lpos21;
        LabelControl lpos11;
        LabelControl lpos1;
        DataSet ds = new DataSet();
        Panel panel2;
        CalcEdit value0;
        CalcEdit value1;
        CalcEdit value2;
        CalcEdit value3;
        CalcEdit value4;
        CalcEdit value5;
        LabelControl labelControl5;
        CalcEdit value6;

        /// <summary>
        /// Shared with the caller. Load fills it, and OK replaces its rows with pos_machine_id and
        /// amt only, leaving name empty.
        /// </summary>
        public DataTable dt_pos_values = new DataTable("table3df0de68527744de8848aaf1c374f08f");
        /// <summary>
        /// Read only by the where_pos query, so it must be set before Load when no rows arrive any
        /// other way.
        /// </summary>
        public int warehouse_id = -1;

        public FChoosePosMachine()
        {
            InitializeComponent();

            btnOk.Image = (Image)PluginInterface._static.rm.GetObject("icons8_Checkmark_20px");
        }

        void FChoosePosMachine_Load(object sender, EventArgs e)
        {
            // Guarded so a table that already has these columns is left alone; adding a column
            // name twice would throw.
            if (dt_pos_values.Columns.Count == 0)
            {
                dt_pos_values.Columns.Add("pos_machine_id", Type.GetType("System.Int32"));
                dt_pos_values.Columns.Add("name", Type.GetType("System.String"));
                dt_pos_values.Columns.Add("amt", Type.GetType("System.Decimal"));
            }

            if (paramList != null && paramList.Length > 0)
            {
                try
                {
                    cPPS pps = JsonConvert.DeserializeObject<cPPS>(paramList[0].ToString());

                    // Payload rows replace any rows the caller preloaded.
                    dt_pos_values.Rows.Clear();

                    foreach (cPosPayShare posPayShare in pps.shares)
                    {
                        DataRow rw = dt_pos_values.NewRow();
                        rw["pos_machine_id"] = posPayShare.pos_machine_id;
                        rw["name"] = posPayShare.name;
                        rw["amt"] = posPayShare.amt;

                        dt_pos_values.Rows.Add(rw);
                    }

                    pps.shares.Clear();
                    pps = null;
                }
                catch (Exception ex)
                {
                    // A malformed payload, or one without a share list, ends here and cancels the
                    // dialog before any editor is shown.
                    FormPlugin.SetOrShowErrMsg("Error - " + ex.Message);

                    DialogResult = DialogResult.Cancel;
                    return;
                }
            }

            // Reached with no payload and also with a payload whose share list was empty. Database
            // rows carry no amt, so their editors keep their current value.
            if (dt_pos_values.Rows.Count == 0)
            {
                FormPlugin.DBRes.Fill(ds, "select * from where_pos where warehouse_id=" + warehouse_id.ToString(), "t_where_pos");
                foreach (DataRow rw in ds.Tables["t_where_pos"].Rows)
                {
                    DataRow rwNew = dt_pos_values.NewRow();
                    rwNew["pos_machine_id"] = rw["pos_machine_id"];
                    rwNew["name"] = rw["name"].ToString().Trim();
                    dt_pos_values.Rows.Add(rwNew);
                }
            }

            // The form has six terminal editors, the same six that OK reads back.
            for (int i = 1; i <= dt_pos_values.Rows.Count && i <= 6; i++)
            {
                DataRow rw = dt_pos_values.Rows[i - 1];
                // Labels are named lpos1, lpos11 … lpos51, so i*10-9 maps editor i to its label:
                // i=3 gives 21, pairing value3 with lpos21. Find(...)[0] throws if a control is
                // renamed.
                Control c = Controls.Find("lpos" + (i * 10 - 9).ToString(), true)[0];
                c.Visible = true;
                c.Text = rw["name"].ToString().Trim();
                Control c2 = Controls.Find("value" + i.ToString(), true)[0];
                c2.Visible = true;
                // The Tag carries the terminal id that OK writes back.
                c2.Tag = rw["pos_machine_id"];
                if(!FormPlugin.NULL.Contains(rw["amt"]))
                {
                    ((CalcEdit)c2).Value = Convert.ToDecimal(rw["amt"]);
                }
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Visibility set in Load decides which editors count, and the table is rebuilt from
            // them rather than updated.
            dt_pos_values.Rows.Clear();

            for (int i = 1; i <= 6; i++)
            {
                CalcEdit cE = Controls.Find("value" + i.ToString(), true)[0] as CalcEdit;
                if (cE.Visible == true)
                {
                    // Returning before DialogResult is set keeps the form open.
                    if (cE.Value < 0)
                    {
                        FormPlugin.SetOrShowErrMsg("Not allowed - Amount < 0");
                        return;
                    }

                    DataRow rw = dt_pos_values.NewRow();
                    rw["pos_machine_id"] = cE.Tag;
                    rw["amt"] = cE.Value;

                    dt_pos_values.Rows.Add(rw);
                }
            }

            if (paramList != null && paramList.Length > 0)
            {
                cPPS pps = new cPPS();

                pps.shares = new List<cPosPayShare>();
                foreach (DataRow rw in dt_pos_values.Rows)
                {
                    cPosPayShare posPayShare = new cPosPayShare();

                    posPayShare.pos_machine_id = Convert.ToInt32(rw["pos_machine_id"]);
                    posPayShare.amt = Convert.ToDecimal(rw["amt"]);
                    pps.shares.Add(posPayShare);
                }


                // The outgoing JSON holds only ids and amounts; names are not sent back.
                resultList = new object[] { JsonConvert.SerializeObject(pps) };
            }

            DialogResult = DialogResult.OK;
        }

        void value_EditValueChanged(object sender, EventArgs e)
        {
            // Wired to value1 through value6 in InitializeComponent.
            SetAllPosAmt();
        }

        void SetAllPosAmt()
        {
            // Hidden editors are summed too. value0 has no EditValueChanged handler, so writing it
            // here does not re-enter this method.
            value0.Value = 0;
            value0.Value += value1.Value;
            value0.Value += value2.Value;
            value0.Value += value3.Value;
            value0.Value += value4.Value;
            value0.Value += value5.Value;
            value0.Value += value6.Value;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Only value1 and lpos1 start visible; Load reveals the rest row by row.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.value0 = new DevExpress.XtraEditors.CalcEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.value1 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lpos1 = new DevExpress.XtraEditors.LabelControl();
            this.value2 = new DevExpress.XtraEditors.CalcEdit();
            this.lpos11 = new DevExpress.XtraEditors.LabelControl();
            this.value3 = new DevExpress.XtraEditors.CalcEdit();
            this.lpos21 = new DevExpress.XtraEditors.LabelControl();
            this.value4 = new DevExpress.XtraEditors.CalcEdit();
            this.lpos31 = new DevExpress.XtraEditors.LabelControl();
            this.value5 = new DevExpress.XtraEditors.CalcEdit();
            this.lpos41 = new DevExpress.XtraEditors.LabelControl();
            this.value6 = new DevExpress.XtraEditors.CalcEdit();
            this.lpos51 = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.value0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.value6.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.value0);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 221);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(388, 57);
            this.panel1.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(49, 6);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(35, 16);
            this.labelControl5.TabIndex = 19;
            this.labelControl5.Text = "Нийт:";
            // 
            // value0
            // 
            this.value0.Location = new System.Drawing.Point(49, 25);
            this.value0.Name = "value0";
            this.value0.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value0.Properties.Appearance.Options.UseFont = true;
            this.value0.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.value0.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.value0.Properties.DisplayFormat.FormatString = "n";
            this.value0.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value0.Properties.EditFormat.FormatString = "n2";
            this.value0.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value0.Properties.Mask.EditMask = "n2";
            this.value0.Properties.NullText = "0";
            this.value0.Properties.ReadOnly = true;
            this.value0.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value0.Size = new System.Drawing.Size(105, 22);
            this.value0.TabIndex = 18;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.Appearance.Options.UseBackColor = true;
            this.btnOk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnOk.Location = new System.Drawing.Point(192, 25);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(96, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Тооцоолох";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.Appearance.Options.UseBackColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(294, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Болих";
            // 
            // value1
            // 
            this.value1.Location = new System.Drawing.Point(49, 53);
            this.value1.Name = "value1";
            this.value1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value1.Properties.Appearance.Options.UseFont = true;
            this.value1.Properties.DisplayFormat.FormatString = "n";
            this.value1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value1.Properties.EditFormat.FormatString = "n2";
            this.value1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value1.Properties.Mask.EditMask = "n2";
            this.value1.Properties.NullText = "0";
            this.value1.Properties.NullValuePrompt = "0";
            this.value1.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value1.Size = new System.Drawing.Size(105, 22);
            this.value1.TabIndex = 0;
            this.value1.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl1.Location = new System.Drawing.Point(75, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(223, 16);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Төлбөр төлөгдөж буй хэсгийг оруулна.";
            // 
            // lpos1
            // 
            this.lpos1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos1.Location = new System.Drawing.Point(160, 56);
            this.lpos1.Name = "lpos1";
            this.lpos1.Size = new System.Drawing.Size(74, 16);
            this.lpos1.TabIndex = 7;
            this.lpos1.Text = "Pos-machine";
            // 
            // value2
            // 
            this.value2.Location = new System.Drawing.Point(49, 81);
            this.value2.Name = "value2";
            this.value2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value2.Properties.Appearance.Options.UseFont = true;
            this.value2.Properties.DisplayFormat.FormatString = "n";
            this.value2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value2.Properties.EditFormat.FormatString = "n2";
            this.value2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value2.Properties.Mask.EditMask = "n2";
            this.value2.Properties.NullText = "0";
            this.value2.Properties.NullValuePrompt = "0";
            this.value2.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value2.Size = new System.Drawing.Size(105, 22);
            this.value2.TabIndex = 1;
            this.value2.Visible = false;
            this.value2.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lpos11
            // 
            this.lpos11.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos11.Location = new System.Drawing.Point(160, 84);
            this.lpos11.Name = "lpos11";
            this.lpos11.Size = new System.Drawing.Size(74, 16);
            this.lpos11.TabIndex = 9;
            this.lpos11.Text = "Pos-machine";
            this.lpos11.Visible = false;
            // 
            // value3
            // 
            this.value3.Location = new System.Drawing.Point(49, 109);
            this.value3.Name = "value3";
            this.value3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value3.Properties.Appearance.Options.UseFont = true;
            this.value3.Properties.DisplayFormat.FormatString = "n";
            this.value3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value3.Properties.EditFormat.FormatString = "n2";
            this.value3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value3.Properties.Mask.EditMask = "n2";
            this.value3.Properties.NullText = "0";
            this.value3.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value3.Size = new System.Drawing.Size(105, 22);
            this.value3.TabIndex = 2;
            this.value3.Visible = false;
            this.value3.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lpos21
            // 
            this.lpos21.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos21.Location = new System.Drawing.Point(160, 112);
            this.lpos21.Name = "lpos21";
            this.lpos21.Size = new System.Drawing.Size(74, 16);
            this.lpos21.TabIndex = 11;
            this.lpos21.Text = "Pos-machine";
            this.lpos21.Visible = false;
            // 
            // value4
            // 
            this.value4.Location = new System.Drawing.Point(49, 137);
            this.value4.Name = "value4";
            this.value4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value4.Properties.Appearance.Options.UseFont = true;
            this.value4.Properties.DisplayFormat.FormatString = "n";
            this.value4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value4.Properties.EditFormat.FormatString = "n2";
            this.value4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value4.Properties.Mask.EditMask = "n2";
            this.value4.Properties.NullText = "0";
            this.value4.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value4.Size = new System.Drawing.Size(105, 22);
            this.value4.TabIndex = 3;
            this.value4.Visible = false;
            this.value4.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lpos31
            // 
            this.lpos31.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos31.Location = new System.Drawing.Point(160, 140);
            this.lpos31.Name = "lpos31";
            this.lpos31.Size = new System.Drawing.Size(74, 16);
            this.lpos31.TabIndex = 13;
            this.lpos31.Text = "Pos-machine";
            this.lpos31.Visible = false;
            // 
            // value5
            // 
            this.value5.Location = new System.Drawing.Point(49, 165);
            this.value5.Name = "value5";
            this.value5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value5.Properties.Appearance.Options.UseFont = true;
            this.value5.Properties.DisplayFormat.FormatString = "n";
            this.value5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value5.Properties.EditFormat.FormatString = "n2";
            this.value5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value5.Properties.Mask.EditMask = "n2";
            this.value5.Properties.NullText = "0";
            this.value5.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value5.Size = new System.Drawing.Size(105, 22);
            this.value5.TabIndex = 4;
            this.value5.Visible = false;
            this.value5.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lpos41
            // 
            this.lpos41.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos41.Location = new System.Drawing.Point(160, 168);
            this.lpos41.Name = "lpos41";
            this.lpos41.Size = new System.Drawing.Size(74, 16);
            this.lpos41.TabIndex = 15;
            this.lpos41.Text = "Pos-machine";
            this.lpos41.Visible = false;
            // 
            // value6
            // 
            this.value6.Location = new System.Drawing.Point(49, 193);
            this.value6.Name = "value6";
            this.value6.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.value6.Properties.Appearance.Options.UseFont = true;
            this.value6.Properties.DisplayFormat.FormatString = "n";
            this.value6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value6.Properties.EditFormat.FormatString = "n2";
            this.value6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.value6.Properties.Mask.EditMask = "n2";
            this.value6.Properties.NullText = "0";
            this.value6.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.value6.Size = new System.Drawing.Size(105, 22);
            this.value6.TabIndex = 5;
            this.value6.Visible = false;
            this.value6.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lpos51
            // 
            this.lpos51.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lpos51.Location = new System.Drawing.Point(160, 196);
            this.lpos51.Name = "lpos51";
            this.lpos51.Size = new System.Drawing.Size(74, 16);
            this.lpos51.TabIndex = 17;
            this.lpos51.Text = "Pos-machine";
            this.lpos51.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.value1);
            this.panel2.Controls.Add(this.lpos51);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Controls.Add(this.value6);
            this.panel2.Controls.Add(this.lpos1);
            this.panel2.Controls.Add(this.lpos41);
            this.panel2.Controls.Add(this.value2);
            this.panel2.Controls.Add(this.value5);
            this.panel2.Controls.Add(this.lpos11);
            this.panel2.Controls.Add(this.lpos31);
            this.panel2.Controls.Add(this.value3);
            this.panel2.Controls.Add(this.value4);
            this.panel2.Controls.Add(this.lpos21);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(390, 280);
            this.panel2.TabIndex = 0;
            // 
            // FChoosePosMachine
            // 
            this.AcceptButton = this.btnOk;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 280);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FChoosePosMachine";
            this.ShowIcon = false;
            this.Text = "FChoosePosMachine";
            this.Load += new System.EventHandler(this.FChoosePosMachine_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.value0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.value6.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
