/*
 * Drives the program's connection dialog, database helpers and number helpers as a user would,
 * against databases made through TestDb, and checks both the messages recorded by Ui and what ends
 * up in the tables. Tests that need a login fill the dialog through ConnectionDialog. The
 * permission tests open screens as MDI children of Ui.MainWindow, and the asserts show that the
 * active child, not the last one opened, decides which screen's permissions a statement is checked
 * against.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Calls the protected OnClick by reflection, so the button's Click handlers run on a
        /// dialog that is never shown.
        /// </summary>
        private static void Press(Button b) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });

        /// <summary>
        /// Fills only the server, user and password; each test picks the database itself, from the
        /// loaded list or by adding it to cboDb.
        /// </summary>
        private static DbLoginForm ConnectionDialog(string password = TestDb.Password)
        {
            var dlg = new DbLoginForm();
            Ui.Get<TextBox>(dlg, "txtServer").Text = TestDb.Server;
            Ui.Get<TextBox>(dlg, "txtUser").Text = TestDb.User;
            Ui.Get<TextBox>(dlg, "txtPwd").Text = password;
            return dlg;
        }

        [Fact]
        public void The_connection_dialog_lists_compatible_databases_only()
        {
            string good = TestDb.Fresh();
            // bare is created empty through master, so the dialog must leave it out, while the
            // database from Fresh must be listed.
            string bare = "E" + Guid.NewGuid().ToString("N").Substring(0, 10);
            TestDb.Exec("master", "CREATE DATABASE [" + bare + "]");
            var dlg = ConnectionDialog();
            Ui.Wait((Task)Ui.Call(dlg, "LoadCompatibleDbsAsync"));
            var listed = Ui.Get<ComboBox>(dlg, "cboDb").Items.Cast<string>().ToList();
            Assert.Contains(good, listed);
            Assert.DoesNotContain(bare, listed);
        }

        [Fact]
        public void Creating_a_database_refuses_bad_names_then_creates_lists_and_selects_it()
        {
            string name = "New" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var refusals = new string[2];
            // ui is declared before the using because the callback reads its Messages; the
            // callback runs on the form that CreateDatabaseAsync opens, and by then ui has been
            // assigned.
            Ui ui = null;
            using (ui = new Ui(f =>
            {
                var box = Ui.Get<TextBox>(f, "txtDbName");
                // Three tries in the same form: an empty name, a name that starts with a digit and
                // holds a space, then a valid name; Messages.Last after each try keeps the refusal
                // shown for it.
                Ui.Call(f, "DoCreate");
                refusals[0] = ui.Messages.Last();
                box.Text = "1bad name";
                Ui.Call(f, "DoCreate");
                refusals[1] = ui.Messages.Last();
                box.Text = name;
                Ui.Call(f, "DoCreate");
            }))
            {
                var dlg = ConnectionDialog();
                Ui.Wait((Task)Ui.Call(dlg, "CreateDatabaseAsync"));
                Assert.Equal(new[] { "Enter database name.", "Invalid database name." }, refusals);
                Assert.Contains("Database created and initialized.", ui.Messages);
                Assert.Equal(name, Ui.Get<ComboBox>(dlg, "cboDb").SelectedItem);
            }
            // A separate connection checks that the new database was also filled: it must hold an
            // admin login with user_type 1.
            using (var c = new System.Data.SqlClient.SqlConnection(TestDb.ConnectionString(name)))
            using (var cmd = new System.Data.SqlClient.SqlCommand("select username from login_program where user_type = '1'", c))
            {
                c.Open();
                Assert.Equal("admin", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void Connect_saves_the_settings_and_refuses_a_wrong_password()
        {
            string name = TestDb.Fresh();
            // The wrong password is tried first, and after each try the saved password is the one
            // just typed, so the settings are saved even when the connection then fails.
            foreach (var (password, fails) in new[] { ("wrong", true), (TestDb.Password, false) })
            {
                var dlg = ConnectionDialog(password);
                Ui.Get<ComboBox>(dlg, "cboDb").Items.Add(name);
                Ui.Get<ComboBox>(dlg, "cboDb").SelectedIndex = 0;
                using (var ui = new Ui())
                {
                    Press(Ui.Get<Button>(dlg, "btnOK"));
                    Assert.Equal(fails, ui.Messages.Contains("Connection failed. Check credentials or database."));
                    Assert.Equal(fails ? DialogResult.None : DialogResult.OK, dlg.DialogResult);
                }
                // What was saved, as the next start of the program reads it.
                var s = Properties.Settings.Default;
                // Reload rereads the stored values, so the check sees only what was really
                // written.
                s.Reload();
                Assert.Equal((TestDb.Server, name, TestDb.User, password), (s.ServerName, s.DB_Name, s.Server_User, s.Server_Pass));
            }
        }

        [Fact]
        public void Run_checks_the_screen_permission_and_logs_each_statement()
        {
            string db = TestDb.Fresh();
            // As the asserts below show, user 1 may update screen 7 but not add to it, and screen
            // 8 has a permission row only for user 2.
            TestDb.Exec(db, "INSERT INTO screen VALUES (7, N'شاشة الاختبار'); INSERT INTO prmissions VALUES (1, 7, 'False', 'True', 'True');" +
                "INSERT INTO screen VALUES (8, N'شاشة لغيري'); INSERT INTO prmissions VALUES (2, 8, 'True', 'True', 'True')");
            var main = Ui.MainWindow();
            var screen = new Form { Text = "شاشة الاختبار", MdiParent = main };
            screen.Show();
            using (var ui = new Ui())
            {
                // The refused insert must leave color empty and show exactly one message.
                DB.Run("insert into color values (N'احمر')");
                Assert.False(DB.prm);
                Assert.Equal("لا تملك الصلاحية للاضافة على هذه الشاشة", ui.Messages.Single());
                Assert.Equal(0, TestDb.Scalar("select count(*) from color"));

                // The hour is read both before and after the update, so the check still passes
                // when the clock turns the hour in between.
                var hour = DateTime.Now.ToString("HH");
                DB.Run("update categorey set categorey_detail = N'XP-80C'");
                Assert.True(DB.prm);
                // Logged on the 24-hour clock.
                Assert.Contains(TestDb.Scalar("select action_time from program_actions order by id desc").ToString().Substring(0, 2), new[] { hour, DateTime.Now.ToString("HH") });

                // A listed screen on which the user has no permission row refuses; the screen is
                // the one the user works in, not the last one opened.
                var other = new Form { Text = "شاشة لغيري", MdiParent = main };
                other.Show();
                DB.Run("update categorey set categorey_detail = N'None'");
                Assert.False(DB.prm);
                Assert.Equal("لا تملك الصلاحية للتعديل على هذه الشاشة", ui.Messages.Last());
                screen.Activate();
                DB.Run("insert into color values (N'اخضر')");
                Assert.False(DB.prm);
                // Three refusals so far: the add on the test screen, the update on the other
                // screen, and the add again once the test screen is active.
                Assert.Equal(3, ui.Messages.Count);

                // After the rename the screen name has no row in screen, so no check applies: the
                // insert runs and no message is added.
                screen.Text = "شاشة بلا صلاحيات";
                DB.Run("insert into color values (N'ازرق')");
                Assert.True(DB.prm);
                Assert.Equal(3, ui.Messages.Count);
            }
            // Only the first update and the last insert reached the tables; the log's last two
            // rows are that update on the test screen and that insert on the renamed screen, both
            // by admin in branch 1.
            Assert.Equal("ازرق", TestDb.Scalar("select color_name from color"));
            Assert.Equal("XP-80C", TestDb.Scalar("select categorey_detail from categorey"));
            var log = TestDb.Query("select username, form_name, action_data, branch_cod from program_actions order by id");
            Assert.Equal(new[] { "admin|شاشة الاختبار|تعديل|1", "admin|شاشة بلا صلاحيات|اضافة|1" },
                log.Rows.Cast<System.Data.DataRow>().Skip(log.Rows.Count - 2).Select(r => string.Join("|", r.ItemArray)));
            main.Close();
        }

        [Fact]
        public void The_other_helpers_run_the_statement_they_are_given_once_and_a_refusal_reaches_the_caller()
        {
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO screen VALUES (7, N'شاشة الاختبار'); INSERT INTO prmissions VALUES (1, 7, 'False', 'True', 'True')");
            var main = Ui.MainWindow();
            // select sums the rows of its own query; a value that is no number reaches the caller.
            DB.select("select 2 union all select 3.5");
            // The two rows sum to 2 + 3.5 = 5.5, read back as a float.
            Assert.Equal(5.5f, DB.id);
            Assert.ThrowsAny<Exception>(() => DB.select("select N'x'"));
            // Run2 opens the connection and leaves no reader open for the next statement.
            DB.close();
            DB.Run2("insert into color values (N'احمر')");
            DB.Run("insert into color values (N'ازرق')", false);
            // DB2, on a connection of its own, runs each statement once and logs it.
            DB2.con.ConnectionString = TestDb.ConnectionString(db);
            DB2.Run("insert into color values (N'اخضر')");
            DB2.Run("insert into color values (N'اصفر')");
            // Four inserts went through; three of them are logged with an empty form name, since
            // no screen is open yet.
            Assert.Equal(4, TestDb.Scalar("select count(*) from color"));
            Assert.Equal(3, TestDb.Scalar("select count(*) from program_actions where action_data = N'اضافة' and form_name = N''"));
            DB2.select("select 1 union all select 2");
            Assert.Equal(3f, DB2.id);

            var screen = new Form { Text = "شاشة الاختبار", MdiParent = main };
            screen.Show();
            // sql2 is a second variable so that each helper gets its own ref string; both must
            // come back empty after the refusal, and each helper must show one message.
            string sql = "insert into color values (N'x')", sql2 = sql;
            using (var ui = new Ui())
            {
                DB.prmission(ref sql);
                DB2.prmission(ref sql2);
                Assert.Equal(2, ui.Messages.Count);
            }
            Assert.Equal(("", ""), (sql, sql2));
            main.Close();
        }

        [Fact]
        public void Amounts_are_written_in_words_and_a_row_is_selected_by_the_column_given()
        {
            // The two amounts are compared as the exact strings the helper returns, spaces
            // included.
            Assert.Equal("ألف و خمسون", Class1.NumberToArWord("1050"));
            Assert.Equal("واحد مليون  و خمس مائة", Class1.NumberToArWord("1000500"));
            var dgv = new DataGridView { AllowUserToAddRows = false, ColumnCount = 2 };
            dgv.Rows.Add("a", "x");
            dgv.Rows.Add("b", "y");
            // Column 1 is searched for "y", so only the second row must be selected; with
            // AllowUserToAddRows off, the grid holds just these two rows.
            Class1.selectdv(dgv, 1, "y");
            Assert.Equal(new[] { false, true }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Selected));
        }

        [Fact]
        public void Do_DB_Changes_adds_the_v2_3_tables_and_runs_again()
        {
            TestDb.Fresh();
            var main = Ui.MainWindow();
            // Called twice: the second call must not fail, and both tables must exist afterwards.
            DB.Do_DB_Changes("v2.3");
            DB.Do_DB_Changes("v2.3");
            Assert.Equal(2, TestDb.Scalar("select count(*) from sys.tables where name in ('Printer', 'Invoice_Address')"));
            // Only PrintJob is given, so Status and DateAdd come from the table's defaults: false
            // and today's date.
            DB.Run("insert into Printer (PrintJob) values (0x01)", false);
            var row = TestDb.Query("select Status, DateAdd from Printer").Rows[0];
            Assert.Equal(false, row[0]);
            Assert.Equal(DateTime.Today, ((DateTime)row[1]).Date);
            main.Close();
        }
    }
}
