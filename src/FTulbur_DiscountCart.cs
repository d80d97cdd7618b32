/*
 * Loads the selectable cards when the form loads, so partner_id and niit_dun must be set before it
 * is shown. The rows from Tulult_get_tulult_carts_by_partner go into ds under the name in tCarts
 * and are bound to gcCarts. After an OK result the caller reads the chosen row through gvGrid.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PluginInterface;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FTulult
{
    /// <summary>
    /// Lists the active discount cards of partner_id usable on a total of niit_dun; OK hands back
    /// the focused card in gvGrid.
    /// </summary>
    public class FTulbur_DiscountCart : FormPlugin
    {
        IContainer components = null;
        GridControl gcCarts;
        SimpleButton btnOk;
        SimpleButton btnCancel;

        public GridView gvGrid;
        /// <summary>
        /// The filled table stays reachable here after the dialog closes, including the hidden
        /// pass_code column.
        /// </summary>
        public DataSet ds = new DataSet();
        public string tCarts = "tCarts";
        public int partner_id = -1;
        public decimal niit_dun;

        public FTulbur_DiscountCart()
        {
            InitializeComponent();
        }

        void FTulbur_DiscountCart_Load(object sender, EventArgs e)
        {
            // Both parameters are added to DBRes before Fill is called with the procedure name, so
            // they must come first.
            FormPlugin.DBRes.AddParam(new SqlParameter("@partner_id", SqlDbType.Int)).Value = partner_id;
            FormPlugin.DBRes.AddParam(new SqlParameter("@niit_dun", SqlDbType.Decimal)).Value = niit_dun;
            if (!FormPlugin.DBRes.Fill(ds, "Tulult_get_tulult_carts_by_partner", tCarts))
            {
                // A failed fill closes the form right after Load, so the caller gets Cancel as if
                // the user had backed out.
                DialogResult = DialogResult.Cancel;
                return;
            }
            // The password stays in the row for the caller but is not shown as a column.
            ds.Tables[tCarts].Columns["pass_code"].ColumnMapping = MappingType.Hidden;
            // The result set must contain a pass_code column; the step above needs it before the
            // table is bound here.
            gcCarts.DataSource = ds.Tables[tCarts];
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // There is no focused row when the result set is empty, so the dialog stays open until
            // a card is picked or Cancel is pressed.
            if (gvGrid.GetFocusedDataRow() == null)
            {
                FormPlugin.SetOrShowErrMsg("Хөнгөлөлтийн карт сонгоно уу!");
                return;
            }
            DialogResult = DialogResult.OK;
        }
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gcCarts = new DevExpress.XtraGrid.GridControl();
            this.gvGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // gcCarts
            // 
            this.gcCarts.Location = new System.Drawing.Point(12, 12);
            this.gcCarts.MainView = this.gvGrid;
            this.gcCarts.Name = "gcCarts";
            this.gcCarts.Size = new System.Drawing.Size(420, 220);
            this.gcCarts.TabIndex = 0;
            // 
            // gvGrid
            // 
            this.gvGrid.GridControl = this.gcCarts;
            this.gvGrid.Name = "gvGrid";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(256, 240);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Сонгох";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Болих";
            // 
            // FTulbur_DiscountCart
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 275);
            this.Controls.Add(this.gcCarts);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FTulbur_DiscountCart";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Хөнгөлөлтийн карт";
            this.Load += new System.EventHandler(this.FTulbur_DiscountCart_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
