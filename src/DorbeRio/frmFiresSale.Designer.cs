namespace DorbeRio
{
    partial class frmFiresSale
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.t1 = new System.Windows.Forms.Button();
            this.t2 = new System.Windows.Forms.Button();
            this.t3 = new System.Windows.Forms.Button();
            this.lbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.invoice_number = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.invoice_number2 = new System.Windows.Forms.TextBox();
            this.invoice_date = new System.Windows.Forms.DateTimePicker();
            this.lbltime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cooode = new System.Windows.Forms.TextBox();
            this.customer_cod = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.t5 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFon = new System.Windows.Forms.TextBox();
            this.Gb_Delivery = new System.Windows.Forms.GroupBox();
            this.cb_Delivery = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_DeliverTime = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.snf = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ad = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ser = new System.Windows.Forms.TextBox();
            this.eg = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_item_notes = new System.Windows.Forms.TextBox();
            this.button15 = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.total1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.q_ksm = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.drebh = new System.Windows.Forms.TextBox();
            this.txt_delivery_service = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.invoice_total = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.mdfo3 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.mplg = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.motabqy = new System.Windows.Forms.TextBox();
            this.btn_delivery_service = new System.Windows.Forms.Button();
            this.chk_credit = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.btn_Pay = new System.Windows.Forms.Button();
            this.btn_PrintRcpt = new System.Windows.Forms.Button();
            this.BtnKitchen = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.lbl_Table_no = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lbl_refresh = new System.Windows.Forms.Label();
            this.panl1 = new System.Windows.Forms.Panel();
            this.col_item_cod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_invoice_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_wazn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_item_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tim_tbl = new System.Windows.Forms.Timer(this.components);
            this.printStyle2 = new System.Drawing.Printing.PrintDocument();
            this.CallcenterPrinter = new System.Drawing.Printing.PrintDocument();
            this.KitchenPrinter = new System.Drawing.Printing.PrintDocument();
            this.Gb_Delivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // t1
            // 
            this.t1.Location = new System.Drawing.Point(1150, 10);
            this.t1.Size = new System.Drawing.Size(110, 40);
            this.t1.Text = "تيك اواي";
            this.t1.UseVisualStyleBackColor = true;
            this.t1.Name = "t1";
            this.t1.TabIndex = 0;
            this.t1.Click += new System.EventHandler(this.t1_Click);
            // 
            // t2
            // 
            this.t2.Location = new System.Drawing.Point(1030, 10);
            this.t2.Size = new System.Drawing.Size(110, 40);
            this.t2.Text = "دليفري";
            this.t2.UseVisualStyleBackColor = true;
            this.t2.Name = "t2";
            this.t2.TabIndex = 1;
            this.t2.Click += new System.EventHandler(this.t2_Click);
            // 
            // t3
            // 
            this.t3.Location = new System.Drawing.Point(910, 10);
            this.t3.Size = new System.Drawing.Size(110, 40);
            this.t3.Text = "صالة";
            this.t3.UseVisualStyleBackColor = true;
            this.t3.Name = "t3";
            this.t3.TabIndex = 2;
            this.t3.Click += new System.EventHandler(this.t3_Click);
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(870, 18);
            this.lbl.Size = new System.Drawing.Size(30, 23);
            this.lbl.Text = "0";
            this.lbl.Visible = false;
            this.lbl.Name = "lbl";
            this.lbl.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(790, 15);
            this.label1.Size = new System.Drawing.Size(90, 23);
            this.label1.Text = "رقم الفاتورة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            // 
            // invoice_number
            // 
            this.invoice_number.Location = new System.Drawing.Point(710, 15);
            this.invoice_number.Size = new System.Drawing.Size(75, 26);
            this.invoice_number.ReadOnly = true;
            this.invoice_number.Name = "invoice_number";
            this.invoice_number.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(620, 15);
            this.label2.Size = new System.Drawing.Size(90, 23);
            this.label2.Text = "رقم بالوردية";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            // 
            // invoice_number2
            // 
            this.invoice_number2.Location = new System.Drawing.Point(550, 15);
            this.invoice_number2.Size = new System.Drawing.Size(65, 26);
            this.invoice_number2.ReadOnly = true;
            this.invoice_number2.Name = "invoice_number2";
            this.invoice_number2.TabIndex = 7;
            // 
            // invoice_date
            // 
            this.invoice_date.Location = new System.Drawing.Point(410, 15);
            this.invoice_date.Size = new System.Drawing.Size(130, 26);
            this.invoice_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.invoice_date.Name = "invoice_date";
            this.invoice_date.TabIndex = 8;
            // 
            // lbltime
            // 
            this.lbltime.Location = new System.Drawing.Point(310, 15);
            this.lbltime.Size = new System.Drawing.Size(90, 23);
            this.lbltime.Text = "00:00";
            this.lbltime.Name = "lbltime";
            this.lbltime.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1170, 60);
            this.label3.Size = new System.Drawing.Size(90, 23);
            this.label3.Text = "كود العميل";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Name = "label3";
            this.label3.TabIndex = 10;
            // 
            // cooode
            // 
            this.cooode.Location = new System.Drawing.Point(1100, 60);
            this.cooode.Size = new System.Drawing.Size(65, 26);
            this.cooode.Name = "cooode";
            this.cooode.TabIndex = 11;
            this.cooode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cooode_KeyDown);
            // 
            // customer_cod
            // 
            this.customer_cod.Location = new System.Drawing.Point(910, 60);
            this.customer_cod.Size = new System.Drawing.Size(185, 26);
            this.customer_cod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customer_cod.FormattingEnabled = true;
            this.customer_cod.Name = "customer_cod";
            this.customer_cod.TabIndex = 12;
            this.customer_cod.SelectedIndexChanged += new System.EventHandler(this.customer_cod_SelectedIndexChanged);
            this.customer_cod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.customer_cod_KeyDown);
            this.customer_cod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.customer_cod_KeyPress);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(830, 60);
            this.label4.Size = new System.Drawing.Size(75, 23);
            this.label4.Text = "العنوان";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Name = "label4";
            this.label4.TabIndex = 13;
            // 
            // t5
            // 
            this.t5.Location = new System.Drawing.Point(630, 60);
            this.t5.Size = new System.Drawing.Size(195, 26);
            this.t5.Name = "t5";
            this.t5.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(570, 60);
            this.label5.Size = new System.Drawing.Size(55, 23);
            this.label5.Text = "الهاتف";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Name = "label5";
            this.label5.TabIndex = 15;
            // 
            // txtFon
            // 
            this.txtFon.Location = new System.Drawing.Point(450, 60);
            this.txtFon.Size = new System.Drawing.Size(115, 26);
            this.txtFon.Name = "txtFon";
            this.txtFon.TabIndex = 16;
            // 
            // Gb_Delivery
            // 
            this.Gb_Delivery.Location = new System.Drawing.Point(630, 95);
            this.Gb_Delivery.Size = new System.Drawing.Size(630, 55);
            this.Gb_Delivery.Text = "الدليفري (اضغط للاختيار)";
            this.Gb_Delivery.Name = "Gb_Delivery";
            this.Gb_Delivery.TabIndex = 17;
            this.Gb_Delivery.Controls.Add(this.cb_Delivery);
            this.Gb_Delivery.Controls.Add(this.label6);
            this.Gb_Delivery.Controls.Add(this.txt_DeliverTime);
            this.Gb_Delivery.Click += new System.EventHandler(this.Gb_Delivery_Click);
            // 
            // cb_Delivery
            // 
            this.cb_Delivery.Location = new System.Drawing.Point(380, 20);
            this.cb_Delivery.Size = new System.Drawing.Size(240, 26);
            this.cb_Delivery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Delivery.FormattingEnabled = true;
            this.cb_Delivery.Name = "cb_Delivery";
            this.cb_Delivery.TabIndex = 18;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(250, 20);
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.Text = "وقت التسليم";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Name = "label6";
            this.label6.TabIndex = 19;
            // 
            // txt_DeliverTime
            // 
            this.txt_DeliverTime.Location = new System.Drawing.Point(20, 20);
            this.txt_DeliverTime.Size = new System.Drawing.Size(225, 26);
            this.txt_DeliverTime.Name = "txt_DeliverTime";
            this.txt_DeliverTime.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(1200, 165);
            this.label7.Size = new System.Drawing.Size(60, 23);
            this.label7.Text = "الصنف";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Name = "label7";
            this.label7.TabIndex = 21;
            // 
            // snf
            // 
            this.snf.Location = new System.Drawing.Point(980, 165);
            this.snf.Size = new System.Drawing.Size(215, 26);
            this.snf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.snf.FormattingEnabled = true;
            this.snf.Name = "snf";
            this.snf.TabIndex = 22;
            this.snf.SelectedIndexChanged += new System.EventHandler(this.snf_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(920, 165);
            this.label8.Size = new System.Drawing.Size(55, 23);
            this.label8.Text = "العدد";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Name = "label8";
            this.label8.TabIndex = 23;
            // 
            // ad
            // 
            this.ad.Location = new System.Drawing.Point(860, 165);
            this.ad.Size = new System.Drawing.Size(55, 26);
            this.ad.Text = "1";
            this.ad.Name = "ad";
            this.ad.TabIndex = 24;
            this.ad.TextChanged += new System.EventHandler(this.ad_TextChanged);
            this.ad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ad_KeyPress);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(800, 165);
            this.label9.Size = new System.Drawing.Size(55, 23);
            this.label9.Text = "السعر";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Name = "label9";
            this.label9.TabIndex = 25;
            // 
            // ser
            // 
            this.ser.Location = new System.Drawing.Point(730, 165);
            this.ser.Size = new System.Drawing.Size(65, 26);
            this.ser.ReadOnly = true;
            this.ser.Name = "ser";
            this.ser.TabIndex = 26;
            // 
            // eg
            // 
            this.eg.Location = new System.Drawing.Point(660, 165);
            this.eg.Size = new System.Drawing.Size(65, 26);
            this.eg.ReadOnly = true;
            this.eg.Name = "eg";
            this.eg.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(580, 165);
            this.label10.Size = new System.Drawing.Size(75, 23);
            this.label10.Text = "ملاحظات";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Name = "label10";
            this.label10.TabIndex = 28;
            // 
            // txt_item_notes
            // 
            this.txt_item_notes.Location = new System.Drawing.Point(390, 165);
            this.txt_item_notes.Size = new System.Drawing.Size(185, 26);
            this.txt_item_notes.Name = "txt_item_notes";
            this.txt_item_notes.TabIndex = 29;
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(270, 160);
            this.button15.Size = new System.Drawing.Size(110, 36);
            this.button15.Text = "اضافة";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Name = "button15";
            this.button15.TabIndex = 30;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AutoGenerateColumns = false;
            this.dgv.ReadOnly = true;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(270, 205);
            this.dgv.Size = new System.Drawing.Size(1000, 300);
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Name = "dgv";
            this.dgv.TabIndex = 31;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_item_cod,
            this.col_invoice_id,
            this.col_item_name,
            this.col_size,
            this.col_item_quantity,
            this.col_item_price,
            this.col_item_total,
            this.col_wazn,
            this.col_item_unit});
            this.dgv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_CellFormatting);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(1180, 520);
            this.label11.Size = new System.Drawing.Size(80, 23);
            this.label11.Text = "الاجمالي";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Name = "label11";
            this.label11.TabIndex = 32;
            // 
            // total1
            // 
            this.total1.Location = new System.Drawing.Point(1080, 520);
            this.total1.Size = new System.Drawing.Size(95, 26);
            this.total1.Text = "0";
            this.total1.ReadOnly = true;
            this.total1.Name = "total1";
            this.total1.TabIndex = 33;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(930, 520);
            this.label12.Size = new System.Drawing.Size(80, 23);
            this.label12.Text = "الخصم";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Name = "label12";
            this.label12.TabIndex = 34;
            // 
            // q_ksm
            // 
            this.q_ksm.Location = new System.Drawing.Point(830, 520);
            this.q_ksm.Size = new System.Drawing.Size(95, 26);
            this.q_ksm.Text = "0";
            this.q_ksm.Name = "q_ksm";
            this.q_ksm.TabIndex = 35;
            this.q_ksm.TextChanged += new System.EventHandler(this.q_ksm_TextChanged);
            this.q_ksm.Leave += new System.EventHandler(this.q_ksm_Leave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(680, 520);
            this.label13.Size = new System.Drawing.Size(80, 23);
            this.label13.Text = "الضريبة";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Name = "label13";
            this.label13.TabIndex = 36;
            // 
            // drebh
            // 
            this.drebh.Location = new System.Drawing.Point(580, 520);
            this.drebh.Size = new System.Drawing.Size(95, 26);
            this.drebh.Text = "0";
            this.drebh.ReadOnly = true;
            this.drebh.Name = "drebh";
            this.drebh.TabIndex = 37;
            // 
            // txt_delivery_service
            // 
            this.txt_delivery_service.Location = new System.Drawing.Point(330, 520);
            this.txt_delivery_service.Size = new System.Drawing.Size(95, 26);
            this.txt_delivery_service.Text = "0";
            this.txt_delivery_service.Name = "txt_delivery_service";
            this.txt_delivery_service.TabIndex = 38;
            this.txt_delivery_service.Leave += new System.EventHandler(this.txtDel_Leave);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(1180, 560);
            this.label15.Size = new System.Drawing.Size(80, 23);
            this.label15.Text = "المطلوب";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Name = "label15";
            this.label15.TabIndex = 39;
            // 
            // invoice_total
            // 
            this.invoice_total.Location = new System.Drawing.Point(1080, 560);
            this.invoice_total.Size = new System.Drawing.Size(95, 26);
            this.invoice_total.Text = "0";
            this.invoice_total.ReadOnly = true;
            this.invoice_total.Name = "invoice_total";
            this.invoice_total.TabIndex = 40;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(930, 560);
            this.label16.Size = new System.Drawing.Size(80, 23);
            this.label16.Text = "المستحق";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.Name = "label16";
            this.label16.TabIndex = 41;
            // 
            // mdfo3
            // 
            this.mdfo3.Location = new System.Drawing.Point(830, 560);
            this.mdfo3.Size = new System.Drawing.Size(95, 26);
            this.mdfo3.Text = "0";
            this.mdfo3.ReadOnly = true;
            this.mdfo3.Name = "mdfo3";
            this.mdfo3.TabIndex = 42;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(680, 560);
            this.label17.Size = new System.Drawing.Size(80, 23);
            this.label17.Text = "المدفوع";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Name = "label17";
            this.label17.TabIndex = 43;
            // 
            // mplg
            // 
            this.mplg.Location = new System.Drawing.Point(580, 560);
            this.mplg.Size = new System.Drawing.Size(95, 26);
            this.mplg.Name = "mplg";
            this.mplg.TabIndex = 44;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(430, 560);
            this.label18.Size = new System.Drawing.Size(80, 23);
            this.label18.Text = "المتبقي";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label18.Name = "label18";
            this.label18.TabIndex = 45;
            // 
            // motabqy
            // 
            this.motabqy.Location = new System.Drawing.Point(330, 560);
            this.motabqy.Size = new System.Drawing.Size(95, 26);
            this.motabqy.ReadOnly = true;
            this.motabqy.Name = "motabqy";
            this.motabqy.TabIndex = 46;
            // 
            // btn_delivery_service
            // 
            this.btn_delivery_service.Location = new System.Drawing.Point(430, 518);
            this.btn_delivery_service.Size = new System.Drawing.Size(85, 30);
            this.btn_delivery_service.Text = "خدمة";
            this.btn_delivery_service.UseVisualStyleBackColor = true;
            this.btn_delivery_service.Name = "btn_delivery_service";
            this.btn_delivery_service.TabIndex = 47;
            // 
            // chk_credit
            // 
            this.chk_credit.Location = new System.Drawing.Point(1120, 605);
            this.chk_credit.Size = new System.Drawing.Size(140, 24);
            this.chk_credit.Text = "آجل";
            this.chk_credit.Name = "chk_credit";
            this.chk_credit.TabIndex = 48;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(870, 605);
            this.label19.Size = new System.Drawing.Size(70, 23);
            this.label19.Text = "ملاحظة";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Name = "label19";
            this.label19.TabIndex = 49;
            // 
            // txt_Note
            // 
            this.txt_Note.Location = new System.Drawing.Point(470, 605);
            this.txt_Note.Size = new System.Drawing.Size(390, 26);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.TabIndex = 50;
            // 
            // btn_Pay
            // 
            this.btn_Pay.Location = new System.Drawing.Point(1140, 650);
            this.btn_Pay.Size = new System.Drawing.Size(125, 45);
            this.btn_Pay.Text = "دفع";
            this.btn_Pay.UseVisualStyleBackColor = true;
            this.btn_Pay.Name = "btn_Pay";
            this.btn_Pay.TabIndex = 51;
            this.btn_Pay.Click += new System.EventHandler(this.btn_Pay_Click);
            // 
            // btn_PrintRcpt
            // 
            this.btn_PrintRcpt.Location = new System.Drawing.Point(1005, 650);
            this.btn_PrintRcpt.Size = new System.Drawing.Size(125, 45);
            this.btn_PrintRcpt.Text = "طباعة الوصل";
            this.btn_PrintRcpt.UseVisualStyleBackColor = true;
            this.btn_PrintRcpt.Name = "btn_PrintRcpt";
            this.btn_PrintRcpt.TabIndex = 52;
            this.btn_PrintRcpt.Click += new System.EventHandler(this.btn_PrintRcpt_Click);
            // 
            // BtnKitchen
            // 
            this.BtnKitchen.Location = new System.Drawing.Point(870, 650);
            this.BtnKitchen.Size = new System.Drawing.Size(125, 45);
            this.BtnKitchen.Text = "ارسال للمطبخ";
            this.BtnKitchen.UseVisualStyleBackColor = true;
            this.BtnKitchen.Name = "BtnKitchen";
            this.BtnKitchen.TabIndex = 53;
            this.BtnKitchen.Click += new System.EventHandler(this.BtnKitchen_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(735, 650);
            this.button11.Size = new System.Drawing.Size(125, 45);
            this.button11.Text = "الدليفري";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Name = "button11";
            this.button11.TabIndex = 54;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(600, 650);
            this.button12.Size = new System.Drawing.Size(125, 45);
            this.button12.Text = "الفواتير";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Name = "button12";
            this.button12.TabIndex = 55;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(465, 650);
            this.button13.Size = new System.Drawing.Size(125, 45);
            this.button13.Text = "الاصناف";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Name = "button13";
            this.button13.TabIndex = 56;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(330, 650);
            this.button14.Size = new System.Drawing.Size(125, 45);
            this.button14.Text = "$";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Name = "button14";
            this.button14.TabIndex = 57;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Location = new System.Drawing.Point(10, 205);
            this.tabControl1.Size = new System.Drawing.Size(250, 300);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabIndex = 58;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            // 
            // lbl_Table_no
            // 
            this.lbl_Table_no.Location = new System.Drawing.Point(180, 10);
            this.lbl_Table_no.Size = new System.Drawing.Size(70, 23);
            this.lbl_Table_no.Text = "0";
            this.lbl_Table_no.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Table_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Table_no.Name = "lbl_Table_no";
            this.lbl_Table_no.TabIndex = 59;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(100, 10);
            this.label20.Size = new System.Drawing.Size(75, 23);
            this.label20.Text = "الطاولة";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Name = "label20";
            this.label20.TabIndex = 60;
            // 
            // lbl_refresh
            // 
            this.lbl_refresh.Location = new System.Drawing.Point(10, 10);
            this.lbl_refresh.Size = new System.Drawing.Size(80, 23);
            this.lbl_refresh.Text = "تحديث";
            this.lbl_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_refresh.ForeColor = System.Drawing.Color.Blue;
            this.lbl_refresh.Name = "lbl_refresh";
            this.lbl_refresh.TabIndex = 61;
            this.lbl_refresh.Click += new System.EventHandler(this.lbl_refresh_Click);
            // 
            // panl1
            // 
            this.panl1.AutoScroll = true;
            this.panl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panl1.Location = new System.Drawing.Point(10, 40);
            this.panl1.Size = new System.Drawing.Size(250, 160);
            this.panl1.Name = "panl1";
            this.panl1.TabIndex = 62;
            this.panl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panl1_MouseDown);
            this.panl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panl1_MouseMove);
            this.panl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panl1_MouseUp);
            // 
            // col_item_cod
            // 
            this.col_item_cod.DataPropertyName = "item_cod";
            this.col_item_cod.HeaderText = "كود";
            this.col_item_cod.Name = "item_cod";
            this.col_item_cod.Visible = false;
            // 
            // col_invoice_id
            // 
            this.col_invoice_id.DataPropertyName = "invoice_id";
            this.col_invoice_id.HeaderText = "م";
            this.col_invoice_id.Name = "invoice_id";
            this.col_invoice_id.Visible = false;
            // 
            // col_item_name
            // 
            this.col_item_name.DataPropertyName = "item_name";
            this.col_item_name.HeaderText = "الصنف";
            this.col_item_name.Name = "item_name";
            // 
            // col_size
            // 
            this.col_size.DataPropertyName = "size";
            this.col_size.HeaderText = "الحجم";
            this.col_size.Name = "size";
            // 
            // col_item_quantity
            // 
            this.col_item_quantity.DataPropertyName = "item_quantity";
            this.col_item_quantity.HeaderText = "العدد";
            this.col_item_quantity.Name = "item_quantity";
            // 
            // col_item_price
            // 
            this.col_item_price.DataPropertyName = "item_price";
            this.col_item_price.HeaderText = "السعر";
            this.col_item_price.Name = "item_price";
            // 
            // col_item_total
            // 
            this.col_item_total.DataPropertyName = "item_total";
            this.col_item_total.HeaderText = "الاجمالي";
            this.col_item_total.Name = "item_total";
            // 
            // col_wazn
            // 
            this.col_wazn.DataPropertyName = "wazn";
            this.col_wazn.HeaderText = "المطبخ";
            this.col_wazn.Name = "wazn";
            this.col_wazn.Visible = false;
            // 
            // col_item_unit
            // 
            this.col_item_unit.DataPropertyName = "item_unit";
            this.col_item_unit.HeaderText = "ملاحظات";
            this.col_item_unit.Name = "item_unit";
            // 
            // tim_tbl
            // 
            this.tim_tbl.Interval = 1000;
            this.tim_tbl.Tick += new System.EventHandler(this.tim_tbl_Tick);
            // 
            // printStyle2
            // 
            this.printStyle2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument4_PrintPage);
            this.printStyle2.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.Print_BeginPrint);
            // 
            // CallcenterPrinter
            // 
            this.CallcenterPrinter.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.CallcenterPrinter_PrintPage);
            this.CallcenterPrinter.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.Print_BeginPrint);
            // 
            // KitchenPrinter
            // 
            this.KitchenPrinter.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.KitchenPrinter_PrintPage);
            this.KitchenPrinter.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.Print_BeginPrint);
            // 
            // frmFiresSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 710);
            this.Controls.Add(this.t1);
            this.Controls.Add(this.t2);
            this.Controls.Add(this.t3);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.invoice_number);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.invoice_number2);
            this.Controls.Add(this.invoice_date);
            this.Controls.Add(this.lbltime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cooode);
            this.Controls.Add(this.customer_cod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.t5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtFon);
            this.Controls.Add(this.Gb_Delivery);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.snf);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ad);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ser);
            this.Controls.Add(this.eg);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txt_item_notes);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.total1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.q_ksm);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.drebh);
            this.Controls.Add(this.txt_delivery_service);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.invoice_total);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.mdfo3);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.mplg);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.motabqy);
            this.Controls.Add(this.btn_delivery_service);
            this.Controls.Add(this.chk_credit);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txt_Note);
            this.Controls.Add(this.btn_Pay);
            this.Controls.Add(this.btn_PrintRcpt);
            this.Controls.Add(this.BtnKitchen);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button13);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lbl_Table_no);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.lbl_refresh);
            this.Controls.Add(this.panl1);
            this.Name = "frmFiresSale";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "المبيعات";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFiresSale_FormClosing);
            this.Load += new System.EventHandler(this.frmFiresSale_Load);
            this.Gb_Delivery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button t1;
        private System.Windows.Forms.Button t2;
        private System.Windows.Forms.Button t3;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox invoice_number;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox invoice_number2;
        private System.Windows.Forms.DateTimePicker invoice_date;
        private System.Windows.Forms.Label lbltime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cooode;
        private System.Windows.Forms.ComboBox customer_cod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox t5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFon;
        private System.Windows.Forms.GroupBox Gb_Delivery;
        private System.Windows.Forms.ComboBox cb_Delivery;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_DeliverTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox snf;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox ser;
        private System.Windows.Forms.TextBox eg;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txt_item_notes;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox total1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox q_ksm;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox drebh;
        private System.Windows.Forms.TextBox txt_delivery_service;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox invoice_total;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox mdfo3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox mplg;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox motabqy;
        private System.Windows.Forms.Button btn_delivery_service;
        private System.Windows.Forms.CheckBox chk_credit;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txt_Note;
        private System.Windows.Forms.Button btn_Pay;
        private System.Windows.Forms.Button btn_PrintRcpt;
        private System.Windows.Forms.Button BtnKitchen;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label lbl_Table_no;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lbl_refresh;
        private System.Windows.Forms.Panel panl1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_cod;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_invoice_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_total;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_wazn;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_item_unit;
        private System.Windows.Forms.Timer tim_tbl;
        private System.Drawing.Printing.PrintDocument printStyle2;
        private System.Drawing.Printing.PrintDocument CallcenterPrinter;
        private System.Drawing.Printing.PrintDocument KitchenPrinter;
    }
}
