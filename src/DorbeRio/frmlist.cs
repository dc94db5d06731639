/*
 * Edits the items through one form whose Save button caption is its mode. fill() runs on load, on
 * New and after each save or delete that leaves DB.prm true: it reloads the grid, proposes the
 * next code, empties the boxes and sets the caption to save. A grid double-click loads a row and
 * sets the caption to edit. Save and Delete read that caption to choose between insert, update and
 * nothing, and each write changes list and Price in the same command.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DorbeRio
{
    /// <summary>
    /// The items sold (list): name, category, size, buying price, printer and the selling prices
    /// (Price) for takeaway, delivery and hall, sale types 1, 2 and 3. A double-click on the grid
    /// loads an item; Save adds a new one or updates the loaded one; Delete removes it.
    /// </summary>
    public class frmlist : Form
    {
        private DataGridView dgv;
        private TextBox list_cod;
        private TextBox list_name;
        private ComboBox list_group;
        private TextBox n1;
        private TextBox list_tk;
        private ComboBox printer_name;
        private TextBox takeaway_price;
        private TextBox delivery_price;
        private TextBox hall_price;
        private Button button1;
        private Button button2;
        private Button button3;

        public frmlist()
        {
            InitializeComponent();
        }

        private void frmlist_Load(object sender, EventArgs e)
        {
            DB.fillcomp("select categorey_cod,categorey_name from categorey order by categorey_name", list_group, 1);
            foreach (string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                printer_name.Items.Add(s);
            // None is appended after the installed printers so an item can be given no printer;
            // the list is filled once, on load.
            printer_name.Items.Add("None");
            fill();
        }

        private void fill()
        {
            dgv.DataSource = DB.GetData("select l.list_cod as [الكود], l.list_name as [الصنف], c.categorey_name as [التصنيف], l.n1 as [الحجم], l.list_tk as [سعر الشراء], l.printer_name as [الطابعة] " +
                "from list l left join categorey c on c.categorey_cod = l.list_group order by l.list_cod");
            // The proposed code is the highest code plus one, or 1 when list is empty: with codes
            // 3, 5 and 9 the box shows 10. The box is read-only, so a new item takes this number.
            list_cod.Text = DB.GetData("select isnull(max(list_cod), 0) + 1 from list").Rows[0][0].ToString();
            list_name.Text = n1.Text = list_tk.Text = takeaway_price.Text = delivery_price.Text = hall_price.Text = "";
            // Resetting the caption puts the form back in insert mode; button1_Click and
            // button2_Click both decide by this text.
            button1.Text = "حفظ";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (list_name.Text.Trim() == "" || list_group.SelectedValue == null)
            {
                MessageBox.Show("ادخل اسم الصنف والتصنيف");
                return;
            }
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@cod", int.Parse(list_cod.Text));
            DB.com.Parameters.AddWithValue("@name", list_name.Text.Trim());
            DB.com.Parameters.AddWithValue("@group", list_group.SelectedValue);
            DB.com.Parameters.AddWithValue("@size", n1.Text.Trim());
            DB.com.Parameters.AddWithValue("@price", Price(list_tk));
            DB.com.Parameters.AddWithValue("@printer", printer_name.Text);
            DB.com.Parameters.AddWithValue("@takeaway", Price(takeaway_price));
            DB.com.Parameters.AddWithValue("@delivery", Price(delivery_price));
            DB.com.Parameters.AddWithValue("@hall", Price(hall_price));
            // The three prices are replaced as a set: any existing rows for the item are deleted,
            // then one row is inserted for each of sale types 1, 2 and 3. For a new item the
            // delete removes nothing.
            string prices = "; delete from Price where ItemID = @cod; insert into Price (ItemID, SaleTypeID, PriceS) values (@cod, 1, @takeaway), (@cod, 2, @delivery), (@cod, 3, @hall)";
            if (button1.Text == "حفظ")
                DB.Run("insert into list (list_cod, list_name, list_group, n1, list_tk, printer_name) values (@cod, @name, @group, @size, @price, @printer)" + prices);
            else
                DB.Run("update list set list_name = @name, list_group = @group, n1 = @size, list_tk = @price, printer_name = @printer where list_cod = @cod" + prices);
            // The form is reset only when DB.prm is true after the run; otherwise the typed values
            // stay in the boxes.
            if (DB.prm)
                fill();
        }

        /// <summary>A price left empty is 0.</summary>
        private static double Price(TextBox box) => box.Text.Trim() == "" ? 0 : double.Parse(box.Text);

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv.CurrentRow == null)
                return;
            // The row is read again by the code in the grid's first cell, with the prices coming
            // from subqueries. A sale type with no Price row gives DBNull, which shows as an empty
            // box and is saved back as 0.
            var row = DB.GetData("select list_cod, list_name, list_group, n1, list_tk, printer_name, " +
                "(select PriceS from Price where ItemID = list_cod and SaleTypeID = 1), (select PriceS from Price where ItemID = list_cod and SaleTypeID = 2), " +
                "(select PriceS from Price where ItemID = list_cod and SaleTypeID = 3) from list where list_cod = @cod",
                new SqlParameter("@cod", dgv.CurrentRow.Cells[0].Value)).Rows[0];
            list_cod.Text = row[0].ToString();
            list_name.Text = row[1].ToString();
            list_group.SelectedValue = row[2];
            n1.Text = row[3].ToString();
            list_tk.Text = row[4].ToString();
            printer_name.Text = row[5].ToString();
            takeaway_price.Text = row[6].ToString();
            delivery_price.Text = row[7].ToString();
            hall_price.Text = row[8].ToString();
            button1.Text = "تعديل";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Delete acts only on a loaded item, which the edit caption marks, and only after the
            // user answers Yes.
            if (button1.Text != "تعديل" || MessageBox.Show("هل أنت متأكد ؟ سيتم حذف الصنف", "تحذير", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            DB.com.Parameters.Clear();
            DB.com.Parameters.AddWithValue("@cod", int.Parse(list_cod.Text));
            DB.Run("delete from list where list_cod = @cod; delete from Price where ItemID = @cod");
            if (DB.prm)
                fill();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            fill();
        }

        /// <summary>
        /// Labels and boxes are paired by index in captions and boxes and placed 32 pixels apart
        /// from y 15, so the ninth row, hall_price, sits at y 271, just above the grid at y 311.
        /// </summary>
        private void InitializeComponent()
        {
            dgv = new DataGridView();
            list_cod = new TextBox();
            list_name = new TextBox();
            list_group = new ComboBox();
            n1 = new TextBox();
            list_tk = new TextBox();
            printer_name = new ComboBox();
            takeaway_price = new TextBox();
            delivery_price = new TextBox();
            hall_price = new TextBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            SuspendLayout();
            var captions = new[] { "الكود", "اسم الصنف", "التصنيف", "الحجم", "سعر الشراء", "الطابعة", "تيك اواي", "دليفري", "صالة" };
            var boxes = new Control[] { list_cod, list_name, list_group, n1, list_tk, printer_name, takeaway_price, delivery_price, hall_price };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(560, 15 + i * 32), Size = new Size(100, 23) });
                boxes[i].Location = new Point(350, 15 + i * 32);
                boxes[i].Size = new Size(200, 23);
                Controls.Add(boxes[i]);
            }
            list_cod.Name = "list_cod";
            list_cod.ReadOnly = true;
            list_name.Name = "list_name";
            list_group.DropDownStyle = ComboBoxStyle.DropDownList;
            list_group.Name = "list_group";
            n1.Name = "n1";
            list_tk.Name = "list_tk";
            printer_name.DropDownStyle = ComboBoxStyle.DropDownList;
            printer_name.Name = "printer_name";
            takeaway_price.Name = "takeaway_price";
            delivery_price.Name = "delivery_price";
            hall_price.Name = "hall_price";
            button1.Location = new Point(230, 15);
            button1.Name = "button1";
            button1.Size = new Size(100, 30);
            button1.Text = "حفظ";
            button1.Click += new EventHandler(button1_Click);
            button2.Location = new Point(230, 55);
            button2.Name = "button2";
            button2.Size = new Size(100, 30);
            button2.Text = "حذف";
            button2.Click += new EventHandler(button2_Click);
            button3.Location = new Point(230, 95);
            button3.Name = "button3";
            button3.Size = new Size(100, 30);
            button3.Text = "جديد";
            button3.Click += new EventHandler(button3_Click);
            dgv.AllowUserToAddRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Location = new Point(12, 311);
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(650, 250);
            dgv.CellDoubleClick += new DataGridViewCellEventHandler(dgv_CellDoubleClick);
            ClientSize = new Size(675, 576);
            Controls.Add(button1);
            Controls.Add(button2);
            Controls.Add(button3);
            Controls.Add(dgv);
            Name = "frmlist";
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "الاصناف";
            Load += new EventHandler(frmlist_Load);
            ResumeLayout(false);
        }
    }
}
