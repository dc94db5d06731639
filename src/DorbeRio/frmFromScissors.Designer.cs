namespace DorbeRio
{
    partial class frmFromScissors
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button9 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.invoice_date = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.item_size = new System.Windows.Forms.ComboBox();
            this.item_color = new System.Windows.Forms.ComboBox();
            this.item_unit = new System.Windows.Forms.ComboBox();
            this.store_cod = new System.Windows.Forms.ComboBox();
            this.item_name = new System.Windows.Forms.ComboBox();
            this.supplier_cod = new System.Windows.Forms.ComboBox();
            this.item_quantity = new System.Windows.Forms.TextBox();
            this.item_barcod = new System.Windows.Forms.TextBox();
            this.palance = new System.Windows.Forms.TextBox();
            this.item_price = new System.Windows.Forms.TextBox();
            this.Creditor = new System.Windows.Forms.TextBox();
            this.paid = new System.Windows.Forms.TextBox();
            this.invoice_discount = new System.Windows.Forms.TextBox();
            this.invoice_total = new System.Windows.Forms.TextBox();
            this.item_categorey = new System.Windows.Forms.TextBox();
            this.invoice_number = new System.Windows.Forms.TextBox();
            this.item_total = new System.Windows.Forms.TextBox();
            this.item_cod = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button7 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.twred = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.wzn = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.Column1,
            this.Column8,
            this.Column9,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column7});
            this.dgv.Location = new System.Drawing.Point(12, 330);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(1010, 260);
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Column6";
            this.Column6.Name = "Column6";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Column9";
            this.Column9.Name = "Column9";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Column7";
            this.Column7.Name = "Column7";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(852, 12);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(160, 30);
            this.button9.Text = "button9";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(682, 12);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(160, 30);
            this.button11.Text = "button11";
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(512, 12);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(160, 30);
            this.button10.Text = "button10";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(342, 12);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(160, 30);
            this.button6.Text = "button6";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(172, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(160, 30);
            this.button2.Text = "button2";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(2, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(160, 30);
            this.button1.Text = "button1";
            // 
            // invoice_date
            // 
            this.invoice_date.Location = new System.Drawing.Point(852, 52);
            this.invoice_date.Name = "invoice_date";
            this.invoice_date.Size = new System.Drawing.Size(160, 23);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(682, 52);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 23);
            this.label13.Text = "label13";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(512, 52);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(160, 30);
            this.button5.Text = "button5";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(342, 52);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(160, 30);
            this.button4.Text = "button4";
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(172, 52);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(160, 30);
            this.button8.Text = "button8";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(2, 52);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(160, 30);
            this.button3.Text = "button3";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(852, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 23);
            this.label14.Text = "label14";
            // 
            // item_size
            // 
            this.item_size.Location = new System.Drawing.Point(682, 92);
            this.item_size.Name = "item_size";
            this.item_size.Size = new System.Drawing.Size(160, 23);
            this.item_size.SelectedIndexChanged += new System.EventHandler(this.t7_SelectedIndexChanged);
            // 
            // item_color
            // 
            this.item_color.Location = new System.Drawing.Point(512, 92);
            this.item_color.Name = "item_color";
            this.item_color.Size = new System.Drawing.Size(160, 23);
            this.item_color.SelectedIndexChanged += new System.EventHandler(this.t6_SelectedIndexChanged);
            // 
            // item_unit
            // 
            this.item_unit.Location = new System.Drawing.Point(342, 92);
            this.item_unit.Name = "item_unit";
            this.item_unit.Size = new System.Drawing.Size(160, 23);
            // 
            // store_cod
            // 
            this.store_cod.Location = new System.Drawing.Point(172, 92);
            this.store_cod.Name = "store_cod";
            this.store_cod.Size = new System.Drawing.Size(160, 23);
            // 
            // item_name
            // 
            this.item_name.Location = new System.Drawing.Point(2, 92);
            this.item_name.Name = "item_name";
            this.item_name.Size = new System.Drawing.Size(160, 23);
            // 
            // supplier_cod
            // 
            this.supplier_cod.Location = new System.Drawing.Point(852, 132);
            this.supplier_cod.Name = "supplier_cod";
            this.supplier_cod.Size = new System.Drawing.Size(160, 23);
            // 
            // item_quantity
            // 
            this.item_quantity.Location = new System.Drawing.Point(682, 132);
            this.item_quantity.Name = "item_quantity";
            this.item_quantity.Size = new System.Drawing.Size(160, 23);
            // 
            // item_barcod
            // 
            this.item_barcod.Location = new System.Drawing.Point(512, 132);
            this.item_barcod.Name = "item_barcod";
            this.item_barcod.Size = new System.Drawing.Size(160, 23);
            this.item_barcod.TextChanged += new System.EventHandler(this.t12_TextChanged);
            this.item_barcod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t12_KeyPress);
            // 
            // palance
            // 
            this.palance.Location = new System.Drawing.Point(342, 132);
            this.palance.Name = "palance";
            this.palance.Size = new System.Drawing.Size(160, 23);
            // 
            // item_price
            // 
            this.item_price.Location = new System.Drawing.Point(172, 132);
            this.item_price.Name = "item_price";
            this.item_price.Size = new System.Drawing.Size(160, 23);
            // 
            // Creditor
            // 
            this.Creditor.Location = new System.Drawing.Point(2, 132);
            this.Creditor.Name = "Creditor";
            this.Creditor.Size = new System.Drawing.Size(160, 23);
            // 
            // paid
            // 
            this.paid.Location = new System.Drawing.Point(852, 172);
            this.paid.Name = "paid";
            this.paid.Size = new System.Drawing.Size(160, 23);
            // 
            // invoice_discount
            // 
            this.invoice_discount.Location = new System.Drawing.Point(682, 172);
            this.invoice_discount.Name = "invoice_discount";
            this.invoice_discount.Size = new System.Drawing.Size(160, 23);
            // 
            // invoice_total
            // 
            this.invoice_total.Location = new System.Drawing.Point(512, 172);
            this.invoice_total.Name = "invoice_total";
            this.invoice_total.Size = new System.Drawing.Size(160, 23);
            // 
            // item_categorey
            // 
            this.item_categorey.Location = new System.Drawing.Point(342, 172);
            this.item_categorey.Name = "item_categorey";
            this.item_categorey.Size = new System.Drawing.Size(160, 23);
            // 
            // invoice_number
            // 
            this.invoice_number.Location = new System.Drawing.Point(172, 172);
            this.invoice_number.Name = "invoice_number";
            this.invoice_number.Size = new System.Drawing.Size(160, 23);
            // 
            // item_total
            // 
            this.item_total.Location = new System.Drawing.Point(2, 172);
            this.item_total.Name = "item_total";
            this.item_total.Size = new System.Drawing.Size(160, 23);
            // 
            // item_cod
            // 
            this.item_cod.Location = new System.Drawing.Point(852, 212);
            this.item_cod.Name = "item_cod";
            this.item_cod.Size = new System.Drawing.Size(160, 23);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(682, 212);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 23);
            this.label20.Text = "label20";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(512, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 23);
            this.label5.Text = "label5";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(342, 212);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 23);
            this.label10.Text = "label10";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(172, 212);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 23);
            this.label16.Text = "label16";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 23);
            this.label6.Text = "label6";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(852, 252);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 23);
            this.label18.Text = "label18";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(682, 252);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 23);
            this.label19.Text = "label19";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(512, 252);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 23);
            this.label22.Text = "label22";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(342, 252);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(160, 23);
            this.label21.Text = "label21";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(172, 252);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 23);
            this.label4.Text = "label4";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(2, 252);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 23);
            this.label15.Text = "label15";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(852, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 23);
            this.label1.Text = "label1";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(682, 292);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 23);
            this.label12.Text = "label12";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(512, 292);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 23);
            this.label8.Text = "label8";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(342, 292);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 23);
            this.label11.Text = "label11";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(172, 292);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.Text = "label2";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(2, 292);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 23);
            this.label9.Text = "label9";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(852, 332);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.Text = "label3";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(682, 332);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(160, 23);
            this.label17.Text = "label17";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(512, 332);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 23);
            this.label7.Text = "label7";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(342, 332);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(160, 23);
            this.checkBox1.Text = "checkBox1";
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(172, 332);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(160, 30);
            this.button7.Text = "button7";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(2, 332);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 23);
            this.label23.Text = "label23";
            // 
            // twred
            // 
            this.twred.Location = new System.Drawing.Point(852, 372);
            this.twred.Name = "twred";
            this.twred.Size = new System.Drawing.Size(160, 23);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(682, 372);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 23);
            this.label24.Text = "label24";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(512, 372);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(160, 23);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(342, 372);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 23);
            this.label25.Text = "label25";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(172, 372);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 23);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(2, 372);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(160, 23);
            this.label26.Text = "label26";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(852, 412);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(160, 23);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(682, 412);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(160, 23);
            this.label27.Text = "label27";
            // 
            // wzn
            // 
            this.wzn.Location = new System.Drawing.Point(512, 412);
            this.wzn.Name = "wzn";
            this.wzn.Size = new System.Drawing.Size(160, 23);
            // 
            // frmFromScissors
            // 
            this.ClientSize = new System.Drawing.Size(1034, 602);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.invoice_date);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.item_size);
            this.Controls.Add(this.item_color);
            this.Controls.Add(this.item_unit);
            this.Controls.Add(this.store_cod);
            this.Controls.Add(this.item_name);
            this.Controls.Add(this.supplier_cod);
            this.Controls.Add(this.item_quantity);
            this.Controls.Add(this.item_barcod);
            this.Controls.Add(this.palance);
            this.Controls.Add(this.item_price);
            this.Controls.Add(this.Creditor);
            this.Controls.Add(this.paid);
            this.Controls.Add(this.invoice_discount);
            this.Controls.Add(this.invoice_total);
            this.Controls.Add(this.item_categorey);
            this.Controls.Add(this.invoice_number);
            this.Controls.Add(this.item_total);
            this.Controls.Add(this.item_cod);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.twred);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.wzn);
            this.Name = "frmFromScissors";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "frmFromScissors";
            this.Load += new System.EventHandler(this.frmFromScissors_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
