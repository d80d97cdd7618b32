/*
 * A modal password prompt. The caller sets pass_code before showing it. btnOk_Click, which Enter
 * also reaches through AcceptButton, compares the typed text with pass_code. Cancel or Esc closes
 * with Cancel.
 */
using DevExpress.XtraEditors;
using PluginInterface;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FTulult
{
    /// <summary>
    /// Asks the discount card's password; OK only when the typed text equals pass_code.
    /// </summary>
    public class FCartPassword : FormPlugin
    {
        IContainer components = null;
        LabelControl labelControl1;
        TextEdit tePassword;
        SimpleButton btnOk;
        SimpleButton btnCancel;

        /// <summary>
        /// Must be assigned before the user confirms.
        /// </summary>
        public string pass_code;

        public FCartPassword()
        {
            InitializeComponent();
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Uses ordinal, case-sensitive string equality, so typing "abc" against "ABC" keeps
            // the dialog open for another try.
            if (tePassword.Text != pass_code)
            {
                FormPlugin.SetOrShowErrMsg("Нууц үг буруу байна!");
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tePassword = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(200, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Картын нууц үгээ оруулна уу.";
            // 
            // tePassword
            // 
            this.tePassword.Location = new System.Drawing.Point(12, 36);
            this.tePassword.Name = "tePassword";
            this.tePassword.Properties.PasswordChar = '*';
            this.tePassword.Size = new System.Drawing.Size(200, 22);
            this.tePassword.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(36, 66);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Тийм";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(127, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Болих";
            // 
            // FCartPassword
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 100);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tePassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCartPassword";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Нууц үг";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
