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
        private static void Press(Button b) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });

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
            Ui ui = null;
            using (ui = new Ui(f =>
            {
                var box = Ui.Get<TextBox>(f, "txtDbName");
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
                s.Reload();
                Assert.Equal((TestDb.Server, name, TestDb.User, password), (s.ServerName, s.DB_Name, s.Server_User, s.Server_Pass));
            }
        }

        [Fact]
        public void Run_checks_the_screen_permission_and_logs_each_statement()
        {
            string db = TestDb.Fresh();
            TestDb.Exec(db, "INSERT INTO screen VALUES (7, N'شاشة الاختبار'); INSERT INTO prmissions VALUES (1, 7, 'False', 'True', 'True')");
            var main = Ui.MainWindow();
            var screen = new Form { Text = "شاشة الاختبار", MdiParent = main };
            screen.Show();
            using (var ui = new Ui())
            {
                DB.Run("insert into color values (N'احمر')");
                Assert.False(DB.prm);
                Assert.Equal("لا تملك الصلاحية للاضافة على هذه الشاشة", ui.Messages.Single());
                Assert.Equal(0, TestDb.Scalar("select count(*) from color"));

                DB.Run("update categorey set categorey_detail = N'XP-80C'");
                Assert.True(DB.prm);
                screen.Text = "شاشة بلا صلاحيات";
                DB.Run("insert into color values (N'ازرق')");
                Assert.True(DB.prm);
                Assert.Single(ui.Messages);
            }
            Assert.Equal("ازرق", TestDb.Scalar("select color_name from color"));
            var log = TestDb.Query("select username, form_name, action_data, branch_cod from program_actions order by id");
            Assert.Equal(new[] { "admin|شاشة الاختبار|تعديل|1", "admin|شاشة بلا صلاحيات|اضافة|1" },
                log.Rows.Cast<System.Data.DataRow>().Skip(log.Rows.Count - 2).Select(r => string.Join("|", r.ItemArray)));
            main.Close();
        }

        [Fact]
        public void Do_DB_Changes_adds_the_v2_3_tables_and_runs_again()
        {
            TestDb.Fresh();
            var main = Ui.MainWindow();
            DB.Do_DB_Changes("v2.3");
            DB.Do_DB_Changes("v2.3");
            Assert.Equal(2, TestDb.Scalar("select count(*) from sys.tables where name in ('Printer', 'Invoice_Address')"));
            DB.Run("insert into Printer (PrintJob) values (0x01)", false);
            var row = TestDb.Query("select Status, DateAdd from Printer").Rows[0];
            Assert.Equal(false, row[0]);
            Assert.Equal(DateTime.Today, ((DateTime)row[1]).Date);
            main.Close();
        }
    }
}
