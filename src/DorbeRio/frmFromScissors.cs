/*
 * A Windows Forms screen that finds stock items by barcode, name, colour and size, and lists
 * invoice item rows in a grid. Pressing Enter in the barcode box fills the name, colour, size,
 * unit and price controls from the Items table. Picking a colour or size runs smaller lookups for
 * the item id and the buying price. The grid is rebound from invoice_items by fill() or the text
 * handler, with a filter clause from application settings appended to the query, and each rebind
 * resets which columns are read-only. Every query is built by string concatenation, with single
 * quotes in control text doubled first.
 */
using DorbeRio.Database;
using DorbeRio.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DorbeRio
{
    public partial class frmFromScissors : Form
    {
        private string id;
        private int start;
        private int start2;
        private string barcod;
        private string item;
        private string price;
        private string co;
        private string barcod_siz;
        private decimal price22;
        private decimal new_price;
        private float new_ser;
        private float ser_piece;
        private System.ComponentModel.IContainer components;
        private DataGridView dgv;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column7;
        private Button button9;
        private Button button11;
        private Button button10;
        private Button button6;
        private Button button2;
        private Button button1;
        private DateTimePicker invoice_date;
        private Label label13;
        private Button button5;
        private Button button4;
        private Button button8;
        private Button button3;
        private Label label14;
        private ComboBox item_size;
        private ComboBox item_color;
        private ComboBox item_unit;
        private ComboBox store_cod;
        private ComboBox item_name;
        private ComboBox supplier_cod;
        private TextBox item_quantity;
        private TextBox item_barcod;
        private TextBox palance;
        private TextBox item_price;
        private TextBox Creditor;
        private TextBox paid;
        private TextBox invoice_discount;
        private TextBox invoice_total;
        private TextBox item_categorey;
        private TextBox invoice_number;
        private TextBox item_total;
        private TextBox item_cod;
        private Label label20;
        private Label label5;
        private Label label10;
        private Label label16;
        private Label label6;
        private Label label18;
        private Label label19;
        private Label label22;
        private Label label21;
        private Label label4;
        private Label label15;
        private Label label1;
        private Label label12;
        private Label label8;
        private Label label11;
        private Label label2;
        private Label label9;
        private Label label3;
        private Label label17;
        private Label label7;
        private CheckBox checkBox1;
        private Button button7;
        private Label label23;
        private TextBox twred;
        private Label label24;
        private TextBox textBox2;
        private Label label25;
        private ComboBox comboBox1;
        private Label label26;
        private TextBox textBox3;
        private Label label27;
        private TextBox wzn;
        public frmFromScissors()
        {
            // Builds the designer controls, so it must run before any handler that reads dgv or
            // the combo boxes.
            InitializeComponent();
        }

        /// <summary>
        /// Marks grid columns read-only once, when the form loads. Any later rebind through fill()
        /// or the text handler reapplies its own set of flags. Before a bind the grid has only its
        /// nine designer columns, so a tenth is marked only when there is one.
        /// </summary>
        private void frmFromScissors_Load(object sender, EventArgs e)
        {
            dgv.Columns[0].ReadOnly = true;
            dgv.Columns[1].ReadOnly = true;
            dgv.Columns[2].ReadOnly = true;
            dgv.Columns[3].ReadOnly = true;
            dgv.Columns[7].ReadOnly = true;
            dgv.Columns[8].ReadOnly = true;
            if (dgv.Columns.Count > 9)
                dgv.Columns[9].ReadOnly = true;
        }

        private void t6_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item code is looked up only once a colour has been chosen: a name that starts
            // with the item's and holds the colour after it, in the chosen size. With no colour
            // text, or no such item, item_cod is left unchanged.
            if (item_color.Text.Length > 0)
            {
                // Doubling single quotes keeps user text inside its SQL literal, so O'Neil is sent
                // as O''Neil. The % between name and colour matches anything between them, so
                // Shirt and Red match both Shirt Red and Shirt-Red. A % or _ typed by the user
                // also stays a LIKE wildcard.
                DataTable d = db.select("select id from Items where Name like N'" + item_name.Text.Replace("'", "''") + "%" + item_color.Text.Replace("'", "''") + "' and Size like N'" + item_size.Text.Replace("'", "''") + "'");

                if (d.Rows.Count > 0)
                    item_cod.Text = d.Rows[0]["id"].ToString();
            }
        }

        private void t4_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void t5_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void t7_SelectedIndexChanged(object sender, EventArgs e)
        {
                // Runs on every size selection and overwrites item_price, so a price typed earlier
                // is lost. Convert.ToString accepts a null SelectedValue where calling ToString on
                // it would throw. The text returned by the lookup goes straight into the box,
                // without any numeric parsing.
                item_price.Text = db.tabel(" select buy_price from Items where price_id = '" + Convert.ToString(item_size.SelectedValue).Replace("'", "''") + "'");
            
            
        }


        private void button3_Click(object sender, EventArgs e)
        {
            
        }
        void fill()
        {
           
                // The aliases become the grid's header texts. Settings.Default.filtering is
                // appended unchanged after the table name, so it must hold SQL that is valid in
                // that position.
                dgv.DataSource = db.select("select Id as 'الرقم الودوع' ,barcode as 'بار كود' ,which as 'الصنف',size as 'القياس',quantity as 'الكمية',total as' الاجمالي',cover_no as 'رقم التغليف',store,employee from invoice_items " + Settings.Default.filtering);
                // After this rebind only columns 2, 5 and 6 stay editable. The Load handler left
                // 4, 5 and 6 editable instead, so a rebind locks quantity and unlocks the item
                // column.
                dgv.Columns[0].ReadOnly = true;
                dgv.Columns[1].ReadOnly = true;
                dgv.Columns[3].ReadOnly = true;
                dgv.Columns[4].ReadOnly = true;
                dgv.Columns[7].ReadOnly = true;
                dgv.Columns[8].ReadOnly = true;
                dgv.Columns[9].ReadOnly = true;

            
        }
        /// <summary>
        /// Does the same rebind as fill(), but inside a try block, so a failed query or column
        /// access leaves the grid as it was last bound.
        /// </summary>
        private void t12_TextChanged(object sender, EventArgs e)
        {

            try
            {
                dgv.DataSource = db.select("select Id as 'الرقم الودوع' ,barcode as 'بار كود' ,which as 'الصنف',size as 'القياس',quantity as 'الكمية',total as' الاجمالي',cover_no as 'رقم التغليف',store,employee  from invoice_items " + Settings.Default.filtering);
                dgv.Columns[0].ReadOnly = true;
                dgv.Columns[1].ReadOnly = true;
                dgv.Columns[3].ReadOnly = true;
                dgv.Columns[4].ReadOnly = true;
                dgv.Columns[7].ReadOnly = true;
                dgv.Columns[8].ReadOnly = true;
                dgv.Columns[9].ReadOnly = true;
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Only the Enter key starts a lookup. Other keys just type into the barcode box.
        /// </summary>
        private void t12_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // item_cod is overwritten from the barcode before the main lookup, so it keeps
                // this value even when the next query finds no row and the method returns.
                item_cod.Text = db.tabel(" select Code from Items where barcode like  '" + item_barcod.Text.Replace("'", "''") + "' ");
                // Matches a row either by code, colour and size together, or by barcode alone.
                // With no wildcards in the text, LIKE acts as equality here. If several rows
                // match, only the first returned row is used, and the query sets no order.
                DataTable d = db.select("select cost,purchase_price,price,id,color,size,barcode,unit,smallunit from Items where (Code like '" + item_cod.Text.Replace("'", "''") + "' and color like '" + item_color.Text.Replace("'", "''") + "' and size like  '" + item_size.Text.Replace("'", "''") + "') or (barcode like '" + item_barcod.Text.Replace("'", "''") + "' ) ");
                if (d.Rows.Count == 0) return;
                // The name combo is selected by id, so item_name must be bound with id as its
                // value member for this to pick an entry.
                item_name.SelectedValue = d.Rows[0]["id"].ToString();
                item_color.Text = d.Rows[0]["color"].ToString();
                // Size is set before the price lookup below, so that lookup reads
                // item_size.SelectedValue after this new text has been applied.
                item_size.Text = d.Rows[0]["size"].ToString();
                item_barcod.Text = d.Rows[0]["barcode"].ToString();
                item_unit.SelectedValue = d.Rows[0]["unit"].ToString();
                // The smallunit value selects an entry in comboBox1, which sits beside item_unit,
                // which holds the main unit.
                comboBox1.SelectedValue = d.Rows[0]["smallunit"].ToString();
                // Each scan resets the quantity to one, so a quantity entered before the scan is
                // replaced.
                item_quantity.Text = "1";
                // A failed price lookup is ignored, and item_price keeps whatever text it held
                // before, while the other controls already show the scanned item.
                try
                {
                     item_price.Text = db.tabel(" select buy_price from Items where price_id = '" + Convert.ToString(item_size.SelectedValue).Replace("'", "''") + "'");
                }
                catch (Exception ex)
                {
                }
                

            }
        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
          
        }

        private void button5_Click(object sender, EventArgs e)
        {
         
        }

        private void t2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void t8_TextChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
         
        }

        private void button2_Click(object sender, EventArgs e)
        {
            
        }

        private void button6_Click(object sender, EventArgs e)
        {
          
        }

        private void invoice_total_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void debtor_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void supplier_cod_SelectedIndexChanged(object sender, EventArgs e)
        {
          

        }

        private void item_price_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void item_total_TextChanged(object sender, EventArgs e)
        {
           
           
        }
        private void printPreviewDialog1_Load(object sender, EventArgs e)
        {
           
        }

        private void button7_Click(object sender, EventArgs e)
        {
           
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {
           
        }

        private void button8_Click(object sender, EventArgs e)
        {
            
        }

        private void button9_Click(object sender, EventArgs e)
        {
          

        }
        private void supplier_cod_Leave(object sender, EventArgs e)
        {
         
        }

        private void item_name_Leave(object sender, EventArgs e)
        {  
        }

        private void button11_Click(object sender, EventArgs e)
        {
           
        }

        private void button10_Click(object sender, EventArgs e)
        {

        }

        private void Creditor_TextChanged(object sender, EventArgs e)
        {

        }

      
      

       
        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
         
            
        }

   

        private void item_price_TextChanged_1(object sender, EventArgs e)
        {
        }

        private void dgv_CellDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
         
            
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
           


        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Quantity edits run no code here, so item_total is not recomputed in this form when the
        /// quantity changes.
        /// </summary>
        private void item_quantity_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
          
        }

        private void textBox3_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void item_price_TextChanged_2(object sender, EventArgs e)
        {
          


        }

        /// <summary>
        /// Leaving the supplier box runs an empty handler, so no supplier lookup happens on leave.
        /// </summary>
        private void supplier_cod_Leave_1(object sender, EventArgs e)
        {
        }

        private void item_name_Leave_1(object sender, EventArgs e)
        {
          

        }

        /// <summary>
        /// Like the button9_Click handler above it, this runs no code when it fires.
        /// </summary>
        private void button9_Click_1(object sender, EventArgs e)
        {
         
        }
    }
}
