/*
 * Runs the maintenance screens end to end against a fresh test database: the category screen, the
 * data-clearing screen and the scissors form. Each test calls TestDb.Fresh, opens the main window
 * and then one screen as an MDI child of it. It sets controls and invokes private handlers by name
 * through Ui's reflection helpers. Message boxes raised inside a using Ui block are answered
 * automatically and their texts gathered in ui.Messages, so the tests check both those messages
 * and the rows read back through TestDb. Each test closes the main window at the end.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class MaintenanceTests
    {
        /// <summary>
        /// Creates the screen as an MDI child of the main window and shows it, which runs its Load
        /// handler before the test reads any of its controls.
        /// </summary>
        private static T Open<T>(Form1 main) where T : Form, new()
        {
            var screen = new T { MdiParent = main };
            screen.Show();
            return screen;
        }

        /// <summary>
        /// Turns each grid row, skipping the new-row placeholder, into its cell values joined by
        /// "|", with a null cell as empty text; four cells 1, a name, None and a group give
        /// "1|name|None|group".
        /// </summary>
        private static string[] Rows(DataGridView dgv) =>
            dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()))).ToArray();

        [Fact]
        public void Categories_open_with_their_printer_and_group_and_the_next_code()
        {
            TestDb.Fresh();
            var main = Ui.MainWindow();
            var frm = Open<frmcategory>(main);
            // A fresh database holds one category with code 1 and printer None, and the code box
            // already offers 2 for the next one.
            Assert.Equal(new[] { "1|خدمة|None|بدون مطبخ" }, Rows(Ui.Get<DataGridView>(frm, "dgv")));
            Assert.Equal("2", Ui.Get<TextBox>(frm, "categorey_cod").Text);
            // The printer list must hold the receipt printer and end with None.
            var printers = Ui.Get<ComboBox>(frm, "printer_name").Items.Cast<string>().ToList();
            Assert.Contains("XP-80C", printers);
            Assert.Equal("None", printers.Last());
            main.Close();
        }

        [Fact]
        public void Categories_are_added_edited_with_their_items_printer_and_deleted()
        {
            string db = TestDb.Fresh();
            // An item row, list_cod 10, in category 2 with printer XP-80C; after category 2's
            // printer is edited, this row's printer is read back to see that the change reached
            // it.
            TestDb.Exec(db, "INSERT INTO list VALUES (10, N'شاورما', 2, N'عادي', 5, N'XP-80C')");
            var main = Ui.MainWindow();
            var frm = Open<frmcategory>(main);
            var save = Ui.Get<Button>(frm, "button1");
            var name = Ui.Get<TextBox>(frm, "categorey_name");
            var group = Ui.Get<ComboBox>(frm, "cb_Main_Cat");
            var dgv = Ui.Get<DataGridView>(frm, "dgv");
            // Every message raised by the handlers below is answered and recorded in ui.Messages.
            using (var ui = new Ui())
            {
                // Save stays disabled until a name is typed.
                Assert.False(save.Enabled);
                name.Text = "مشويات";
                Assert.True(save.Enabled);
                // With no group chosen, saving is refused with exactly one message.
                group.SelectedIndex = -1;
                Ui.Click(frm, "button1_Click");
                Assert.Equal("تأكد من المجموعة الرئيسية", ui.Messages.Single());
                group.SelectedIndex = 0;
                Ui.Get<ComboBox>(frm, "printer_name").SelectedItem = "XP-80C";
                Ui.Click(frm, "button1_Click");
                // The new category takes code 2, and the code box moves on to 3.
                Assert.Contains("2|مشويات|XP-80C|المطبخ", Rows(dgv));
                Assert.Equal("3", Ui.Get<TextBox>(frm, "categorey_cod").Text);

                // Making the code-2 row current and calling the double-click handler loads it for
                // editing: code, name and the edit caption on the save button.
                dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "2").Cells[0];
                Ui.Call(frm, "dataGridView1_CellDoubleClick", null, null);
                Assert.Equal(("2", "مشويات", "تعديل"), (Ui.Get<TextBox>(frm, "categorey_cod").Text, name.Text, save.Text));
                // Saving with printer None and group value 1 updates the row in place, gives item
                // 10 the new printer and puts the save caption back on the button.
                Ui.Get<ComboBox>(frm, "printer_name").SelectedItem = "None";
                group.SelectedValue = "1";
                Ui.Click(frm, "button1_Click");
                Assert.Contains("2|مشويات|None|بدون مطبخ", Rows(dgv));
                Assert.Equal("None", TestDb.Scalar("select printer_name from list where list_cod = 10"));
                Assert.Equal("حفظ", save.Text);

                // Loading category 2 again and calling button2_Click removes it, leaving only the
                // first row.
                dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "2").Cells[0];
                Ui.Call(frm, "dataGridView1_CellDoubleClick", null, null);
                Ui.Click(frm, "button2_Click");
                Assert.Equal(new[] { "1|خدمة|None|بدون مطبخ" }, Rows(dgv));
                // After a delete the screen adds again.
                name.Text = "حلويات";
                // Saving with only a name reuses code 2, and the new row shows printer None and
                // the same group as category 1.
                Ui.Click(frm, "button1_Click");
                Assert.Equal(new[] { "1|خدمة|None|بدون مطبخ", "2|حلويات|None|بدون مطبخ" }, Rows(dgv));
            }
            main.Close();
        }

        [Fact]
        public void Protected_categories_and_refused_permissions_leave_the_screen_as_it_was()
        {
            string db = TestDb.Fresh();
            // A second, ordinary category, so the permission check is tried on a row the
            // protection does not cover.
            TestDb.Exec(db, "INSERT INTO categorey VALUES (2, N'مشويات', N'None', N'1')");
            var main = Ui.MainWindow();
            var frm = Open<frmcategory>(main);
            var dgv = Ui.Get<DataGridView>(frm, "dgv");
            using (var ui = new Ui())
            {
                // A built-in category stays protected when its name is edited first.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Ui.Call(frm, "dataGridView1_CellDoubleClick", null, null);
                Ui.Get<TextBox>(frm, "categorey_name").Text = "خدمات";
                Ui.Click(frm, "button1_Click");
                Ui.Click(frm, "button2_Click");
                // Both the edit and the delete of the first row are refused, each with its own
                // message, in that order.
                Assert.Equal(new[] { "لايمكن تعديل هذا التصنيف التصنيف", "لايمكن حذف هذا التصنيف التصنيف" }, ui.Messages);

                // A permissions row for user 1 on screen 3 with all three flags False is inserted
                // after the screen is open, so the refusal shows that the rights are read when the
                // button is clicked.
                TestDb.Exec(db, "INSERT INTO screen VALUES (3, N'التصنيفات'); INSERT INTO prmissions VALUES (1, 3, 'False', 'False', 'False')");
                dgv.CurrentCell = dgv.Rows[1].Cells[0];
                Ui.Call(frm, "dataGridView1_CellDoubleClick", null, null);
                Ui.Get<TextBox>(frm, "categorey_name").Text = "حلويات";
                Ui.Click(frm, "button1_Click");
                Assert.Equal("لا تملك الصلاحية للتعديل على هذه الشاشة", ui.Messages.Last());
                // The refusal leaves the screen in edit mode with the typed name, while the
                // database keeps both old names.
                Assert.Equal("تعديل", Ui.Get<Button>(frm, "button1").Text);
                Assert.Equal("حلويات", Ui.Get<TextBox>(frm, "categorey_name").Text);
                Assert.Equal("خدمة|مشويات", string.Join("|", TestDb.Query("select categorey_name from categorey order by categorey_cod").Rows.Cast<DataRow>().Select(r => r[0])));
            }
            main.Close();
        }

        [Fact]
        public void Data_maintenance_opens_with_the_code_then_clears_and_reseeds_with_images()
        {
            string db = TestDb.Fresh();
            // Rows the clear must remove: an item, an advance and an extra login.
            TestDb.Exec(db, "INSERT INTO list VALUES (10, N'شاورما', 1, N'عادي', 5, N'None'); INSERT INTO solf (name, mplg) VALUES (N'x', 5);" +
                "INSERT INTO login_program VALUES (9, N'old', 'True', N'2', N'o', 1, 0, 0)");
            var main = Ui.MainWindow();
            var frm = Open<frmclear_data>(main);
            var buttons = new[] { "button1", "button2", "button5", "button6" }.Select(b => Ui.Get<Button>(frm, b)).ToList();
            // The four buttons start disabled, and four digits do not enable them.
            Assert.All(buttons, b => Assert.False(b.Enabled));
            Ui.Get<TextBox>(frm, "textBox1").Text = "0000";
            Assert.All(buttons, b => Assert.False(b.Enabled));
            // The code is a setting: an installation's own code opens the buttons, and then the
            // built-in one does not.
            Properties.Settings.Default.ClearDataCode = "7391";
            Ui.Get<TextBox>(frm, "textBox1").Text = "00000";
            Assert.All(buttons, b => Assert.False(b.Enabled));
            // Typing the setting's value now enables all four buttons.
            Ui.Get<TextBox>(frm, "textBox1").Text = "7391";
            Assert.All(buttons, b => Assert.True(b.Enabled));
            using (var ui = new Ui())
            {
                // Clearing reports exactly one message.
                Ui.Click(frm, "button1_Click");
                Assert.Equal("تم مسح الداتا", ui.Messages.Single());
            }
            // After the clear, the item and advance tables are empty and the first data is seeded
            // again: two service items, one admin login and five employees in code order.
            Assert.Equal(0, TestDb.Scalar("select count(*) from list"));
            Assert.Equal(0, TestDb.Scalar("select count(*) from solf"));
            Assert.Equal("1|خدمة |2|خدمة توصيل", string.Join("|", TestDb.Query("select item_cod, item_name from item order by item_cod").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray)));
            Assert.Equal("admin", TestDb.Scalar("select username from login_program"));
            Assert.Equal(new[] { "مدير فرع", "مندوب", "مدير مخزن", "دليفري", "كاشير" },
                TestDb.Query("select employee_name from employee order by employee_cod").Rows.Cast<DataRow>().Select(r => r[0]));
            // Each seeded image, held in column 1, must have 0xFF as its first byte: two item
            // images and five employee images.
            foreach (var table in new[] { "employee_image", "item_image" })
            {
                var images = TestDb.Query("select * from " + table).Rows.Cast<DataRow>().Select(r => (byte[])r[1]).ToList();
                Assert.Equal(table == "item_image" ? 2 : 5, images.Count);
                Assert.All(images, b => Assert.Equal(0xFF, b[0]));
            }
            // Each default master table gets its single seeded name back; Scalar reads the first
            // column of the first row.
            Assert.Equal(new object[] { "عميل نقدي", "مورد نقدي", "الخزنه الرئيسية", "المخزن الرئيسي", "قطعه" },
                new[] { "select customers_name from customers", "select supplier_name from supplier where supplier_cod = 2", "select kz_name from kzna",
                        "select store_name from store", "select unit_name from unit" }.Select(TestDb.Scalar));
            main.Close();
        }

        [Fact]
        public void Data_maintenance_keeps_items_sets_rights_and_saves_the_white_rectangle()
        {
            string db = TestDb.Fresh();
            // Resets both login flags to 0 and empties the white rectangle, so the later buttons
            // have something to change.
            TestDb.Exec(db, "INSERT INTO list VALUES (10, N'شاورما', 1, N'عادي', 5, N'None'); INSERT INTO solf (name, mplg) VALUES (N'x', 5);" +
                "UPDATE login_program SET kz = 0, mk = 0; UPDATE mycompany SET White_rectangle = NULL");
            var main = Ui.MainWindow();
            var frm = Open<frmclear_data>(main);
            using (var ui = new Ui())
            {
                // button5 empties the advances but keeps the item row and the five employees.
                Ui.Click(frm, "button5_Click");
                Assert.Equal(1, TestDb.Scalar("select count(*) from list"));
                Assert.Equal(0, TestDb.Scalar("select count(*) from solf"));
                Assert.Equal(5, TestDb.Scalar("select count(*) from employee"));

                // button6 sets both flags of employee 1 back to 1.
                Ui.Click(frm, "button6_Click");
                Assert.Equal(new object[] { 1, 1 }, TestDb.Query("select kz, mk from login_program where employee_cod = 1").Rows[0].ItemArray);

                // button3 adds two messages of its own, the second one once the rectangle is
                // stored; all four messages are checked in order together with those from button5
                // and button6.
                Ui.Click(frm, "button3_Click");
                Assert.Equal(new[] { "تم مسح الداتا", "تم التعديل", "ربما تكون الخانة موجوده من قبل", "تم اضافة المستطيل الابيض" }, ui.Messages);
            }
            // The stored rectangle starts with 0xFF, like the seeded images.
            Assert.Equal(0xFF, ((byte[])TestDb.Scalar("select White_rectangle from mycompany"))[0]);
            main.Close();
        }

        [Fact]
        public void The_scissors_form_opens_and_a_chosen_colour_finds_the_items_code()
        {
            string db = TestDb.Fresh();
            // An Items table of the test's own: two size-L shirts whose names differ only in the
            // colour word.
            TestDb.Exec(db, "CREATE TABLE Items (id int, Name nvarchar(100), Size nvarchar(50)); INSERT INTO Items VALUES (4, N'قميص احمر', N'L'), (5, N'قميص ازرق', N'L')");
            var main = Ui.MainWindow();
            var frm = Open<frmFromScissors>(main);
            Ui.Get<ComboBox>(frm, "item_name").Text = "قميص";
            Ui.Get<ComboBox>(frm, "item_size").Text = "L";
            Ui.Get<ComboBox>(frm, "item_color").Text = "ازرق";
            // With name, size and colour typed, the handler finds the row whose name holds both
            // the name and the colour, code 5.
            Ui.Call(frm, "t6_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.Equal("5", Ui.Get<TextBox>(frm, "item_cod").Text);
            main.Close();
        }
    }
}
