/*
 * Drives the sale screen frmFiresSale through its own event handlers against a fresh database. It
 * checks the grid, the total boxes and the rows written to invoice_sale, invoice, tawelh, list and
 * Price. Open seeds settings with SQL, builds two categories and two items through the program's
 * screens, and returns the main window and sale screen that each test later hands to Close.
 * AddFromCombo and ItemButton add lines by the screen's two routes. Lines, Totals and Quantities
 * read back what is shown or printed, while a Ui scope records messages and answers the dialogs a
 * click opens.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class SaleTests
    {
        /// <summary>
        /// Made through the program's screens: a grill category that goes to the kitchen and a drinks
        /// one that does not (التصنيفات), an item in each with its price for each order type
        /// (الاصناف, from the sale screen); tax 10%, hall service 10%, delivery 12.
        /// </summary>
        private static (Form1, frmFiresSale) Open()
        {
            // The SQL sets tax to 10, the discount ceiling to 15 and the delivery fee to 12, puts
            // 10 in item_t14 of the service item, and adds customer code 2, which the delivery
            // test looks up.
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO customers VALUES (N'2', N'سامي', N'شارع النيل', N'0123', N'', N'3', N'0', N'', N'', 1);" +
                "UPDATE setting SET value = N'10' WHERE name = N'Tax'; UPDATE setting SET value = N'15' WHERE name = N'MaxDisc';" +
                "UPDATE setting SET value = N'12' WHERE name = N'DeliveryFee'; UPDATE item SET item_t14 = N'10' WHERE item_name = N'خدمة'");
            var main = Ui.MainWindow();
            var categories = new frmcategory { MdiParent = main };
            categories.Show();
            // Each tuple is a name, a printer and a main group. The grill category gets a real
            // printer and the drinks one the value None, and the kitchen ticket in the hall test
            // later carries only the grill line.
            foreach (var (name, printer, group) in new[] { ("مشويات", "XP-80C", "0"), ("مشروبات", "None", "1") })
            {
                Ui.Get<TextBox>(categories, "categorey_name").Text = name;
                Ui.Get<ComboBox>(categories, "printer_name").SelectedItem = printer;
                Ui.Get<ComboBox>(categories, "cb_Main_Cat").SelectedValue = group;
                // button1_Click saves whatever the boxes hold at that moment, so one open screen
                // serves for both categories.
                Ui.Click(categories, "button1_Click");
            }
            categories.Close();
            var frm = new frmFiresSale { MdiParent = main };
            frm.Show();
            // The callback receives the items dialog that button13_Click opens, adds both items
            // and closes it so the click can return. Category values 2 and 3 are the two
            // categories just saved, as the items list in the dialog test shows.
            using (new Ui(f =>
            {
                // Prices go in the order takeaway, delivery, hall and are stored in Price as sale
                // types 1, 2 and 3.
                AddItem(f, "شاورما", 2, "كبير", "5", "XP-80C", "25", "27", "30");
                AddItem(f, "بيبسي", 3, "عادي", "1", "None", "5", "5", "6");
                f.Close();
            }))
                Ui.Click(frm, "button13_Click");
            return (main, frm);
        }

        /// <summary>Saves an item on the items screen frmlist.</summary>
        private static void AddItem(Form list, string name, int category, string size, string buying, string printer, params string[] prices)
        {
            // Boxes and values pair by index: name, size, buying price, then the three prices. The
            // loop reads six values, so each call must pass all three prices.
            var boxes = new[] { "list_name", "n1", "list_tk", "takeaway_price", "delivery_price", "hall_price" };
            var values = new[] { name, size, buying }.Concat(prices).ToArray();
            for (int i = 0; i < boxes.Length; i++)
                Ui.Get<TextBox>(list, boxes[i]).Text = values[i];
            Ui.Get<ComboBox>(list, "list_group").SelectedValue = category;
            Ui.Get<ComboBox>(list, "printer_name").SelectedItem = printer;
            Ui.Click(list, "button1_Click");
        }

        /// <summary>Closes the program's windows; the sale screen refuses to close with lines, so they are let go first.</summary>
        private static void Close(Form1 main, frmFiresSale frm)
        {
            C<DataGridView>(frm, "dgv").DataSource = null;
            main.Close();
        }

        /// <summary>
        /// Reads a named member of the sale screen as T, whether a control or, as in the long-order
        /// test, a PrintDocument field.
        /// </summary>
        private static T C<T>(frmFiresSale frm, string name) => Ui.Get<T>(frm, name);

        private static string Text(frmFiresSale frm, string name) => Ui.Get<Control>(frm, name).Text;

        /// <summary>
        /// Selects the item the way a user would. Resetting the index to -1 first makes choosing
        /// the item a change even when it was already selected, and focus moves from snf to ad
        /// before the quantity is typed and button15_Click adds the line.
        /// </summary>
        private static void AddFromCombo(frmFiresSale frm, string item, string quantity, string notes = "")
        {
            var snf = C<ComboBox>(frm, "snf");
            snf.SelectedIndex = -1;
            Ui.Focus(snf);
            snf.SelectedIndex = snf.FindStringExact(item);
            Ui.Focus(C<TextBox>(frm, "ad"));
            C<TextBox>(frm, "ad").Text = quantity;
            C<TextBox>(frm, "txt_item_notes").Text = notes;
            Ui.Click(frm, "button15_Click");
        }

        /// <summary>
        /// Looks for the button inside the first child control of the tab named after the category,
        /// then calls item_Click with that button as sender. Single throws if the tab or the button
        /// is missing or appears twice.
        /// </summary>
        private static void ItemButton(frmFiresSale frm, string category, string item)
        {
            var page = C<TabControl>(frm, "tabControl1").TabPages.Cast<TabPage>().Single(p => p.Text == category);
            var button = page.Controls[0].Controls.OfType<Button>().Single(b => b.Text == item);
            Ui.Call(frm, "item_Click", button, EventArgs.Empty);
        }

        /// <summary>
        /// Builds one string per grid row from cells 2 to 6 and 8, which the assertions read as
        /// name, size, quantity, price, line total and notes. A null cell gives an empty piece, as
        /// in the trailing bar of the drinks line.
        /// </summary>
        private static string[] Lines(frmFiresSale frm) =>
            C<DataGridView>(frm, "dgv").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", new[] { 2, 3, 4, 5, 6, 8 }.Select(i => r.Cells[i].Value?.ToString()))).ToArray();

        /// <summary>
        /// The five boxes are, in order, the subtotal, the discount, the tax, the delivery fee or
        /// hall service charge, and the invoice total.
        /// </summary>
        private static string[] Totals(frmFiresSale frm) =>
            new[] { "total1", "q_ksm", "drebh", "txt_delivery_service", "invoice_total" }.Select(n => Text(frm, n)).ToArray();

        /// <summary>
        /// The quantities on a printed ticket, one per line. The right-aligned item names and sizes
        /// reach the page only in part under Mono (see the README) and come back from the PDF in
        /// pieces; the header and the quantities come back whole.
        /// </summary>
        private static string[] Quantities(string page) =>
            page.Split('\n').Where(l => l != "" && l.All(char.IsDigit)).ToArray();

        [Fact]
        public void Lines_are_added_from_the_combo_and_the_item_buttons_with_tax_discount_and_its_limit()
        {
            var (main, frm) = Open();
            using (var ui = new Ui())
            {
                // A quantity of 0, and then a quantity with no item chosen, are each refused with
                // one message and add no line.
                C<TextBox>(frm, "ad").Text = "0";
                Ui.Click(frm, "button15_Click");
                C<TextBox>(frm, "ad").Text = "1";
                Ui.Click(frm, "button15_Click");
                Assert.Equal(new[] { "تأكد من العدد", "تأكد من وجود السعر" }, ui.Messages);
                Assert.Empty(Lines(frm));

                // Takeaway is the starting order type, so takeaway prices apply: 2 × 25 = 50 and 1
                // × 5 = 5 give a subtotal of 55, tax of 10% is 5.5 and the total is 60.5.
                AddFromCombo(frm, "شاورما", "2", "بدون بصل");
                ItemButton(frm, "مشروبات", "بيبسي");
                Assert.Equal(new[] { "شاورما|كبير|2|25|50|بدون بصل", "بيبسي|عادي|1|5|5|" }, Lines(frm));
                Assert.Equal(new[] { "55", "0", "5.5", "0", "60.5" }, Totals(frm));
                // Once the invoice has lines, the delivery order button t2 is disabled.
                Assert.False(C<Button>(frm, "t2").Enabled);
                // The first line already writes the invoice header, numbered 1 and on shift 1.
                var head = TestDb.Query("select invoice_number, invoice_number2, nots, shift, status, tim2 from invoice_sale where invoice_type = 'sale'").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { 1, 1, "تيك اواي", 1, "فاتورة بيع رقم 1" }, head.ItemArray.Take(5));
                Assert.Equal(new object[] { "مشويات", 2.0 }, TestDb.Query("select item_categorey, item_oute from invoice where item_cod = N'1'").Rows[0].ItemArray);

                // Typing while the box has focus recomputes at once, with tax taken after the
                // discount: (55 − 5) × 10% = 5 and 50 + 5 = 55. The header row in invoice_sale is
                // updated as well.
                var discount = C<TextBox>(frm, "q_ksm");
                Ui.Focus(discount);
                discount.Text = "5";
                Assert.Equal(new[] { "55", "5", "5", "0", "55" }, Totals(frm));
                Assert.Equal(new object[] { "5", "55" }, TestDb.Query("select invoice_discount, invoice_total from invoice_sale where invoice_number = 1").Rows[0].ItemArray);
                // A decimal discount is applied when the box is left: 55 − 5.5 = 49.5, so tax is
                // 4.95 and the total is 54.45.
                discount.Text = "5.5";
                Ui.Click(frm, "q_ksm_Leave");
                Assert.Equal(new[] { "55", "5.5", "4.95", "0", "54.45" }, Totals(frm));
                // 20 exceeds MaxDisc of 15, so the box is set back to the ceiling and a message is
                // shown.
                discount.Text = "20";
                Ui.Click(frm, "q_ksm_Leave");
                Assert.Equal("لا تستطيع تجاوز حد الخصم المسموح 15", ui.Messages.Last());
                Assert.Equal("15", discount.Text);

                // With lines on the invoice the screen cancels its own close, shows a message and
                // stays visible.
                frm.Close();
                Assert.Equal("لايمكن اغلاق الشاشه قبل انهاء الفاتورة !", ui.Messages.Last());
                Assert.True(frm.Visible);
            }
            Close(main, frm);
        }

        [Fact]
        public void A_delivery_order_takes_the_fee_the_customer_by_code_and_a_delivery_person()
        {
            var (main, frm) = Open();
            // t2_Click switches the order to delivery. Code 2 followed by Enter in cooode loads
            // that customer's name, address and phone into three boxes.
            Ui.Click(frm, "t2_Click");
            var code = C<TextBox>(frm, "cooode");
            code.Text = "2";
            Ui.Call(frm, "cooode_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(("سامي", "شارع النيل", "0123"), (Text(frm, "customer_cod"), Text(frm, "t5"), Text(frm, "txtFon")));

            string[] listed = null;
            // The callback records the rows of the delivery-person dialog and double-clicks the
            // first one to choose it; that single row has code 2.
            using (var ui = new Ui(f =>
            {
                var grid = Ui.Get<DataGridView>(f, "dgv");
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Ui.Call(f, "dgv_CellDoubleClick", null, null);
            }))
                Ui.Click(frm, "Gb_Delivery_Click");
            Assert.Equal(new[] { "2|دليفري|0" }, listed);
            Assert.Equal("دليفري", Text(frm, "cb_Delivery"));

            // Delivery uses the delivery price and adds the flat fee: 27 + 2.7 tax + 12 = 41.7.
            // The header keeps the chosen delivery person and customer, both code 2.
            AddFromCombo(frm, "شاورما", "1");
            Assert.Equal(new[] { "27", "0", "2.7", "12", "41.7" }, Totals(frm));
            Assert.Equal(new object[] { "دليفري", 2, 2 }, TestDb.Query("select nots, delegate_cod, customer_cod from invoice_sale where invoice_number = 1").Rows[0].ItemArray);

            // A free table starts a hall invoice of its own; the delivery invoice stays as it is.
            string Delivery() => string.Join("|", TestDb.Query("select nots, invoice_total, DeliveryFee, (select count(*) from invoice where invoice_number = 1) from invoice_sale where invoice_number = 1").Rows[0].ItemArray);
            // Captures the delivery header and its line count, to compare after the hall invoice
            // on table 3 is made.
            string delivery = Delivery();
            // Table 3 opens invoice 2, which lbl also shows, with an empty grid. Its first line
            // writes a hall header and marks table 3 as taken by invoice 2 in tawelh.
            Ui.Call(frm, "table_Click", C<Panel>(frm, "panl1").Controls["tb3"], EventArgs.Empty);
            Assert.Equal(("2", "2", "3"), (Text(frm, "invoice_number"), Text(frm, "lbl"), Text(frm, "lbl_Table_no")));
            Assert.Empty(Lines(frm));
            AddFromCombo(frm, "شاورما", "1");
            Assert.Equal(new object[] { "صالة", true, "2" }, TestDb.Query("select nots, stat, fatora from invoice_sale, tawelh where invoice_number = 2 and num = 3").Rows[0].ItemArray);
            Assert.Equal(delivery, Delivery());
            Close(main, frm);
        }

        [Fact]
        public void A_hall_table_holds_its_invoice_and_the_receipt_waits_for_the_kitchen()
        {
            // Table 2 makes this a hall invoice at hall prices: 2 × 30 + 6 = 66, tax 6.6, service
            // 10% of 66 = 6.6, total 79.2.
            var (main, frm) = Open();
            var tables = C<Panel>(frm, "panl1");
            Ui.Call(frm, "table_Click", tables.Controls["tb2"], EventArgs.Empty);
            Assert.Equal("2", Text(frm, "lbl_Table_no"));
            AddFromCombo(frm, "شاورما", "2");
            ItemButton(frm, "مشروبات", "بيبسي");
            Assert.Equal(new[] { "66", "0", "6.6", "6.6", "79.2" }, Totals(frm));
            var discount = C<TextBox>(frm, "q_ksm");
            Ui.Focus(discount);
            discount.Text = "6";
            // The totals after the discount of 6 are kept, to compare once the invoice is reloaded
            // from its table.
            var totals = Totals(frm);
            // The tawelh row shows the table taken by invoice 1, and the table's button turns
            // IndianRed.
            Assert.Equal(new object[] { true, "1" }, TestDb.Query("select stat, fatora from tawelh where num = 2").Rows[0].ItemArray);
            Assert.Equal(System.Drawing.Color.IndianRed, tables.Controls["tb2"].BackColor);
            // One timer tick writes a two-digit pair time under the taken table only, while free
            // table 1 stays blank.
            Ui.Click(frm, "tim_tbl_Tick");
            Assert.Matches(@"^\d\d:\d\d$", tables.Controls["tl2"].Text);
            Assert.Equal("", tables.Controls["tl1"].Text);

            using (var ui = new Ui())
            {
                // Printed.Before and Printed.Since bracket each click to pick out the prints it
                // makes.
                var before = Printed.Before();
                Ui.Click(frm, "btn_PrintRcpt_Click");
                Assert.Equal("لا يمكن طباعة الوصل قبل ارسال الطلب للمطبخ!", ui.Messages.Single());
                // The kitchen ticket holds only the grill line's quantity 2, and afterwards no
                // invoice line has wazn 0. The receipt is then allowed and lists both lines.
                Ui.Click(frm, "BtnKitchen_Click");
                string kitchen = Printed.Since(before, 1).Single();
                Assert.Equal(new[] { "2" }, Quantities(kitchen));
                Assert.Equal(0, TestDb.Scalar("select count(*) from invoice where wazn = 0"));
                before = Printed.Before();
                Ui.Click(frm, "btn_PrintRcpt_Click");
                string receipt = Printed.Since(before, 1).Single();
                Assert.Equal(new[] { "2", "1" }, Quantities(receipt));
                foreach (string page in new[] { kitchen, receipt })
                    Assert.Contains("DorbeRio\nرقم ا ل ف ت ورة 1 :", page);
                Assert.Single(ui.Messages);

                // Paying goes through the licence check, which refuses on this machine.
                Ui.Click(frm, "btn_Pay_Click");
                Assert.Equal("البرنامج غير مرخص على هذا الجهاز", ui.Messages.Last());
            }

            // newfatora clears the screen. Clicking the still-taken table reloads invoice 1 with
            // both lines and the same discounted totals.
            Ui.Call(frm, "newfatora");
            Assert.Empty(Lines(frm));
            Ui.Call(frm, "table_Click", tables.Controls["tb2"], EventArgs.Empty);
            Assert.Equal(("1", 2), (Text(frm, "invoice_number"), Lines(frm).Length));
            Assert.Equal(totals, Totals(frm));
            Close(main, frm);
        }

        [Fact]
        public void A_long_order_prints_each_line_once_over_its_pages()
        {
            var (main, frm) = Open();
            Ui.Call(frm, "table_Click", C<Panel>(frm, "panl1").Controls["tb2"], EventArgs.Empty);
            // Quantities 101 to 145 give 45 lines, each with a different number, so a line printed
            // again on a later page would show up as a duplicate.
            var quantities = Enumerable.Range(101, 45).Select(n => n.ToString()).ToArray();
            foreach (string quantity in quantities)
                AddFromCombo(frm, "شاورما", quantity);
            // A print that would not end is stopped after six pages.
            foreach (string name in new[] { "KitchenPrinter", "printStyle2" })
            {
                var doc = C<System.Drawing.Printing.PrintDocument>(frm, name);
                int pages = 0;
                // The counter resets at every BeginPrint, so the six-page limit applies to each
                // print on its own.
                doc.BeginPrint += (s, e) => pages = 0;
                doc.PrintPage += (s, e) => { if (++pages == 6) e.HasMorePages = false; };
            }
            using (new Ui())
            {
                foreach (string print in new[] { "BtnKitchen_Click", "btn_PrintRcpt_Click" })
                {
                    var before = Printed.Before();
                    Ui.Click(frm, print);
                    // 41 lines to a page (under Mono the last of them fall below the PDF's edge, see
                    // the README): the second page goes on from the 42nd line, and no line is printed twice.
                    var pages = Printed.Since(before, 1).Single().Split('\f');
                    // At 41 lines a page, 45 lines leave quantities 142 to 145 for the second
                    // page.
                    Assert.Equal(3, pages.Length);
                    Assert.Equal(quantities.Skip(41), Quantities(pages[1]));
                    // A line printed on both pages would make Distinct shorter than the list and
                    // fail the comparison.
                    var printed = Quantities(pages[0]).Concat(Quantities(pages[1])).ToList();
                    Assert.Equal(printed.Distinct(), printed);
                }
            }
            Close(main, frm);
        }

        [Fact]
        public void Each_dialog_opens_with_its_data_and_new_items_get_their_buttons()
        {
            // A delivery invoice with one line is open while the four dialogs are shown.
            var (main, frm) = Open();
            Ui.Click(frm, "t2_Click");
            AddFromCombo(frm, "شاورما", "1");
            var shown = new System.Collections.Generic.Dictionary<string, string[]>();
            // Each dialog's grid is recorded under its form type name. On the items list, a new
            // grill item with buying price 12 and no selling prices is saved before the dialog
            // closes.
            using (var ui = new Ui(f =>
            {
                var grid = Ui.Get<DataGridView>(f, "dgv");
                shown[f.GetType().Name] = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
                if (f is frmlist)
                {
                    Ui.Get<TextBox>(f, "list_name").Text = "كباب";
                    Ui.Get<ComboBox>(f, "list_group").SelectedValue = 2;
                    Ui.Get<TextBox>(f, "list_tk").Text = "12";
                    Ui.Click(f, "button1_Click");
                }
                f.Close();
            }))
            {
                foreach (var b in new[] { "button11_Click", "button12_Click", "button13_Click", "button14_Click" })
                    Ui.Click(frm, b);
            }
            // The new item appears in the price list with 0 for each order type, gets list_cod 3,
            // and a button on the grill tab after the existing one, all without reopening the sale
            // screen.
            Assert.Equal(new[] { "1|عميل نقدي||دليفري|0" }, shown["delevary"]);
            Assert.Equal(new[] { "1|دليفري|0|0" }, shown["fatora"]);
            Assert.Equal(new[] { "1|شاورما|مشويات|كبير|5|XP-80C", "2|بيبسي|مشروبات|عادي|1|None" }, shown["frmlist"]);
            Assert.Equal(new[] { "بيبسي|5|5|6", "شاورما|25|27|30", "كباب|0|0|0" }, shown["frm_chekd"]);
            Assert.Equal("كباب", TestDb.Scalar("select list_name from list where list_cod = 3"));
            var page = C<TabControl>(frm, "tabControl1").TabPages.Cast<TabPage>().Single(p => p.Text == "مشويات");
            Assert.Equal(new[] { "شاورما", "كباب" }, page.Controls[0].Controls.OfType<Button>().Select(b => b.Text));
            Close(main, frm);
        }

        [Fact]
        public void The_items_screen_changes_an_items_selling_prices_and_deletes_them_with_it()
        {
            var (main, frm) = Open();
            // Formats item 1's prices as SaleTypeID:PriceS pairs in sale type order.
            string Prices() => string.Join("|", TestDb.Query("select SaleTypeID, PriceS from Price where ItemID = 1 order by SaleTypeID").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
            Assert.Equal("1:25|2:27|3:30", Prices());
            var list = new frmlist();
            list.Show();
            var dgv = Ui.Get<DataGridView>(list, "dgv");
            // Double-clicking the first row loads item 1 into the edit boxes.
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            Ui.Call(list, "dgv_CellDoubleClick", null, null);
            Assert.Equal(new[] { "25", "27", "30" }, new[] { "takeaway_price", "delivery_price", "hall_price" }.Select(n => Ui.Get<TextBox>(list, n).Text));
            // An emptied price box is saved as 0 for its sale type, and the changed hall price is
            // saved as typed.
            Ui.Get<TextBox>(list, "delivery_price").Text = "";
            Ui.Get<TextBox>(list, "hall_price").Text = "32";
            Ui.Click(list, "button1_Click");
            Assert.Equal("1:25|2:0|3:32", Prices());

            // Reloading the item and then running button2_Click deletes both the item and its
            // Price rows. The Ui scope takes any message box the delete shows.
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            Ui.Call(list, "dgv_CellDoubleClick", null, null);
            using (new Ui())
                Ui.Click(list, "button2_Click");
            Assert.Equal("", Prices());
            Assert.Equal(0, TestDb.Scalar("select count(*) from list where list_cod = 1"));
            list.Close();
            Close(main, frm);
        }
    }
}
