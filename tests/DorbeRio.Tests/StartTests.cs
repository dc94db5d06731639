/*
 * Covers program start: the SQL batch splitter, the main window's login and session, the login's
 * refusals, opening a first shift, an unreachable server, leaving from the login, and settings
 * kept across full starts. Runs that call Application.Run or Application.Exit go on STA threads of
 * their own. Full starts of Program.Main run in separate AppDomains so the program's own settings
 * file is used. Dialogs are answered by the callback given to Ui, and the Form1 statics set by the
 * login are reset before each run and checked after it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DorbeRio.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplitBatches_splits_on_GO_lines_of_any_case_and_drops_empty_batches()
        {
            // The GO lines are plain, indented lower case and mixed case. The two back to back
            // leave an empty batch that is dropped, giving 3. 'GO here' is part of a longer line,
            // so it stays in the third batch together with SELECT 2.
            var batches = SqlScriptRunner.SplitBatches("CREATE TABLE a(x int)\r\nGO\r\n  go  \nINSERT INTO a VALUES (1)\nGo\nSELECT 'GO here'\nSELECT 2");
            Assert.Equal(3, batches.Length);
            Assert.Contains("CREATE TABLE a", batches[0]);
            Assert.Contains("INSERT INTO a", batches[1]);
            Assert.Contains("SELECT 'GO here'", batches[2]);
            Assert.Contains("SELECT 2", batches[2]);
        }

        [Fact]
        public void Start_opens_the_MDI_window_Form1_which_shows_the_login_and_sets_the_session()
        {
            TestDb.Fresh();
            // The session statics are cleared so that the values checked below can only come from
            // this login.
            Form1.username = null;
            Form1.shift = 0;
            using (var ui = new Ui(f =>
            {
                // The callback answers the login that main.Show opens.
                var login = (frmlogin)f;
                var user = Ui.Get<ComboBox>(login, "cb_User");
                user.SelectedIndex = user.FindStringExact("admin");
                // The list holds each user's code, not the password.
                Assert.Equal("1", user.SelectedValue.ToString());
                Ui.Get<TextBox>(login, "txt_Pass").Text = "1234";
                Ui.Click(login, "button1_Click");
            }))
            {
                // Showing Form1 opens the login; once it returns, the session holds the admin
                // user, shift 1 and the main cash box.
                var main = new Form1();
                main.Show();
                Assert.IsType<frmlogin>(ui.Dialogs.Single());
                Assert.Same(main, Application.OpenForms["Form1"]);
                Assert.True(main.IsMdiContainer);
                Assert.Equal("admin", Form1.username);
                Assert.Equal(1, Form1.user_code);
                Assert.Equal(1, Form1.shift);
                Assert.Equal("الخزنه الرئيسية", Form1.kzna_name);

                // After every top menu item is clicked, the MDI children are exactly these six
                // screens in this order.
                foreach (ToolStripItem item in main.MainMenuStrip.Items)
                    item.PerformClick();
                Assert.Equal(new[] { typeof(frmFiresSale), typeof(frm_shift), typeof(frmCustomerRreport), typeof(frmMortb), typeof(frmcategory), typeof(frmclear_data) },
                    main.MdiChildren.Select(c => c.GetType()));
                main.Close();
            }
        }

        /// <summary>
        /// Runs the program as Program.Main does, on a thread of its own (Application.Exit ends that
        /// thread's loops), with the Ui that <paramref name="answering"/> makes there; the program
        /// must end within <paramref name="seconds"/> and throw nothing.
        /// </summary>
        private static Form1 RunProgram(Func<Ui> answering, int seconds)
        {
            Form1 main = null;
            Exception failure = null;
            // The program's exception is caught on its own thread and checked afterwards, since
            // xUnit only sees failures on the test thread.
            var thread = new Thread(() =>
            {
                try
                {
                    using (answering())
                        Application.Run(main = new Form1());
                }
                catch (Exception e) { failure = e; }
            });
            // Windows Forms needs an STA thread, and Join's timeout fails the test instead of
            // hanging when the loop never ends.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(seconds * 1000), "the program did not end");
            Assert.Null(failure);
            return main;
        }

        [Fact]
        public void Login_checks_password_permission_and_opens_a_shift_for_a_user_without_one()
        {
            TestDb.Fresh();
            // Adds a user whose allowed flag is 'False', a cashier with no shift and a second cash
            // box for the cashier's new shift. LastUser makes the login preselect the cashier.
            TestDb.Exec(Properties.Settings.Default.DB_Name,
                "INSERT INTO login_program VALUES (5, N'blocked', 'False', N'1', N'b', 1, 1, 1), (6, N'cashier', 'True', N'2', N'c', 1, 1, 1);" +
                "INSERT INTO kzna VALUES (2, N'خزنة الكاشير', N'0', 1, 1)");
            Properties.Settings.Default.LastUser = "cashier";
            Form1.username = null;
            Form1.shift = 0;
            Ui ui = null;
            string title = null;
            string[] users = null;
            // The callback answers the login and then frm_shift2, which follows for a user without
            // an open shift. ui is assigned inside the lambda so that the callback can read its
            // messages.
            RunProgram(() => ui = new Ui(f =>
            {
                if (f is frm_shift2 open)
                {
                    // Choosing cash box 2 without an opening balance is refused first; 200 then
                    // opens the shift.
                    Ui.Get<ComboBox>(open, "kz").SelectedValue = 2;
                    Ui.Click(open, "button1_Click");
                    Assert.Equal("ادخل الرصيد الافتتاحي", ui.Messages.Last());
                    Ui.Get<TextBox>(open, "balance").Text = "200";
                    Ui.Click(open, "button1_Click");
                    return;
                }
                var login = (frmlogin)f;
                var user = Ui.Get<ComboBox>(login, "cb_User");
                var pass = Ui.Get<TextBox>(login, "txt_Pass");
                // t4 shows the branch name and cb_User the preselected last user.
                users = new[] { Ui.Get<ComboBox>(login, "t4").Text, user.Text };
                pass.Text = "wrong";
                Ui.Click(login, "button1_Click");
                Assert.Equal("كلمة المرور غير صحيحة", ui.Messages.Last());
                user.SelectedIndex = user.FindStringExact("blocked");
                pass.Text = "b";
                Ui.Click(login, "button1_Click");
                Assert.Equal("غير مسموح بدخول هذا الموظف", ui.Messages.Last());
                user.SelectedIndex = user.FindStringExact("cashier");
                pass.Text = "c";
                Ui.Click(login, "button1_Click");
                var main = Application.OpenForms["Form1"];
                // Closing is queued with BeginInvoke so it runs from the program's loop after this
                // callback returns, and it first reads the title that names the logged-in user.
                main.BeginInvoke(new Action(() => { title = main.Text; main.Close(); }));
            }), 60);
            Assert.Equal(new[] { "الفرع الرئيسي", "cashier" }, users);
            Assert.Equal(new[] { typeof(frmlogin), typeof(frm_shift2) }, ui.Dialogs.Select(d => d.GetType()));
            Assert.Equal("DorbeRio - cashier", title);
            Assert.Equal(6, Form1.user_code);
            Assert.Equal(2, Form1.kzna_code);
            Assert.Equal("خزنة الكاشير", Form1.kzna_name);
            // The new shift is the latest row: cashier 6, not ended ('0'), opening 200 on cash box
            // 2. One action row records its addition.
            Assert.Equal(Convert.ToInt32(TestDb.Scalar("select max(id) from shift")), Form1.shift);
            var shift = TestDb.Query("select cod, end_w, kz, Kz_Code from shift where id = " + Form1.shift).Rows[0];
            Assert.Equal(new object[] { 6, "0", 200.0, 2 }, shift.ItemArray);
            Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("select count(*) from program_actions where username = N'cashier' and action_data = N'اضافة'")));
            // Reload rereads the stored settings, so the check sees what the login saved and not
            // only the value in memory.
            Properties.Settings.Default.Reload();
            Assert.Equal("cashier", Properties.Settings.Default.LastUser);
        }

        [Fact]
        public void A_user_exempt_from_the_shift_check_who_never_had_a_shift_opens_one_to_log_in()
        {
            TestDb.Fresh();
            // Code 7 has no row in shift, so logging in leads to the shift-opening dialog.
            TestDb.Exec(Properties.Settings.Default.DB_Name, "INSERT INTO login_program VALUES (7, N'manager', 'True', N'1', N'm', 1, 1, 1)");
            Form1.username = null;
            Form1.shift = 0;
            using (var ui = new Ui(f =>
            {
                if (f is frm_shift2 open)
                {
                    // Only the balance is filled; the cash box list is left as it opens.
                    Ui.Get<TextBox>(open, "balance").Text = "50";
                    Ui.Click(open, "button1_Click");
                    return;
                }
                var user = Ui.Get<ComboBox>(f, "cb_User");
                user.SelectedIndex = user.FindStringExact("manager");
                Ui.Get<TextBox>(f, "txt_Pass").Text = "m";
                Ui.Click(f, "button1_Click");
            }))
            {
                var main = new Form1();
                main.Show();
                Assert.Equal(new[] { typeof(frmlogin), typeof(frm_shift2) }, ui.Dialogs.Select(d => d.GetType()));
                Assert.Equal(("manager", 7), (Form1.username, Form1.user_code));
                Assert.Equal(new object[] { 7, "0", 50.0 }, TestDb.Query("select cod, end_w, kz from shift where id = " + Form1.shift).Rows[0].ItemArray);
                main.Close();
            }
        }

        [Fact]
        public void Login_without_a_reachable_database_server_opens_the_connection_dialog()
        {
            TestDb.Fresh();
            // The connection is closed and pointed at port 1 with a 2-second timeout, so the
            // login's first query fails quickly.
            DB.close();
            DB.con.ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=x;User ID=sa;Password=x;Connect Timeout=2;";
            Type[] dialogs = null;
            string[] messages = null;
            // Application.Exit, which this path calls, ends the message loops of its own thread only.
            var thread = new Thread(() =>
            {
                using (var ui = new Ui())
                {
                    // Any exception from ShowDialog on this path is ignored; only the recorded
                    // dialogs and messages are checked.
                    try { new frmlogin().ShowDialog(); } catch (Exception) { }
                    dialogs = ui.Dialogs.Select(d => d.GetType()).ToArray();
                    messages = ui.Messages.ToArray();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000));
            Assert.Contains("لا يمكن الاتصال بقاعدة البيانات", messages);
            Assert.Contains(typeof(DbLoginForm), dialogs);
        }

        [Theory]
        [InlineData("button2_Click")]
        [InlineData(null)]
        public void The_login_exit_button_or_a_login_closed_without_a_user_ends_the_program(string handler)
        {
            TestDb.Fresh();
            Form1.username = null;
            Form1.shift = 0;
            // With null, the login is closed with no user chosen. Either way Application.Run must
            // return, and the main window must be disposed and gone from OpenForms.
            var main = RunProgram(() => new Ui(login => { if (handler != null) Ui.Click(login, handler); else login.Close(); }), 30);
            Assert.True(main.IsDisposed);
            Assert.DoesNotContain(main, Application.OpenForms.Cast<Form>());
        }

        /// <summary>
        /// One start of the program, Program.Main, in a domain of its own where DorbeRio.exe is the
        /// entry assembly, so that its settings are read from and saved to the program's own files.
        /// </summary>
        public class ProgramStart : MarshalByRefObject
        {
            /// <param name="server">the server that the connection dialog saves, on the first start</param>
            /// <returns>the messages shown, the user that the login showed first, and the kitchen printer, a setting that no screen changes</returns>
            public string[] Run(string server, string database)
            {
                // user keeps the name the login shows first. It stays null on the first start,
                // where only the connection dialog is answered.
                string user = null;
                var closeMain = new System.Windows.Forms.Timer { Interval = 100 };
                // The main window is closed once a user is in (its title names him): closed while the
                // login is still open, it would leave the program's loop waiting.
                closeMain.Tick += (s, e) => { if (Application.OpenForms["Form1"] is Form1 main && main.Text != "DorbeRio") main.Close(); };
                closeMain.Start();
                using (var ui = new Ui(f =>
                {
                    if (server != null)
                    {
                        if (!(f is DbLoginForm))
                            return;
                        // The dialog gets the test server, password and database name, and btnOK
                        // saves them.
                        Ui.Get<TextBox>(f, "txtServer").Text = server;
                        Ui.Get<TextBox>(f, "txtPwd").Text = TestDb.Password;
                        Ui.Get<ComboBox>(f, "cboDb").Items.Add(database);
                        Ui.Get<ComboBox>(f, "cboDb").SelectedIndex = 0;
                        Ui.Get<Button>(f, "btnOK").PerformClick();
                        return;
                    }
                    var login = Ui.Get<ComboBox>(f, "cb_User");
                    user = login.Text;
                    // When the login preselects cashier it is closed, which ends the program;
                    // otherwise the cashier logs in, which saves LastUser for the next start.
                    if (user == "cashier")
                        f.Close();
                    else
                    {
                        login.SelectedIndex = login.FindStringExact("cashier");
                        Ui.Get<TextBox>(f, "txt_Pass").Text = "c";
                        Ui.Click(f, "button1_Click");
                    }
                }))
                {
                    // The first start ends once the connection dialog has saved the server.
                    AppDomain.CurrentDomain.ExecuteAssembly(typeof(Form1).Assembly.Location);
                    // KitchenPr is read inside this domain, from the program's own settings file.
                    closeMain.Stop();
                    return ui.Messages.Concat(new[] { user, Properties.Settings.Default.KitchenPr }).ToArray();
                }
            }
        }

        [Fact]
        public void The_program_starts_with_the_server_and_the_last_user_that_it_saved()
        {
            string db = TestDb.Fresh();
            // Cashier code 6 gets an open shift, so logging in as that user asks for none.
            TestDb.Exec(db, "INSERT INTO login_program VALUES (6, N'cashier', 'True', N'2', N'c', 1, 1, 1);" +
                "INSERT INTO shift (cod, [start], end_w, kz, Kz_Code) VALUES (6, N'2026/01/01 08:00 AM', '0', 0, 1)");
            // Each call runs in a fresh domain whose config is the program's own, so the settings
            // saved by one start are read by the next.
            string[] Start(string server = null)
            {
                string tests = typeof(ProgramStart).Assembly.Location;
                var domain = AppDomain.CreateDomain("program", null,
                    new AppDomainSetup { ApplicationBase = System.IO.Path.GetDirectoryName(tests), ConfigurationFile = typeof(Form1).Assembly.Location + ".config" });
                try { return ((ProgramStart)domain.CreateInstanceAndUnwrap(typeof(ProgramStart).Assembly.FullName, typeof(ProgramStart).FullName)).Run(server, db); }
                finally { AppDomain.Unload(domain); }
            }
            // A new install can't reach its server: the connection dialog saves the test's.
            Assert.Equal(new[] { "لا يمكن الاتصال بقاعدة البيانات", "تم ضبط اعدادات المخدم", null, "XP-80C" }, Start(TestDb.Server));
            // The second start shows admin first and logs in as cashier. The third shows cashier
            // first, the user the second start saved. The kitchen printer setting keeps its value
            // through all three.
            Assert.Equal(new[] { "admin", "XP-80C" }, Start());
            Assert.Equal(new[] { "cashier", "XP-80C" }, Start());
        }

        [Fact]
        public void The_licence_check_refuses_on_this_machine()
        {
            using (var ui = new Ui())
            {
                // checkLiscens is static and shows its one refusal message itself.
                Assert.False(Form1.checkLiscens());
                Assert.Equal("البرنامج غير مرخص على هذا الجهاز", ui.Messages.Single());
            }
        }
    }
}
