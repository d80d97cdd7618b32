/*
 * A modal choice between two wallets. Both wallet buttons share btnOption_Click, which stores the
 * pick in chosen_option and closes the dialog with OK. The caller reads chosen_option afterwards.
 */
using DevExpress.XtraEditors;
using PluginInterface;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FTulult
{
    /// <summary>
    /// Asks which wallet takes the QPay amount when both QPay and DigiPay are set up. Cancel
    /// leaves chosen_option None.
    /// </summary>
    public class FQPayOption : FormPlugin
    {
        public enum QPayOptions { None, QPay, DigiPay }

        IContainer components = null;
        LabelControl labelControl1;
        SimpleButton btnQPay;
        SimpleButton btnDigiPay;
        SimpleButton btnCancel;

        /// <summary>
        /// No button ever sets None, so after the dialog closes this value means no wallet was
        /// picked.
        /// </summary>
        public QPayOptions chosen_option = QPayOptions.None;

        public FQPayOption()
        {
            InitializeComponent();
        }

        void btnOption_Click(object sender, EventArgs e)
        {
            // Any sender other than btnQPay counts as DigiPay. A further button wired to this
            // handler would be recorded as DigiPay unless this test is extended.
            chosen_option = sender == btnQPay ? QPayOptions.QPay : QPayOptions.DigiPay;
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnQPay = new DevExpress.XtraEditors.SimpleButton();
            this.btnDigiPay = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(220, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Төлбөрийн хэрэгслээ сонгоно уу.";
            // 
            // btnQPay
            // 
            this.btnQPay.Location = new System.Drawing.Point(12, 40);
            this.btnQPay.Name = "btnQPay";
            this.btnQPay.Size = new System.Drawing.Size(100, 40);
            this.btnQPay.TabIndex = 0;
            this.btnQPay.Text = "QPay";
            this.btnQPay.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnDigiPay
            // 
            this.btnDigiPay.Location = new System.Drawing.Point(118, 40);
            this.btnDigiPay.Name = "btnDigiPay";
            this.btnDigiPay.Size = new System.Drawing.Size(100, 40);
            this.btnDigiPay.TabIndex = 1;
            this.btnDigiPay.Text = "DigiPay";
            this.btnDigiPay.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Болих";
            // 
            // FQPayOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(321, 92);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnQPay);
            this.Controls.Add(this.btnDigiPay);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FQPayOption";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QPay / DigiPay";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
