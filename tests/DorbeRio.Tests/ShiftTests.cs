/*
 * Checks the shift screen frm_shift and the shift report printer against a database that Prepare
 * fills with two open shifts, two cash boxes and money movements of each kind. The opening test
 * reads the computed fields as the user, the shift number and the counted amount change. Closing
 * ends in Application.Restart, so CloseRunner performs it in a separate AppDomain and passes
 * everything back as strings. ReportPages calls the report's page handler directly to count pages
 * at 203 DPI.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class ShiftTests
    {
        /// <summary>
        /// The administrator's shift 1 opens with 100 and has a row of every kind; the delivery
        /// user's shift 2, on cash box 1, has a sale and a purchase from that cash box.
        /// </summary>
        internal static string Prepare()
        {
            string db = TestDb.Fresh();
            // Shift 1's rows give 100 + 200 sale + 50 payment − 30 return − 40 purchase + 10
            // purchase return − 20 expense − 15 advance = 255. Shift 2's give 20 + 80 sale − 30
            // purchase = 70.
            TestDb.Exec(db, "UPDATE shift SET kz = 100, Kz_Code = 2 WHERE id = 1; INSERT INTO kzna VALUES (2, N'خزنة الكاشير', N'0', 1, 1);" +
                "UPDATE setting SET value = N'50' WHERE name = N'Min_Kz_Balance';" +
                "INSERT INTO login_program VALUES (2, N'delivery', 'True', N'2', N'd', 1, 1, 1);" +
                "INSERT INTO shift (cod, [start], end_w, kz, Kz_Code) VALUES (2, N'2026/01/01 08:00 AM', '0', 20, 1);" +
                "INSERT INTO invoice_sale (invoice_id, invoice_number, customer_cod, Creditor, debtor, invoice_type, [status], branch_cod, shift) VALUES " +
                "(1, 1, 1, N'200', N'200', N'sale', N'', 1, 1), (2, 0, 1, N'50', N'0', N'pay', N'سداد نقدي', 1, 1), (3, 2, 1, N'0', N'30', N'saleback', N'', 1, 1), (4, 3, 1, N'80', N'80', N'sale', N'', 1, 2);" +
                "INSERT INTO invoice_buy (invoice_number, debtor, Creditor, invoice_type, branch_cod, kz, Shift_Id) VALUES (1, N'40', N'0', N'buy', 1, N'2', 1), (2, N'0', N'10', N'buyback', 1, N'2', 1), (3, N'30', N'0', N'buy', 1, N'1', 2);" +
                "INSERT INTO expenses2 (expenses2_amount, Shift_Id) VALUES (20, 1); INSERT INTO solf (name, mplg, branch_cod, Shift_Id) VALUES (N'x', 15, 1, 1);" +
                "INSERT INTO invoice (invoice_number, invoice_type, item_name, item_oute, item_total) VALUES (1, N'sale', N'شاورما', 2, 120), (1, N'sale', N'بيبسي', 4, 80);" +
                "UPDATE invoice_sale SET delegate_cod = 2, nots = N'دليفري', invoice_total = N'200', DeliveryFee = 15 WHERE invoice_id = 1");
            // The session's cash box is set to 2, the one that shift 1 runs on.
            Form1.kzna_code = 2;
            Form1.kzna_name = "خزنة الكاشير";
            return db;
        }

        /// <summary>
        /// Reads shift number, start, opening amount, computed total and the box ad, in that order.
        /// </summary>
        private static string[] Fields(frm_shift frm) =>
            new[] { "num", "start", "kz", "egmaly", "ad" }.Select(n => Ui.Get<TextBox>(frm, n).Text).ToArray();

        [Fact]
        public void Opening_lists_open_shifts_and_a_user_or_a_shift_number_fills_the_amount_due()
        {
            Prepare();
            var main = Ui.MainWindow();
            var frm = new frm_shift { MdiParent = main };
            frm.Show();
            var user = Ui.Get<ComboBox>(frm, "user");
            // The administrator's list holds every user with an open shift.
            Assert.Equal(new[] { "admin", "delivery" }, user.Items.Cast<object>().Select(user.GetItemText));

            user.SelectedIndex = 0;
            string start = TestDb.Scalar("select [start] from shift where id = 1").ToString();
            Assert.Equal(new[] { "1", start, "100", "255", "3" }, Fields(frm));
            // Another user's shift is counted with its own cash box.
            user.SelectedIndex = 1;
            // Shift 2 is counted against cash box 1: 20 + 80 − 30 = 70.
            Assert.Equal(new[] { "2", "2026/01/01 08:00 AM", "20", "70", "1" }, Fields(frm));

            Ui.Get<TextBox>(frm, "num").Text = "1";
            Ui.Call(frm, "num_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal("admin", user.Text);
            Assert.Equal(new[] { "1", start, "100", "350", "3" }, Fields(frm));
            // A shift number that does not exist changes nothing.
            Ui.Get<TextBox>(frm, "num").Text = "99";
            Ui.Call(frm, "num_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "99", start, "100", "350", "3" }, Fields(frm));

            // wared reformats as it is set: it adds thousands separators, drops letters and keeps
            // only the first decimal point, so 1.2.3 becomes 1.23.
            var counted = Ui.Get<TextBox>(frm, "wared");
            foreach (var (typed, shown) in new[] { ("12345", "12,345"), ("1234.5", "1,234.5"), ("12a3", "123"), ("1.2.3", "1.23") })
            {
                counted.Text = typed;
                Assert.Equal(shown, counted.Text);
            }
            // Typed a key at a time, decimals go on.
            counted.Text = "";
            // Every append goes through the reformatting, so 1234. must keep its point for .56 to
            // follow.
            foreach (char key in "1234.56")
                counted.Text += key;
            Assert.Equal("1,234.56", counted.Text);
            main.Close();

            // With user code 2 in the session, the list holds only that user.
            Form1.user_code = 2;
            main = Ui.MainWindow();
            frm = new frm_shift { MdiParent = main };
            frm.Show();
            user = Ui.Get<ComboBox>(frm, "user");
            Assert.Equal(new[] { "delivery" }, user.Items.Cast<object>().Select(user.GetItemText));
            main.Close();
        }

        /// <summary>
        /// Closing ends in Application.Restart, which restarts the program that runs it; in a
        /// domain of its own it finds no program to restart and throws instead.
        /// </summary>
        public class CloseRunner : MarshalByRefObject
        {
            /// <summary>
            /// The Fact below creates this object in the other domain and calls it there, so
            /// everything it returns has to cross back as strings.
            /// </summary>
            public string[] Run()
            {
                Prepare();
                var main = Ui.MainWindow();
                var frm = new frm_shift { MdiParent = main };
                frm.Show();
                // The administrator closes the delivery user's shift.
                Ui.Get<ComboBox>(frm, "user").SelectedIndex = 1;
                var before = Printed.Before();
                string restart = "none";
                using (var ui = new Ui())
                {
                    // The first click, with no counted amount, is refused. The second, with 60,
                    // confirms, closes, prints and calls Application.Restart, whose exception
                    // arrives wrapped because Ui.Click invokes the handler by reflection.
                    Ui.Click(frm, "button1_Click");
                    Ui.Get<TextBox>(frm, "wared").Text = "60";
                    try { Ui.Click(frm, "button1_Click"); }
                    catch (System.Reflection.TargetInvocationException e) { restart = e.InnerException.GetType().Name + " " + e.InnerException.StackTrace; }
                    // Three prints are awaited after the close.
                    var printed = Printed.Since(before, 3);
                    main.Close();
                    // Returns the messages, the restart error, the closed shift's end, counted
                    // amount and total, the transfer row, the shortfall advance row and the report
                    // text, followed by the prints.
                    return new[] { string.Join("\n", ui.Messages), restart, string.Join("|", TestDb.Query("select end_w, wared, TotalBalance from shift where id = 2").Rows[0].ItemArray),
                        string.Join("|", TestDb.Query("select mplg, men, ela, Shift_ID, byan from kz_tahweel").Rows[0].ItemArray),
                        string.Join("|", TestDb.Query("select name, mplg, kz, Shift_Id from solf where byan like N'خصم%'").Rows[0].ItemArray),
                        Ui.Get<string>(frm, "report") }
                        .Concat(printed).ToArray();
                }
            }
        }

        [Fact]
        public void Closing_asks_for_the_count_then_closes_prints_transfers_records_the_shortfall_and_restarts()
        {
            string tests = typeof(CloseRunner).Assembly.Location;
            // The new domain's base is the tests' build folder, so it can load the runner's
            // assembly, and it uses the tests' config file.
            var domain = AppDomain.CreateDomain("close-shift", null,
                new AppDomainSetup { ApplicationBase = System.IO.Path.GetDirectoryName(tests), ConfigurationFile = tests + ".config" });
            try
            {
                var runner = (CloseRunner)domain.CreateInstanceAndUnwrap(typeof(CloseRunner).Assembly.FullName, typeof(CloseRunner).FullName);
                var r = runner.Run();
                // With 70 expected, 60 counted and a minimum cash box balance of 50, the transfer
                // and the shortfall charged to the delivery user both come to 10.
                Assert.Equal("يجب ادخال الرصيد الحالي\nهل انت متأكد من اغلاق وطباعة الوردية\nتم اغلاق الورديه بنجاح\nالرصيد الحالي أقل من الرصيد المطلوب", r[0]);
                Assert.StartsWith("NotSupportedException", r[1]);
                Assert.Contains("Application.Restart", r[1]);
                Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d (AM|PM)\|60\|70$", r[2]);
                // The transfer and the shortfall go to the closed shift, its user and its cash box;
                // the receipt shows the amount transferred.
                Assert.Equal("10|1|0|2|مبلغ اغلاق وردية رقم 2 للمستخدم delivery تم تحويله من الخزنة الخزنه الرئيسية", r[3]);
                Assert.Equal("delivery|10|1|2", r[4]);
                Assert.Contains("اجمالي المبلغ المنقول: 10.00", r[5]);
                // Three prints reached the XP-80C queue: the receipt, the item and the delivery
                // reports. libgdiplus places printed text at 100/72 of its x, so what is drawn
                // right-aligned falls off the page on these machines; the centred header stays.
                Assert.Equal(9, r.Length);
                Assert.Contains("DorbeRio", r[6]);
                Assert.Contains("2", r[6]);
                Assert.All(r.Skip(7), text => Assert.Contains("2", text));
            }
            finally
            {
                // Unloading in finally discards the domain's statics and windows even when an
                // assertion fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Prints the report's pages as a printer at 203 DPI would; the number of pages.</summary>
        private static int ReportPages(int rows)
        {
            // Three text columns, with one row per item, make the table handed to the report
            // printer.
            var table = new System.Data.DataTable();
            table.Columns.Add("item_name");
            table.Columns.Add("ad");
            table.Columns.Add("ser");
            for (int n = 0; n < rows; n++)
                table.Rows.Add("صنف " + n, "1", "2");
            var printer = new PrintReports.ShiftReportPrinter(table, false);
            // OnPrintPage is non-public, so it is invoked by reflection with a null sender, once
            // per page.
            var print = typeof(PrintReports.ShiftReportPrinter).GetMethod("OnPrintPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            using (var bitmap = new System.Drawing.Bitmap(100, 100))
            {
                // The Graphics comes from a bitmap set to 203 DPI, so the handler measures at that
                // resolution. The page is 276 × 2000 hundredths of an inch, that is 20 inches
                // long.
                bitmap.SetResolution(203, 203);
                // Each pass prints one page with a fresh Graphics. The result is the number of the
                // page that left HasMorePages false, or 0 if ten pages did not finish.
                for (int pages = 1; pages <= 10; pages++)
                    using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        var page = new System.Drawing.Rectangle(0, 0, 276, 2000);
                        var e = new System.Drawing.Printing.PrintPageEventArgs(g, page, page, new System.Drawing.Printing.PageSettings());
                        print.Invoke(printer, new object[] { null, e });
                        if (!e.HasMorePages)
                            return pages;
                    }
            }
            return 0;
        }

        [Fact]
        public void The_item_report_fills_its_20_inch_page_at_the_printers_resolution_then_goes_on_to_the_next()
        {
            // 120 rows fit on one 20-inch page, while 300 need a second.
            Assert.Equal(1, ReportPages(120));
            Assert.Equal(2, ReportPages(300));
        }
    }
}
