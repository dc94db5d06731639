/*
 * Runs the sale screen's current invoice. Load fills the customer and delivery lists, reads the
 * Tax and MaxDisc settings, and builds the category pages and hall-table buttons. It then either
 * reopens the invoice named by frmAllSale.invoice_number_sender or starts a new takeaway invoice.
 * OrderType sets the order name, SaleTypeID and service charge. InsertItem writes the invoice
 * header with the first line, then each line. fill_dgv reloads the lines and recomputes totals
 * through hsab. Every query is keyed on invoice_number.Text and frmlogin.branch, so these methods
 * share that text as the current invoice.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DorbeRio.Properties;

namespace DorbeRio
{
    /// <summary>
    /// The sale screen's invoice: its constructor, state, Load, order type, new and closed invoices,
    /// lines, hall tables and item buttons, which the other two parts call.
    /// </summary>
    public partial class frmFiresSale : Form
    {
        // The order type: its name as hsab and the pay button compare it, and the Price table's
        // sale type for it (1 takeaway, 2 delivery, 3 hall).
        private string noa_fatora = "تيك اواي";
        /// <summary>
        /// Equals the order-type index plus one, so OrderType("2") for hall gives 3.
        /// </summary>
        private int SaleTypeID = 1;
        private string Tax = "0";
        /// <summary>
        /// Set by OrderType: the DeliveryFee setting for delivery, item_t14 of the service item for
        /// hall, and 0 for takeaway.
        /// </summary>
        private float service;
        /// <summary>
        /// Filled at Load with int.Parse, so a MaxDisc setting that is not a whole number throws
        /// there.
        /// </summary>
        private int MaxDisc;
        private string kashear;
        private string callcenter;

        /// <summary>
        /// InsertItem reads price with double.Parse and writes item_co and item_name as the line's
        /// code and name, so all three must be set before a line is added.
        /// </summary>
        private string price;
        private string price_buy;
        private string Profit;
        private string item_co;
        private string item_name;

        // The printing state that the three PrintPage handlers share.
        private float margin = 5;
        private float xp = 5;
        private int x;
        private int i;
        private float z;
        private float plues;
        private string stradress;
        private string stradress1;
        private string[] stradress2;
        private int countWord;

        private bool isDraggingTable;
        private Point dragStartPointTable;
        private int scrollStartOffsetTable;

        public frmFiresSale()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects at least one matching row; with none, Rows[0] throws rather than giving a
        /// default.
        /// </summary>
        private static string Setting(string name) =>
            DB.GetData("select value from setting where name = @name", new SqlParameter("@name", name)).Rows[0][0].ToString();

        private void frmFiresSale_Load(object sender, EventArgs e)
        {
            // DataSource is set before DisplayMember and ValueMember, so selection events can fire
            // while SelectedValue is still a DataRowView; customer_cod_SelectedIndexChanged
            // ignores that case.
            customer_cod.DataSource = DB.GetData("select customers_cod,customers_name from customers where branch_cod = @branch", new SqlParameter("@branch", frmlogin.branch));
            customer_cod.DisplayMember = "customers_name";
            customer_cod.ValueMember = "customers_cod";
            DB.fillcomp("select employee_cod,employee_name from employee where jop = N'دليفري'", cb_Delivery, 1);
            Tax = Setting("Tax");
            MaxDisc = int.Parse(Setting("MaxDisc"));
            kashear = Settings.Default.CasherPr;
            callcenter = Settings.Default.KitchenPr;
            // CategoryPages must run before the item buttons exist, because createbutton_Items
            // fills the pages it creates.
            CategoryPages();
            button_color();
            tim_tbl.Start();
            // A non-null invoice_number_sender reopens that saved invoice instead of starting a
            // fresh one.
            if (frmAllSale.invoice_number_sender != null)
                ShowClosedInvoice(frmAllSale.invoice_number_sender);
            else
            {
                // The order type is set first so the new invoice starts as takeaway with zero
                // service.
                OrderType("0");
                newfatora();
            }
        }

        /// <summary>A page per category with its item buttons, as button13_Click rebuilds them.</summary>
        private void CategoryPages()
        {
            tabControl1.TabPages.Clear();
            // Three category names are left out, so they get no page and no item buttons.
            foreach (DataRow item in DB.GetData("select categorey_name from categorey where categorey_name<>'مواد اولية' and categorey_name<>'خدمة' and categorey_name<>'خدمات' order by categorey_name").Rows)
                tabControl1.TabPages.Add(item[0].ToString());
            createbutton_Items();
        }

        /// <summary>Sets the order type ("0" takeaway, "1" delivery, "2" hall) with its sale type and service.</summary>
        private void OrderType(string type)
        {
            lbl.Text = type;
            // The string indexes the three names directly, so any type other than "0", "1" or "2"
            // throws.
            noa_fatora = new[] { "تيك اواي", "دليفري", "صالة" }[int.Parse(type)];
            SaleTypeID = int.Parse(type) + 1;
            if (noa_fatora == "دليفري")
            {
                btn_delivery_service.Text = "خدمة توصيل";
                service = float.Parse(Setting("DeliveryFee"));
            }
            else
            {
                btn_delivery_service.Text = "خدمة";
                // The hall charge needs a row for the service item; without one, Rows[0] throws.
                service = noa_fatora == "صالة" ? float.Parse(DB.GetData("select item_t14 from item where item_name ='خدمة'").Rows[0][0].ToString()) : 0;
            }
            Gb_Delivery.Enabled = noa_fatora == "دليفري";
            // Leaving hall resets the table number, so InsertItem's table update is not tied to a
            // stale table.
            if (noa_fatora != "صالة")
                lbl_Table_no.Text = "0";
            // hsab recomputes the totals with the new service charge.
            hsab();
        }

        private void t1_Click(object sender, EventArgs e) => OrderType("0");

        private void t2_Click(object sender, EventArgs e) => OrderType("1");

        private void t3_Click(object sender, EventArgs e) => OrderType("2");

        /// <summary>A new, empty invoice: its next number, its number within the shift, today's date and time.</summary>
        private void newfatora()
        {
            // The number is the branch's highest sale number plus one, or 1 when there is none;
            // with a maximum of 57 it shows 58. No row is written until InsertItem adds the first
            // line.
            invoice_number.Text = DB.GetData("select isnull(max(invoice_number), 0) + 1 from invoice_sale where invoice_type = 'sale' and branch_cod = @branch",
                new SqlParameter("@branch", frmlogin.branch)).Rows[0][0].ToString();
            // Counts only this shift's invoices, so the per-shift number restarts at 1 in each new
            // shift.
            invoice_number2.Text = DB.GetData("select isnull(max(invoice_number2), 0) + 1 from invoice_sale where invoice_type = 'sale' and shift = @shift and branch_cod = @branch",
                new SqlParameter("@shift", Form1.shift), new SqlParameter("@branch", frmlogin.branch)).Rows[0][0].ToString();
            invoice_date.Value = DateTime.Now;
            lbltime.Text = DateTime.Now.ToString("hh:mm tt");
            q_ksm.Text = "0";
            mplg.Text = "";
            motabqy.Text = "";
            txt_Note.Text = "";
            txt_DeliverTime.Text = "";
            fill_dgv();
            // The order type stays changeable until the first line is added, and InsertItem locks
            // it.
            t1.Enabled = t2.Enabled = t3.Enabled = true;
        }

        /// <summary>Shows a closed invoice, as frmCustomerRreport opens one through frmAllSale.invoice_number_sender.</summary>
        private void ShowClosedInvoice(string number)
        {
            // Columns are read by index: 0 invoice_number2, 1 date, 2 customer, 3 order name, 4
            // discount, 5 total, 6 paid, 7 delivery employee. A missing invoice makes Rows[0]
            // throw.
            DataRow head = DB.GetData("select invoice_number2, invoice_date, customer_cod, nots, invoice_discount, invoice_total, Creditor, delegate_cod from invoice_sale where invoice_number = @n and invoice_type = 'sale'",
                new SqlParameter("@n", number)).Rows[0];
            invoice_number.Text = number;
            invoice_number2.Text = head[0].ToString();
            // If the stored date does not parse with the invariant culture, the picker keeps its
            // current value.
            if (DateTime.TryParse(head[1].ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                invoice_date.Value = date;
            customer_cod.SelectedValue = head[2].ToString();
            // Called directly so the address and phone refresh even when setting SelectedValue did
            // not change the index.
            customer_cod_SelectedIndexChanged(null, null);
            // The order name saved in nots maps back to its index; an unknown name gives -1, which
            // Math.Max turns into "0" (takeaway).
            OrderType(Math.Max(0, Array.IndexOf(new[] { "تيك اواي", "دليفري", "صالة" }, head[3].ToString())).ToString());
            cb_Delivery.SelectedValue = head[7];
            q_ksm.Text = head[4].ToString() == "" ? "0" : head[4].ToString();
            // fill_dgv recomputes the totals, so the stored total and paid amounts are written
            // afterwards to show what was saved.
            fill_dgv();
            invoice_total.Text = head[5].ToString();
            mdfo3.Text = head[6].ToString();
            t1.Enabled = t2.Enabled = t3.Enabled = false;
        }

        /// <summary>
        /// Adds the line of frmSize's values at the current price; the invoice's first line also
        /// writes its header, and on a hall table marks the table busy with it.
        /// </summary>
        private void InsertItem(float total)
        {
            // The header is written only when the grid is empty and no sale with this number
            // exists in the branch. A busy table's reloaded invoice therefore never gets a second
            // header.
            if (dgv.Rows.Count == 0 && DB.GetData("select invoice_number from invoice_sale where invoice_number = @n and invoice_type = 'sale' and branch_cod = @branch",
                    new SqlParameter("@n", invoice_number.Text), new SqlParameter("@branch", frmlogin.branch)).Rows.Count == 0)
            {
                // DB.com is shared by every write, so its parameters are cleared before each new
                // set.
                DB.com.Parameters.Clear();
                DB.com.Parameters.AddWithValue("@n", int.Parse(invoice_number.Text));
                DB.com.Parameters.AddWithValue("@n2", int.Parse(invoice_number2.Text));
                // In a custom format, "/" takes the culture's date separator; the Replace turns a
                // "-" separator back into "/".
                DB.com.Parameters.AddWithValue("@date", invoice_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
                DB.com.Parameters.AddWithValue("@customer", customer_cod.SelectedValue ?? "1");
                // A delivery employee is stored only for delivery orders with a selection;
                // otherwise the column gets NULL.
                DB.com.Parameters.AddWithValue("@delegate", noa_fatora == "دليفري" && cb_Delivery.SelectedValue != null ? cb_Delivery.SelectedValue : DBNull.Value);
                DB.com.Parameters.AddWithValue("@status", "فاتورة بيع رقم " + invoice_number.Text);
                DB.com.Parameters.AddWithValue("@branch", frmlogin.branch);
                DB.com.Parameters.AddWithValue("@shift", Form1.shift);
                DB.com.Parameters.AddWithValue("@nots", noa_fatora);
                DB.com.Parameters.AddWithValue("@tim2", DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture));
                // invoice_id reuses the invoice number, and the totals start at zero until payment
                // fills them.
                DB.Run("insert into invoice_sale (invoice_id, invoice_number, invoice_date, customer_cod, delegate_cod, invoice_total, invoice_discount, Creditor, debtor, status, invoice_type, branch_cod, shift, nots, tim2, sale_type, invoice_number2, DeliveryFee) " +
                    "values (@n, @n, @date, @customer, @delegate, '0', '0', '0', '0', @status, 'sale', @branch, @shift, @nots, @tim2, 'sale', @n2, 0)");
                // When DB.prm is false after the header insert, the method returns without adding
                // the line.
                if (!DB.prm)
                    return;
            }
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@n", int.Parse(invoice_number.Text));
            DB.com.Parameters.AddWithValue("@date", invoice_date.Value.ToString("yyyy/MM/dd").Replace('-', '/'));
            DB.com.Parameters.AddWithValue("@customer", customer_cod.SelectedValue ?? "1");
            DB.com.Parameters.AddWithValue("@branch", frmlogin.branch);
            DB.com.Parameters.AddWithValue("@item", item_co);
            DB.com.Parameters.AddWithValue("@name", item_name);
            DB.com.Parameters.AddWithValue("@notes", frmSize.item_nots ?? "");
            DB.com.Parameters.AddWithValue("@size", frmSize.item_siz ?? "");
            // The same quantity goes into both item_quantity and item_oute; item_add must parse as
            // a number.
            DB.com.Parameters.AddWithValue("@quantity", double.Parse(frmSize.item_add));
            DB.com.Parameters.AddWithValue("@price", double.Parse(price));
            DB.com.Parameters.AddWithValue("@total", (double)total);
            // The category comes from two subqueries, from list to categorey, and item_unit
            // receives the line's notes.
            DB.Run("insert into invoice (invoice_number, invoice_type, invoice_date, customer_cod, branch_cod, item_cod, item_name, item_categorey, item_unit, size, item_quantity, item_oute, item_price, item_total, wazn) " +
                "values (@n, 'sale', @date, @customer, @branch, @item, @name, (select categorey_name from categorey where categorey_cod = (select list_group from list where list_cod = @item)), @notes, @size, @quantity, @quantity, @price, @total, 0)");
            // The table is marked only for hall orders and only when DB.prm is true after the line
            // insert; every later line repeats the same update.
            if (noa_fatora == "صالة" && DB.prm)
            {
                DB.com.Parameters.Clear();
                DB.com.Parameters.AddWithValue("@n", invoice_number.Text);
                // lbl_Table_no must hold an integer; it is "0" when no table was chosen.
                DB.com.Parameters.AddWithValue("@num", int.Parse(lbl_Table_no.Text));
                DB.Run("update tawelh set stat = 'True', fatora = @n where num = @num");
                button_color();
            }
            // After the first line the order type is locked, matching newfatora's rule.
            t1.Enabled = t2.Enabled = t3.Enabled = false;
            fill_dgv();
        }

        /// <summary>The current invoice's lines, their sum in total1, and the totals worked out from it.</summary>
        private void fill_dgv()
        {
            // Lines come back in insert order because invoice_id grows with each insert.
            dgv.DataSource = DB.GetData("select item_cod,item_name,item_unit,item_quantity,item_price,item_total,invoice_id,size,wazn from invoice where invoice_number = @n and invoice_type = 'sale' and branch_cod = @branch order by invoice_id",
                new SqlParameter("@n", invoice_number.Text), new SqlParameter("@branch", frmlogin.branch));
            // Null totals count as 0 and the sum is rounded to two places; lines of 10.333 and 5
            // give 15.33.
            total1.Text = Math.Round(((DataTable)dgv.DataSource).AsEnumerable().Sum(r => r.Field<double?>("item_total") ?? 0), 2).ToString();
            hsab();
            // The paid box defaults to the full total that hsab has just computed.
            mdfo3.Text = invoice_total.Text;
        }

        /// <summary>Prints the kitchen's lines not yet sent on the kitchen printer, then marks the invoice's lines sent.</summary>
        private void BtnKitchen_Click(object sender, EventArgs e)
        {
            // The grid is replaced by the unsent lines (wazn 0) whose category belongs to main
            // category 0, and the kitchen page prints from it.
            dgv.DataSource = DB.GetData("select item_cod,item_name,item_unit,item_quantity,item_price,item_total,invoice_id,size,wazn from categorey INNER JOIN categorey_Main ON categorey.Main_Cat_ID = categorey_Main.Cat_ID INNER JOIN invoice ON categorey.categorey_name = invoice.item_categorey " +
                "where invoice_number = @n and invoice_type = 'sale' and categorey_Main.Cat_ID = 0 and wazn = 0 and branch_cod = @branch",
                new SqlParameter("@n", invoice_number.Text), new SqlParameter("@branch", frmlogin.branch));
            // Nothing prints when no kitchen lines are pending, but the lines are still marked
            // below.
            if (dgv.Rows.Count > 0)
            {
                x = 0;
                KitchenPrinter.PrinterSettings.PrinterName = Settings.Default.KitchenPr;
                KitchenPrinter.Print();
            }
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@n", int.Parse(invoice_number.Text));
            DB.com.Parameters.AddWithValue("@branch", frmlogin.branch);
            // Every unsent line of the invoice is marked, including lines outside the kitchen
            // categories, so pressing again does not reprint them.
            DB.Run("update invoice set wazn = 1 where invoice_number = @n and invoice_type = 'sale' and branch_cod = @branch and wazn = 0");
            // Restores the grid to the full invoice after the kitchen list.
            fill_dgv();
        }

        /// <summary>A button per hall table, red while it has an open invoice, with its time label under it.</summary>
        private void button_color()
        {
            DataTable data = DB.GetData("select stat,num,fatora from tawelh order by num");
            for (int t = 0; t < data.Rows.Count; t++)
            {
                string num = data.Rows[t]["num"].ToString();
                // Buttons are created only the first time; later calls just recolor the ones that
                // exist.
                if (!(panl1.Controls["tb" + num] is Button table))
                {
                    // Tables are laid out in three columns; the fifth table (t = 4) lands at
                    // column 1, row 1, that is (90, 85).
                    table = new Button { Name = "tb" + num, Tag = num, Text = num, Size = new Size(70, 50), Location = new Point(10 + (t % 3) * 80, 10 + (t / 3) * 75) };
                    table.Click += new EventHandler(table_Click);
                    // The time label is named by position (t + 1), not by the table number.
                    var time = new Label { Name = "tl" + (t + 1), Size = new Size(70, 18), Location = new Point(table.Left, table.Bottom + 2), TextAlign = ContentAlignment.MiddleCenter };
                    panl1.Controls.Add(table);
                    panl1.Controls.Add(time);
                    AddMouseEventsTopanl1(table);
                    AddMouseEventsTopanl1(time);
                }
                // stat must parse as a bool; "True" shows the table as busy.
                table.BackColor = bool.Parse(data.Rows[t]["stat"].ToString()) ? Color.IndianRed : Color.MediumSeaGreen;
            }
        }

        /// <summary>Selects the table for a hall order; a busy table brings its open invoice back.</summary>
        private void table_Click(object sender, EventArgs e)
        {
            string num = ((Button)sender).Tag.ToString();
            DataRow table = DB.GetData("select stat,fatora from tawelh where num = @num", new SqlParameter("@num", num)).Rows[0];
            // A busy table reopens the invoice number stored in its fatora column, with its shift
            // number and discount.
            if (bool.Parse(table["stat"].ToString()))
            {
                DataRow head = DB.GetData("select invoice_number2, invoice_discount from invoice_sale where invoice_number = @n and invoice_type = 'sale'", new SqlParameter("@n", table["fatora"].ToString())).Rows[0];
                OrderType("2");
                lbl_Table_no.Text = num;
                invoice_number.Text = table["fatora"].ToString();
                invoice_number2.Text = head[0].ToString();
                q_ksm.Text = head[1].ToString() == "" ? "0" : head[1].ToString();
                fill_dgv();
                t1.Enabled = t2.Enabled = t3.Enabled = false;
                return;
            }
            // Choosing a free table while the current invoice has lines starts a new invoice
            // first; an empty invoice is reused.
            if (dgv.Rows.Count > 0)
                newfatora();
            OrderType("2");
            lbl_Table_no.Text = num;
        }

        /// <summary>The item list snf and, on each category's page, a button for each of its items; a click adds one of that item.</summary>
        private void createbutton_Items()
        {
            // snf gets every item, so item buttons can select any item through it.
            DB.fillcomp("select list_cod,list_name from list order by list_name", snf, 1);
            foreach (TabPage page in tabControl1.TabPages)
            {
                var items = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                foreach (DataRow row in DB.GetData("select list.list_cod, list.list_name from list inner join categorey on list.list_group = categorey.categorey_cod where categorey.categorey_name = @name order by list.list_name",
                    new SqlParameter("@name", page.Text)).Rows)
                {
                    // Tag holds the item code that item_Click puts into snf.SelectedValue.
                    var item = new Button { Text = row[1].ToString(), Tag = row[0], Size = new Size(110, 60) };
                    item.MouseHover += new EventHandler(button3_MouseHover);
                    item.MouseLeave += new EventHandler(button3_MouseLeave);
                    item.Click += new EventHandler(item_Click);
                    items.Controls.Add(item);
                }
                page.Controls.Add(items);
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            // Selects the item in snf, then runs the same steps as choosing it there and pressing
            // button15.
            snf.SelectedValue = ((Button)sender).Tag;
            snf_Choose();
            button15_Click(sender, e);
        }

        /// <summary>The customer's address and phone.</summary>
        private void customer_cod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the moments during binding when there is no value or only a DataRowView.
            if (customer_cod.SelectedValue == null || customer_cod.SelectedValue is DataRowView)
                return;
            DataTable data = DB.GetData("select customers_address, customers_phone from customers where customers_cod = @cod", new SqlParameter("@cod", customer_cod.SelectedValue.ToString()));
            // An unknown customer code clears both boxes.
            t5.Text = data.Rows.Count > 0 ? data.Rows[0][0].ToString() : "";
            txtFon.Text = data.Rows.Count > 0 ? data.Rows[0][1].ToString() : "";
        }
    }
}
