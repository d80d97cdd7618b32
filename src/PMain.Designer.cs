namespace FTulult
{
    partial class PMain
    {
        private DevExpress.XtraEditors.TextEdit tbCompanyName;
        private DevExpress.XtraEditors.TextEdit tbDiscountCard;
        private DevExpress.XtraEditors.SimpleButton btnCheckDiscountCode;
        private DevExpress.XtraEditors.SimpleButton btnAccountStyree;
        private DevExpress.XtraEditors.SimpleButton btnCardAccountTails;
        private DevExpress.XtraEditors.SimpleButton btnAccountTails;
        private DevExpress.XtraEditors.SimpleButton btnQpayAccountAvta;
        private DevExpress.XtraEditors.SimpleButton btnDigiPayAccount;
        private DevExpress.XtraEditors.SimpleButton btnQpayLong;
        private DevExpress.XtraEditors.SimpleButton btnQpayHaaliga;
        private DevExpress.XtraEditors.SimpleButton btnQpayAccountBuurtgul;
        private DevExpress.XtraEditors.LabelControl lblCreditEndDate;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsEBarimtNoughtFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.tmOFOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tmOFAccountCodeEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dt_receiptdate = new DevExpress.XtraEditors.DateEdit();
            this.luTransferType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.ceLogFullSum = new DevExpress.XtraEditors.CalcEdit();
            this.lbl_calc_result = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ceLineDiscountSum = new DevExpress.XtraEditors.CalcEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ceDiscountSum = new DevExpress.XtraEditors.CalcEdit();
            this.ceDiscountPercent = new DevExpress.XtraEditors.CalcEdit();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.lb_of_sales_type = new DevExpress.XtraEditors.LabelControl();
            this.ceOFSum = new DevExpress.XtraEditors.CalcEdit();
            this.btnOFConvertionMode = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tbTuluhDun = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.ceCashSum = new DevExpress.XtraEditors.CalcEdit();
            this.btnAccountTails = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.ceCardSum = new DevExpress.XtraEditors.CalcEdit();
            this.btnSalesTypeValues = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.ceQPaySum = new DevExpress.XtraEditors.CalcEdit();
            this.btnWalletChoice = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ceTransferSum = new DevExpress.XtraEditors.CalcEdit();
            this.btnAccountStyree = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.ceCreditSum = new DevExpress.XtraEditors.CalcEdit();
            this.btnCardAccountTails = new DevExpress.XtraEditors.SimpleButton();
            this.lblCreditEndDate = new DevExpress.XtraEditors.LabelControl();
            this.deDateEndAU = new DevExpress.XtraEditors.DateEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tbTulsunDun = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.tbHariult = new DevExpress.XtraEditors.CalcEdit();
            this.lbl_wallets = new DevExpress.XtraEditors.LabelControl();
            this.lblReceiptTypes = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.luContMember = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.luContMemberPerson = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.tbRegno = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.tbCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.tbDiscountCard = new DevExpress.XtraEditors.TextEdit();
            this.btnCheckDiscountCode = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.me1 = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.meNote2 = new DevExpress.XtraEditors.MemoEdit();
            this.lblOFAccountCode = new DevExpress.XtraEditors.LabelControl();
            this.tbOFAccountCode = new DevExpress.XtraEditors.TextEdit();
            this.btnOFAccountCodeEdit = new DevExpress.XtraEditors.SimpleButton();
            this.lblClmOFAccountCode = new DevExpress.XtraEditors.LabelControl();
            this.tbClmOFAccountCode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbl_from_eb = new DevExpress.XtraEditors.LabelControl();
            this.btnTakeBarcode = new DevExpress.XtraEditors.SimpleButton();
            this.btnQpayLong = new DevExpress.XtraEditors.SimpleButton();
            this.btnQpayAccountAvta = new DevExpress.XtraEditors.SimpleButton();
            this.btnDigiPayAccount = new DevExpress.XtraEditors.SimpleButton();
            this.btnQpayHaaliga = new DevExpress.XtraEditors.SimpleButton();
            this.btnQpayAccountBuurtgul = new DevExpress.XtraEditors.SimpleButton();
            this.digipayment = new FQPay_staffs.UQPay();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.chkBoxUseMenu = new DevExpress.XtraEditors.CheckEdit();
            this.labelAttention = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalcBarimt = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 40);
            this.panel1.TabIndex = 90;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 40);
            this.label1.Text = "Төлбөр тооцоо";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(220, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 40);
            this.label2.Text = "Баруун товч: F-товчны цэс";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label2_MouseUp);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.menuStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(520, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 40);
            this.panel2.TabIndex = 91;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.SteelBlue;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1, this.toolStripMenuItem2 });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip1.Size = new System.Drawing.Size(240, 40);
            this.menuStrip1.TabIndex = 92;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(70, 40);
            this.toolStripMenuItem1.Text = "Болих";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(70, 40);
            this.toolStripMenuItem2.Text = "Төлөх";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6, this.toolStripMenuItem7, this.toolStripMenuItem8, this.toolStripMenuItem9, this.cmsEBarimtNoughtFeature, this.tmOFOption, this.tmOFAccountCodeEdit });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(220, 224);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.toolStripMenuItem3.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem3.Text = "Бэлэн";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.SelectReceivedAmount);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.toolStripMenuItem4.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem4.Text = "Карт";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.FocusAfterLoad);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.toolStripMenuItem5.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem5.Text = "Харилцагч";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.SelectCustomer);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.toolStripMenuItem6.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem6.Text = "Хөнгөлөлтийн хувь";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.SelectDiscountPercent);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.toolStripMenuItem7.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem7.Text = "Хөнгөлөлтийн карт";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.SelectDiscountCard);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.toolStripMenuItem8.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem8.Text = "Тэмдэглэл";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.SelectNote);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.toolStripMenuItem9.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem9.Text = "QPay / хэтэвч";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.btnNegTSelectWaySzyubat_Click);
            // 
            // cmsEBarimtNoughtFeature
            // 
            this.cmsEBarimtNoughtFeature.Enabled = false;
            this.cmsEBarimtNoughtFeature.Name = "cmsEBarimtNoughtFeature";
            this.cmsEBarimtNoughtFeature.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.cmsEBarimtNoughtFeature.Size = new System.Drawing.Size(219, 22);
            this.cmsEBarimtNoughtFeature.Text = "Хоцролтын шалтгаан";
            this.cmsEBarimtNoughtFeature.Click += new System.EventHandler(this.LateReceiptReasonMenu_Click);
            // 
            // tmOFOption
            // 
            this.tmOFOption.Enabled = false;
            this.tmOFOption.Name = "tmOFOption";
            this.tmOFOption.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.tmOFOption.Size = new System.Drawing.Size(219, 22);
            this.tmOFOption.Text = "OF хасалт";
            this.tmOFOption.Click += new System.EventHandler(this.OFOption_Click);
            // 
            // tmOFAccountCodeEdit
            // 
            this.tmOFAccountCodeEdit.Enabled = false;
            this.tmOFAccountCodeEdit.Name = "tmOFAccountCodeEdit";
            this.tmOFAccountCodeEdit.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.tmOFAccountCodeEdit.Size = new System.Drawing.Size(219, 22);
            this.tmOFAccountCodeEdit.Text = "OF дансны код";
            this.tmOFAccountCodeEdit.Click += new System.EventHandler(this.OFAccountCodeEdit_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 61;
            this.labelControl1.Text = "Огноо:";
            // 
            // dt_receiptdate
            // 
            this.dt_receiptdate.Location = new System.Drawing.Point(150, 47);
            this.dt_receiptdate.Name = "dt_receiptdate";
            this.dt_receiptdate.EditValue = null;
            this.dt_receiptdate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.dt_receiptdate.Properties.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm";
            this.dt_receiptdate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dt_receiptdate.Size = new System.Drawing.Size(160, 22);
            this.dt_receiptdate.TabIndex = 14;
            this.dt_receiptdate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusReceivedOnEnter1_KeyDown);
            // 
            // luTransferType
            // 
            this.luTransferType.Location = new System.Drawing.Point(315, 47);
            this.luTransferType.Name = "luTransferType";
            this.luTransferType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.luTransferType.Properties.DisplayMember = q.bv(2020298827);
            this.luTransferType.Properties.NullText = "";
            this.luTransferType.Properties.ValueMember = q.bv(2020308828);
            this.luTransferType.Size = new System.Drawing.Size(90, 22);
            this.luTransferType.TabIndex = 30;
            this.luTransferType.Visible = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Location = new System.Drawing.Point(12, 78);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(63, 16);
            this.labelControl8.TabIndex = 62;
            this.labelControl8.Text = "Нийт дүн:";
            // 
            // ceLogFullSum
            // 
            this.ceLogFullSum.Location = new System.Drawing.Point(150, 75);
            this.ceLogFullSum.Name = "ceLogFullSum";
            this.ceLogFullSum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.ceLogFullSum.Properties.Appearance.Options.UseFont = true;
            this.ceLogFullSum.Properties.ReadOnly = true;
            this.ceLogFullSum.Size = new System.Drawing.Size(160, 22);
            this.ceLogFullSum.TabIndex = 20;
            this.ceLogFullSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange1);
            // 
            // lbl_calc_result
            // 
            this.lbl_calc_result.Location = new System.Drawing.Point(315, 78);
            this.lbl_calc_result.Name = "lbl_calc_result";
            this.lbl_calc_result.Size = new System.Drawing.Size(21, 13);
            this.lbl_calc_result.TabIndex = 63;
            this.lbl_calc_result.Text = "0 %";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 106);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(91, 13);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "Хасагдах дүн:";
            // 
            // ceLineDiscountSum
            // 
            this.ceLineDiscountSum.Location = new System.Drawing.Point(150, 103);
            this.ceLineDiscountSum.Name = "ceLineDiscountSum";
            this.ceLineDiscountSum.Properties.ReadOnly = true;
            this.ceLineDiscountSum.Size = new System.Drawing.Size(160, 22);
            this.ceLineDiscountSum.TabIndex = 21;
            this.ceLineDiscountSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange2);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(370, 103);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(26, 22);
            this.simpleButton1.TabIndex = 31;
            this.simpleButton1.Text = "?";
            this.simpleButton1.Click += new System.EventHandler(this.ShowHint_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 134);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(91, 13);
            this.labelControl3.TabIndex = 65;
            this.labelControl3.Text = "Хөнгөлөлт, %:";
            // 
            // ceDiscountSum
            // 
            this.ceDiscountSum.Location = new System.Drawing.Point(150, 131);
            this.ceDiscountSum.Name = "ceDiscountSum";
            this.ceDiscountSum.Size = new System.Drawing.Size(160, 22);
            this.ceDiscountSum.TabIndex = 5;
            this.ceDiscountSum.EditValueChanged += new System.EventHandler(this.DiscountAmount_Changed);
            // 
            // ceDiscountPercent
            // 
            this.ceDiscountPercent.Location = new System.Drawing.Point(315, 131);
            this.ceDiscountPercent.Name = "ceDiscountPercent";
            this.ceDiscountPercent.Size = new System.Drawing.Size(50, 22);
            this.ceDiscountPercent.TabIndex = 6;
            this.ceDiscountPercent.EditValueChanged += new System.EventHandler(this.DiscountPercent_Changed);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(370, 131);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(26, 22);
            this.simpleButton5.TabIndex = 32;
            this.simpleButton5.Text = "X";
            this.simpleButton5.Click += new System.EventHandler(this.ResetDiscountAmount);
            // 
            // lb_of_sales_type
            // 
            this.lb_of_sales_type.Location = new System.Drawing.Point(12, 162);
            this.lb_of_sales_type.Name = "lb_of_sales_type";
            this.lb_of_sales_type.Size = new System.Drawing.Size(70, 13);
            this.lb_of_sales_type.TabIndex = 66;
            this.lb_of_sales_type.Visible = false;
            this.lb_of_sales_type.Text = "OF хасалт:";
            // 
            // ceOFSum
            // 
            this.ceOFSum.Location = new System.Drawing.Point(150, 159);
            this.ceOFSum.Name = "ceOFSum";
            this.ceOFSum.Size = new System.Drawing.Size(160, 22);
            this.ceOFSum.TabIndex = 22;
            this.ceOFSum.Visible = false;
            this.ceOFSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange3);
            // 
            // btnOFConvertionMode
            // 
            this.btnOFConvertionMode.Location = new System.Drawing.Point(315, 159);
            this.btnOFConvertionMode.Name = "btnOFConvertionMode";
            this.btnOFConvertionMode.Size = new System.Drawing.Size(90, 22);
            this.btnOFConvertionMode.TabIndex = 33;
            this.btnOFConvertionMode.Visible = false;
            this.btnOFConvertionMode.Text = "OF";
            this.btnOFConvertionMode.Click += new System.EventHandler(this.OFOption_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelControl4.Location = new System.Drawing.Point(12, 190);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(70, 16);
            this.labelControl4.TabIndex = 67;
            this.labelControl4.Text = "Төлөх дүн:";
            // 
            // tbTuluhDun
            // 
            this.tbTuluhDun.Location = new System.Drawing.Point(150, 187);
            this.tbTuluhDun.Name = "tbTuluhDun";
            this.tbTuluhDun.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbTuluhDun.Properties.Appearance.Options.UseFont = true;
            this.tbTuluhDun.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.tbTuluhDun.Properties.Appearance.Options.UseForeColor = true;
            this.tbTuluhDun.Properties.ReadOnly = true;
            this.tbTuluhDun.Size = new System.Drawing.Size(160, 22);
            this.tbTuluhDun.TabIndex = 23;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 226);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(42, 13);
            this.labelControl5.TabIndex = 68;
            this.labelControl5.Text = "Бэлэн:";
            // 
            // ceCashSum
            // 
            this.ceCashSum.Location = new System.Drawing.Point(150, 223);
            this.ceCashSum.Name = "ceCashSum";
            this.ceCashSum.Size = new System.Drawing.Size(160, 22);
            this.ceCashSum.TabIndex = 0;
            this.ceCashSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange4);
            this.ceCashSum.Enter += new System.EventHandler(this.SelectAllReceived);
            this.ceCashSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AmountInput1_KeyDown);
            // 
            // btnAccountTails
            // 
            this.btnAccountTails.Location = new System.Drawing.Point(315, 223);
            this.btnAccountTails.Name = "btnAccountTails";
            this.btnAccountTails.Size = new System.Drawing.Size(90, 22);
            this.btnAccountTails.TabIndex = 34;
            this.btnAccountTails.Text = "Данс";
            this.btnAccountTails.Click += new System.EventHandler(this.btnAccountTails_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 254);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(35, 13);
            this.labelControl6.TabIndex = 69;
            this.labelControl6.Text = "Карт:";
            // 
            // ceCardSum
            // 
            this.ceCardSum.Location = new System.Drawing.Point(150, 251);
            this.ceCardSum.Name = "ceCardSum";
            this.ceCardSum.Size = new System.Drawing.Size(160, 22);
            this.ceCardSum.TabIndex = 1;
            this.ceCardSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange5);
            this.ceCardSum.Enter += new System.EventHandler(this.FillCardAmount);
            this.ceCardSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AmountInput2_KeyDown);
            // 
            // btnSalesTypeValues
            // 
            this.btnSalesTypeValues.Location = new System.Drawing.Point(315, 251);
            this.btnSalesTypeValues.Name = "btnSalesTypeValues";
            this.btnSalesTypeValues.Size = new System.Drawing.Size(90, 22);
            this.btnSalesTypeValues.TabIndex = 35;
            this.btnSalesTypeValues.Text = "Хуваах";
            this.btnSalesTypeValues.Click += new System.EventHandler(this.btnPOSAccountTails_Click);
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(12, 282);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(35, 13);
            this.labelControl17.TabIndex = 70;
            this.labelControl17.Text = "QPay:";
            // 
            // ceQPaySum
            // 
            this.ceQPaySum.Location = new System.Drawing.Point(150, 279);
            this.ceQPaySum.Name = "ceQPaySum";
            this.ceQPaySum.Properties.ReadOnly = true;
            this.ceQPaySum.Size = new System.Drawing.Size(160, 22);
            this.ceQPaySum.TabIndex = 2;
            this.ceQPaySum.EditValueChanged += new System.EventHandler(this.QPayAmount_Changed);
            this.ceQPaySum.Enter += new System.EventHandler(this.FillQPayAmount);
            this.ceQPaySum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AmountInput3_KeyDown);
            // 
            // btnWalletChoice
            // 
            this.btnWalletChoice.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnWalletChoice.Appearance.Options.UseBackColor = true;
            this.btnWalletChoice.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnWalletChoice.Location = new System.Drawing.Point(315, 279);
            this.btnWalletChoice.Name = "btnWalletChoice";
            this.btnWalletChoice.Size = new System.Drawing.Size(90, 22);
            this.btnWalletChoice.TabIndex = 36;
            this.btnWalletChoice.Visible = false;
            this.btnWalletChoice.Text = "Хэтэвч";
            this.btnWalletChoice.Click += new System.EventHandler(this.btnNegTSelectWay_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 310);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(70, 13);
            this.labelControl7.TabIndex = 71;
            this.labelControl7.Text = "Шилжүүлэг:";
            // 
            // ceTransferSum
            // 
            this.ceTransferSum.Location = new System.Drawing.Point(150, 307);
            this.ceTransferSum.Name = "ceTransferSum";
            this.ceTransferSum.Size = new System.Drawing.Size(160, 22);
            this.ceTransferSum.TabIndex = 3;
            this.ceTransferSum.EditValueChanged += new System.EventHandler(this.RecalculateOnChange6);
            this.ceTransferSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AmountInput4_KeyDown);
            // 
            // btnAccountStyree
            // 
            this.btnAccountStyree.Location = new System.Drawing.Point(315, 307);
            this.btnAccountStyree.Name = "btnAccountStyree";
            this.btnAccountStyree.Size = new System.Drawing.Size(90, 22);
            this.btnAccountStyree.TabIndex = 37;
            this.btnAccountStyree.Text = "Данс";
            this.btnAccountStyree.Click += new System.EventHandler(this.btnAccountStyree_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 338);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(35, 13);
            this.labelControl9.TabIndex = 72;
            this.labelControl9.Text = "Зээл:";
            // 
            // ceCreditSum
            // 
            this.ceCreditSum.Location = new System.Drawing.Point(150, 335);
            this.ceCreditSum.Name = "ceCreditSum";
            this.ceCreditSum.Size = new System.Drawing.Size(160, 22);
            this.ceCreditSum.TabIndex = 4;
            this.ceCreditSum.EditValueChanged += new System.EventHandler(this.CreditAmount_Changed);
            this.ceCreditSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AmountInput5_KeyDown);
            // 
            // btnCardAccountTails
            // 
            this.btnCardAccountTails.Location = new System.Drawing.Point(315, 335);
            this.btnCardAccountTails.Name = "btnCardAccountTails";
            this.btnCardAccountTails.Size = new System.Drawing.Size(90, 22);
            this.btnCardAccountTails.TabIndex = 38;
            this.btnCardAccountTails.Text = "Данс";
            this.btnCardAccountTails.Click += new System.EventHandler(this.btnCardAccountTails_Click);
            // 
            // lblCreditEndDate
            // 
            this.lblCreditEndDate.Location = new System.Drawing.Point(12, 366);
            this.lblCreditEndDate.Name = "lblCreditEndDate";
            this.lblCreditEndDate.Size = new System.Drawing.Size(126, 13);
            this.lblCreditEndDate.TabIndex = 73;
            this.lblCreditEndDate.Visible = false;
            this.lblCreditEndDate.Text = "Зээл дуусах огноо:";
            // 
            // deDateEndAU
            // 
            this.deDateEndAU.Location = new System.Drawing.Point(150, 363);
            this.deDateEndAU.Name = "deDateEndAU";
            this.deDateEndAU.EditValue = null;
            this.deDateEndAU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.deDateEndAU.Size = new System.Drawing.Size(160, 22);
            this.deDateEndAU.TabIndex = 15;
            this.deDateEndAU.Visible = false;
            this.deDateEndAU.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusReceivedOnEnter3_KeyDown);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl10.Location = new System.Drawing.Point(12, 400);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(77, 16);
            this.labelControl10.TabIndex = 74;
            this.labelControl10.Text = "Төлсөн дүн:";
            // 
            // tbTulsunDun
            // 
            this.tbTulsunDun.Location = new System.Drawing.Point(150, 397);
            this.tbTulsunDun.Name = "tbTulsunDun";
            this.tbTulsunDun.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbTulsunDun.Properties.Appearance.Options.UseFont = true;
            this.tbTulsunDun.Properties.ReadOnly = true;
            this.tbTulsunDun.Size = new System.Drawing.Size(160, 22);
            this.tbTulsunDun.TabIndex = 24;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Location = new System.Drawing.Point(12, 428);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(56, 16);
            this.labelControl11.TabIndex = 75;
            this.labelControl11.Text = "Хариулт:";
            // 
            // tbHariult
            // 
            this.tbHariult.Location = new System.Drawing.Point(150, 425);
            this.tbHariult.Name = "tbHariult";
            this.tbHariult.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tbHariult.Properties.Appearance.Options.UseFont = true;
            this.tbHariult.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.tbHariult.Properties.Appearance.Options.UseForeColor = true;
            this.tbHariult.Properties.ReadOnly = true;
            this.tbHariult.Size = new System.Drawing.Size(160, 22);
            this.tbHariult.TabIndex = 25;
            // 
            // lbl_wallets
            // 
            this.lbl_wallets.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lbl_wallets.Location = new System.Drawing.Point(150, 462);
            this.lbl_wallets.Name = "lbl_wallets";
            this.lbl_wallets.Size = new System.Drawing.Size(28, 13);
            this.lbl_wallets.TabIndex = 76;
            this.lbl_wallets.Visible = false;
            this.lbl_wallets.Text = "QPay";
            // 
            // lblReceiptTypes
            // 
            this.lblReceiptTypes.Location = new System.Drawing.Point(12, 462);
            this.lblReceiptTypes.Name = "lblReceiptTypes";
            this.lblReceiptTypes.Size = new System.Drawing.Size(42, 13);
            this.lblReceiptTypes.TabIndex = 77;
            this.lblReceiptTypes.Text = "Баримт";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(420, 50);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(70, 13);
            this.labelControl12.TabIndex = 78;
            this.labelControl12.Text = "Харилцагч:";
            // 
            // luContMember
            // 
            this.luContMember.Location = new System.Drawing.Point(540, 47);
            this.luContMember.Name = "luContMember";
            this.luContMember.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right) });
            this.luContMember.Properties.DisplayMember = "name";
            this.luContMember.Properties.NullText = "";
            this.luContMember.Properties.ValueMember = "id";
            this.luContMember.Size = new System.Drawing.Size(200, 22);
            this.luContMember.TabIndex = 7;
            this.luContMember.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Customer_ButtonClick);
            this.luContMember.EditValueChanged += new System.EventHandler(this.Customer_EditValueChanged);
            this.luContMember.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Customer_KeyDown);
            this.luContMember.Leave += new System.EventHandler(this.FillCompanyFromCustomer1);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(420, 78);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(63, 13);
            this.labelControl13.TabIndex = 79;
            this.labelControl13.Text = "Хувь хүн:";
            // 
            // luContMemberPerson
            // 
            this.luContMemberPerson.Location = new System.Drawing.Point(540, 75);
            this.luContMemberPerson.Name = "luContMemberPerson";
            this.luContMemberPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.luContMemberPerson.Properties.DisplayMember = "name";
            this.luContMemberPerson.Properties.NullText = "";
            this.luContMemberPerson.Properties.ValueMember = "id";
            this.luContMemberPerson.Size = new System.Drawing.Size(200, 22);
            this.luContMemberPerson.TabIndex = 8;
            this.luContMemberPerson.EditValueChanged += new System.EventHandler(this.CustomerAlt_EditValueChanged);
            this.luContMemberPerson.Leave += new System.EventHandler(this.FillCompanyFromCustomer2);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(420, 106);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(56, 13);
            this.labelControl14.TabIndex = 80;
            this.labelControl14.Text = "Регистр:";
            // 
            // tbRegno
            // 
            this.tbRegno.Location = new System.Drawing.Point(540, 103);
            this.tbRegno.Name = "tbRegno";
            this.tbRegno.Size = new System.Drawing.Size(130, 22);
            this.tbRegno.TabIndex = 9;
            this.tbRegno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompanyName_KeyDown);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(675, 103);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(65, 22);
            this.simpleButton2.TabIndex = 39;
            this.simpleButton2.Text = "Хайх";
            this.simpleButton2.Click += new System.EventHandler(this.LookupCompanyName);
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(420, 134);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(84, 13);
            this.labelControl15.TabIndex = 81;
            this.labelControl15.Text = "Байгууллага:";
            // 
            // tbCompanyName
            // 
            this.tbCompanyName.Location = new System.Drawing.Point(540, 131);
            this.tbCompanyName.Name = "tbCompanyName";
            this.tbCompanyName.Size = new System.Drawing.Size(200, 22);
            this.tbCompanyName.TabIndex = 10;
            this.tbCompanyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusReceivedOnEnter2_KeyDown);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(420, 162);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(126, 13);
            this.labelControl16.TabIndex = 82;
            this.labelControl16.Text = "Хөнгөлөлтийн карт:";
            // 
            // tbDiscountCard
            // 
            this.tbDiscountCard.Location = new System.Drawing.Point(540, 159);
            this.tbDiscountCard.Name = "tbDiscountCard";
            this.tbDiscountCard.Size = new System.Drawing.Size(110, 22);
            this.tbDiscountCard.TabIndex = 11;
            this.tbDiscountCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDiscountCard_KeyDown);
            // 
            // btnCheckDiscountCode
            // 
            this.btnCheckDiscountCode.Location = new System.Drawing.Point(652, 159);
            this.btnCheckDiscountCode.Name = "btnCheckDiscountCode";
            this.btnCheckDiscountCode.Size = new System.Drawing.Size(50, 22);
            this.btnCheckDiscountCode.TabIndex = 40;
            this.btnCheckDiscountCode.Text = "Шалгах";
            this.btnCheckDiscountCode.Click += new System.EventHandler(this.btnCheckDiscountCode_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(704, 159);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(18, 22);
            this.simpleButton3.TabIndex = 41;
            this.simpleButton3.Text = "...";
            this.simpleButton3.Click += new System.EventHandler(this.btnDiscountCart_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(724, 159);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(18, 22);
            this.simpleButton4.TabIndex = 42;
            this.simpleButton4.Text = "X";
            this.simpleButton4.Click += new System.EventHandler(this.btnUnitalchlahBtn_Click);
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(420, 190);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(70, 13);
            this.labelControl19.TabIndex = 83;
            this.labelControl19.Text = "Тэмдэглэл:";
            // 
            // me1
            // 
            this.me1.Location = new System.Drawing.Point(540, 187);
            this.me1.Name = "me1";
            this.me1.Size = new System.Drawing.Size(200, 40);
            this.me1.TabIndex = 12;
            this.me1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubmitOnEnter1_KeyDown);
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(420, 236);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(84, 13);
            this.labelControl20.TabIndex = 84;
            this.labelControl20.Text = "Тэмдэглэл 2:";
            // 
            // meNote2
            // 
            this.meNote2.Location = new System.Drawing.Point(540, 233);
            this.meNote2.Name = "meNote2";
            this.meNote2.Size = new System.Drawing.Size(200, 40);
            this.meNote2.TabIndex = 13;
            this.meNote2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubmitOnEnter2_KeyDown);
            // 
            // lblOFAccountCode
            // 
            this.lblOFAccountCode.Location = new System.Drawing.Point(420, 282);
            this.lblOFAccountCode.Name = "lblOFAccountCode";
            this.lblOFAccountCode.Size = new System.Drawing.Size(98, 13);
            this.lblOFAccountCode.TabIndex = 85;
            this.lblOFAccountCode.Visible = false;
            this.lblOFAccountCode.Text = "OF дансны код:";
            // 
            // tbOFAccountCode
            // 
            this.tbOFAccountCode.Location = new System.Drawing.Point(540, 279);
            this.tbOFAccountCode.Name = "tbOFAccountCode";
            this.tbOFAccountCode.Size = new System.Drawing.Size(130, 22);
            this.tbOFAccountCode.TabIndex = 16;
            this.tbOFAccountCode.Visible = false;
            // 
            // btnOFAccountCodeEdit
            // 
            this.btnOFAccountCodeEdit.Location = new System.Drawing.Point(675, 279);
            this.btnOFAccountCodeEdit.Name = "btnOFAccountCodeEdit";
            this.btnOFAccountCodeEdit.Size = new System.Drawing.Size(65, 22);
            this.btnOFAccountCodeEdit.TabIndex = 43;
            this.btnOFAccountCodeEdit.Visible = false;
            this.btnOFAccountCodeEdit.Text = "Засах";
            this.btnOFAccountCodeEdit.Click += new System.EventHandler(this.OFAccountCodeEdit_Click);
            // 
            // lblClmOFAccountCode
            // 
            this.lblClmOFAccountCode.Location = new System.Drawing.Point(420, 310);
            this.lblClmOFAccountCode.Name = "lblClmOFAccountCode";
            this.lblClmOFAccountCode.Size = new System.Drawing.Size(91, 13);
            this.lblClmOFAccountCode.TabIndex = 86;
            this.lblClmOFAccountCode.Visible = false;
            this.lblClmOFAccountCode.Text = "Харьцсан код:";
            // 
            // tbClmOFAccountCode
            // 
            this.tbClmOFAccountCode.Location = new System.Drawing.Point(540, 307);
            this.tbClmOFAccountCode.Name = "tbClmOFAccountCode";
            this.tbClmOFAccountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.tbClmOFAccountCode.Size = new System.Drawing.Size(130, 22);
            this.tbClmOFAccountCode.TabIndex = 17;
            this.tbClmOFAccountCode.Visible = false;
            // 
            // lbl_from_eb
            // 
            this.lbl_from_eb.Location = new System.Drawing.Point(420, 338);
            this.lbl_from_eb.Name = "lbl_from_eb";
            this.lbl_from_eb.Size = new System.Drawing.Size(77, 13);
            this.lbl_from_eb.TabIndex = 87;
            this.lbl_from_eb.Visible = false;
            this.lbl_from_eb.Text = "И-баримтаас";
            // 
            // btnTakeBarcode
            // 
            this.btnTakeBarcode.Location = new System.Drawing.Point(540, 335);
            this.btnTakeBarcode.Name = "btnTakeBarcode";
            this.btnTakeBarcode.Size = new System.Drawing.Size(100, 22);
            this.btnTakeBarcode.TabIndex = 44;
            this.btnTakeBarcode.Visible = false;
            this.btnTakeBarcode.Text = "Баркод";
            this.btnTakeBarcode.Click += new System.EventHandler(this.NoAction);
            // 
            // btnQpayLong
            // 
            this.btnQpayLong.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnQpayLong.Appearance.Options.UseBackColor = true;
            this.btnQpayLong.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnQpayLong.Location = new System.Drawing.Point(540, 366);
            this.btnQpayLong.Name = "btnQpayLong";
            this.btnQpayLong.Size = new System.Drawing.Size(100, 22);
            this.btnQpayLong.TabIndex = 45;
            this.btnQpayLong.Visible = false;
            this.btnQpayLong.Text = "QPay хүсэлт";
            this.btnQpayLong.Click += new System.EventHandler(this.btnQpayLong_Click);
            // 
            // btnQpayAccountAvta
            // 
            this.btnQpayAccountAvta.Location = new System.Drawing.Point(645, 366);
            this.btnQpayAccountAvta.Name = "btnQpayAccountAvta";
            this.btnQpayAccountAvta.Size = new System.Drawing.Size(95, 22);
            this.btnQpayAccountAvta.TabIndex = 46;
            this.btnQpayAccountAvta.Visible = false;
            this.btnQpayAccountAvta.Text = "QPay данс";
            this.btnQpayAccountAvta.Click += new System.EventHandler(this.btnQpayAccountAvta_Click);
            // 
            // btnDigiPayAccount
            // 
            this.btnDigiPayAccount.Location = new System.Drawing.Point(645, 394);
            this.btnDigiPayAccount.Name = "btnDigiPayAccount";
            this.btnDigiPayAccount.Size = new System.Drawing.Size(95, 22);
            this.btnDigiPayAccount.TabIndex = 47;
            this.btnDigiPayAccount.Visible = false;
            this.btnDigiPayAccount.Text = "DigiPay данс";
            this.btnDigiPayAccount.Click += new System.EventHandler(this.btnDigiPayAccount_Click);
            // 
            // btnQpayHaaliga
            // 
            this.btnQpayHaaliga.Appearance.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnQpayHaaliga.Appearance.Options.UseBackColor = true;
            this.btnQpayHaaliga.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnQpayHaaliga.Location = new System.Drawing.Point(540, 394);
            this.btnQpayHaaliga.Name = "btnQpayHaaliga";
            this.btnQpayHaaliga.Size = new System.Drawing.Size(100, 22);
            this.btnQpayHaaliga.TabIndex = 48;
            this.btnQpayHaaliga.Visible = false;
            this.btnQpayHaaliga.Text = "Мерчант";
            this.btnQpayHaaliga.Click += new System.EventHandler(this.btnQpayHaaliga_Click);
            // 
            // btnQpayAccountBuurtgul
            // 
            this.btnQpayAccountBuurtgul.Location = new System.Drawing.Point(540, 422);
            this.btnQpayAccountBuurtgul.Name = "btnQpayAccountBuurtgul";
            this.btnQpayAccountBuurtgul.Size = new System.Drawing.Size(100, 22);
            this.btnQpayAccountBuurtgul.TabIndex = 49;
            this.btnQpayAccountBuurtgul.Visible = false;
            this.btnQpayAccountBuurtgul.Text = "Данс холбох";
            this.btnQpayAccountBuurtgul.Click += new System.EventHandler(this.btnQpayAccountBuurtgul_Click);
            // 
            // digipayment
            // 
            this.digipayment.Location = new System.Drawing.Point(420, 422);
            this.digipayment.Name = "digipayment";
            this.digipayment.Size = new System.Drawing.Size(320, 86);
            this.digipayment.TabIndex = 50;
            this.digipayment.Visible = false;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl18.Location = new System.Drawing.Point(12, 518);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(35, 13);
            this.labelControl18.TabIndex = 88;
            this.labelControl18.Text = "Болих";
            this.labelControl18.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // chkBoxUseMenu
            // 
            this.chkBoxUseMenu.Location = new System.Drawing.Point(100, 515);
            this.chkBoxUseMenu.Name = "chkBoxUseMenu";
            this.chkBoxUseMenu.Text = "Цэс ашиглах";
            this.chkBoxUseMenu.Size = new System.Drawing.Size(150, 19);
            this.chkBoxUseMenu.TabIndex = 51;
            this.chkBoxUseMenu.Visible = false;
            // 
            // labelAttention
            // 
            this.labelAttention.Location = new System.Drawing.Point(420, 515);
            this.labelAttention.Name = "labelAttention";
            this.labelAttention.Size = new System.Drawing.Size(150, 22);
            this.labelAttention.TabIndex = 52;
            this.labelAttention.Visible = false;
            this.labelAttention.Text = "Бүртгэлийн карт шалгах";
            this.labelAttention.Click += new System.EventHandler(this.RegistrationCardCheck_Click);
            // 
            // btnCalcBarimt
            // 
            this.btnCalcBarimt.Location = new System.Drawing.Point(575, 515);
            this.btnCalcBarimt.Name = "btnCalcBarimt";
            this.btnCalcBarimt.Size = new System.Drawing.Size(165, 22);
            this.btnCalcBarimt.TabIndex = 53;
            this.btnCalcBarimt.Visible = false;
            this.btnCalcBarimt.Text = "Хоцролтын шалтгаан";
            this.btnCalcBarimt.Click += new System.EventHandler(this.LateReceiptReason_Click);
            // 
            // PMain
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 545);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.dt_receiptdate);
            this.Controls.Add(this.luTransferType);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.ceLogFullSum);
            this.Controls.Add(this.lbl_calc_result);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.ceLineDiscountSum);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.ceDiscountSum);
            this.Controls.Add(this.ceDiscountPercent);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.lb_of_sales_type);
            this.Controls.Add(this.ceOFSum);
            this.Controls.Add(this.btnOFConvertionMode);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.tbTuluhDun);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.ceCashSum);
            this.Controls.Add(this.btnAccountTails);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.ceCardSum);
            this.Controls.Add(this.btnSalesTypeValues);
            this.Controls.Add(this.labelControl17);
            this.Controls.Add(this.ceQPaySum);
            this.Controls.Add(this.btnWalletChoice);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.ceTransferSum);
            this.Controls.Add(this.btnAccountStyree);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.ceCreditSum);
            this.Controls.Add(this.btnCardAccountTails);
            this.Controls.Add(this.lblCreditEndDate);
            this.Controls.Add(this.deDateEndAU);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.tbTulsunDun);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.tbHariult);
            this.Controls.Add(this.lbl_wallets);
            this.Controls.Add(this.lblReceiptTypes);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.luContMember);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.luContMemberPerson);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.tbRegno);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.labelControl15);
            this.Controls.Add(this.tbCompanyName);
            this.Controls.Add(this.labelControl16);
            this.Controls.Add(this.tbDiscountCard);
            this.Controls.Add(this.btnCheckDiscountCode);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton4);
            this.Controls.Add(this.labelControl19);
            this.Controls.Add(this.me1);
            this.Controls.Add(this.labelControl20);
            this.Controls.Add(this.meNote2);
            this.Controls.Add(this.lblOFAccountCode);
            this.Controls.Add(this.tbOFAccountCode);
            this.Controls.Add(this.btnOFAccountCodeEdit);
            this.Controls.Add(this.lblClmOFAccountCode);
            this.Controls.Add(this.tbClmOFAccountCode);
            this.Controls.Add(this.lbl_from_eb);
            this.Controls.Add(this.btnTakeBarcode);
            this.Controls.Add(this.btnQpayLong);
            this.Controls.Add(this.btnQpayAccountAvta);
            this.Controls.Add(this.btnDigiPayAccount);
            this.Controls.Add(this.btnQpayHaaliga);
            this.Controls.Add(this.btnQpayAccountBuurtgul);
            this.Controls.Add(this.digipayment);
            this.Controls.Add(this.labelControl18);
            this.Controls.Add(this.chkBoxUseMenu);
            this.Controls.Add(this.labelAttention);
            this.Controls.Add(this.btnCalcBarimt);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Төлбөр тооцоо";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PMain_FormClosed);
            this.Load += new System.EventHandler(this.PMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
