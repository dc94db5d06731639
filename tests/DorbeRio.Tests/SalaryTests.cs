/*
 * Tests the salary screen frmMortb against a fresh database seeded with two salaries and three
 * advances spread over this month and last. Open seeds the data and shows the screen under the
 * main window. Choose picks an employee the way a user does, and Totals reads the three boxes that
 * hold salary, advances and the rest. Seeded dates are built from the month prefixes, so the rows
 * fall in the month the date picker shows. Message boxes are answered through Ui, with an answer
 * callback wherever a confirmation must be refused or the grid must stay focused.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace DorbeRio.Tests
{
    public class SalaryTests
    {
        /// <summary>
        /// Seeded dates are these prefixes plus a day, such as ThisMonth + "/02".
        /// </summary>
        private static readonly string ThisMonth = DateTime.Now.ToString("yyyy/MM"), LastMonth = DateTime.Now.AddMonths(-1).ToString("yyyy/MM");

        private static (Form1, frmMortb) Open()
        {
            string db = TestDb.Fresh();
            // Gives employees 1 and 2 salaries of 3000 and 2000, then adds advances stored by
            // name: 500 this month and 700 last month for one, 300 this month for the other.
            TestDb.Exec(db, "UPDATE employee SET mortp = 3000 WHERE employee_cod = 1; UPDATE employee SET mortp = 2000 WHERE employee_cod = 2;" +
                $"INSERT INTO solf (name, mplg, dat, byan, branch_cod) VALUES (N'مدير فرع', 500, '{ThisMonth}/02', N'سلفة', 1), (N'مدير فرع', 700, '{LastMonth}/10', N'سلفة', 1), (N'دليفري', 300, '{ThisMonth}/03', N'', 1)");
            var main = Ui.MainWindow();
            var frm = new frmMortb { MdiParent = main };
            frm.Show();
            return (main, frm);
        }

        /// <summary>
        /// Clears the selection and focuses the box first, so setting the index changes it even
        /// when the same name was already chosen, and the focus-dependent handler reloads that
        /// employee.
        /// </summary>
        private static void Choose(frmMortb frm, string employee)
        {
            var box = Ui.Get<ComboBox>(frm, "cb_Employee");
            box.SelectedIndex = -1;
            Ui.Focus(box);
            box.SelectedIndex = box.FindStringExact(employee);
        }

        /// <summary>
        /// Mono gives the focus back to the grid only when the message loop runs again after a
        /// message box, where Windows restores it as the box closes; the grid is kept focused as a
        /// user who right-clicked it has it.
        /// </summary>
        private static void KeepFocused(Control c) =>
            typeof(Control).GetField("has_focus", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(c, true);

        private static string[] Totals(frmMortb frm) => new[] { "t1", "t2", "t3" }.Select(t => Ui.Get<TextBox>(frm, t).Text).ToArray();

        [Fact]
        public void Choosing_an_employee_shows_the_month_and_an_advance_is_added_to_it()
        {
            var (main, frm) = Open();
            Choose(frm, "مدير فرع");
            // This month gives 3000 − 500 = 2500; moving the picker to last month picks up the 700
            // advance instead, 3000 − 700 = 2300.
            Assert.Equal(new[] { "3000", "500", "2500" }, Totals(frm));
            Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now.AddMonths(-1);
            Assert.Equal(new[] { "3000", "700", "2300" }, Totals(frm));
            Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now;

            using (var ui = new Ui())
            {
                // Two adds are refused, first with no amount and then with no employee, each
                // giving one message in that order.
                Ui.Click(frm, "button12_Click");
                Ui.Get<TextBox>(frm, "mplg").Text = "250";
                Ui.Get<ComboBox>(frm, "cb_Employee").SelectedIndex = -1;
                Ui.Click(frm, "button12_Click");
                Assert.Equal(new[] { "ادخل المبلغ", "تأكد من اسم الموظف" }, ui.Messages);
                Choose(frm, "مدير فرع");
                Ui.Get<TextBox>(frm, "byan").Text = "سلفة ثانية";
                // The third add succeeds: the month now holds 500 + 250 = 750, leaving 2250, and
                // the grid lists both advances.
                Ui.Click(frm, "button12_Click");
            }
            Assert.Equal(new[] { "3000", "750", "2250" }, Totals(frm));
            Assert.Equal(2, Ui.Get<DataGridView>(frm, "dgv").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            var row = TestDb.Query("select mplg, byan, kz, Shift_Id from solf where byan = N'سلفة ثانية'").Rows[0];
            // The stored row holds the amount as the double 250.0, kz as the text "1" and Shift_Id
            // 1, the shift that TestDb.Fresh sets.
            Assert.Equal(new object[] { 250.0, "سلفة ثانية", "1", 1 }, row.ItemArray);

            // Advances with decimals, then no salary at all: each employee shows a balance of its own.
            string db = Properties.Settings.Default.DB_Name;
            // A 0.5 advance is shown unrounded: 300 + 0.5 = 300.5 and 2000 − 300.5 = 1699.5.
            TestDb.Exec(db, $"INSERT INTO solf (name, mplg, dat, branch_cod) VALUES (N'دليفري', 0.5, '{ThisMonth}/04', 1)");
            var employee = Ui.Get<ComboBox>(frm, "cb_Employee");
            Ui.Focus(employee);
            employee.SelectedIndex = employee.FindStringExact("دليفري");
            Assert.Equal(new[] { "2000", "300.5", "1699.5" }, Totals(frm));
            // With an empty salary the salary box stays empty and the rest is −300.5; switching to
            // another employee and back reloads the row.
            TestDb.Exec(db, "UPDATE employee SET mortp = '' WHERE employee_cod = 2");
            employee.SelectedIndex = employee.FindStringExact("مدير فرع");
            employee.SelectedIndex = employee.FindStringExact("دليفري");
            Assert.Equal(new[] { "", "300.5", "-300.5" }, Totals(frm));
            main.Close();
        }

        [Fact]
        public void The_rest_of_the_salary_is_paid_once_and_refused_when_not_due()
        {
            var (main, frm) = Open();
            Choose(frm, "مدير فرع");
            using (var ui = new Ui())
            {
                // A month ahead is refused first, then an advance total above the rest of the
                // salary, each with one message.
                Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now.AddMonths(1);
                Ui.Get<TextBox>(frm, "t3").Text = "2500";
                Ui.Click(frm, "button1_Click");
                Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now;
                Ui.Get<TextBox>(frm, "t2").Text = "2600";
                Ui.Click(frm, "button1_Click");
                Assert.Equal(new[] { "لا يمكن صرف مرتب شهر قبل الدخول فيه", "لايمكن ان تكون السلفة اكبر من الباقي من المرتب" }, ui.Messages);
                Ui.Get<TextBox>(frm, "t2").Text = "500";
                // With t2 back at 500, the rest of 2500 is paid as one solf row whose byan holds
                // the month after two spaces, so the totals become 3000 paid and 0 left.
                Ui.Click(frm, "button1_Click");
                Assert.Equal("تم صرف باقي مرتب شهر " + ThisMonth + " في حساب شهر " + ThisMonth, ui.Messages.Last());
            }
            Assert.Equal(2500.0, TestDb.Scalar("select mplg from solf where byan = N'باقي مرتب شهر  " + ThisMonth + "'"));
            Assert.Equal(new[] { "3000", "3000", "0" }, Totals(frm));
            main.Close();
        }

        [Fact]
        public void An_advance_is_deleted_after_confirming_and_the_month_report_lists_each_employee()
        {
            var (main, frm) = Open();
            Choose(frm, "مدير فرع");
            var dgv = Ui.Get<DataGridView>(frm, "dgv");
            // A month with no advances has nothing to delete.
            Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now.AddMonths(-3);
            // The answer callback runs while the box is open, so the grid counts as focused when
            // the handler goes on after the confirmation.
            using (var ui = new Ui(answer: text => { KeepFocused(dgv); return DialogResult.Yes; }))
            {
                Ui.Focus(dgv);
                Ui.Click(frm, "حذفToolStripMenuItem_Click");
            }
            Ui.Get<DateTimePicker>(frm, "dat").Value = DateTime.Now;
            // Answering No leaves all three advances in place.
            using (var ui = new Ui(answer: text => DialogResult.No))
            {
                Ui.Focus(dgv);
                Ui.Click(frm, "حذفToolStripMenuItem_Click");
            }
            Assert.Equal(3, TestDb.Scalar("select count(*) from solf"));
            // With the first row current and Yes given, this month's 500 advance is deleted, so
            // the rest equals the salary.
            using (var ui = new Ui(answer: text => { KeepFocused(dgv); return DialogResult.Yes; }))
            {
                Ui.Focus(dgv);
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Ui.Click(frm, "حذفToolStripMenuItem_Click");
                Assert.Equal("تم حذف المبلغ", ui.Messages.Last());
            }
            Assert.Equal(2, TestDb.Scalar("select count(*) from solf"));
            Assert.Equal(new[] { "3000", "0", "3000" }, Totals(frm));

            // A new 400 advance this month; the month report then shows 3000 − 400 = 2600 for this
            // employee and 2000 − 300 = 1700 for the other.
            TestDb.Exec(Properties.Settings.Default.DB_Name, $"INSERT INTO solf (name, mplg, dat, branch_cod) VALUES (N'مدير فرع', 400, '{ThisMonth}/05', 1)");
            Ui.Click(frm, "button2_Click");
            // The report opens as a form of its own; the first child control of its viewer carries
            // the report's name and one line per employee.
            var report = Application.OpenForms.OfType<frmRep_print>().Single();
            var text = report.reportViewer1.Controls[0].Text;
            Assert.Contains("DorbeRio.Report20.rdlc", text);
            Assert.Contains($"دليفري | 2000 | 300 | 1700 | {ThisMonth}", text);
            Assert.Contains($"مدير فرع | 3000 | 400 | 2600 | {ThisMonth}", text);
            report.Close();
            main.Close();
        }
    }
}
