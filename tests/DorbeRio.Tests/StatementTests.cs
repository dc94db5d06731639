/*
 * Tests the customer statement form against a freshly seeded test database, driving its buttons
 * and grid the way a user would. Open seeds one customer and opens the statement as a child of the
 * main window with a 20-day range. Show runs the statement, and Lines reads the grid back as
 * pipe-joined text so each row can be compared as one string. The tests then check the running and
 * final balances, the payment, the printout and report, and opening invoices from grid lines.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class StatementTests
    {
        /// <summary>
        /// In a custom format "/" stands for the current culture's date separator, so the seeded
        /// dates and the grid's dates compare equal only while both use the same culture.
        /// </summary>
        private static string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy/MM/dd");

        /// <summary>
        /// Customer 2 has a sale before the range, two sales in it (one partly paid, with its
        /// lines) and a sale return; the range is the last 20 days.
        /// </summary>
        private static (Form1, frmCustomerRreport) Open()
        {
            string db = TestDb.Fresh();
            // Sale 9 is partly paid (credit 20 against debit 50), and only invoices 8 and 3 get
            // item lines, which is why their grid rows end in a quantity.
            TestDb.Exec(db, "INSERT INTO customers VALUES (N'2', N'سامي', N'', N'', N'', N'3', N'0', N'', N'', 1);" +
                "INSERT INTO invoice_sale (invoice_number, invoice_date, customer_cod, Creditor, debtor, status, invoice_type, branch_cod, shift) VALUES " +
                $"(0, '', 2, N'0', N'0', N'رصيد سابق', NULL, 1, NULL), (7, '{Day(-40)}', 2, N'0', N'30', N'فاتورة بيع رقم 7', N'sale', 1, 1)," +
                $"(8, '{Day(-10)}', 2, N'0', N'100', N'فاتورة بيع رقم 8', N'sale', 1, 1), (9, '{Day(-5)}', 2, N'20', N'50', N'فاتورة بيع رقم 9', N'sale', 1, 1)," +
                $"(3, '{Day(-3)}', 2, N'15', N'0', N'فاتورة مرتجع بيع رقم 3', N'saleback', 1, 1);" +
                "INSERT INTO invoice (invoice_number, invoice_type, branch_cod, item_name, size, item_quantity, item_price, item_total, wazn) VALUES " +
                "(8, N'sale', 1, N'شاورما', N'كبير', 4, 25, 100, 1), (3, N'saleback', 1, N'بيبسي', N'عادي', 3, 5, 15, 1)");
            var main = Ui.MainWindow();
            var frm = new frmCustomerRreport { MdiParent = main };
            frm.Show();
            var customer = Ui.Get<ComboBox>(frm, "customer_name");
            // The customer is found by its exact displayed name rather than its code.
            customer.SelectedIndex = customer.FindStringExact("سامي");
            // The range starts 20 days back, so sale 7 at day -40 falls before it and is counted
            // only in the previous balance.
            Ui.Get<DateTimePicker>(frm, "from_date").Value = DateTime.Today.AddDays(-20);
            Ui.Get<DateTimePicker>(frm, "to_date").Value = DateTime.Today;
            return (main, frm);
        }

        /// <summary>
        /// The placeholder new row is skipped, and null cells become empty text because string.Join
        /// treats null as empty.
        /// </summary>
        private static string[] Lines(frmCustomerRreport frm) =>
            Ui.Get<DataGridView>(frm, "dgv").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", Enumerable.Range(0, 6).Select(i => r.Cells[i].Value?.ToString()))).ToArray();

        private static void Show(frmCustomerRreport frm)
        {
            // The click runs inside a Ui scope that has no form handler.
            using (new Ui())
                Ui.Click(frm, "button1_Click");
        }

        [Fact]
        public void The_statement_lists_the_range_with_running_and_final_balances_and_takes_a_payment()
        {
            var (main, frm) = Open();
            // Rows run newest first, and the balance accumulates credit minus debit from the top:
            // 15, 15+20-50=-15, -15-100=-115, -115-30=-145, with the pre-range sale's 30 shown as
            // the debit of the previous-balance row.
            Show(frm);
            // The previous balance, the sale before the range, closes the list as a debt.
            Assert.Equal(new[] { $"15|{Day(-3)}|15|0|فاتورة مرتجع بيع رقم 3|3", $"-15|{Day(-5)}|20|50|فاتورة بيع رقم 9|",
                                 $"-115|{Day(-10)}|0|100|فاتورة بيع رقم 8|4", "-145||0|30|رصيد سابق|" }, Lines(frm));
            Assert.Equal("الرصيد خلال هذه المدة   :  -145", Ui.Get<Label>(frm, "label2").Text);
            // With no rows after the range, the final balance equals the range balance.
            Assert.Equal("الرصيد النهائي   :  -145", Ui.Get<Label>(frm, "label7").Text);

            // The handler runs on the payment form: it picks the customer and saves once before
            // typing an amount and once after typing 60, which accounts for the two messages
            // expected in order.
            using (var ui = new Ui(f =>
            {
                var customer = Ui.Get<ComboBox>(f, "customer_name");
                customer.SelectedIndex = customer.FindStringExact("سامي");
                Ui.Click(f, "button1_Click");
                Ui.Get<TextBox>(f, "mplg").Text = "60";
                Ui.Click(f, "button1_Click");
            }))
            {
                Ui.Click(frm, "button2_Click");
                Assert.Equal(new[] { "ادخل المبلغ", "تم حفظ السداد" }, ui.Messages);
            }
            // The payment is stored as a credit of 60 for customer code 2 on shift 1.
            Assert.Equal(new object[] { "60", "0", 1, 2 }, TestDb.Query("select Creditor, debtor, shift, customer_cod from invoice_sale where status = N'سداد نقدي'").Rows[0].ItemArray);
            Show(frm);
            Assert.Equal($"60|{DateTime.Today:yyyy/MM/dd}|60|0|سداد نقدي|", Lines(frm)[0]);
            // The final balance moves by the payment: -145 + 60 = -85.
            Assert.Equal("الرصيد النهائي   :  -85", Ui.Get<Label>(frm, "label7").Text);

            // A customer who is also a supplier has the purchases in the same statement.
            TestDb.Exec(Properties.Settings.Default.DB_Name, "INSERT INTO supplier VALUES (3, N'سامي', N'', N'', N'', N'3', N'0', N'', N'', 1);" +
                $"INSERT INTO invoice_buy (supplier_cod, invoice_number, invoice_date, Creditor, debtor, statement, invoice_type, branch_cod) VALUES (3, 5, '{Day(-2)}', N'40', N'0', N'فاتورة شراء رقم 5', N'buy', 1)");
            // The supplier has code 3 but the same name as customer 2. EndsWith is used because
            // the new line changes the running balances at the start of each row.
            Show(frm);
            Assert.Contains(Lines(frm), l => l.EndsWith($"|{Day(-2)}|40|0|فاتورة شراء رقم 5|"));
            Assert.Contains(Lines(frm), l => l.EndsWith($"|{Day(-10)}|0|100|فاتورة بيع رقم 8|4"));
            main.Close();
        }

        [Fact]
        public void The_statement_prints_and_opens_as_a_report()
        {
            var (main, frm) = Open();
            // 22 more sales make 26 lines, 20 to a page: each line is printed once.
            TestDb.Exec(Properties.Settings.Default.DB_Name, "INSERT INTO invoice_sale (invoice_number, invoice_date, customer_cod, Creditor, debtor, status, invoice_type, branch_cod) VALUES " +
                string.Join(", ", Enumerable.Range(101, 22).Select(n => $"({n}, '{Day(-15)}', 2, N'0', N'1', N'فاتورة بيع رقم {n}', N'sale', 1)")));
            Show(frm);
            var before = Printed.Before();
            Ui.Click(frm, "button3_Click");
            // Form feeds separate the pages, and each page is split on whitespace into single
            // tokens.
            var pages = Printed.Since(before, 1).Single().Split('\f').Select(p => p.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            Assert.Contains("DorbeRio", pages[0]);
            // The second page goes on from the 21st line (under Mono the last lines of a full page
            // fall below the PDF's edge, see the README), and no line is printed twice.
            Assert.Equal(3, pages.Length);
            // The balances continue from -115 down by 1 for each of the 22 extra sales, so the
            // 21st line holds -115 - 18 = -133.
            Assert.Contains("-133", pages[1]);
            // Each balance from -116 to -137 belongs to one extra sale, so finding one twice would
            // mean a line was printed twice.
            Assert.All(Enumerable.Range(116, 22), n => Assert.True(pages.SelectMany(p => p).Count(t => t == "-" + n) <= 1));

            Ui.Click(frm, "button6_Click");
            var report = Application.OpenForms.OfType<frmPrintCustomerReport>().Single();
            // The viewer's first control exposes the report name, its parameters and its rows as
            // text.
            var text = report.reportViewer1.Controls[0].Text;
            Assert.Contains("DorbeRio.Report18.rdlc", text);
            Assert.Contains("DateFrom: " + Day(-20), text);
            Assert.Contains("DateTo: " + Day(0), text);
            Assert.Contains("Customer: سامي", text);
            Assert.Contains($"-115 | {Day(-10)} | 0 | 100 | فاتورة بيع رقم 8 | 4 | ", text);
            report.Close();
            main.Close();
        }

        [Fact]
        public void A_double_click_opens_the_invoice_behind_a_line()
        {
            var (main, frm) = Open();
            Show(frm);
            var dgv = Ui.Get<DataGridView>(frm, "dgv");
            string[] sale = null, saleback = null;
            using (new Ui(f =>
            {
                if (f is frmFiresSale s)
                    sale = new[] { Ui.Get<TextBox>(s, "invoice_number").Text, Ui.Get<DataGridView>(s, "dgv").Rows.Count.ToString() };
                else
                    saleback = new[] { f.Controls["header"].Text, ((DataGridView)f.Controls["dgv"]).Rows[0].Cells[0].Value.ToString() };
                f.Close();
            }))
            {
                // The grid's third row is sale 8 and its first row is return 3, newest first.
                dgv.CurrentCell = dgv.Rows[2].Cells[1];
                // Null sender and arguments are enough because the handler works from the grid's
                // current cell.
                Ui.Call(frm, "dgv_CellDoubleClick", null, null);
                dgv.CurrentCell = dgv.Rows[0].Cells[1];
                Ui.Call(frm, "dgv_CellDoubleClick", null, null);
            }
            Assert.Equal("8", sale[0]);
            // Sale 8 was seeded with exactly one item line.
            Assert.Equal("1", sale[1]);
            Assert.StartsWith("رقم الفاتورة: 3", saleback[0]);
            Assert.Equal("بيبسي", saleback[1]);
            // After both invoice forms have closed, the shared invoice number on frmAllSale is
            // expected to be back to null.
            Assert.Null(frmAllSale.invoice_number_sender);
            main.Close();
        }
    }
}
